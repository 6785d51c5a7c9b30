/*
 * Shows the instrument's firmware version, lets the user pick an upgrade (the newest one the
 * checker reports, or an older one from the menu) and sends it to the instrument. Init clears the
 * view, runs CheckForNewFirmware and fills the menu. Any selection goes through SelectFirmware,
 * which stores _detail and loads the file into the instrument. A send first asks for several
 * confirmations. It then runs an asynchronous chain: an optional gas table write, an optional
 * extra file write, then the firmware write, each started from the previous step's completed
 * handler. The GUI stays locked until the chain ends or a step fails.
 */
using System;
using System.Windows.Forms;

namespace Tiger
{
    public partial class CtlFirmware : UserControl
    {
        /// <summary>
        /// Instrument obj reference
        /// </summary>
        Instrument _Instrument;
        /// <summary>
        /// The upgrade currently selected, or null when CheckForNewFirmware finds none; the send,
        /// release-notes and gas-table completion handlers all read it.
        /// </summary>
        FirmwareUpgradeDetail _detail;

        /// <summary>
        /// User control for loading Firmware
        /// </summary>
        public CtlFirmware()
        {
            InitializeComponent();
            // Replaces the designer's fixed English captions with localized strings.
            buttonSend.Text = Language.Send_to_Instrument;
            label4.Text = Language.Firmware_Version_of_Instrument;
            menuToolStripMenuItem.Text = Language.Menu;
            firmwareStripMenu.Text = Language.Older_Versions;
            btnReleaseNotes.Text = Language.View_Release_Notes;
            tbWarning.Text = Language.WARNING;
        }

        /// <summary>
        /// Inits the specified instrument.
        /// </summary>
        /// <param name="instrument">The instrument.</param>
        public void Init(Instrument instrument)
        {
            _Instrument = instrument;
            ctlHeader.Init(Language.Firmware, _Instrument.SerialNo); 
            labelInstrumentFirmwareVersion.Text = _Instrument.FirmwareVersion;
            // Both buttons start disabled; only SelectFirmware enables them, so they stay off
            // until some upgrade is selected.
            buttonSend.Enabled = false;
            btnReleaseNotes.Enabled = false;
            this.Clear();
            // The check may select the newest upgrade, which already loads its file into the
            // instrument before any send.
            CheckForNewFirmware();
            PopulateMenu();
        }

        private void PopulateMenu()
        {
            var list = FirmwareUpgradeChecker.GetChecker().ListAvailableUpgrades();
            // Emptied first so that calling Init again does not duplicate the older-version
            // entries.
            firmwareStripMenu.DropDownItems.Clear();
            foreach (var item in list)
            {
                var menuItem = new ToolStripMenuItem();
                menuItem.Name = item.FilePath;
                menuItem.Size = new System.Drawing.Size(152, 22);
                menuItem.Text = item.FirmwareVersion.ToString(3);
                menuItem.Click += menuItem_Click;
                firmwareStripMenu.DropDownItems.Add(menuItem);
            }
        }

        private void menuItem_Click(object sender, EventArgs e)
        {
            var list = FirmwareUpgradeChecker.GetChecker().ListAvailableUpgrades();
            foreach (var item in list)
            {
                // The clicked item is matched by its Text (what ToolStripItem.ToString returns)
                // against each three-part version in a freshly fetched list; if two upgrades share
                // one three-part version, the first one wins because of the break.
                if (item.FirmwareVersion.ToString(3).Equals(sender.ToString()))
                {
                    tbNewFirmware.Text = Language.Firmware_selected + Environment.NewLine + sender.ToString();
                    SelectFirmware(item);
                    break;
                }
            }
        }

        /// <summary>
        /// Locks the changed.
        /// </summary>
        public void LockChanged()
        {
        }

        private void SelectFirmware(FirmwareUpgradeDetail detail)
        {
            _detail = detail;
            // When setup is inhibited or settings are locked, the buttons are not enabled here,
            // but the firmware file is still loaded.
            if (!_Instrument.Status.InhibitSetup && !Tiger.Properties.Settings.Default.Locked)
            {
                buttonSend.Enabled = true;
                btnReleaseNotes.Enabled = true;          
            }
            _Instrument.FirmwareLoad(_detail.FilePath);
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            // Leaves _detail and the button states as they are; only the visible text is reset.
            tbWarning.Visible = false;
            tbNewFirmware.Text = "";
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Runs on every show or hide, so a version picked from the menu is replaced by the
            // newest upgrade, or cleared when there is none.
            CheckForNewFirmware();
        }


        /// <summary>
        /// Check whether the new firmware available in online releases
        /// </summary>
        public void CheckForNewFirmware()
        {
            // OnVisibleChanged can fire before Init has set the instrument.
            if (_Instrument == null) return;

            var detail = FirmwareUpgradeChecker.GetChecker().CheckForNewFirmware(_Instrument.FirmwareVersion);
            if (detail != null)
            {
                tbNewFirmware.Text = Language.New_firmware_is_available + Environment.NewLine + detail.FirmwareVersion.ToString(3);
                SelectFirmware(detail);
            }
            else
            {
                // With no newer firmware the selection is dropped; both buttons are disabled, and
                // the release-notes handler checks for null.
                _detail = null;
                tbNewFirmware.Text = "";
                btnReleaseNotes.Enabled = false;
                buttonSend.Enabled = false;
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonSend control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
        private void buttonSend_Click(object sender, EventArgs e)
        {

            // If a newer version of the PC software is known, the user must answer Yes to continue
            // without upgrading it first.
            if (UpgradeChecker.GetChecker().NewVersion != null)
            {
                if (CubMessageBox.Show(this,
                Language.TigerPC_Upgrade_Available + Environment.NewLine + Environment.NewLine
                + Language.Recommend_Upgrade + Environment.NewLine + Language.Ignore_Recommendation,
                Language.Code_Upgrade, MessageBoxButtons.YesNo, true) != DialogResult.Yes)
                    return;
            }
            // An extra warning appears only when the upgrade crosses 0.8.0: selecting 0.8.1 for an
            // instrument at 0.7.9 shows it, and anything but OK aborts; 0.8.1 over 0.8.0 does not
            // show it. The instrument's version is taken from Global.MyInstrument.
            if (_detail.FirmwareVersion >= new Version(0, 8, 0) && Global.MyInstrument.Firmware < new Version(0, 8, 0))
            {
                using (frmFirmwareVersionWarning warn = new frmFirmwareVersionWarning() { Detail = _detail})
                {
                    if (warn.ShowDialog() != DialogResult.OK)
                        return;
                }
            }

            // Two more Yes/No confirmations follow, and each must be answered Yes.
            if (CubMessageBox.Show(this, Language.Upgrading_delete_warning
                + Environment.NewLine + Environment.NewLine + Language.Do_you_want_to_proceed,
                Language.Code_Upgrade, MessageBoxButtons.YesNo, true) != DialogResult.Yes)
                return;

            if (CubMessageBox.Show(this, Language.Disconnect_warning + Environment.NewLine
                + Environment.NewLine + Language.Do_you_want_to_proceed, Language.Code_Upgrade,
                MessageBoxButtons.YesNo, true) != DialogResult.Yes) return;
            
            tbWarning.Text = Language.WARNING + Environment.NewLine + Environment.NewLine + Language.DO_NOT_DISCONNECT_INSTRUMENT;
            tbWarning.Visible = true;
            // Paints the warning at once, before the GUI is locked and the long write starts.
            tbWarning.Update();

            // write gastable before firmware
            if (Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.GasFactor))
            {
                // The gas table is written only when the licence has the gas-factor feature and
                // the newest English table is newer than the instrument's table; the datalog is
                // deleted before the table is loaded.
                GasTableInfo info = GasTableUtils.FindLatestEnglishTable();
                if ((info != null) && (info.TimeStamp > Global.MyInstrument.Gastable.TimeStamp))
                {
                    Global.FormMain.LockGUI();
                    Global.MyInstrument.DatalogDelete();
                    Global.MyInstrument.Gastable.LoadISG(info.FileName);
                    Global.MyInstrument.Gastable.FixTACStel();
                    // The handler is subscribed before the write begins so a quick completion is
                    // not missed. The chain continues in MyInstrument_GastableWriteCompleted,
                    // which writes the extra file, if any, and then the firmware.
                    Global.MyInstrument.GastableWriteCompleted += MyInstrument_GastableWriteCompleted;
                    Global.MyInstrument.GastableWriteBegin();
                    // The send click ends here; MyInstrument_GastableWriteCompleted carries the
                    // chain on.
                    return;
                }
            }


            // Without a gas table step, an extra file with data is written first, and
            // _Instrument_FileWriteCompleted then starts the firmware; otherwise the firmware
            // write starts at once.
            Instrument.FileWriteConfig additionalFile = _detail.AdditionalFile;
            if (additionalFile.Data != null)
            {
                Global.FormMain.LockGUI();
                _Instrument.FileWriteCompleted += _Instrument_FileWriteCompleted;
                _Instrument.FileWriteBegin(additionalFile);
            }
            else
            {
                _Instrument.FirmwareWriteCompleted += _Instrument_FirmwareWriteCompleted;
                _Instrument.FirmwareWriteBegin();
                Global.FormMain.LockGUI();
            }
        }

        /// <summary>
        /// Handles the FileWriteCompleted event of the _Instrument control.
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="args">The <see cref="T:Tiger.CommandCompletedArgs"/> instance containing the event data.</param>

        private void _Instrument_FileWriteCompleted(object sender, CommandCompletedArgs args)
        {
            // The completion can arrive on another thread, so the handler calls itself again on
            // the UI thread before it touches controls.
            if (this.InvokeRequired)
            {
                this.Invoke(new CommandCompletedHandler(_Instrument_FileWriteCompleted), new object[] { sender, args });
                return;
            }
            // Unsubscribed on each run so a later send does not call this handler twice.
            _Instrument.FileWriteCompleted -= _Instrument_FileWriteCompleted;
            // If the extra file fails, the firmware is never sent; on success the chain moves on
            // to the firmware write, which unlocks the GUI when done.
            if (args.ResultCode < 0)
            {
                Global.FormMain.UnlockGUI();
                CubMessageBox.Show(Language.Failed_to_send_firmware_to_instrument, Application.ProductName);
                tbWarning.Visible = false;
            }
            else
            {
                _Instrument.FirmwareWriteCompleted += _Instrument_FirmwareWriteCompleted;
                _Instrument.FirmwareWriteBegin();
            }
        }
        
        /// <summary>
        /// Handles the FirmwareWriteCompleted event of the _Instrument control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="T:Tiger.CommandCompletedArgs"/> instance containing the event data.</param>

        private void _Instrument_FirmwareWriteCompleted(object sender, CommandCompletedArgs args)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CommandCompletedHandler(_Instrument_FirmwareWriteCompleted), new object[] { sender, args });
                return;
            }

            // Last step of every path: the GUI is unlocked and the warning hidden whether the
            // write succeeded or failed.
            Global.FormMain.UnlockGUI();
            _Instrument.FirmwareWriteCompleted -= _Instrument_FirmwareWriteCompleted;
            if (args.ResultCode < 0)
            {
                // The result code -1000 gets the out-of-space message; any other negative code
                // gets the general failure message.
                if (args.ResultCode == -1000)
                {
                    CubMessageBox.Show(Language.No_Space_delete_logs, Application.ProductName);
                }
                else
                {
                    CubMessageBox.Show(Language.Failed_to_send_firmware_to_instrument, Application.ProductName);
                }
            }
            tbWarning.Visible = false;
        }

        /// <summary>
        /// Mies the instrument_ gastable write completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="Tiger.CommandCompletedArgs"/> instance containing the event data.</param>
        void MyInstrument_GastableWriteCompleted(object sender, CommandCompletedArgs args)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CommandCompletedHandler(MyInstrument_GastableWriteCompleted), new object[] { sender, args });
                return;
            }
            // Same thread and unsubscribe handling as the other handlers; a failure stops the
            // chain before the extra file and firmware are written, with -1000 again treated as
            // out of space.
            Global.MyInstrument.GastableWriteCompleted -= MyInstrument_GastableWriteCompleted;
            if (args.ResultCode < 0)
            {
                tbWarning.Visible = false;
                Global.FormMain.UnlockGUI();
                if (args.ResultCode == -1000)
                {
                    CubMessageBox.Show(Language.No_Space_delete_logs, Application.ProductName);
                }
                else
                {
                    CubMessageBox.Show(Language.Failed_to_send_gas_table_to_instrument, Application.ProductName);
                }

            }
            else if (_detail.AdditionalFile.Data != null)
            {
                // As without a gas table: the extra file first, then the firmware from
                // _Instrument_FileWriteCompleted.
                _Instrument.FileWriteCompleted += _Instrument_FileWriteCompleted;
                _Instrument.FileWriteBegin(_detail.AdditionalFile);
            }
            else
            {
                _Instrument.FirmwareWriteCompleted += _Instrument_FirmwareWriteCompleted;
                _Instrument.FirmwareWriteBegin();
            }
        }

        private void btnReleaseNotes_Click(object sender, EventArgs e)
        {
            // With nothing selected the button does nothing; the using block disposes the notes
            // dialog after it closes.
            if (_detail != null)
            {
                using (var notes = new FormReleaseNotes())
                {
                    notes.SetText(_detail.ReleaseNotes);
                    notes.ShowDialog(this);
                }
            }
        }


    }
}
