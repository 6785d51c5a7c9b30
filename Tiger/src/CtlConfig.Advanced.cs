/*
 * Event handlers for the advanced part of the configuration control. They toggle the advanced
 * panel, relabel the limit fields by exposure standard, save and load the configuration bytes to a
 * file, and switch the PC lock behind a password. They also warn on USB protocol changes and keep
 * the calibration reminder and alarm inputs consistent. State is shared through _showingAdvanced,
 * _updating, _isSnaphot and the persisted Settings.Default values. ChangeLock relies on
 * SetLockState running afterwards to bring the radio buttons back in line with the stored lock.
 */
using System;
using System.Windows.Forms;
using System.IO;

using Tiger.Properties;

namespace Tiger
{
    public partial class CtlConfig : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Flips the advanced view and keeps the button text in step: "-" while expanded, "+" while
        /// collapsed.
        /// </summary>
        private void btnAdvToggle_Click(object sender, EventArgs e)
        {
            _showingAdvanced = !_showingAdvanced;
            ShowAdvanced(_showingAdvanced);
            if (_showingAdvanced)
                btnAdvToggle.Text = "-";
            else
                btnAdvToggle.Text = "+";

            // Saved straight away so the expanded or collapsed choice is restored the next time
            // the settings are loaded.
            Settings.Default.ShowAdvanced = _showingAdvanced;
            Settings.Default.Save();
        }

        /// <summary>
        /// The second send button reuses the main send handler, passing the same sender and
        /// arguments.
        /// </summary>
        private void buttonsend2_Click(object sender, System.EventArgs e)
        {
            buttonSend_Click(sender, e);
        }


        /// <summary>
        /// All five standard radio buttons route to SetHSLabels, which only sets label text, so
        /// running it for both the button losing and the one gaining the check does no harm.
        /// </summary>
        private void rbVME_CheckedChanged(object sender, System.EventArgs e)
        {
            SetHSLabels();
        }

        private void rbAGW_CheckedChanged(object sender, System.EventArgs e)
        {
            SetHSLabels();
        }

        private void rbEH40_CheckedChanged(object sender, System.EventArgs e)
        {
            SetHSLabels();
        }


        private void rbOSHA_CheckedChanged(object sender, System.EventArgs e)
        {
            SetHSLabels();
        }

        private void rbNIOSH_CheckedChanged(object sender, System.EventArgs e)
        {
            SetHSLabels();
        }

        /// <summary>
        /// Only VME gets the VME/VLE pair; every other standard (AGW, EH40, OSHA, NIOSH) falls
        /// through to TWA/STEL.
        /// </summary>
        private void SetHSLabels()
        {
            if (rbVME.Checked)
            {
                label19.Text = "VME";
                label18.Text = "VLE";
                return;
            }

            label19.Text = "TWA";
            label18.Text = "STEL";
        }

        /// <summary>
        /// Any change among the average, maximum and single recording modes revalidates the reading
        /// interval.
        /// </summary>
        private void HandleRecordReadingChange()
        {
            ValidateReadingInterval();
        }

        private void rbAverage_CheckedChanged(object sender, System.EventArgs e)
        {
            HandleRecordReadingChange();
        }

        private void rbMaximum_CheckedChanged(object sender, System.EventArgs e)
        {
            HandleRecordReadingChange();
        }

        private void rbSingle_CheckedChanged(object sender, System.EventArgs e)
        {
            HandleRecordReadingChange();
        }

        /// <summary>
        /// If the dialog is cancelled nothing is written; otherwise FileMode.Create replaces any
        /// existing file with the bytes from GetConfigBin.
        /// </summary>
        private void DoSaveToFile()
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Title = "Tiger Config File";
            sfd.DefaultExt = "tiger_config";
            sfd.Filter = "Tiger Config files (*.tiger_config)|*.tiger_config";

            if (DialogResult.OK == sfd.ShowDialog())
            {
                byte[] buffer = GetConfigBin();
                using (FileStream fs = new FileStream(sfd.FileName, FileMode.Create))
                {
                    fs.Write(buffer, 0, buffer.Length);
                }
            }
        }

        /// <summary>
        /// Reads the whole file in one call and hands the bytes to SetConfigBin;
        /// FileShare.ReadWrite lets the file open even while another handle has it open for
        /// writing.
        /// </summary>
        private void DoLoadFromFile()
        {
            OpenFileDialog sfd = new OpenFileDialog();
            sfd.Title = "Select Tiger Config file";
            sfd.DefaultExt = "tiger_config";
            sfd.Filter = "Tiger Config files (*.tiger_config)|*.tiger_config";

            if (DialogResult.OK == sfd.ShowDialog())
            {
                using (BinaryReader reader = new BinaryReader(File.Open(sfd.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    byte[] buffer = reader.ReadBytes((int)reader.BaseStream.Length);
                    SetConfigBin(buffer);
                }
            }
        }

        /// <summary>
        /// Both pairs of save and load buttons share the same two routines.
        /// </summary>
        private void btnSaveToFile1_Click(object sender, EventArgs e)
        {
            DoSaveToFile();
        }

        private void btnLoadFromFile1_Click(object sender, EventArgs e)
        {
            DoLoadFromFile();
        }

        private void btnSaveToFile2_Click(object sender, EventArgs e)
        {
            DoSaveToFile();
        }

        private void btnLoadFromFile2_Click(object sender, EventArgs e)
        {
            DoLoadFromFile();
        }

        private void btnResetPassword_Click(object sender, EventArgs e)
        {
            frmEnterPassword.ChangePassword();
        }

        /// <summary>
        /// ChangeLock runs only when Lock becomes checked while the stored state is unlocked. The
        /// Locked guard stops programmatic changes in SetLockState from calling ChangeLock again.
        /// </summary>
        private void rbPCLock_CheckedChanged(object sender, EventArgs e)
        {
            if (!Settings.Default.Locked)          //don't allow checking this box if already locked
            {
                if (rbPCLock.Checked)
                {
                    ChangeLock();
                }
            }

        }

        /// <summary>
        /// Mirror of the lock handler: ChangeLock runs only when Unlock becomes checked while the
        /// stored state is locked.
        /// </summary>
        private void rbPCUnlock_CheckedChanged(object sender, EventArgs e)
        {
            if (Settings.Default.Locked)          //don't allow checking this box if already unlocked
            {
                if (rbPCUnlock.Checked)
                {
                    ChangeLock();
                }
            }
        }

        /// <summary>
        /// Sets the radio buttons from the stored lock flag, then disables editing if the
        /// instrument inhibits setup, the PC is locked, or a snapshot is shown.
        /// </summary>
        private void SetLockState()
        {

            if (Settings.Default.Locked)
            {
                rbPCLock.Checked = true;
                rbPCUnlock.Checked = false;
            }
            else
            {
                rbPCLock.Checked = false;
                rbPCUnlock.Checked = true;
            }

            if (_Instrument.Status.InhibitSetup || Settings.Default.Locked || _isSnaphot)
                EnableControls(false);
            else
                EnableControls(true);
        }

        /// <summary>
        /// On a correct password, the new lock state is taken from rbPCLock, saved, applied to the
        /// control enables and reported to the main form.
        /// </summary>
        private void ChangeLock()
        {
            if (frmEnterPassword.CheckPassword())
            {
                Settings.Default.Locked = rbPCLock.Checked;
                Settings.Default.Save();

                if (_Instrument.Status.InhibitSetup || Settings.Default.Locked || _isSnaphot)
                    EnableControls(false);
                else
                    EnableControls(true);

                Global.FormMain.LockChanged();
            }
            // Runs whether or not the password passed. Example: while unlocked, the user clicks
            // Lock and enters a wrong password. Locked stays false, so Unlock is checked again and
            // the radio buttons match the stored state.
            SetLockState();
        }

        /// <summary>
        /// _updating suppresses the warning while the control is being filled, and only the newly
        /// checked button shows it.
        /// </summary>
        private void rbCDC_CheckedChanged(object sender, EventArgs e)
        {
            if (!_updating && rbCDC.Checked)
            {

                CubMessageBox.Show("Changing USB Protocol will reset Tiger", "WARNING!");
            }
        }

        private void rbBulk_CheckedChanged(object sender, EventArgs e)
        {
            if (!_updating && rbBulk.Checked)
            {
                CubMessageBox.Show("Changing USB Protocol will reset Tiger", "WARNING!");
            }
        }

        private void tbCalReminderAbsolute_CheckedChanged(object sender, EventArgs e)
        {
            SetCalReminderEnables();
        }

        private void rbCalReminderInterval_CheckedChanged(object sender, EventArgs e)
        {
            SetCalReminderEnables();
        }

        private void cbCalReminderEnable_CheckedChanged(object sender, EventArgs e)
        {
            SetCalReminderEnables();
        }

        /// <summary>
        /// With the reminder disabled, all five reminder inputs are off. With it enabled, Interval
        /// turns on the count and units, while the absolute option turns on only the date picker.
        /// </summary>
        private void SetCalReminderEnables()
        {
            if (cbCalReminderEnable.Checked)
            {
                rbCalReminderInterval.Enabled = true;
                tbCalReminderAbsolute.Enabled = true;
                if (rbCalReminderInterval.Checked)
                {
                    udCalReminderInterval.Enabled = true;
                    cbCalReminderUnits.Enabled = true;
                    dtCalReminderTime.Enabled = false;
                }
                else
                {
                    udCalReminderInterval.Enabled = false;
                    cbCalReminderUnits.Enabled = false;
                    dtCalReminderTime.Enabled = true;
                }

            }
            else
            {
                rbCalReminderInterval.Enabled = false;
                tbCalReminderAbsolute.Enabled = false;
                udCalReminderInterval.Enabled = false;
                cbCalReminderUnits.Enabled = false;
                dtCalReminderTime.Enabled = false;
            }
        }

        /// <summary>
        /// Units index 0, 1 and 2 are days, weeks and months; any other index leaves the maximum
        /// unchanged. Example: 30 days switched to weeks stays 30, but switched to months it is
        /// clamped to 12.
        /// </summary>
        private void SetCalReminderLimits()
        {
            switch (cbCalReminderUnits.SelectedIndex)
            {
                // Days needs no clamp because 366 is the largest maximum used. Switching back to
                // days raises the limit without changing the value.
                case 0: //days
                    udCalReminderInterval.Maximum = (decimal)366;
                    break;
                case 1: //weeks
                    if (udCalReminderInterval.Value > (decimal)52)
                        udCalReminderInterval.Value = (decimal)52;
                    udCalReminderInterval.Maximum = (decimal)52;
                    break;
                case 2: //months
                    if (udCalReminderInterval.Value > (decimal)12)
                        udCalReminderInterval.Value = (decimal)12;
                        
                    udCalReminderInterval.Maximum = (decimal)12;
                    break;
            }
        }

        private void cbCalReminderUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetCalReminderLimits();
        }


        /// <summary>
        /// Both alarm bounds can be edited only while alarms are enabled.
        /// </summary>
        private void cbAlarms_CheckedChanged(object sender, EventArgs e)
        {
            udLower.Enabled = cbAlarms.Checked;
            udUpper.Enabled = cbAlarms.Checked;
        }

        /// <summary>
        /// Keeps lower at or below upper. Example: lower 50 with upper 40 is set to 40. The change
        /// raises ValueChanged again, but the test is then false, so it stops there.
        /// </summary>
        private void udLower_ValueChanged(object sender, EventArgs e)
        {
            if (udLower.Value > udUpper.Value)
            {
                udLower.Value = udUpper.Value;
            }
        }

        /// <summary>
        /// Same rule from the other side: upper can't fall below lower and is pulled up to it.
        /// </summary>
        private void udUpper_ValueChanged(object sender, EventArgs e)
        {
            if (udUpper.Value < udLower.Value)
            {
                udUpper.Value = udLower.Value;
            }
        }

        /// <summary>
        /// Switching to this unit refreshes the unit labels.
        /// </summary>
        private void rbUnitsUGPM3_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitsLabels();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer components are released only on an explicit dispose; the base class is
            // disposed in both cases.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

 
    }
}
