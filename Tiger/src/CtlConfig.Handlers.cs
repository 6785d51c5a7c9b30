/*
 * Event handlers and helpers for the instrument configuration control, keeping its many settings
 * widgets consistent with each other, with the instrument's firmware version and licence, and with
 * lock or snapshot state. Most handlers end in a few shared routines: ValidateReadingInterval,
 * SetLogModeControls, SetUnitsLabels, UpdateCalibrationDetails and EnableControls. These re-derive
 * enabled, visible and range states from the current radio and checkbox selections. A loaded gas
 * table feeds the calibration and select-gas combo boxes and supplies the response factors used to
 * range-check span values. Sending runs ApplyGUIToConfig, then the calibration limit check, then
 * an asynchronous config write whose completion callback unlocks the main GUI.
 */
using Configuration;
using Gastables;
using InstrumentComms;
using InstrumentStatus;
using static Tiger.Language;
using log4net;
using SourceGrid;
using SourceGrid.Cells.Controllers;
using SourceGrid.Cells.Editors;
using SourceGrid.Cells.Views;
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web.Services.Description;
using System.Windows.Forms;
using Utilities;

namespace Tiger
{
    public partial class CtlConfig : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Menu-strip equivalent of the Send button; both go through the same validation and write
        /// path.
        /// </summary>
        private void sendStripMenuItem_Click(object sender, System.EventArgs e)
        {
            SendToInstrument();
        }

        /// <summary>
        /// Automatic clock sync and user-set clock are mutually exclusive. Clearing cbClockSyncUser
        /// here fires its own handler, which disables the date and time pickers.
        /// </summary>
        private void cbClockSync_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cbClockSync.Checked)
            {
                dtpDate.Enabled = false;
                dtpTime.Enabled = false;
                cbClockSyncUser.Checked = false;
            }
            else
            {
                // Reached when automatic sync is unchecked from code inside
                // cbClockSyncUser_CheckedChanged after the user ticks the manual option. The
                // pickers must then stay usable.
                if (cbClockSyncUser.Checked)
                {
                    dtpDate.Enabled = true;
                    dtpTime.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Derives enable states from the total reading interval in seconds. The record-reading
        /// group needs at least 2 seconds and firmware newer than 0.8.12. Sleep-between-readings
        /// needs at least 120 seconds and single-reading mode. For example, 1 min 30 s gives 90, so
        /// record may be enabled but sleep is cleared and disabled. 2 min 0 s gives 120, so sleep
        /// is enabled unless average or maximum is selected.
        /// </summary>
        private void ValidateReadingInterval()
        {
            int total_seconds;

            total_seconds = (int)(udReadingIntervalMinutes.Value * 60) + (int)udReadingIntervalSeconds.Value;
            // A zero interval is forced up to 1 second. That assignment fires
            // udReadingIntervalSeconds_ValueChanged, which re-enters this method with a total of 1
            // and takes the "< 2" branch.
            if (total_seconds == 0)
            {
                udReadingIntervalSeconds.Value = 1;
                gbRecordReading.Enabled = false;
            }
            else if (total_seconds < 2)
            {
                gbRecordReading.Enabled = false;
            }
            else
            {
                gbRecordReading.Enabled = ((_Instrument.Firmware > new Version(0, 8, 12)) ? true : false);
            }

            // Sleep is also unchecked, not only disabled, so a stale tick is not carried into the
            // config when the interval or mode no longer allows it.
            if (total_seconds < 120)
            {
                cbSleepBetweenReadings.Checked = false;
                cbSleepBetweenReadings.Enabled = false;
            }
            else if (rbAverage.Checked || rbMaximum.Checked)
            {
                cbSleepBetweenReadings.Checked = false;
                cbSleepBetweenReadings.Enabled = false;
            }
            else
            {
                cbSleepBetweenReadings.Enabled = true;
            }
        }

        /// <summary>
        /// If the user clears the spinner text and tabs away, the text is restored from the
        /// control's Value as a whole number, so the field never stays blank. The interval rules
        /// are then re-applied.
        /// </summary>
        private void udReadingIntervalMinutes_Leave(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(udReadingIntervalMinutes.Text))
            {
                udReadingIntervalMinutes.Text = udReadingIntervalMinutes.Value.ToString("F0");
            }

            ValidateReadingInterval();
        }

        private void udReadingIntervalSeconds_Leave(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(udReadingIntervalSeconds.Text))
            {
                udReadingIntervalSeconds.Text = udReadingIntervalSeconds.Value.ToString("F0");
            }

            ValidateReadingInterval();
        }

        /// <summary>
        /// Runs for both typed and spun changes. It also runs for the programmatic reset to 1
        /// inside ValidateReadingInterval.
        /// </summary>
        private void udReadingIntervalSeconds_ValueChanged(object sender, System.EventArgs e)
        {
            ValidateReadingInterval();
        }



        private void udReadingIntervalMinutes_ValueChanged(object sender, System.EventArgs e)
        {
            ValidateReadingInterval();
        }



        /// <summary>
        /// Lets the user pick a gas table file, starting in the folder named after the instrument's
        /// serial number under the instruments root. Cancelling leaves the current table and combo
        /// contents unchanged.
        /// </summary>
        private void SpecifyAndLoadGastable()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = Path.Combine(Folders._InstrumentsRoot, _Instrument.SerialNo);
            dialog.Filter = Language.Gas_Table_Files + " (*.isg)|*.isg| " + Language.All_Files + " (*.*)|*.*";
            dialog.Title = Language.Open_File;
            dialog.CheckFileExists = true;
            dialog.Multiselect = false;
            if (dialog.ShowDialog(Tiger.Global.Main) == System.Windows.Forms.DialogResult.OK)
            {
                LoadGastable(dialog.FileName);
            }
        }

        /// <summary>
        /// Loads the default gas table file for the connected instrument's serial number.
        /// </summary>
        public void LoadGastable()
        {
            LoadGastable(Folders.GasTableFile(_Instrument.SerialNo));
        }

        /// <summary>
        /// Exact, case-sensitive match against three spellings. A null or empty name returns false.
        /// </summary>
        private bool IsSelectGas(string gas)
        {
            if (!string.IsNullOrEmpty(gas))
            {
                if ("Benzene".Equals(gas))
                {
                    return true;
                }
                if ("Benzol".Equals(gas))
                {
                    return true;
                }
                if ("Benzène".Equals(gas))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Rebuilds both gas combo boxes from the table file and then restores their selections.
        /// Both lists are cleared first, so a table load that fails or is empty leaves them empty.
        /// SetLampConfig runs after the table is loaded and before the rows are read, so it can act
        /// on the new table.
        /// </summary>
        public void LoadGastable(string fname)
        {
            cbCalibrationGasId.Items.Clear();
            cbTigerSelectGas.Items.Clear();

            DataTable dt = _Gastable.LoadISG(fname);

            SetLampConfig();

            foreach (DataRow row in dt.Rows)
            {
                cbCalibrationGasId.Items.Add(row[Language.GT_COL_Gas_name].ToString());

                // Only rows whose 8.4 lamp value is a boxed float greater than zero go into the
                // select-gas list. A zero, a negative number, a DBNull or a value of any other
                // type leaves that gas out, while it still appears in the calibration list.
                if (row[Language.GT_COL_8_4_lamp] is float && (float)row[Language.GT_COL_8_4_lamp] > 0)
                {
                    cbTigerSelectGas.Items.Add(row[Language.GT_COL_Gas_name].ToString());
                }
            }

            int NDX;

            // The saved calibration gas is reselected only if it exists in the new table;
            // otherwise the combo keeps no selection.
            if (!string.IsNullOrEmpty(config.CalibrationGasId))
            {
                NDX = cbCalibrationGasId.Items.IndexOf(config.CalibrationGasId);
                if (NDX >= 0)
                {
                    cbCalibrationGasId.SelectedIndex = NDX;
                }
            }

            // The select-gas choice falls back to the "TAC" entry when the saved gas is absent
            // from the filtered list. If neither is present, nothing is selected.
            NDX = cbTigerSelectGas.Items.IndexOf(_TigerSelectGas);
            if (NDX >= 0)
            {
                cbTigerSelectGas.SelectedIndex = NDX;
            }
            else
            {
                NDX = cbTigerSelectGas.Items.IndexOf("TAC");
                if (NDX >= 0)
                {
                    cbTigerSelectGas.SelectedIndex = NDX;
                }
            }

            // The visible pictures depend on whether the loaded table is an 8.4 table; 47 and 29
            // are hidden in both cases.
            if (_Gastable.is8point4Table())
            {
                pictureBox47.Visible = false;
                pictureBox29.Visible = false;
                pictureBox46.Visible = true;
                pictureBox28.Visible = false;
            }
            else
            {
                pictureBox47.Visible = false;
                pictureBox29.Visible = false;
                pictureBox46.Visible = false;
                pictureBox28.Visible = true;
            }
        }

        private void buttonGasBrowse_Click(object sender, System.EventArgs e)
        {
            SpecifyAndLoadGastable();
        }

        /// <summary>
        /// A true argument can still end up disabled: a snapshot view, an instrument that inhibits
        /// setup or the application-wide Locked setting forces false. SPAN2's spinner is further
        /// gated by its own enable checkbox, so it is never editable while SPAN2 is unticked.
        /// </summary>
        private void UpdateCalibrationControls(bool enable)
        {
            if (_isSnaphot)
            {
                enable = false;
            }

            if (_Instrument.Status.InhibitSetup || Tiger.Properties.Settings.Default.Locked || _isSnaphot)
            {
                enable = false;
            }

            udCalibrationSPAN1.Enabled = enable;
            udCalibrationSPAN2.Enabled = enable;
            cbCalibrationSPAN2Enabled.Enabled = enable;
            cbZeroOnCanister.Enabled = enable;

            if (enable)
            {
                udCalibrationSPAN2.Enabled = cbCalibrationSPAN2Enabled.Checked;
            }
            else
            {
                udCalibrationSPAN2.Enabled = false;
            }
        }

        /// <summary>
        /// Converts a gas-table cell to double. Double, float and int are cast, and strings are
        /// parsed with the current culture. An unparsable string, a null, a DBNull or any other
        /// type, such as decimal or long, yields 0.0, which callers read as "no response factor".
        /// </summary>
        private double GetObjectAsDouble(object val)
        {
            double rtn = 0.0;

            if (val is double)
            {
                rtn = (double)val;
            }
            else if (val is float)
            {
                rtn = (float)val;
            }
            else if (val is int)
            {
                rtn = (int)val;
            }
            else if (val is string)
            {
                if (!double.TryParse((string)val, out rtn))
                {
                    rtn = 0.0;
                }
            }

            return rtn;
        }

        /// <summary>
        /// Looks up the response factor of the named gas for the currently selected lamp radio. It
        /// returns 0.0 when there is no valid, non-empty table, when no row matches, when no lamp
        /// radio is checked, or when reading the column throws.
        /// </summary>
        private double GetResponseFactor(string gasname)
        {
            double rtn = 0.0;

            if (_Gastable != null && _Gastable.DataTable != null && _Gastable.Valid && _Gastable.DataTable.Rows.Count > 0)
            {
                // Single quotes are doubled so the name is a valid DataTable.Select string
                // literal; for example, a name "A'B" becomes the filter value 'A''B'. The column
                // name is bracketed because it may contain spaces.
                string name2 = gasname.Replace("'", "''");
                DataRow[] dr = _Gastable.DataTable.Select("[" + Language.GT_COL_Gas_name + "] = '" + name2 + "'");

                // Only the first matching row is used if the table holds duplicate names.
                if (dr.Length != 0)
                {
                    try
                    {
                        // For 8.4 and 9.8 lamps the column depends on the table type. With an 8.4
                        // table each radio reads its own column; with any other table the 8.4
                        // radio reads the 9.8 column and the 9.8 radio reads the 8.4 column.
                        if (rbLamp8p4.Checked)
                        {
                            if (_Gastable.is8point4Table())
                            {
                                rtn = GetObjectAsDouble(dr[0][Language.GT_COL_8_4_lamp]);
                            }
                            else
                            {
                                rtn = GetObjectAsDouble(dr[0][Language.GT_COL_9_8_lamp]);
                            }
                        }
                        else if (rbLamp9p8.Checked)
                        {
                            if (_Gastable.is8point4Table())
                            {
                                rtn = GetObjectAsDouble(dr[0][Language.GT_COL_9_8_lamp]);
                            }
                            else
                            {
                                rtn = GetObjectAsDouble(dr[0][Language.GT_COL_8_4_lamp]);
                            }
                        }
                        else if (rbLamp10p6.Checked)
                        {
                            rtn = GetObjectAsDouble(dr[0][Language.GT_COL_10_6_lamp]);
                        }
                        else if (rbLamp11p7.Checked)
                        {
                            rtn = GetObjectAsDouble(dr[0][Language.GT_COL_11_7_lamp]);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures, such as a column missing from the loaded table, are logged and
                        // treated as a zero factor rather than propagated.
                        log.Error("Lamp response ", ex);
                        rtn = 0.0;
                    }
                }
            }

            return rtn;
        }

        /// <summary>
        /// Refreshes the calibration label, the span ranges and the enable state after the gas, the
        /// lamp or the SPAN2 option changes. Calibration inputs are enabled only when the chosen
        /// gas has a positive response factor for the selected lamp.
        /// </summary>
        private void UpdateCalibrationDetails()
        {
            labelCalibrationGasId.Text = cbCalibrationGasId.Text;
            bool gasOK = GetResponseFactor(cbCalibrationGasId.Text) > 0.0;

            decimal max;
            max = 0;

            decimal min = 0;
            decimal max2 = 0;
            decimal min2 = 0;

            // SPAN1's upper limit depends on firmware: 5500 above 0.4.20, otherwise 1100. SPAN1
            // has a minimum of 1. SPAN2 is always limited to 900–11000.
            if (_Instrument.Firmware > new Version(0, 4, 20))
            {
                max = 5500;
            }
            else
            {
                max = 1100;
            }
            min = 1;
            max2 = 11000;
            min2 = 900;

            // NumericUpDown clamps its current Value when Maximum or Minimum moves past it. A span
            // entered under newer-firmware limits can therefore be reduced, for example 3000
            // becomes 1100 on older firmware.
            udCalibrationSPAN1.Maximum = max;
            udCalibrationSPAN1.Minimum = min;
            udCalibrationSPAN2.Maximum = max2;
            udCalibrationSPAN2.Minimum = min2;

            UpdateCalibrationControls(gasOK);
        }

        private void cbCalibrationGasId_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateCalibrationDetails();
        }

        /// <summary>
        /// Returns true when both spans are within range, or when the user accepts the warning with
        /// OK. A span is over range when span divided by the response factor exceeds 10000. For
        /// example, SPAN1 5500 with factor 0.5 gives 11000 and triggers the warning; with factor
        /// 1.0 it gives 5500 and passes.
        /// </summary>
        private bool CheckCalibrationLimit()
        {
            bool rtn = true;
            log.Debug("CheckCalibrationLimit gas:" + config.CalibrationGasId);
            // This reads config.CalibrationGasId rather than the combo box. It therefore depends
            // on ApplyGUIToConfig having already copied the GUI into config, which
            // SendToInstrument does first.
            double rf = GetResponseFactor(config.CalibrationGasId);
            // A zero factor, meaning no table, no matching gas or no lamp value, skips the range
            // test entirely, so the send proceeds without a warning.
            if (rf != 0.0)
            {
                if ((double)udCalibrationSPAN1.Value / rf > 10000.0)
                {
                    rtn = false;
                }
                // SPAN2 is checked only while its enable box is ticked; a hidden out-of-range
                // SPAN2 value does not block the send.
                if (cbCalibrationSPAN2Enabled.Checked && ((double)udCalibrationSPAN2.Value / rf > 10000))
                {
                    rtn = false;
                }
            }

            if (!rtn)
            {
                rtn = (DialogResult.OK == CubMessageBox.Show(this, "This may result in the PID sensor over ranging within the custom calibration resulting in an invalid calibration", "WARNING: The gas concentrations entered in SPAN 1 and/or SPAN 2 are too high", MessageBoxButtons.OKCancel, true));
            }

            return rtn;
        }

        /// <summary>
        /// Completion callback for a file write. On success it chains straight into the config
        /// write and relocks the GUI until _Instrument_ConfigWriteCompleted runs.
        /// </summary>
        private void _Instrument_FileWriteCompleted(object sender, CommandCompletedArgs args)
        {
            // The instrument may raise the event on a worker thread; the call is re-posted onto
            // the UI thread because the body touches controls and the main form.
            if (this.InvokeRequired)
            {
                this.Invoke(new CommandCompletedHandler(_Instrument_FileWriteCompleted), new object[] { sender, args });
                return;
            }

            Global.FormMain.UnlockGUI();

            // Unsubscribing on every completion keeps handlers from accumulating across repeated
            // writes.
            _Instrument.FileWriteCompleted -= _Instrument_FileWriteCompleted;
            // A negative result code means the write failed. The method returns early and the GUI
            // stays unlocked.
            if (args.ResultCode < 0)
            {
                CubMessageBox.Show(Language.Failed_to_send_config_to_instrument);
                return;
            }
            else
            {
                _Instrument.ConfigWriteCompleted += new CommandCompletedHandler(_Instrument_ConfigWriteCompleted);
                _Instrument.ConfigWriteBegin();
            }

            Global.FormMain.LockGUI();
        }

        /// <summary>
        /// The order of steps matters. The GUI is copied into config first so that
        /// CheckCalibrationLimit sees the values about to be sent. If the user cancels the
        /// calibration warning, nothing is written and the GUI is never locked.
        /// </summary>
        private void SendToInstrument()
        {
            log.Debug("SendToInstrument"
           );
            ApplyGUIToConfig();

            log.Debug("GUI read back OK"
           );
            if (!CheckCalibrationLimit())
            {
                return;
            }

            log.Debug("Calibration check done OK"
           );


            // The completion handler is attached before the write begins so a fast completion
            // cannot be missed. The GUI is locked afterwards and unlocked only in that handler.
            _Instrument.ConfigWriteCompleted += new CommandCompletedHandler(_Instrument_ConfigWriteCompleted);
            _Instrument.ConfigWriteBegin();
            Global.FormMain.LockGUI();
        }

        /// <summary>
        /// Ends a config write. It marshals to the UI thread, unlocks the main form, detaches
        /// itself and reports a negative result code to the user.
        /// </summary>
        private void _Instrument_ConfigWriteCompleted(object sender, CommandCompletedArgs args)
        {
            log.Debug("ConfigWriteCompleted callback"
           );
            if (this.InvokeRequired)
            {
                this.Invoke(new CommandCompletedHandler(_Instrument_ConfigWriteCompleted), new object[] { sender, args });
                return;
            }

            Global.FormMain.UnlockGUI();

            _Instrument.ConfigWriteCompleted -= _Instrument_ConfigWriteCompleted;
            if (args.ResultCode < 0)
            {
                CubMessageBox.Show(Language.Failed_to_send_config_to_instrument);
            }
        }

        private void buttonSend_Click(object sender, System.EventArgs e)
        {
            SendToInstrument();
        }

        /// <summary>
        /// A radio CheckedChanged fires for both the newly checked and the newly unchecked button.
        /// One lamp change can therefore run UpdateCalibrationDetails twice, which is harmless
        /// because the method only recomputes state.
        /// </summary>
        private void rbLamp8p4_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateCalibrationDetails();
        }

        private void rbLamp9p8_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateCalibrationDetails();
        }

        private void rbLamp10p6_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateCalibrationDetails();
        }

        private void rbLamp11p7_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateCalibrationDetails();
        }

        /// <summary>
        /// Re-running the calibration update re-applies UpdateCalibrationControls, which ties
        /// SPAN2's spinner to this checkbox.
        /// </summary>
        private void cbCalibrationSPAN2Enabled_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateCalibrationDetails();
        }

        private void rbNormalLog_CheckedChanged(object sender, System.EventArgs e)
        {
            SetLogModeControls();
        }

        private void rbEventLog_CheckedChanged(object sender, System.EventArgs e)
        {
            SetLogModeControls();
        }

        /// <summary>
        /// Enables only the inputs that apply to the selected log mode: interval spinners for
        /// normal logging, the threshold for event logging, and average/period for data-log-plus.
        /// When no mode radio is checked, nothing changes.
        /// </summary>
        private void SetLogModeControls()
        {
            if (rbNormalLog.Checked)
            {
                udReadingIntervalMinutes.Enabled = true;
                udReadingIntervalSeconds.Enabled = true;
                // Normal mode re-derives the record-reading and sleep states from the interval.
                // The other two modes simply disable them.
                ValidateReadingInterval();
                udEventThreshold.Enabled = false;
                udDataLogPlusAvg.Enabled = false;
                udDataLogPlusPeriod.Enabled = false;
            }
            else if (rbEventLog.Checked)
            {
                udReadingIntervalMinutes.Enabled = false;
                udReadingIntervalSeconds.Enabled = false;
                cbSleepBetweenReadings.Enabled = false;
                udEventThreshold.Enabled = true;
                udDataLogPlusAvg.Enabled = false;
                udDataLogPlusPeriod.Enabled = false;
                gbRecordReading.Enabled = false;
            }
            else if (rbDataLogPlus.Checked)
            {
                udReadingIntervalMinutes.Enabled = false;
                udReadingIntervalSeconds.Enabled = false;
                cbSleepBetweenReadings.Enabled = false;
                udEventThreshold.Enabled = false;
                udDataLogPlusAvg.Enabled = true;
                udDataLogPlusPeriod.Enabled = true;
                gbRecordReading.Enabled = false;
            }
        }

        private void rbUnitsPPM_CheckedChanged(object sender, System.EventArgs e)
        {
            SetUnitsLabels();
        }

        private void rbUnitsPPB_CheckedChanged(object sender, System.EventArgs e)
        {
            SetUnitsLabels();
        }

        private void rbUnitsMGPM3_CheckedChanged(object sender, System.EventArgs e)
        {
            SetUnitsLabels();
        }

        /// <summary>
        /// Copies the selected unit into the three unit labels and sets the alarm spinners'
        /// precision. ppb uses whole numbers; ppm, mg/cu m and ug/cu m use one decimal place. With
        /// no unit radio checked, labels and precision are left as they were.
        /// </summary>
        private void SetUnitsLabels()
        {
            if (rbUnitsPPM.Checked)
            {
                lblEventLogUnits.Text = "ppm";
                lblUnitsLower.Text = "ppm";
                lblUnitsUpper.Text = "ppm";
                udUpper.DecimalPlaces = 1;
                udLower.DecimalPlaces = 1;
            }
            else if (rbUnitsPPB.Checked)
            {
                lblEventLogUnits.Text = "ppb";
                lblUnitsLower.Text = "ppb";
                lblUnitsUpper.Text = "ppb";
                udUpper.DecimalPlaces = 0;
                udLower.DecimalPlaces = 0;
            }
            else if (rbUnitsMGPM3.Checked)
            {
                lblEventLogUnits.Text = "mg/cu m";
                lblUnitsLower.Text = "mg/cu m";
                lblUnitsUpper.Text = "mg/cu m";
                udUpper.DecimalPlaces = 1;
                udLower.DecimalPlaces = 1;
            }
            else if (rbUnitsUGPM3.Checked)
            {
                lblEventLogUnits.Text = "ug/cu m";
                lblUnitsLower.Text = "ug/cu m";
                lblUnitsUpper.Text = "ug/cu m";
                udUpper.DecimalPlaces = 1;
                udLower.DecimalPlaces = 1;
            }
        }

        /// <summary>
        /// Counterpart of cbClockSync_CheckedChanged. Ticking the manual option clears automatic
        /// sync and enables the pickers; unticking it disables them.
        /// </summary>
        private void cbClockSyncUser_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cbClockSyncUser.Checked)
            {
                cbClockSync.Checked = false;
                dtpDate.Enabled = true;
                dtpTime.Enabled = true;
            }
            else
            {
                dtpDate.Enabled = false;
                dtpTime.Enabled = false;
            }
        }

        /// <summary>
        /// Applies the instrument's licence and firmware to feature visibility and availability.
        /// The soft menus are repopulated first. Each licence feature then shows or enables its
        /// group, and the log section finishes by re-running SetLogModeControls.
        /// </summary>
        public void ApplyFeatureMask()
        {
            PopulateSoftMenus();
            if (_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.DLP))
            {
                ShowDatalogPlus(true);
            }
            else
            {
                ShowDatalogPlus(false);
            }

            if (_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.UNITS_UPB))
            {
                rbUnitsPPB.Visible = true;
                pictureBox10.Visible = true;
                rbUnitsUGPM3.Visible = true;
                pictureBox43.Visible = true;
            }
            else
            {
                // If a unit that is no longer licensed was selected, it falls back to its
                // unlicensed counterpart: ppb becomes ppm and ug/cu m becomes mg/cu m. This
                // happens before the radios are hidden, so a hidden radio never stays selected.
                if (rbUnitsPPB.Checked)
                {
                    rbUnitsPPM.Checked = true;
                    SetUnitsLabels();
                }
                if (rbUnitsUGPM3.Checked)
                {
                    rbUnitsMGPM3.Checked = true;
                    SetUnitsLabels();
                }

                rbUnitsPPB.Visible = false;
                rbUnitsUGPM3.Visible = false;
                pictureBox10.Visible = false;
                pictureBox43.Visible = false;
            }

            if (_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.DCVD))
            {
                cbTigerSelectGas.Enabled = true;
                udTigerSelectSpan.Enabled = true;
                cbTigerSelectSTEL.Enabled = true;
                // The firmware tests use strict comparisons on both sides. Below 0.8.0 the STEL
                // option and the 10.6 and 11.7 lamps are shown while the select modes are
                // disabled. Above 0.8.0 it is the reverse. At exactly 0.8.0 the modes are disabled
                // and the lamps and STEL are hidden.
                rbSelAdv.Enabled = (_Instrument.Firmware > new Version(0, 8, 0));
                rbSelAsk.Enabled = (_Instrument.Firmware > new Version(0, 8, 0));
                rbSelBasic.Enabled = (_Instrument.Firmware > new Version(0, 8, 0));
                pictureBox42.Visible = (_Instrument.Firmware < new Version(0, 8, 0));
                cbTigerSelectSTEL.Visible = (_Instrument.Firmware < new Version(0, 8, 0));
                rbDegC.Enabled = true;
                rbDegF.Enabled = true;

                pictureBox30.Visible = (_Instrument.Firmware < new Version(0, 8, 0));
                pictureBox31.Visible = (_Instrument.Firmware < new Version(0, 8, 0));
                rbLamp10p6.Visible = (_Instrument.Firmware < new Version(0, 8, 0));
                rbLamp11p7.Visible = (_Instrument.Firmware < new Version(0, 8, 0));
            }
            else
            {
                cbTigerSelectGas.Enabled = false;
                udTigerSelectSpan.Enabled = false;
                // Without the licence, the STEL option is cleared as well as disabled, so an
                // unlicensed setting is not sent.
                cbTigerSelectSTEL.Checked = false;
                cbTigerSelectSTEL.Enabled = false;
                rbSelAdv.Enabled = false;
                rbSelAsk.Enabled = false;
                rbSelBasic.Enabled = false;
                rbDegC.Enabled = false;
                rbDegF.Enabled = false;
                pictureBox30.Visible = true;
                pictureBox31.Visible = true;
                rbLamp10p6.Visible = true;
                rbLamp11p7.Visible = true;
            }

            // TWA/STEL settings are editable only when either licence is present and the advanced
            // view is showing.
            if (_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.TWA) || _Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.DCVD))
            {
                gbTWASTEL.Enabled = (_showingAdvanced);
            }
            else
            {
                gbTWASTEL.Enabled = false;
            }

            if (_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.LOGA) || _Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.LOGE) || _Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.LOGD))
            {
                cbAutoStartLog.Enabled = true;
                udReadingIntervalMinutes.Enabled = true;
                udReadingIntervalSeconds.Enabled = true;
                rbEventLog.Enabled = true;
                rbNormalLog.Enabled = true;
                SetLogModeControls();
            }
            else
            {
                cbAutoStartLog.Checked = false;
                cbAutoStartLog.Enabled = false;
                udReadingIntervalMinutes.Enabled = false;
                udReadingIntervalSeconds.Enabled = false;
                cbSleepBetweenReadings.Enabled = false;
                rbEventLog.Enabled = false;
                rbNormalLog.Enabled = false;
                udEventThreshold.Enabled = false;
            }
        }

        /// <summary>
        /// Switches the control into read-only snapshot mode. The flag is set before SetLockState
        /// and EnableControls run because both, and the routines they call, consult _isSnaphot.
        /// </summary>
        internal void SetSnapShot()
        {
            _isSnaphot = true;
            SetLockState();

            EnableControls(false);
        }

        private void ShowDatalogPlus(bool show)
        {
            udDataLogPlusAvg.Visible = show;
            udDataLogPlusPeriod.Visible = show;
            rbDataLogPlus.Visible = show;
            lblDLPAverage.Visible = show;
            lblDLPReadings.Visible = show;
        }

        /// <summary>
        /// Sets the enabled state of every configuration input. Later sections deliberately
        /// override the blanket assignments above them: select-gas controls by the DCVD licence,
        /// log controls by the log licences, and calibration reminder controls by
        /// SetCalReminderEnables. The order of these blocks therefore matters.
        /// </summary>
        private void EnableControls(bool enable)
        {
            rbBulk.Enabled = enable;
            rbCDC.Enabled = enable;
            // The PC lock radios and the password reset follow snapshot mode only, not the enable
            // argument.
            if (_isSnaphot)
            {
                rbPCLock.Enabled = false;
                rbPCUnlock.Enabled = false;
                btnResetPassword.Enabled = false;
            }
            else
            {
                rbPCLock.Enabled = true;
                rbPCUnlock.Enabled = true;
                btnResetPassword.Enabled = true;
            }
            rbAverage.Enabled = enable;
            rbMaximum.Enabled = enable;
            rbSingle.Enabled = enable;
            udDataLogPlusAvg.Enabled = enable;
            udDataLogPlusPeriod.Enabled = enable;
            rbDataLogPlus.Enabled = enable;
            btnLoadFromFile2.Enabled = enable;
            btnLoadFromFile1.Enabled = enable;
            btnSaveToFile1.Enabled = enable;
            btnSaveToFile2.Enabled = enable;
            dtpDate.Enabled = enable;
            dtpTime.Enabled = enable;
            cbCalibrationGasId.Enabled = enable;
            cbCalibrationSPAN2Enabled.Enabled = enable;
            cbZeroOnCanister.Enabled = enable;
            cbClockSync.Enabled = enable;
            cbClockSyncUser.Enabled = enable;
            // When enabling, the date and time pickers are usable only with the manual clock
            // option; automatic sync or neither option keeps them disabled.
            if (enable)
            {
                if (cbClockSync.Checked)
                {
                    dtpDate.Enabled = false;
                    dtpTime.Enabled = false;
                    cbClockSyncUser.Checked = false;
                }
                else if (cbClockSyncUser.Checked)
                {
                    dtpDate.Enabled = true;
                    dtpTime.Enabled = true;
                }
                else
                {
                    dtpDate.Enabled = false;
                    dtpTime.Enabled = false;
                }

            }
            cbLock.Enabled = enable;
            cbSleepOnComms.Enabled = enable;
            cbSleepBetweenReadings.Enabled = enable;
            cbSoundOnAlarm.Enabled = enable;
            cbSoundOnKey.Enabled = enable;
            cbSoundOnThreshold.Enabled = enable;
            cbZeroOnPower.Enabled = enable;
            buttonGasBrowse.Enabled = enable;
            buttonSend.Enabled = enable;
            buttonSend.Visible = enable;
            buttonsend2.Enabled = enable;
            buttonsend2.Visible = enable;
            // The zone grid stays enabled in every case; editing is blocked through ReadOnly
            // instead.
            gvZones.Enabled = true;
            gvZones.ReadOnly = !enable;
            lvSoftMenuB.Enabled = enable;
            lvSoftMenyPark.Enabled = enable;
            rbBacklightAmbient.Enabled = enable;
            rbBacklightOff.Enabled = enable;
            rbBacklightOn.Enabled = enable;
            rbBacklightTimed.Enabled = enable;
            rbEH40.Enabled = enable;
            rbEventLog.Enabled = enable;
            rbLamp9p8.Enabled = enable;
            rbLamp10p6.Enabled = enable;
            rbLamp11p7.Enabled = enable;
            rbLamp8p4.Enabled = enable;
            rbLogFullAlarm.Enabled = enable;
            rbLogFullOverwrite.Enabled = enable;
            rbNIOSH.Enabled = enable;
            rbNormalLog.Enabled = enable;
            rbOSHA.Enabled = enable;
            rbTimeFormat12h.Enabled = enable;
            rbTimeFormat24h.Enabled = enable;
            rbUnitsMGPM3.Enabled = enable;
            rbUnitsPPB.Enabled = enable;
            rbUnitsPPM.Enabled = enable;
            rbUnitsUGPM3.Enabled = enable;
            rbVibrateOff.Enabled = enable;
            rbVibrateOn.Enabled = enable;
            rbZeroOff.Enabled = enable;
            rbZeroTracking.Enabled = enable;
            sendStripMenuItem.Enabled = enable;
            udBacklightTimer.Enabled = enable;
            tbStartupText.Enabled = enable;
            trackBarSoundVolume.Enabled = enable;
            udCalibrationSPAN1.Enabled = enable;
            udCalibrationSPAN2.Enabled = enable;
            udAveragePeriod.Enabled = enable;
            udEventThreshold.Enabled = enable;
            udReadingIntervalMinutes.Enabled = enable;
            udReadingIntervalSeconds.Enabled = enable;
            cbAlarmLatch.Enabled = enable;
            cbTigerSelectGas.Enabled = enable;
            udTigerSelectSpan.Enabled = enable;

            // With the DCVD licence, soft menu A is always disabled, and the select-mode radios
            // again follow the 0.8.0 firmware test. Without it, the select group is turned off and
            // soft menu A follows the enable argument.
            if (_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.DCVD))
            {
                lvSoftMenuA.Enabled = false;
                grpTigerSelect.Enabled = enable;
                cbTigerSelectGas.Enabled = enable;
                udTigerSelectSpan.Enabled = enable;
                cbTigerSelectSTEL.Enabled = enable;
                rbSelAdv.Enabled = (_Instrument.Firmware > new Version(0, 8, 0));
                rbSelAsk.Enabled = (_Instrument.Firmware > new Version(0, 8, 0));
                rbSelBasic.Enabled = (_Instrument.Firmware > new Version(0, 8, 0));
                EnableAdvanced(!rbSelBasic.Checked);
            }
            else
            {
                rbSelAdv.Enabled = false;
                rbSelAsk.Enabled = false;
                rbSelBasic.Enabled = false;
                cbTigerSelectGas.Enabled = false;
                udTigerSelectSpan.Enabled = false;
                cbTigerSelectSTEL.Enabled = false;
                grpTigerSelect.Enabled = false;
                EnableAdvanced(enable);
                lvSoftMenuA.Enabled = enable;
            }

            // The soft menu state is applied after the licence block because SetSoftMenuEnable may
            // force it off for locks, snapshots or Basic select mode.
            SetSoftMenuEnable(enable);

            udSTELTime.Enabled = enable;
            udTWATime.Enabled = enable;
            rbAGW.Enabled = enable;
            rbVME.Enabled = enable;

            if (_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.LOGA) || _Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.LOGE) || _Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.LOGD))
            {
                cbAutoStartLog.Enabled = enable;
                udReadingIntervalMinutes.Enabled = enable;
                udReadingIntervalSeconds.Enabled = enable;
                rbEventLog.Enabled = enable;
                rbNormalLog.Enabled = enable;
                udEventThreshold.Enabled = enable;
                cbSleepBetweenReadings.Enabled = enable;
                // With logging licensed and enabled, the per-mode rules re-narrow the interval,
                // threshold and sleep controls that were just enabled as a group.
                if (enable)
                {
                    SetLogModeControls();
                }
            }
            else
            {
                cbAutoStartLog.Checked = false;
                cbAutoStartLog.Enabled = false;
                udReadingIntervalMinutes.Enabled = false;
                udReadingIntervalSeconds.Enabled = false;
                cbSleepBetweenReadings.Enabled = false;
                rbEventLog.Enabled = false;
                rbNormalLog.Enabled = false;
                udEventThreshold.Enabled = false;
            }

            if (enable)
            {
                cbCalReminderEnable.Enabled = true;
                rbCalReminderInterval.Enabled = true;
                tbCalReminderAbsolute.Enabled = true;
                // Once the reminder master controls are enabled, the dependent reminder inputs are
                // set according to the current reminder choices.
                SetCalReminderEnables();
            }
            else
            {
                cbCalReminderEnable.Enabled = false;
                cbCalReminderUnits.Enabled = false;
                tbCalReminderAbsolute.Enabled = false;
                udCalReminderInterval.Enabled = false;
                dtCalReminderTime.Enabled = false;
                rbCalReminderInterval.Enabled = false;
            }
        }

        private void gbTWASTEL_Enter(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Strips any character outside the range space to 'z' from the startup text as it is typed
        /// or pasted. For example, "Hi{~é" becomes "Hi".
        /// </summary>
        private void tbStartupText_TextChanged(object sender, System.EventArgs e)
        {
            // Assigning Text below raises TextChanged again; the flag makes that nested call
            // return immediately.
            if (_checkingStartup)
            {
                return;
            }

            _checkingStartup = true;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            bool dirty = false;
            for (int i = 0; i < tbStartupText.Text.Length; i++)
            {
                if (tbStartupText.Text[i] >= ' ' && tbStartupText.Text[i] <= 'z')
                {
                    sb.Append(tbStartupText.Text[i]);
                }
                else{
                    dirty = true;
                }
            }

            tbStartupText.Text = sb.ToString();
            // The caret is moved to the end only when something was removed.
            if (dirty)
            {
                tbStartupText.SelectionStart = tbStartupText.Text.Length;
                tbStartupText.SelectionLength = 0;
            }

            _checkingStartup = false;
        }

        private void rbDataLogPlus_CheckedChanged(object sender, System.EventArgs e)
        {
            SetLogModeControls();
        }



        /// <summary>
        /// Restores a blanked spinner's text from its Value on leaving, as the other Leave handlers
        /// below do for their own spinners.
        /// </summary>
        private void udBacklightTimer_Leave(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(udBacklightTimer.Text))
            {
                udBacklightTimer.Text = udBacklightTimer.Value.ToString("F0");
            }
        }

        private void udTigerSelectSpan_ValueChanged(object sender, System.EventArgs e)
        {

        }

        private void udTigerSelectSpan_Leave(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(udTigerSelectSpan.Text))
            {
                udTigerSelectSpan.Text = udTigerSelectSpan.Value.ToString("F0");
            }
        }

        private void udEventThreshold_Leave(object sender, System.EventArgs e)
        {
            if (String.IsNullOrEmpty(udEventThreshold.Text))
            {
                udEventThreshold.Text = udEventThreshold.Value.ToString("F0");
            }
        }

        private void udDataLogPlusPeriod_Leave(object sender, System.EventArgs e)
        {
            if (String.IsNullOrEmpty(udDataLogPlusPeriod.Text))
            {
                udDataLogPlusPeriod.Text = udDataLogPlusPeriod.Value.ToString("F0");
            }
        }

        private void udDataLogPlusAvg_Leave(object sender, System.EventArgs e)
        {
            if (String.IsNullOrEmpty(udDataLogPlusAvg.Text))
            {
                udDataLogPlusAvg.Text = udDataLogPlusAvg.Value.ToString("F0");
            }
        }

        private void udCalibrationSPAN1_Leave(object sender, System.EventArgs e)
        {
            if (String.IsNullOrEmpty(udCalibrationSPAN1.Text))
            {
                udCalibrationSPAN1.Text = udCalibrationSPAN1.Value.ToString("F0");
            }
        }

        private void udCalibrationSPAN2_Leave(object sender, System.EventArgs e)
        {
            if (String.IsNullOrEmpty(udCalibrationSPAN2.Text))
            {
                udCalibrationSPAN2.Text = udCalibrationSPAN2.Value.ToString("F0");
            }
        }

        private void udTWATime_Leave(object sender, System.EventArgs e)
        {
            if (String.IsNullOrEmpty(udTWATime.Text))
            {
                udTWATime.Text = udTWATime.Value.ToString("F0");
            }
        }

        private void udSTELTime_Leave(object sender, System.EventArgs e)
        {
            if (String.IsNullOrEmpty(udSTELTime.Text))
            {
                udSTELTime.Text = udSTELTime.Value.ToString("F0");
            }
        }

        private void rbDegC_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// The three select-mode handlers share the same body, so the result depends only on
        /// whether Basic is checked. Basic turns soft menu B, the park menu and the advanced
        /// settings off; Advanced and Ask turn them on. Without the DCVD licence these radios have
        /// no effect here.
        /// </summary>
        private void rbSelBasic_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.DCVD))
            {
                SetSoftMenuEnable(!rbSelBasic.Checked);
                EnableAdvanced(!rbSelBasic.Checked);
            }
        }

        private void rbSelAdv_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.DCVD))
            {
                SetSoftMenuEnable(!rbSelBasic.Checked);
                EnableAdvanced(!rbSelBasic.Checked);
            }
        }

        private void rbSelAsk_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.DCVD))
            {
                SetSoftMenuEnable(!rbSelBasic.Checked);
                EnableAdvanced(!rbSelBasic.Checked);
            }
        }

        /// <summary>
        /// Controls only soft menu B and the park menu; soft menu A is handled in EnableControls.
        /// The requested state is overridden to false by setup inhibit, the application Locked
        /// setting, snapshot mode, or the DCVD licence combined with Basic select mode.
        /// </summary>
        private void SetSoftMenuEnable(bool enable)
        {
            if (_Instrument.Status.InhibitSetup || Tiger.Properties.Settings.Default.Locked || _isSnaphot)
            {
                enable = false;
            }

            if (_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.DCVD) && rbSelBasic.Checked)
            {
                enable = false;
            }

            lvSoftMenuB.Enabled = enable;
            lvSoftMenyPark.Enabled = enable;
        }
    }
}
