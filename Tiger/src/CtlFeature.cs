using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using log4net;

namespace Tiger
{
    /// <summary>
    /// Carries a free-text action to FeatureEvent subscribers. This control raises "update" after
    /// the feature list is reloaded and "configupdate" after the config read is attempted.
    /// </summary>
    public class FeatureEventArgs : EventArgs
    {
        public string action;
        public string SerialNo;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:FeatureEventArgs"/> class.
        /// </summary>
        /// <param name="action">The action.</param>
        public FeatureEventArgs(string action)
        {
            this.action = action;
        }
    }

    public partial class CtlFeature : UserControl
    {
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(CtlFeature));

        //
        // Events
        //

        /// <summary>
        /// Event handler to Instrument Event
        /// </summary>

        public event FeatureEventHandler FeatureEvent;

        /// <summary>
        /// Raises the FeatureEvent event.
        /// </summary>
        /// <param name="e">The e.</param>

        protected virtual void OnFeatureEvent(FeatureEventArgs e)
        {
            // With no subscribers the event is null, so raising it does nothing.
            if (FeatureEvent != null)
            {
                FeatureEvent(this, e);
            }
        }


        /// <summary>
        /// The _minstrument
        /// </summary>
        Instrument _Instrument;
        /// <summary>
        /// The _is snapshot
        /// </summary>
        bool _isSnapshot = false;
        /// <summary>
        /// Initializes a new instance of the <see cref="T:CtlFeature"/> class.
        /// </summary>
        public CtlFeature()
        {
            InitializeComponent();
            columnHeader1.Text = Language.Feature_Name;
            columnHeader2.Text = Language.Status;
            label4.Text = Language.When_Created;
            buttonManage.Text = Language.Manage;
            buttonUpdate.Text = Language.Update;
        }
        /// <summary>
        /// Inits the specified instrument.
        /// </summary>
        /// <param name="instrument">The instrument.</param>

        public void Init(Instrument instrument)
        {
            // The snapshot flag must be cleared before LockChanged runs, because LockChanged reads
            // it to decide whether the buttons are enabled.
            _isSnapshot = false;
            _Instrument = instrument;
            labelSerialNo.Text = _Instrument.SerialNo;    
            ctlHeader.Init(Language.Features, _Instrument.SerialNo); 
            buttonUpdate.Visible = true;
            LockChanged();
            this.Clear();
        }

        /// <summary>
        /// Locks the changed.
        /// </summary>
        public void LockChanged()
        {
            // Manage is shown only when the software licence has FeatureManagement. Both buttons
            // stay disabled while the app is locked or the control shows a snapshot.
            buttonManage.Visible = Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.FeatureManagement);
            if (Tiger.Properties.Settings.Default.Locked || _isSnapshot)
            {
                buttonManage.Enabled = false;
                buttonUpdate.Enabled = false;
            }
            else
            {
                buttonManage.Enabled = true;
                buttonUpdate.Enabled = true;
            }

        }

        /// <summary>
        /// Clears this instance.
        /// </summary>

        public void Clear()
        {
            labelWhenCreated.Text = "";
            listViewFeatures.Items.Clear();
        }

        /// <summary>
        /// Loads the features.
        /// </summary>

        public void LoadFeatures()
        {
            // Needs Init first and a non-null InstrumentLicence. If Features is null, the list is
            // left empty.
            labelWhenCreated.Text = _Instrument.InstrumentLicence.WhenCreated;
            listViewFeatures.Items.Clear();
            if (_Instrument.InstrumentLicence.Features != null)
            {
                foreach (Feature feature in _Instrument.InstrumentLicence.Features)
                {
                    // Demo is never listed. The match ignores case using the current culture.
                    if (!feature.name.Equals("Demo", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Lite, SafeGasBlank and RecalibrationForm are listed only when the
                        // instrument has that feature enabled. Every other feature is listed
                        // whatever its status.
                        if (feature.id != InstrumentLicence.FeatureId.Lite.ToString() || _Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.Lite))
                        {
                            if (feature.id != InstrumentLicence.FeatureId.SafeGasBlank.ToString() || _Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.SafeGasBlank))
                            {
                                if (feature.id != InstrumentLicence.FeatureId.RecalibrationForm.ToString() || _Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.RecalibrationForm))
                                    listViewFeatures.Items.Add(feature.name).SubItems.Add(feature.Status());
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonUpdate control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>

        private void buttonUpdate_Click(object sender, EventArgs e)
        {         
            // The licence is written from the FormFeatureUpdateEvent handler while this dialog is
            // open. The re-read below runs only after the dialog closes.
            FormFeatureUpdate formUpdate = new FormFeatureUpdate();
            formUpdate.FormFeatureUpdateEvent += new FormFeatureUpdateEventHandler(formUpdate_FormFeatureUpdateEvent);
            formUpdate.Init(_Instrument.SerialNo);
            formUpdate.ShowDialog(Global.Main);
            formUpdate.Dispose();
            // Refresh order: read features from the instrument, save them to the feature file,
            // process them, redraw the list, and only then raise "update".
            if (_Instrument.online)
            {
                _Instrument.FeaturesRead();
                _Instrument.SaveFeatures(Configuration.Folders.FeatureFile(_Instrument.SerialNo));
                _Instrument.ProcessFeatureData();
                LoadFeatures();
                OnFeatureEvent(new FeatureEventArgs("update"));
                try
                {
                    // A negative ConfigRead is turned into an exception so it shares the catch
                    // with SaveConfig failures. In both cases the config file is not saved, and
                    // the failure is only logged.
                    if (_Instrument.ConfigRead() < 0)
                        throw new Exception("ConfigRead returned -1");
                    _Instrument.SaveConfig(Configuration.Folders.ConfigFile(_Instrument.SerialNo));
                }
                catch (Exception ex)
                {
                    log.Error("Failed to read config " + ex.Message);
                }
                // Raised even when the config read failed.
                OnFeatureEvent(new FeatureEventArgs("configupdate"));
            }
        }

        /// <summary>
        /// Handles the FormFeatureUpdateEvent event of the formUpdate control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="T:Tiger.FormFeatureUpdateEventArgs"/> instance containing the event data.</param>

        void formUpdate_FormFeatureUpdateEvent(object sender, FormFeatureUpdateEventArgs e)
        {
            // Only "Send" is handled; other actions are ignored.
            if (e.action == "Send")
            {
                byte[] writeBytes;
                // ASCIIEncoding replaces any non-ASCII character with '?', so the licence text
                // must be plain ASCII.
                writeBytes = new System.Text.ASCIIEncoding().GetBytes(e.LicenceFile);
                // A negative result leaves the update form open so the user can retry.
                if (T1Dll.FeatureWrite(writeBytes,writeBytes.Length) < 0)
                {
                    CubMessageBox.Show(Language.There_was_a_problem_writing_to_the_instrument, Application.ProductName);
                }
                else
                {
                    // Closing the sender ends ShowDialog in buttonUpdate_Click, which then
                    // re-reads the features.
                    CubMessageBox.Show(Language.Feature_Licence_Sent_OK, Application.ProductName);
                    ((FormFeatureUpdate)sender).Close();                    
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonManage control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
        private void buttonManage_Click(object sender, EventArgs e)
        {

            FormFeatureManage formFeatureManage = new FormFeatureManage();
            formFeatureManage.SerialNo = _Instrument.SerialNo;

            formFeatureManage.ShowDialog(Global.Main);
            // The login and password are copied to Global however the dialog was closed.
            Global.FeatureManageLogin = formFeatureManage.Login;
            Global.FeatureManagePassword = formFeatureManage.Password;
            formFeatureManage.Dispose();

            // Same refresh sequence as buttonUpdate_Click.
            if (_Instrument.online)
            {
                _Instrument.FeaturesRead();
                _Instrument.SaveFeatures(Configuration.Folders.FeatureFile(_Instrument.SerialNo));
                _Instrument.ProcessFeatureData();
                LoadFeatures();
                OnFeatureEvent(new FeatureEventArgs("update"));

                try
                {
                    if (_Instrument.ConfigRead() < 0)
                        throw new Exception("ConfigRead returned -1");
                    _Instrument.SaveConfig(Configuration.Folders.ConfigFile(_Instrument.SerialNo));
                }
                catch (Exception ex)
                {
                    log.Error("Failed to read config " + ex.Message);
                }
                OnFeatureEvent(new FeatureEventArgs("configupdate"));
            }
        }

        /// <summary>
        /// Hides both buttons, and the flag keeps them disabled if LockChanged runs later.
        /// LockChanged can make Manage visible again, but it stays disabled. Init clears the flag
        /// and shows Update again.
        /// </summary>
        internal void SetSnapShot()
        {
            _isSnapshot = true;
            buttonManage.Visible = false;
            buttonUpdate.Visible = false;
        }
    }
}
