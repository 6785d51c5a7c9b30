/*
 * Fills the configuration page's controls from the instrument's Config object and lets the user
 * arrange soft-key menus by dragging items between list views. SetConfigBin parses raw settings
 * bytes into config and then calls ApplyConfigToGUI, which copies each setting into its control.
 * It uses the settings file version to choose defaults or scaling, and the firmware version and
 * licence to show, hide or enable controls. PopulateSoftMenus and SoftMenuAdd turn stored menu
 * slots into tagged list items. The drag handlers share lvDDSource, hoverItem and savedHoverIndex
 * from ItemDrag through DragOver to DragDrop.
 */
using static Tiger.Config;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Security.Principal;
using System.Windows.Forms;

namespace Tiger;

public partial class CtlConfig : UserControl
{
	public void ApplyConfigToGUI()
	{
		// Marks that controls are being filled from config rather than edited by the user; it is
		// cleared as the very last step of this method.
		_updating = true;
		SetUpgradeButton();
		// Settings files older than version 9 carry no calibration reminder, so the reminder is
		// shown disabled, in interval mode, at one unit of the first unit choice.
		if (config.FileVersion < 9)
		{
			cbCalReminderEnable.Checked = false;
			tbCalReminderAbsolute.Checked = false;
			rbCalReminderInterval.Checked = true;
			// The maximum is raised before the value is set, so a stored interval is never
			// rejected by a smaller earlier limit.
			udCalReminderInterval.Maximum = 366m;
			dtCalReminderTime.Value = DateTime.Now.Date;
			udCalReminderInterval.Value = 1m;
			cbCalReminderUnits.SelectedIndex = 0;
		}
		else
		{
			cbCalReminderEnable.Checked = config.CalReminderEnable;
			tbCalReminderAbsolute.Checked = config.CalReminderType;
			rbCalReminderInterval.Checked = !config.CalReminderType;
			if (config.CalReminderType)
			{
				try
				{
					// MaxDate is opened to its widest value first, so assigning the stored date
					// cannot fail against a limit left from a previous load.
					dtCalReminderTime.MaxDate = DateTime.MaxValue;
					// CalReminderTime counts whole days from the fixed base date, because
					// 864000000000 ticks is one day; a stored 3 gives three days after that base.
					dtCalReminderTime.Value = new DateTime(2010, 1, 1).Add(new TimeSpan(864000000000L * config.CalReminderTime));
					DateTime dateTime = DateTime.Now.AddYears(1);
					// The picker's upper limit becomes one year from now, or the stored date if
					// that is later, so the stored date always stays selectable.
					if (dtCalReminderTime.Value < dateTime)
					{
						dtCalReminderTime.MaxDate = dateTime;
					}
					else
					{
						dtCalReminderTime.MaxDate = dtCalReminderTime.Value;
					}
				}
				catch (Exception)
				{
					// Any failure in building or assigning the stored date falls back to today
					// with a one-year limit.
					dtCalReminderTime.MaxDate = DateTime.Now.AddYears(1);
					dtCalReminderTime.Value = DateTime.Now;
				}
			}
			else
			{
				dtCalReminderTime.MaxDate = DateTime.Now.AddYears(1);
				dtCalReminderTime.Value = DateTime.Now;
				// Only intervals from 1 to 364 are taken from config; 0, negatives or 365 and
				// above show as 1.
				if (config.CalReminderTime > 0 && config.CalReminderTime < 365)
				{
					udCalReminderInterval.Maximum = 366m;
					udCalReminderInterval.Value = config.CalReminderTime;
				}
				else
				{
					udCalReminderInterval.Value = 1m;
				}
				// Unit indices outside 0 to 2 fall back to the first unit.
				if (config.CalReminderIntervalUnits >= 0 && config.CalReminderIntervalUnits < 3)
				{
					cbCalReminderUnits.SelectedIndex = config.CalReminderIntervalUnits;
				}
				else
				{
					cbCalReminderUnits.SelectedIndex = 0;
				}
			}
		}
		SetCalReminderLimits();
		SetCalReminderEnables();
		// Firmware below 1.0.0 has no alarm override, so the alarm group is hidden and its inputs
		// are disabled.
		if (_Instrument.Firmware < new Version(1, 0, 0))
		{
			gbAlarms.Visible = false;
			cbAlarms.Checked = false;
			udLower.Enabled = false;
			udUpper.Enabled = false;
		}
		else
		{
			gbAlarms.Visible = true;
			if (_Instrument.Config.OverrideAlarm)
			{
				cbAlarms.Checked = true;
				udUpper.Value = (decimal)_Instrument.Config.UpperAlarm;
				udLower.Value = (decimal)_Instrument.Config.LowerAlarm;
				udLower.Enabled = true;
				udUpper.Enabled = true;
			}
			else
			{
				cbAlarms.Checked = false;
				// Without an override the inputs show fixed defaults of 50 and 100 and stay
				// disabled.
				udLower.Value = 50m;
				udUpper.Value = 100m;
				udLower.Enabled = false;
				udUpper.Enabled = false;
			}
		}
		if (_Instrument.Firmware < new Version(0, 9, 5))
		{
			pnlCalReminder.Visible = false;
		}
		else
		{
			pnlCalReminder.Visible = true;
		}
		// Files before version 8 have no DataLog Plus fields, so defaults of 60 for the average
		// and 5 for the period are shown.
		if (config.FileVersion < 8)
		{
			udDataLogPlusAvg.Value = 60m;
			udDataLogPlusPeriod.Value = 5m;
		}
		else
		{
			udDataLogPlusPeriod.Value = config.DLPReadings;
			udDataLogPlusAvg.Value = config.DLPAverage;
		}
		// Files before version 6 lack STEL and TWA times, so the inputs are disabled and show 15
		// and 8.
		if (config.FileVersion < 6)
		{
			udTWATime.Enabled = false;
			udSTELTime.Enabled = false;
			udSTELTime.Value = 15m;
			udTWATime.Value = 8m;
		}
		else
		{
			udTWATime.Enabled = true;
			udSTELTime.Enabled = true;
			udSTELTime.Value = config.STELTime;
			udTWATime.Value = config.TWATime;
		}
		if (_Instrument.Firmware < new Version(0, 9, 3))
		{
			gbProtocol.Visible = false;
		}
		else
		{
			// The USB protocol group is shown only when IsAdministrator returns true; a
			// USBProtocol of 0 selects CDC and any other value selects Bulk.
			gbProtocol.Visible = IsAdministrator();
			log.Debug("usb protocol: " + config.USBProtocol);
			rbCDC.Checked = config.USBProtocol == 0;
			rbBulk.Checked = !rbCDC.Checked;
		}
		if (_Instrument.Firmware < new Version(0, 8, 14))
		{
			gbAverage.Visible = false;
			label6.Visible = false;
			udAveragePeriod.Visible = false;
			pictureBox52.Visible = false;
		}
		else
		{
			gbAverage.Visible = true;
			label6.Visible = true;
			udAveragePeriod.Visible = true;
			pictureBox52.Visible = true;
			// Only values from 10 to 60 are shown; anything else is displayed as 10.
			if (config.CalibrationRH >= 10 && config.CalibrationRH <= 60)
			{
				udAveragePeriod.Value = config.CalibrationRH;
			}
			else
			{
				udAveragePeriod.Value = 10m;
			}
		}
		// Firmware below 0.4.11 shows whole-number spans; above 0.4.20 span 2 goes back to whole
		// numbers, matching the unscaled span 2 value loaded further down.
		if (_Instrument.Firmware < new Version(0, 4, 11))
		{
			udCalibrationSPAN1.DecimalPlaces = 0;
			udCalibrationSPAN2.DecimalPlaces = 0;
			udTigerSelectSpan.DecimalPlaces = 0;
		}
		else
		{
			udCalibrationSPAN1.DecimalPlaces = 1;
			if (_Instrument.Firmware > new Version(0, 4, 20))
			{
				udCalibrationSPAN2.DecimalPlaces = 0;
			}
			else
			{
				udCalibrationSPAN2.DecimalPlaces = 1;
			}
			udTigerSelectSpan.DecimalPlaces = 1;
		}
		if (_Instrument.Firmware < new Version(0, 4, 8))
		{
			cbAutoStartLog.Visible = false;
			pictureBox48.Visible = false;
			rbDegC.Visible = false;
			rbDegF.Visible = false;
		}
		else
		{
			cbAutoStartLog.Visible = true;
			pictureBox48.Visible = true;
			rbDegC.Visible = true;
			rbDegF.Visible = true;
		}
		if (_Instrument.Firmware < new Version(0, 3, 95))
		{
			rbUnitsUGPM3.Enabled = false;
			rbUnitsUGPM3.Visible = false;
			pictureBox43.Visible = false;
			rbAGW.Visible = false;
			rbVME.Visible = false;
		}
		else
		{
			rbUnitsUGPM3.Enabled = true;
			rbUnitsUGPM3.Visible = true;
			pictureBox43.Visible = true;
			rbAGW.Visible = true;
			rbVME.Visible = true;
		}
		// An undefined temperature unit is displayed as Celsius.
		switch (config.TemperatureUnits)
		{
			case Config.TemperatureUnitsSetting.Undefined:
			case Config.TemperatureUnitsSetting.Celcius:
				rbDegC.Checked = true;
				rbDegF.Checked = false;
				break;
			case Config.TemperatureUnitsSetting.Fahrenheit:
				rbDegF.Checked = true;
				rbDegC.Checked = false;
				break;
		}
		if (config.TigerSelectSTELSetting == Config.TigerSelectSTEL.LaneSTEL_10s)
		{
			cbTigerSelectSTEL.Checked = true;
		}
		else
		{
			cbTigerSelectSTEL.Checked = false;
		}
		switch (config.Backlight)
		{
			case Config.BacklightSetting.Off:
				rbBacklightOff.Checked = true;
				break;
			case Config.BacklightSetting.On:
				rbBacklightOn.Checked = true;
				break;
			case Config.BacklightSetting.Timed:
				rbBacklightTimed.Checked = true;
				break;
			case Config.BacklightSetting.Ambient:
				rbBacklightAmbient.Checked = true;
				break;
			// An undefined backlight setting leaves every backlight option unchecked.
			case Config.BacklightSetting.Undefined:
				rbBacklightOff.Checked = false;
				rbBacklightOn.Checked = false;
				rbBacklightAmbient.Checked = false;
				rbBacklightTimed.Checked = false;
				break;
		}
		// Any exception from assigning the timer is swallowed, so the control keeps its previous
		// value.
		try
		{
			udBacklightTimer.Value = config.BacklightTimer;
		}
		catch (Exception)
		{
		}
		cbSoundOnKey.Checked = config.SoundOnKey == Config.SoundOnKeySetting.On;
		cbSoundOnAlarm.Checked = config.SoundOnAlarm == Config.SoundOnAlarmSetting.On;
		cbSoundOnThreshold.Checked = config.SoundOnThreshold == Config.SoundOnThresholdSetting.On;
		// Maps the stored 0 to 255 volume onto a 0 to 100 track bar with integer division; 255
		// gives 100 and 128 gives 50.
		trackBarSoundVolume.Value = config.SoundVolume * 100 / 255;
		gbUOM.Enabled = true;
		switch (config.Units)
		{
			case Config.UnitsSetting.ppm:
				rbUnitsPPM.Checked = true;
				break;
			case Config.UnitsSetting.ppb:
				rbUnitsPPB.Checked = true;
				break;
			case Config.UnitsSetting.mg_m3:
				rbUnitsMGPM3.Checked = true;
				break;
			case Config.UnitsSetting.Units_ug_m3:
				rbUnitsUGPM3.Checked = true;
				break;
			// An undefined unit leaves all four unit options unchecked.
			case Config.UnitsSetting.Undefined:
				rbUnitsPPM.Checked = false;
				rbUnitsPPB.Checked = false;
				rbUnitsMGPM3.Checked = false;
				rbUnitsUGPM3.Checked = false;
				break;
		}
		cbLock.Checked = config.Lock == Config.LockSetting.Locked;
		cbSleepOnComms.Checked = config.SleepOnComms == Config.LockSetting.Locked;
		switch (config.TimeFormat)
		{
			case Config.TimeFormatSetting.TF_24hr:
				rbTimeFormat24h.Checked = true;
				break;
			case Config.TimeFormatSetting.TF_12hr:
				rbTimeFormat12h.Checked = true;
				break;
			case Config.TimeFormatSetting.Undefined:
				rbTimeFormat24h.Checked = false;
				rbTimeFormat12h.Checked = false;
				break;
		}
		dtpTime.Value = config.TimeValue;
		dtpDate.Value = config.DateValue;
		dtpDate.Enabled = true;
		dtpTime.Enabled = true;
		// The interval is stored in seconds and split into minutes and seconds; 150 shows as 2
		// minutes and 30 seconds.
		udReadingIntervalMinutes.Value = (decimal)(config.ReadingIntervalValue / 60);
		udReadingIntervalSeconds.Value = (decimal)(config.ReadingIntervalValue % 60);
		switch (config.SleepBetweenReadings)
		{
			case Config.SleepBetweenReadingsSetting.SBR_Off:
				cbSleepBetweenReadings.Checked = false;
				break;
			case Config.SleepBetweenReadingsSetting.SBR_On:
				cbSleepBetweenReadings.Checked = true;
				break;
			case Config.SleepBetweenReadingsSetting.Undefined:
				cbSleepBetweenReadings.Checked = false;
				break;
		}
		switch (config.AutoLogStart)
		{
			case Config.AutoLogStartSetting.Off:
				cbAutoStartLog.Checked = false;
				break;
			case Config.AutoLogStartSetting.On:
				cbAutoStartLog.Checked = true;
				break;
			case Config.AutoLogStartSetting.Undefined:
				cbAutoStartLog.Checked = false;
				break;
		}
		// Firmware below 0.8.13 only records single readings, so Single is forced and the group is
		// disabled.
		if (_Instrument.Firmware < new Version(0, 8, 13))
		{
			rbSingle.Checked = true;
			gbRecordReading.Enabled = false;
		}
		else
		{
			switch (config.RecordMode)
			{
				case Config.RecordModeSetting.Undefined:
				case Config.RecordModeSetting.Single:
					rbSingle.Checked = true;
					break;
				case Config.RecordModeSetting.Average:
					rbAverage.Checked = true;
					break;
				case Config.RecordModeSetting.Maximum:
					rbMaximum.Checked = true;
					break;
			}
		}
		// Row i takes ZoneName[i], so ZoneName must hold at least as many entries as the grid has
		// rows.
		for (int i = 0; i < gvZones.Rows.Count; i++)
		{
			gvZones.Rows[i].Cells[1].Value = config.ZoneName[i];
		}
		// Rebuilds all three soft menu lists from the stored slots.
		PopulateSoftMenus();
		switch (config.ZeroOnPower)
		{
			case Config.ZeroOnPowerSetting.Off:
				cbZeroOnPower.Checked = false;
				break;
			case Config.ZeroOnPowerSetting.On:
				cbZeroOnPower.Checked = true;
				break;
			default:
				cbZeroOnPower.Checked = false;
				break;
		}
		switch (config.Zero)
		{
			case Config.ZeroSetting.Off:
				rbZeroOff.Checked = true;
				break;
			case Config.ZeroSetting.Tracking:
				rbZeroTracking.Checked = true;
				break;
		}
		// The lamp radio buttons depend on which gas table is loaded, so this reads _Gastable as
		// well as config.
		SetLampConfig();
		switch (config.Logfull)
		{
			case Config.LogfullSetting.Alarm:
				rbLogFullAlarm.Checked = true;
				break;
			case Config.LogfullSetting.Overwrite:
				rbLogFullOverwrite.Checked = true;
				break;
		}
		switch (config.Vibrate)
		{
			case Config.VibrateSetting.Off:
				rbVibrateOff.Checked = true;
				break;
			case Config.VibrateSetting.On:
				rbVibrateOn.Checked = true;
				break;
		}
		tbStartupText.Text = config.StartupText;
		switch (config.TwaStel)
		{
			case Config.TWASTELSetting.EH40:
				rbEH40.Checked = true;
				break;
			case Config.TWASTELSetting.OSHA:
				rbOSHA.Checked = true;
				break;
			case Config.TWASTELSetting.NIOSH:
				rbNIOSH.Checked = true;
				break;
			case Config.TWASTELSetting.VME:
				rbVME.Checked = true;
				break;
			case Config.TWASTELSetting.AGW:
				rbAGW.Checked = true;
				break;
		}
		SetHSLabels();
		switch (config.LogMode)
		{
			case Config.LogModeSetting.OnAlarm:
				rbEventLog.Checked = true;
				rbNormalLog.Checked = false;
				rbDataLogPlus.Checked = false;
				break;
			case Config.LogModeSetting.Undefined:
			case Config.LogModeSetting.Regular:
				rbEventLog.Checked = false;
				rbNormalLog.Checked = true;
				rbDataLogPlus.Checked = false;
				break;
			case Config.LogModeSetting.DataLogPlus:
				// DataLog Plus is shown only when licensed; otherwise config itself is changed to
				// Regular, not just the display.
				if (_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.DataLogPlus))
				{
					rbEventLog.Checked = false;
					rbNormalLog.Checked = false;
					rbDataLogPlus.Checked = true;
				}
				else
				{
					config.LogMode = Config.LogModeSetting.Regular;
					rbEventLog.Checked = false;
					rbNormalLog.Checked = true;
					rbDataLogPlus.Checked = false;
				}
				break;
		}
		// Runs after the log mode radios are set, so it sees the final mode.
		SetLogModeControls();
		try
		{
			// In ppb the stored threshold is shown as is; every other unit shows it divided by
			// 1000, so 2500 shows as 2.5.
			switch (config.Units)
			{
				case Config.UnitsSetting.ppb:
					udEventThreshold.Value = config.EventThreshold;
					break;

				case Config.UnitsSetting.Undefined:
				case Config.UnitsSetting.mg_m3:
				case Config.UnitsSetting.Units_ug_m3:
				case Config.UnitsSetting.ppm:
					udEventThreshold.Value = (decimal) config.EventThreshold / 1000m;
					break;
			}
		}
		catch (ArgumentOutOfRangeException)
		{
			// A threshold outside the control's range is logged and replaced by 1.
			log.Error("Invalid event threshold " + config.EventThreshold);
			udEventThreshold.Value = 1m;
		}
		// From file version 7 the span is stored in tenths, so 1000 shows as 100.0; older files
		// hold the plain value.
		if (config.FileVersion < 7)
		{
			udCalibrationSPAN1.Value = config.CalibrationSPAN1;
		}
		else
		{
			udCalibrationSPAN1.Value = (decimal) ((double) config.CalibrationSPAN1 / 10.0);
		}
		switch (config.CalibrationSPAN2Enabled)
		{
			case Config.CalibrationSPAN2EnabledSetting.Off:
				cbCalibrationSPAN2Enabled.Checked = false;
				break;
			case Config.CalibrationSPAN2EnabledSetting.On:
				cbCalibrationSPAN2Enabled.Checked = true;
				break;
		}
		switch (config.ZeroOnCarbonCanister)
		{
			case Config.ZeroOnCarbonCanisterSetting.Off:
				cbZeroOnCanister.Checked = false;
				break;
			case Config.ZeroOnCarbonCanisterSetting.On:
				cbZeroOnCanister.Checked = true;
				break;
		}
		// Span 2 is divided by 10 only for version 7 and later files on firmware up to 0.4.20; on
		// newer firmware it is whole and shown unscaled.
		try
		{
			if (config.FileVersion < 7)
			{
				udCalibrationSPAN2.Value = config.CalibrationSPAN2;
			}
			else if (_Instrument.Firmware > new Version(0, 4, 20))
			{
				udCalibrationSPAN2.Value = config.CalibrationSPAN2;
			}
			else
			{
				udCalibrationSPAN2.Value = (decimal)((double) config.CalibrationSPAN2 / 10.0);
			}
		}
		catch
		{
			// Any failure in assigning span 2 is logged and the control shows 1000.
			log.Error("Invalid span 2 " + config.CalibrationSPAN2);
			udCalibrationSPAN2.Value = 1000m;
		}
		// A null gas id leaves the label unchanged, and an empty id shows the default gas name.
		if (config.CalibrationGasId != null)
		{
			labelCalibrationGasId.Text = config.CalibrationGasId;
			if (config.CalibrationGasId.Length == 0)
			{
				labelCalibrationGasId.Text = "Isobutylene";
			}
		}
		cbAlarmLatch.Checked = config.AlarmLatchEnable;
		// A null or empty select gas id both fall back to "TAC".
		if (config.TigerSelectGasId != null)
		{
			_TigerSelectGas = config.TigerSelectGasId;
			if (config.TigerSelectGasId.Length == 0)
			{
				_TigerSelectGas = "TAC";
			}
		}
		else
		{
			_TigerSelectGas = "TAC";
		}
		try
		{
			if (config.FileVersion < 7)
			{
				udTigerSelectSpan.Value = config.TigerSelectSPAN1;
			}
			else
			{
				udTigerSelectSpan.Value = (decimal) ((double) config.TigerSelectSPAN1 / 10.0);
			}
		}
		catch
		{
			log.Error("Invalid select span " + config.TigerSelectSPAN1);
			udTigerSelectSpan.Value = 100m;
		}
		// The selection mode starts as Ask, which remains when the licence is present but firmware
		// is below 0.8.0.
		rbSelAdv.Checked = false;
		rbSelAsk.Checked = true;
		rbSelBasic.Checked = false;
		if (_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.TigerSelect))
		{
			if (_Instrument.Firmware >= new Version(0, 8, 0))
			{
				// The bit tested first wins, so a value with both bits set shows Ask; with neither
				// bit set it shows Basic.
				if ((config.SelectConfiguration & 0x80) == 0x80)
				{
					rbSelAsk.Checked = true;
				}
				else if ((config.SelectConfiguration & 0x40) == 0x40)
				{
					rbSelAdv.Checked = true;
				}
				else
				{
					rbSelBasic.Checked = true;
				}
				// In Basic mode the soft menus and advanced settings are disabled; Ask and
				// Advanced enable them.
				SetSoftMenuEnable(!rbSelBasic.Checked);
				EnableAdvanced(!rbSelBasic.Checked);
			}
		}
		else
		{
			// Without the select licence, soft menus and advanced settings are always enabled.
			SetSoftMenuEnable(enable: true);
			EnableAdvanced(enable: true);
		}
		ApplyFeatureMask();
		_updating = false;
	}

	/// <summary>
	/// Maps the stored lamp to a radio button, exchanging the 8.4 and 9.8 eV choices when the
	/// loaded gas table is not the 8.4 table; the 10.6 and 11.7 eV lamps map directly.
	/// </summary>
	private void SetLampConfig()
	{
		switch (config.Lamp)
		{
			case Config.LampSetting.EightPoint4eV:
				if (_Gastable.is8point4Table())
				{
					rbLamp8p4.Checked = true;
				}
				else
				{
					rbLamp9p8.Checked = true;
				}
				break;
			case Config.LampSetting.NinePoint8eV:
				if (_Gastable.is8point4Table())
				{
					rbLamp9p8.Checked = true;
				}
				else
				{
					rbLamp8p4.Checked = true;
				}
				break;
			case Config.LampSetting.TenPoint6eV:
				rbLamp10p6.Checked = true;
				break;
			case Config.LampSetting.ElevenPoint7eV:
				rbLamp11p7.Checked = true;
				break;
		}
	}

	private void PopulateSoftMenus()
	{
		lvSoftMenuA.Items.Clear();
		// With the select licence on firmware 0.8.0 or later, menu A holds only the select item
		// and cannot be edited; otherwise its stored slots are loaded.
		if (_Instrument.Firmware >= new Version(0, 8, 0) && _Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.TigerSelect))
		{
			SoftMenuAdd(lvSoftMenuA, Config.SoftMenuItemSetting.TigerSelect);
			lvSoftMenuA.Enabled = false;
		}
		else
		{
			for (int i = 0; i < config.MaxItemsPerSoftMenu; i++)
			{
				SoftMenuAdd(lvSoftMenuA, config.SoftMenuA[i]);
			}
			// Menu A is locked when the instrument inhibits setup, the application setting is
			// locked, or a snapshot is shown.
			if (_Instrument.Status.InhibitSetup || Tiger.Properties.Settings.Default.Locked || _isSnaphot)
			{
				lvSoftMenuA.Enabled = false;
			}
			else
			{
				lvSoftMenuA.Enabled = true;
			}
		}
		lvSoftMenuB.Items.Clear();
		for (int j = 0; j < config.MaxItemsPerSoftMenu; j++)
		{
			// On firmware 0.8.0 or later a select item stored in menu B is dropped, since menu A
			// holds it there.
			if (!(_Instrument.Firmware >= new Version(0, 8, 0)) || config.SoftMenuB[j] != Config.SoftMenuItemSetting.TigerSelect)
			{
				SoftMenuAdd(lvSoftMenuB, config.SoftMenuB[j]);
			}
		}
		lvSoftMenyPark.Items.Clear();
		// The parked list is rebuilt by config before being read, so it reflects the current A and
		// B slots.
		config.BuildParkedMenu();
		for (int k = 0; k < config.MaxItemsPerSoftMenu; k++)
		{
			SoftMenuAdd(lvSoftMenyPark, config.SoftMenuPark[k]);
		}
	}

	/// <summary>
	/// Records the serial number and online state, which the single-argument overload reuses, then
	/// loads the bytes and refreshes the page; the send controls are enabled only when online.
	/// </summary>
	public void SetConfigBin(string serialNo, bool online, byte[] settings)
	{
		_Online = online;
		_SerialNo = serialNo;
		ctlHeader.Init(Language.Configuration, _SerialNo);
		sendStripMenuItem.Enabled = _Online;
		buttonSend.Enabled = _Online;
		try
		{
			// A parse failure is only logged; the page is still refreshed from whatever config
			// then holds.
			config.SetBin(settings);
		}
		catch (Exception e)
		{
			log.Error("SetConfigBin failed in SetBin", e);
		}
		ApplyConfigToGUI();
		SetLockState();
	}

	/// <summary>
	/// Reuses the serial number and online state stored by the other overload; a null array skips
	/// parsing and only refreshes the page from the current config.
	/// </summary>
	public void SetConfigBin(byte[] settings)
	{
		ctlHeader.Init(Language.Configuration, _SerialNo);
		sendStripMenuItem.Enabled = _Online;
		buttonSend.Enabled = _Online;
		if (settings != null)
		{
			try
			{
				config.SetBin(settings);
			}
			catch (Exception e)
			{
				log.Error("SetConfigBin failed in SetBin", e);
			}
		}
		ApplyConfigToGUI();
		SetLockState();
	}

	/// <summary>
	/// Adds one menu entry whose Tag holds its enum value and whose image key names the icon;
	/// unlicensed or unsupported items and unknown values add nothing, so a list can end up shorter
	/// than MaxItemsPerSoftMenu.
	/// </summary>
	private void SoftMenuAdd(ListView lv, Config.SoftMenuItemSetting val)
	{
		switch (val)
		{
			case Config.SoftMenuItemSetting.OnOff:
				lv.Items.Add("On/Off", "OnOff.png").Tag = Config.SoftMenuItemSetting.OnOff;
				break;
			case Config.SoftMenuItemSetting.Info:
				lv.Items.Add(Language.SK_Information, "Info.png").Tag = Config.SoftMenuItemSetting.Info;
				break;
			case Config.SoftMenuItemSetting.Zone:
				if (_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.TigerPID) || _Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.TigerIR) || _Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.TigerXP))
				{
					lv.Items.Add(Language.SK_Zone, "Zones.png").Tag = Config.SoftMenuItemSetting.Zone;
				}
				break;
			case Config.SoftMenuItemSetting.Health_Safety:
				if (_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.HealthAndSafety))
				{
					lv.Items.Add(Language.SK_Health_Safety, "App.png").Tag = Config.SoftMenuItemSetting.Health_Safety;
				}
				break;
			case Config.SoftMenuItemSetting.Gas:
				lv.Items.Add(Language.SK_Gas, "Gas.png").Tag = Config.SoftMenuItemSetting.Gas;
				break;
			case Config.SoftMenuItemSetting.Sleep:
				lv.Items.Add(Language.SK_Sleep, "Sleep.png").Tag = Config.SoftMenuItemSetting.Sleep;
				break;
			case Config.SoftMenuItemSetting.Zero:
				lv.Items.Add(Language.SK_Zero, "Zero.png").Tag = Config.SoftMenuItemSetting.Zero;
				break;
			case Config.SoftMenuItemSetting.Datalog:
				if (_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.TigerPID) || _Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.TigerIR))
				{
					lv.Items.Add(Language.SK_Datalog, "Datalog.png").Tag = Config.SoftMenuItemSetting.Datalog;
				}
				break;
			case Config.SoftMenuItemSetting.Options:
				lv.Items.Add(Language.SK_Options, "Adjust.png").Tag = Config.SoftMenuItemSetting.Options;
				break;
			case Config.SoftMenuItemSetting.Multilog:
				if (_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.TigerPID) || _Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.TigerXP))
				{
					lv.Items.Add(Language.SK_Multilog, "Multilog.png").Tag = Config.SoftMenuItemSetting.Multilog;
				}
				break;
			case Config.SoftMenuItemSetting.PeakHold:
				lv.Items.Add(Language.SK_Peak_Hold, "PeakHold.png").Tag = Config.SoftMenuItemSetting.PeakHold;
				break;
			case Config.SoftMenuItemSetting.Average:
				lv.Items.Add(Language.SK_Average, "Average.png").Tag = Config.SoftMenuItemSetting.Average;
				break;
			case Config.SoftMenuItemSetting.TigerSelect:
				if (_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.TigerSelect))
				{
					lv.Items.Add(Language.SK_Tiger_Select, "Small_draeger.png").Tag = Config.SoftMenuItemSetting.TigerSelect;
				}
				break;
			case Config.SoftMenuItemSetting.Stealth:
				lv.Items.Add(Language.SK_Stealth_Mode, "stealth.png").Tag = Config.SoftMenuItemSetting.Stealth;
				break;
			case Config.SoftMenuItemSetting.TAC:
				if (_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.TigerSelect))
				{
					lv.Items.Add(Language.SK_TAC_Mode, "Small_TAC.png").Tag = Config.SoftMenuItemSetting.TAC;
				}
				break;
			case Config.SoftMenuItemSetting.CAL:
				// The calibration key needs firmware 0.8.3 or later.
				if (!(_Instrument.Firmware < new Version(0, 8, 3)))
				{
					lv.Items.Add(Language.SK_Cal, "Small_CAL.png").Tag = Config.SoftMenuItemSetting.CAL;
				}
				break;
		}
	}

	private void SoftMenu_ItemDrag(object sender, ItemDragEventArgs e)
	{
		ListView listView = (ListView)sender;
		// The source list is remembered so DragDrop can tell a reorder within one list from a move
		// between lists.
		lvDDSource = listView;
		listView.DoDragDrop(listView.SelectedItems, DragDropEffects.Move);
	}

	private void SoftMenu_DragEnter(object sender, DragEventArgs e)
	{
		for (int i = 0; i < e.Data.GetFormats().Length; i++)
		{
			// Only data in the format of a list view's selected item collection enables the move
			// effect; any other data leaves the effect unset.
			if (e.Data.GetFormats()[i].Equals("System.Windows.Forms.ListView+SelectedListViewItemCollection"))
			{
				e.Effect = DragDropEffects.Move;
			}
		}
	}

	private void SoftMenu_DragDrop(object sender, DragEventArgs e)
	{
		ListView listView = (ListView)sender;
		if (listView != lvDDSource)
		{
			// A drop from another list is refused when the dropped items do not fit in the target,
			// except on the parked list, which has no limit.
			if (listView.Items.Count + lvDDSource.SelectedItems.Count > config.MaxItemsPerSoftMenu && listView != lvSoftMenyPark)
			{
				return;
			}
			Point pt = listView.PointToClient(new Point(e.X, e.Y));
			ListViewItem target = listView.GetItemAt(pt.X, pt.Y);
			// A drop on empty space appends clones of the dragged items at the end and removes the
			// originals from the source.
			if (target == null)
			{
				ListViewItem[] moved = new ListViewItem[lvDDSource.SelectedItems.Count];
				lvDDSource.SelectedItems.CopyTo(moved, 0);
				for (int i = 0; i < moved.Length; i++)
				{
					listView.Items.Insert(listView.Items.Count, (ListViewItem)moved[i].Clone());
					lvDDSource.Items.Remove(moved[i]);
				}
				ClearLVHighlight(listView);
				return;
			}
			int targetIndex = target.Index;
			ListViewItem[] selected = new ListViewItem[lvDDSource.SelectedItems.Count];
			for (int i = 0; i < lvDDSource.SelectedItems.Count; i++)
			{
				selected[i] = lvDDSource.SelectedItems[i];
			}
			for (int i = 0; i < selected.Length; i++)
			{
				ListViewItem item = selected[i];
				// Each item is inserted at the same index, so several items end up in reverse
				// order; dropping X then Y on index 2 places Y before X.
				listView.Items.Insert(targetIndex, (ListViewItem)item.Clone());
				lvDDSource.Items.Remove(item);
			}
			ClearLVHighlight(listView);
		}
		else
		{
			// A reorder with nothing selected does nothing.
			if (listView.SelectedItems.Count == 0)
			{
				return;
			}
			Point pt = listView.PointToClient(new Point(e.X, e.Y));
			ListViewItem target = listView.GetItemAt(pt.X, pt.Y);
			if (target == null)
			{
				ListViewItem[] moved = new ListViewItem[lvDDSource.SelectedItems.Count];
				lvDDSource.SelectedItems.CopyTo(moved, 0);
				for (int i = 0; i < moved.Length; i++)
				{
					listView.Items.Insert(listView.Items.Count, (ListViewItem)moved[i].Clone());
					lvDDSource.Items.Remove(moved[i]);
				}
				ClearLVHighlight(listView);
				return;
			}
			int targetIndex = target.Index;
			ListViewItem[] selected = new ListViewItem[listView.SelectedItems.Count];
			for (int i = 0; i < listView.SelectedItems.Count; i++)
			{
				selected[i] = listView.SelectedItems[i];
			}
			for (int i = 0; i < selected.Length; i++)
			{
				ListViewItem item = selected[i];
				int insertAt = targetIndex;
				// Dropping an item on itself ends the whole drop at once.
				if (insertAt == item.Index)
				{
					return;
				}
				// The clone is inserted before the original is removed, so an item moving down
				// goes one further; from index 1 onto 3 it is inserted at 4, and removing index 1
				// leaves it at 3.
				if (item.Index < insertAt)
				{
					insertAt++;
				}
				else
				{
					// An item moving up is inserted at the target, and its original, now pushed
					// one further down, is removed.
					insertAt = targetIndex;
				}
				listView.Items.Insert(insertAt, (ListViewItem)item.Clone());
				listView.Items.Remove(item);
			}
			ClearLVHighlight(listView);
		}
	}

	private void SoftMenu_DragOver(object sender, DragEventArgs e)
	{
		ListView listView = (ListView)sender;
		int slot = 0;
		// Menu A uses hover slot 0 and every other list shares slot 1.
		if (listView.Name != "lvSoftMenuA")
		{
			slot = 1;
		}
		Point pt = new Point(0, 0);
		pt.X = e.X;
		pt.Y = e.Y;
		pt = listView.PointToClient(pt);
		hoverItem[slot] = listView.GetItemAt(pt.X, pt.Y);
		e.Effect = DragDropEffects.Move;
		pt.X = e.X;
		pt.Y = e.Y;
		pt = listView.PointToClient(pt);
		hoverItem[slot] = listView.GetItemAt(pt.X, pt.Y);
		// The highlight is redrawn only when the hovered index changes, and BeginUpdate batches
		// the repaint.
		if (hoverItem[slot] != null && savedHoverIndex[slot] != hoverItem[slot].Index)
		{
			listView.BeginUpdate();
			ClearLVHighlight(listView);
			hoverItem[slot].BackColor = Color.DarkBlue;
			hoverItem[slot].ForeColor = Color.White;
			listView.EndUpdate();
			savedHoverIndex[slot] = hoverItem[slot].Index;
		}
	}

	/// <summary>
	/// Resets every item to black text on white, removing any drag highlight.
	/// </summary>
	private void ClearLVHighlight(ListView lv)
	{
		for (int i = 0; i < lv.Items.Count; i++)
		{
			lv.Items[i].ForeColor = Color.Black;
			lv.Items[i].BackColor = Color.White;
		}
	}
}
