/*
 * Copies the settings shown on this configuration control into the shared `config` object, then
 * lets callers turn that object into bytes. `ApplyGUIToConfig` reads each group of controls in
 * turn: radio buttons and check boxes map to `Config` enum values, and numeric boxes are cast or
 * scaled into integers. Several branches depend on `_Instrument.Firmware`, which decides value
 * scaling, which options are written, and how far `config.FileVersion` is raised. `GetConfigBin`
 * always runs that copy before calling `config.GetBin`, so the returned bytes match the controls
 * at the moment of the call. `IsAdministrator` reports whether the current Windows user is in the
 * built-in Administrators role.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Principal;
using static Tiger.Language;


namespace Tiger
{
    public partial class CtlConfig : UserControl

    {
        /// <summary>
        /// Overwrites most fields of `config` from the controls and leaves the rest as they were.
        /// It also has side effects on the form: it rewrites empty up-down texts, enables or
        /// disables the ug/m3 radio button, and updates `_TigerSelectGas`. Order matters here:
        /// `config.Units` and `config.ReadingIntervalValue` are set first and read again later, by
        /// the event threshold switch and by the sleep and record mode checks.
        /// </summary>
        void ApplyGUIToConfig()
        {
            log.Debug("ApplyGUIToConfig: FileVersion:" +
                config.FileVersion.ToString() + " instrument: " + _Instrument.Firmware?.ToString());

            // An up-down box whose text was cleared still has a `Value`, so its text is rebuilt
            // from that value with no decimals (for example 5 becomes "5"). This keeps the text
            // and the value in agreement before validation and before the interval is computed
            // further down.
            if (string.IsNullOrEmpty(udReadingIntervalMinutes.Text))
            {
                udReadingIntervalMinutes.Text = udReadingIntervalMinutes.Value.ToString("F0");
            }
            if (string.IsNullOrEmpty(udReadingIntervalSeconds.Text))
            {
                udReadingIntervalSeconds.Text = udReadingIntervalSeconds.Value.ToString("F0");
            }
            udReadingIntervalSeconds.Refresh();
            udReadingIntervalMinutes.Refresh();
            ValidateReadingInterval();

            // Written as a negated less-than, so the average period is stored in `CalibrationRH`
            // for firmware 0.8.14 and every later version.
            if (!(_Instrument.Firmware < new Version(0, 8, 14)))
            {
                config.CalibrationRH = (int)udAveragePeriod.Value;
            }

            // This changes only whether the ug/m3 option is enabled on the form. The units block
            // below still reads whether `rbUnitsUGPM3` is checked.
            if (_Instrument.Firmware < new Version(0, 3, 95))
            {
                rbUnitsUGPM3.Enabled = false;
            }
            else
            {
                rbUnitsUGPM3.Enabled = true;
            }
            if (cbTigerSelectSTEL.Checked == true)
            {
                config.TigerSelectSTELSetting = Config.TigerSelectSTEL.active;
            }
            else
            {
                config.TigerSelectSTELSetting = Config.TigerSelectSTEL.disabled;
            }

            // ---------------------------------- Instrument Config Group Box ---------------------------------

            // Backlight
            if (rbBacklightOff.Checked == true)
            {
                config.Backlight = Config.BacklightSetting.off;
            }
            else if (rbBacklightOn.Checked == true)
            {
                config.Backlight = Config.BacklightSetting.on;
            }
            else if (rbBacklightTimed.Checked == true)
            {
                config.Backlight = Config.BacklightSetting.timed;
            }
            else if (rbBacklightAmbient.Checked == true)
            {
                config.Backlight = Config.BacklightSetting.ambient;
            }
            else
            {
                config.Backlight = Config.BacklightSetting.unspecified;
            }
            // Converting a decimal to int throws if the value is out of range. The empty catch
            // then leaves `BacklightTimer` at its previous value.
            try
            {
                config.BacklightTimer = (int)udBacklightTimer.Value;
            }
            catch
            {

            }

            // The electrode stack is reset to 0 every time, whatever was loaded into `config`
            // before.
            config.ElectrodeStack = 0;

            // The CDC radio selects protocol 0. Any other state of the radios selects 1.
            if (rbCDC.Checked == true)
            {
                config.USBProtocol = 0;
            }
            else
            {
                config.USBProtocol = 1;
            }


            // Sound
            if (cbSoundOnKey.Checked == true)
            {
                config.SoundOnKey = Config.SoundOnKeySetting.on;
            }
            else
            {
                config.SoundOnKey = Config.SoundOnKeySetting.off;
            }

            if (cbSoundOnAlarm.Checked == true)
            {
                config.SoundOnAlarm = Config.SoundOnAlarmSetting.on;
            }
            else
            {
                config.SoundOnAlarm = Config.SoundOnAlarmSetting.off;
            }

            if (cbSoundOnThreshold.Checked == true)
            {
                config.SoundOnThreshold = Config.SoundOnThresholdSetting.on;
            }
            else
            {
                config.SoundOnThreshold = Config.SoundOnThresholdSetting.off;
            }

            // Maps a 0–100 slider onto 0–255 with integer division, so 50 gives 12750 / 100 = 127.
            // Non-zero results below 3 are raised to 3: a slider value of 1 gives 255 / 100 = 2,
            // which becomes 3. Zero stays 0, so the sound can still be turned fully off. The 255
            // cap applies only if the slider can go above 100.
            config.SoundVolume = trackBarSoundVolume.Value * 255 / 100;
            if (config.SoundVolume > 0 && config.SoundVolume < 3)
            {
                config.SoundVolume = 3;
            }
            if (config.SoundVolume > 255)
            {
                config.SoundVolume = 255;
            }

            // Units
            if (rbUnitsPPM.Checked == true)
            {
                config.Units = Config.UnitsSetting.ppm;
            }
            else if (rbUnitsPPB.Checked == true)
            {
                config.Units = Config.UnitsSetting.ppb;
            }
            else if (rbUnitsMGPM3.Checked == true)
            {
                config.Units = Config.UnitsSetting.mgpm3;
            }
            else if (rbUnitsUGPM3.Checked == true)
            {
                config.Units = Config.UnitsSetting.ugpm3;
            }
            else
            {
                config.Units = Config.UnitsSetting.unspecified;
            }


            // Lock
            if (cbLock.Checked == true)
            {
                config.Lock = Config.LockSetting.on;
            }
            else
            {
                config.Lock = Config.LockSetting.off;
            }

            // Sleep-on-comms reuses the `LockSetting` enum for its on and off values.
            if (cbSleepOnComms.Checked == true)
            {
                config.SleepOnComms = Config.LockSetting.on;
            }
            else
            {
                config.SleepOnComms = Config.LockSetting.off;
            }

            // Time Format
            if (rbTimeFormat24h.Checked == true)
            {
                config.TimeFormat = Config.TimeFormatSetting.hr24;
            }
            else if (rbTimeFormat12h.Checked == true)
            {
                config.TimeFormat = Config.TimeFormatSetting.hr12;
            }
            else
            {
                config.TimeFormat = Config.TimeFormatSetting.unspecified;
            }

            // Time and Date
            config.TimeValue = dtpTime.Value;
            config.DateValue = dtpDate.Value;

            // If both clock sync boxes are checked, syncing from the computer wins over a time set
            // by the user.
            if(cbClockSync.Checked == true)
            {
                config.ClockSync = Config.ClockSyncSetting.Computer;
            }
            else if (cbClockSyncUser.Checked == true)
            {
                config.ClockSync = Config.ClockSyncSetting.Set;
            }
            else
            {
                config.ClockSync = Config.ClockSyncSetting.Off;
            }

            // Sleep between readings
            try
            {
                // The total interval is stored in seconds. For example, 2 minutes and 5 seconds
                // gives 120 + 5 = 125. If either cast overflows, the empty catch keeps the
                // previous `ReadingIntervalValue`.
                config.ReadingIntervalValue = (int)(udReadingIntervalMinutes.Value * 60) +
                        (int)udReadingIntervalSeconds.Value;
            }
            catch
            {

            }

            // Sleep is written as on only when the box is checked and the interval is at least 120
            // seconds. With 1 minute 59 seconds (119), sleep is written as off even though the box
            // is checked.
            if (cbSleepBetweenReadings.Checked == true && config.ReadingIntervalValue >= 120)
            {
                config.SleepBetweenReadings = Config.SleepBetweenReadingsSetting.on;
            }
            else
            {
                config.SleepBetweenReadings = Config.SleepBetweenReadingsSetting.off;
            }

            if (cbAutoStartLog.Checked == true)
            {
                config.AutoLogStart = Config.AutoLogStartSetting.on;
            }
            else
            {
                config.AutoLogStart = Config.AutoLogStartSetting.off;
            }

            if (rbDegC.Checked == true)
            {
                config.TemperatureUnits = Config.TemperatureUnitsSetting.Celcius;
            }
            else if(rbDegF.Checked == true)
            {
                config.TemperatureUnits = Config.TemperatureUnitsSetting.Fahrenheit;
            }
            else
            {
                config.TemperatureUnits = Config.TemperatureUnitsSetting.Unspecified;
            }

            // The default is Single. Firmware up to and including 0.8.12 always gets Single,
            // whatever radio is selected.
            config.RecordMode = Config.RecordModeSetting.Single;

            if (_Instrument.Firmware > new Version(0, 8, 12))
            {
                // An interval under 2 seconds forces Single, even when Average or Maximum is
                // selected.
                if(rbSingle.Checked == true || config.ReadingIntervalValue < 2)
                {
                    config.RecordMode = Config.RecordModeSetting.Single;
                }
                else if(rbAverage.Checked == true)
                {
                    config.RecordMode = Config.RecordModeSetting.Average;
                }
                else if (rbMaximum.Checked == true)
                {
                    config.RecordMode = Config.RecordModeSetting.Maximum;
                }
                else
                {
                    config.RecordMode = Config.RecordModeSetting.Single;
                }
            }

            // --------------------------------------- Zone Groupbox ------------------------------------------

            log.Debug("Ready to read zones");
            // Zone names are indexed by grid row, so `config.ZoneName` must have at least as many
            // entries as the grid has rows. An empty cell (null) is stored as an empty string.
            for (int i = 0; i < gvZones.Rows.Count; i++)
            {
                if (gvZones.Rows[i].Cells[1].Value == null)
                {
                    config.ZoneName[i] = "";
                }
                else
                {
                    config.ZoneName[i] = gvZones.Rows[i].Cells[1].Value.ToString();
                }
            }
            log.Debug("Read zones");

            // --------------------------------------- Calibration Groupbox ------------------------------------------
            try
            {
                config.CalibrationGasId = labelCalibrationGasId.Text;
            }
            catch
            {

            }

            try
            {
                // From firmware 0.4.11 the span is stored as tenths and the file version is raised
                // to at least 7. For example, 12.34 × 10 = 123.4, and the cast truncates that to
                // 123. Older firmware gets the truncated whole number, so 12.34 becomes 12.
                if (_Instrument.Firmware < new Version(0, 4, 11))
                {
                    config.CalibrationSPAN1 = (int)udCalibrationSPAN1.Value;
                }
                else
                {
                    if (config.FileVersion < 7)
                    {
                        config.FileVersion = 7;
                    }
                    config.CalibrationSPAN1 = (int)((double)udCalibrationSPAN1.Value * 10);
                }
            }
            catch
            {

            }

            if (cbCalibrationSPAN2Enabled.Checked == true)
            {
                config.CalibrationSPAN2Enabled = Config.CalibrationSPAN2EnabledSetting.on;
            }
            else
            {
                config.CalibrationSPAN2Enabled = Config.CalibrationSPAN2EnabledSetting.off;
            }

            if (cbZeroOnCanister.Checked == true)
            {
                config.ZeroOnCarbonCanister = Config.ZeroOnCarbonCanisterSetting.on;
            }
            else
            {
                config.ZeroOnCarbonCanister = Config.ZeroOnCarbonCanisterSetting.off;
            }

            try
            {
                // SPAN2 is stored as tenths only for firmware from 0.4.11 through 0.4.20. Versions
                // outside that range get the truncated whole value.
                if (_Instrument.Firmware < new Version(0, 4, 11)
                    || _Instrument.Firmware > new Version(0, 4, 20))
                {
                    config.CalibrationSPAN2 = (int)udCalibrationSPAN2.Value;
                }
                else
                {
                    config.CalibrationSPAN2 = (int)((double)udCalibrationSPAN2.Value * 10);
                }
            }
            catch
            {

            }


            // --------------------------------------- Setup Menu Group Box ------------------------------------------

            //SoftMenus
            log.Debug("setting softmenus");
            // Exactly `MaxItemsPerSoftMenu` slots are written. List items beyond that count are
            // ignored, and missing slots are padded with `none`. Each item's `Tag` is unboxed to
            // `SoftMenuItemSetting`, so any other kind of tag (including null) throws here, and
            // these loops have no catch.
            for (int i = 0; i < config.MaxItemsPerSoftMenu; i++)
            {
                if (i < lvSoftMenuA.Items.Count)
                {
                    config.SoftMenuA[i] = (Config.SoftMenuItemSetting)lvSoftMenuA.Items[i].Tag;
                }
                else
                {
                    config.SoftMenuA[i] = Config.SoftMenuItemSetting.none;
                }
            }
            log.Debug("softmenus done");

            for (int i = 0; i < config.MaxItemsPerSoftMenu; i++)
            {
                if (i < lvSoftMenuB.Items.Count)
                {
                    config.SoftMenuB[i] = (Config.SoftMenuItemSetting)lvSoftMenuB.Items[i].Tag;
                }
                else
                {
                    config.SoftMenuB[i] = Config.SoftMenuItemSetting.none;
                }
            }

            // ---------------------------------------- Auto Zero Groupbox ------------------------------------------
            // Auto zero on power up
            if (cbZeroOnPower.Checked == true)
            {
                config.ZeroOnPower = Config.ZeroOnPowerSetting.on;
            }
            else
            {
                config.ZeroOnPower = Config.ZeroOnPowerSetting.off;
            }

            // Zero
            if (rbZeroOff.Checked == true)
            {
                config.Zero = Config.ZeroSetting.off;
            }
            else if (rbZeroTracking.Checked == true)
            {
                config.Zero = Config.ZeroSetting.tracking;
            }
            else
            {
                config.Zero = Config.ZeroSetting.unspecified;
            }

            // --------------------------------------- Lamp Groupbox ------------------------------------------

            if (rbLamp8p4.Checked == true)
            {
                // Which physical lamp setting an 8.4 or 9.8 selection means depends on the loaded
                // gas table. With an 8.4 table, 8.4 maps to low and 9.8 maps to high. With any
                // other table the mapping is reversed.
                if (_Gastable.is8point4Table())
                {
                    //high lamp, low lamp
                    config.Lamp = Config.LampSetting.low;
                }
                else
                {
                    config.Lamp = Config.LampSetting.high;
                }
            }
            else if (rbLamp9p8.Checked == true)
            {
                if (_Gastable.is8point4Table())
                {
                    //high lamp, low lamp
                    config.Lamp = Config.LampSetting.high;
                }
                else
                {
                    config.Lamp = Config.LampSetting.low;
                }
            }
            else if (rbLamp10p6.Checked == true)
            {
                config.Lamp = Config.LampSetting.pid10p6;
            }
            else if (rbLamp11p7.Checked == true)
            {
                config.Lamp = Config.LampSetting.pid11p7;
            }
            else
            {
                config.Lamp = Config.LampSetting.unspecified;
            }

            // --------------------------------------- Log Groupbox ------------------------------------------
            if (rbLogFullAlarm.Checked == true)
            {
                config.Logfull = Config.LogfullSetting.alarm;
            }
            else if (rbLogFullOverwrite.Checked == true)
            {
                config.Logfull = Config.LogfullSetting.overwrite;
            }
            else
            {
                config.Logfull = Config.LogfullSetting.unspecified;
            }

            if (rbVibrateOff.Checked == true)
            {
                config.Vibrate = Config.VibrateSetting.off;
            }
            else if (rbVibrateOn.Checked == true)
            {
                config.Vibrate = Config.VibrateSetting.on;
            }
            else
            {
                config.Vibrate = Config.VibrateSetting.unspecified;
            }

            config.StartupText = tbStartupText.Text;

            // --------------------------------------- Datalogging Groupbox ------------------------------------------

            if (rbEH40.Checked == true)
            {
                config.TwaStel = Config.TWASTELSetting.EH40;
            }
            else if (rbOSHA.Checked == true)
            {
                config.TwaStel = Config.TWASTELSetting.OSHA;
            }
            else if (rbNIOSH.Checked == true)
            {
                config.TwaStel = Config.TWASTELSetting.NIOSH;
            }
            else if (rbVME.Checked == true)
            {
                config.TwaStel = Config.TWASTELSetting.VME;
            }
            else if (rbAGW.Checked == true)
            {
                config.TwaStel = Config.TWASTELSetting.AGW;
            }
            else
            {
                config.TwaStel = Config.TWASTELSetting.unspecified;
            }

            // Unlike most groups in this method, no selection here falls back to `Normal` instead
            // of an unspecified value.
            if (rbEventLog.Checked == true)
            {
                config.LogMode = Config.LogModeSetting.Event;
            }
            else if (rbNormalLog.Checked == true)
            {
                config.LogMode = Config.LogModeSetting.Normal;
            }
            else if (rbDataLogPlus.Checked == true)
            {
                config.LogMode = Config.LogModeSetting.Plus;
            }
            else
            {
                config.LogMode = Config.LogModeSetting.Normal;
            }

            // With ppb the value is stored as entered. With any other unit, including unspecified,
            // it is multiplied by 1000 before the cast to int: 2.5 gives 2500.
            switch (config.Units)
            {
                // This switch reads `config.Units` as set from the radios above, not the radios
                // themselves. The fractional part is lost in the cast: 0.0025 ppm × 1000 = 2.5,
                // which is stored as 2.
                case Config.UnitsSetting.ppb:
                    config.EventThreshold = (int)udEventThreshold.Value;
                    break;
                case Config.UnitsSetting.unspecified:
                case Config.UnitsSetting.ppm:
                case Config.UnitsSetting.mgpm3:
                case Config.UnitsSetting.ugpm3:
                    config.EventThreshold = (int)(udEventThreshold.Value * 1000);
                    break;
            }
            
            config.AlarmLatchEnable = cbAlarmLatch.Checked;


            // --------------------------------------- TigerSelect Groupbox ------------------------------------------
            try
            {
                // The selected gas text is stored both in `config` and in the `_TigerSelectGas`
                // field. If reading the text throws, the catch leaves both unchanged.
                config.TigerSelectGasId = cbTigerSelectGas.Text;
                _TigerSelectGas = cbTigerSelectGas.Text;
            }
            catch
            {

            }

            try
            {
                if (_Instrument.Firmware < new Version(0, 4, 11))
                {
                    config.TigerSelectSPAN1 = (int)udTigerSelectSpan.Value;
                }
                else
                {
                    // This uses the same tenths scaling as SPAN1, but unlike the calibration span
                    // it does not raise the file version.
                    config.TigerSelectSPAN1 = (int)((double)udTigerSelectSpan.Value * 10);
                }
            }
            catch
            {

            }

            // STEL and TWA times are truncated to whole numbers. The Data Log Plus values are cast
            // to short, which throws if they fall outside the short range.
            config.STELTime = (int)udSTELTime.Value;
            config.TWATime = (int)udTWATime.Value;

            config.DLPAverage = (short)udDataLogPlusAvg.Value;
            config.DLPReadings = (short)udDataLogPlusPeriod.Value;

            // The file version is raised step by step as firmware gets newer: 8 from 0.7.0, 9 from
            // 0.9.5, and 10 from 1.0.0. Each step only raises it, never lowers it. A config that
            // already has a higher version keeps that version, and a later block can raise the
            // version set by an earlier one.
            if (_Instrument.Firmware >= new Version(0, 7, 0))
            {
                if (config.FileVersion < 8)
                {
                    log.Debug("Forcing fileversion to 8");
                    config.FileVersion = 8;
                }

            }
            if (_Instrument.Firmware >= new Version(0, 9, 5))
            {
                if (config.FileVersion < 9)
                {
                    log.Debug("Forcing fileversion to 9");
                    config.FileVersion = 9;
                }

                config.CalReminderEnable = cbCalReminderEnable.Checked;
                // True means an absolute reminder date was chosen. False means a repeating
                // interval, whose units come from the combo box index.
                config.CalReminderType = tbCalReminderAbsolute.Checked;
                if (config.CalReminderType == true)
                {
                    // The absolute reminder is stored as whole days since the fixed epoch in this
                    // line. For example, a picker value ten and a half days after that epoch gives
                    // 10.5 days, which is truncated to 10.
                    config.CalReminderTime = (int)(dtCalReminderTime.Value - (new System.DateTime(2010, 1, 1))).TotalDays;
                }
                else
                {
                    config.CalReminderTime = (int)udCalReminderInterval.Value;
                    config.CalReminderIntervalUnits = cbCalReminderUnits.SelectedIndex;
                }
            }

            if (_Instrument.Firmware >= new Version(0, 8, 0))
            {
                log.Debug("Setting select config");
                if (rbSelAsk.Checked == true)
                {
                    // `rbSelAsk` sets 0x80 and `rbSelAdv` sets 0x40. With neither selected, the
                    // value is 0x00. Firmware before 0.8.0 leaves `SelectConfiguration` unchanged.
                    config.SelectConfiguration = 0x80;
                }
                else if (rbSelAdv.Checked == true)
                {
                    config.SelectConfiguration = 0x40;
                }
                else
                {
                    config.SelectConfiguration = 0x00;
                }
            }
            // Both flags are cleared for every firmware version, so firmware before 1.0.0 is
            // always written with them false, whatever `config` held before.
            config.EnableDeadband = false;
            config.OverrideAlarm = false;
            if (_Instrument.Firmware >= new Version(1, 0, 0))
            {
                if (config.FileVersion < 10)
                {
                    log.Debug("Forcing fileversion to 10");
                    config.FileVersion = 10;
                }
                // On 1.0.0 and later, the deadband stays disabled with a fixed value of 1000. Only
                // the alarm override flag and its two limits come from the controls, and the
                // limits are converted from decimal to double.
                config.EnableDeadband = false;
                config.Deadband = 1000;
                config.OverrideAlarm = cbAlarms.Checked;
                config.UpperAlarm = (double)udUpper.Value;
                config.LowerAlarm = (double)udLower.Value;
            }
        }

        /// <summary>
        /// Returns the serialized configuration after refreshing `config` from the controls. Any
        /// exception that `ApplyGUIToConfig` does not catch reaches the caller, and in that case no
        /// bytes are produced.
        /// </summary>
        public byte[] GetConfigBin()
        {
            ApplyGUIToConfig();
            return config.GetBin();
        }

        /// <summary>
        /// Checks the current process's Windows identity against the built-in Administrators role.
        /// The `using` block disposes the identity after the check.
        /// </summary>
        private bool IsAdministrator()
        {
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                return principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
        }
    }
}
