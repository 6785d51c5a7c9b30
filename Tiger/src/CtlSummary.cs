/*
 * Shows a read-only summary of one instrument: identity, run time, lamp, firmware, storage use,
 * clock, the factory, custom and TigerSelect calibration readings, and a calibration due date.
 * SetSummary stores the instrument and blanks the labels through Clear. It then passes each status
 * string to a property whose private setter keeps a copy and formats the matching label, and it
 * ends by turning the storage strings into two percentage bars. SetConfig works out the due date
 * from the instrument's configuration but reads the status and online flag of the instrument
 * stored by SetSummary, so SetSummary has to run first whenever the reminder is enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Tiger;

namespace Tiger
{
    /// <summary>
    /// The backing fields hold the last strings passed in by SetSummary. Clear blanks only the
    /// labels, so until the next SetSummary the getters still return the previous instrument's
    /// values.
    /// </summary>
    public class CtlSummary : UserControl
    {
        //new function to hide the calibration parameters
        private void HideCalibrationParameters()
        {
            // Called from the constructor right after InitializeComponent. Nothing in this class
            // makes these six controls visible again, so the RH, temperature and pressure values
            // that SetSummary writes stay hidden.
            label21.Visible = false;
            label24.Visible = false;
            label26.Visible = false;
            lblUserCalPressure.Visible = false;
            lblUserCalRH.Visible = false;
            lblUserCalTemp.Visible = false;
        }
        /// <summary>
        /// Set only by SetSummary. LampType (for code "0"), SetConfig and the DatalogCapacity,
        /// DatalogSize and HandSSize getters dereference it, so they throw NullReferenceException
        /// if used before the first SetSummary.
        /// </summary>
        private Instrument _instrument;
        private string _instrumentDesc;

        private string _serialNo;
        private string _instrumentName;
        private string _runTime;
        private string _lampType;
        private string _batteryStatus;
        private string _lampStatus;
        private string _filterStatus;
        private string _pumpStatus;
        private string _firmwareVersion;

        private string _datalogCapacity;
        private string _datalogSize;
        private string _fileSystemCapacity;
        private string _fileSystemFree;

        private string _factCalDate;
        private string _factCalAt0Low;
        private string _factCalAt0High;
        private string _factCalAt100Low;
        private string _factCalAt100High;
        private string _factCalAt5000;
        private string _factCalSpan1;
        private string _factCalSpan2;

        private string _userCalDate;
        private string _userCalGas;

        private string _userCalSpan1;
        private string _userCalSpan2;
        private string _userCalAt0Low;
        private string _userCalAt0High;
        private string _userCalAtSpan1Low;
        private string _userCalAtSpan1High;
        private string _userCalAtSpan2;
        private string _userCalRH;
        private string _userCalTemp;
        private string _userCalPressure;
        private string _currentReading;

        private string _clock;

        private string _selectCalDate;
        private string _selectCalGas;
        private string _selectCalSpan1;
        private string _selectCalAt0;
        private string _selectCalAtSpan1;
        private string _selectCalAt0Low;
        private string _selectCalAtSpan1Low;

        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label4;
        private Label label7;
        private Label lblSerialNo;
        private Label lblInstrumentName;
        private Label lblRunTime;
        private Label lblCalOverdue;
        private Label lblCalStatus;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label lblFirmwareVersion;
        private Label lblDatalogSize;
        private Label lblFileSystemCapacity;
        private Label lblFileSystemFree;
        private Label label16;
        private Label lblLampType;
        private GroupBox groupBoxFactoryCalibration;
        private Label lblFactSpan2;
        private Label lblFactCalAt100Low;
        private Label lblFactSpan1;
        private Label lblFactCalDate;
        private Label label5;
        private Label lblFactCalAt0Low;
        private Label label17;
        private Label lblFactCalAt5000;
        private GroupBox groupBoxUserCalibration;
        private Label lblUserCalDate;
        private Label lblUserCalGas;
        private Label label15;
        private Label lblUserCalAtSpan2;
        private Label lblSpan2;
        private Label lblUserCalAtSpan1Low;
        private Label lblSpan1;
        private Label label27;
        private Label lblUserCalAt0Low;
        private Label label29;
        private Label label3;
        private Label lblCurrentReading;
        private Label label14;
        private Label lblClock;
        private CtlHeader ctlHeader;
        private ProgressBar pbFileSystemFree;
        private ProgressBar pbDatalogUsed;
        private Label lblDatalogCapacity;
        private Label lblFactCalAt0High;
        private Label lblFactCalAt100High;
        private Label lblUserCalAt0High;
        private Label lblUserCalAtSpan1High;
        private Label label23;
        private Label label22;
        private Label label20;
        private Label label18;
        private Label lblUserCalPressure;
        private Label label26;
        private Label lblUserCalTemp;
        private Label label24;
        private Label lblUserCalRH;
        private Label label21;
        private GroupBox groupBox1;
        private Label lblSelectCalAtSpan;
        private Label lblSelectSpan1;
        private Label lblSelectCalAt0;
        private Label label32;
        private Label lblSelectCalDate;
        private Label lblSelectCalGas;
        private Label label28;
        private Label label30;
        private Label lblSelectCalAtSpanHigh;
        private Label lblSelectCalAt0High;
        private Label label19;
        private Label label25;
        private Label lblHandSSize;

        public CtlSummary()
        {
            // InitializeComponent must run first because every statement below touches controls it
            // creates.
            InitializeComponent();
            HideCalibrationParameters();
            // Writes every embedded resource name to the trace listeners; the list has no effect
            // on the control itself.
            foreach (var resourceName in Assembly.GetExecutingAssembly().GetManifestResourceNames())
            {
                System.Diagnostics.Trace.WriteLine(resourceName);
            }
            // The due-date caption, the date and the overdue marker stay hidden until SetConfig
            // finds the reminder enabled.
            lblCalStatus.Visible = false;
            lblCalOverdue.Visible = false;
            label7.Visible = false;

            //Language strings
            lblCalOverdue.Text = Language.Overdue;
            label7.Text = Language.CalibrationDue;
            label2.Text = Language.Startup_Text;
            label4.Text = Language.Run_Time;
            label10.Text = Language.Firmware_Version;
            label11.Text = Language.Datalog_Used;
            label13.Text = Language.File_System_Remaining;
            label16.Text = Language.Type_Of_Lamp_Selected;

            //Gas Calibration
            label23.Text = Language.Low_Gain;
            label22.Text = Language.High_Gain;
            // These factory span captions start with fixed ppm values. Clear blanks them, and the
            // FactCalSpan1 and FactCalSpan2 setters then rebuild them from the instrument's span
            // values.
            lblFactSpan2.Text = "1,000 ppm " + Language.AD_Reading;
            lblFactSpan1.Text = "100 ppm " + Language.AD_Reading;
            label5.Text = Language.Calibration_Date;
            label17.Text = Language.Zero + " " + Language.AD_Reading;
            groupBoxFactoryCalibration.Text = Language.Factory_Calibration;
            groupBoxUserCalibration.Text = Language.Custom_Calibration;
            label26.Text = Language.Pressure;
            label24.Text = Language.TEMP;
            label21.Text = Language.RH;

            label20.Text = Language.High_Gain;
            label18.Text = Language.Low_Gain;
            label15.Text = Language.Gas_Selected;
            // Like the factory captions, these are placeholders that Clear blanks and the
            // UserCalSpan1 and UserCalSpan2 setters rebuild.
            lblSpan2.Text = "Span 2 " + Language.AD_Reading;
            lblSpan1.Text = "Span 1 " + Language.AD_Reading;
            label27.Text = Language.Calibration_Date;
            label29.Text = Language.Zero + " " + Language.AD_Reading;

            label14.Text = Language.Clock;

            //TigerSelect
            groupBox1.Text = Language.TigerSelect_Calibration;
            label28.Text = Language.Gas_Selected;
            label30.Text = Language.Calibration_Date;
            lblSelectSpan1.Text = "Span 1 " + Language.AD_Reading;
            label32.Text = Language.Zero + " " + Language.AD_Reading;
        }
        private void CtlSummary_Load(object sender, EventArgs e)
        {
            // If the control loads before any SetSummary, SerialNo is still null here. The
            // SerialNo setter repeats this call with the real value.
            ctlHeader.Init(Language.Instrument_Summary, SerialNo);
        }

        /// <summary>
        /// Resets label text, hides the overdue marker and zeroes the file system bar. It leaves
        /// the backing fields, IsCalExpired, the due-date label visibility and the datalog bar as
        /// they are. lblCalStatus and lblCurrentReading are not set again by SetSummary, so after
        /// it runs they stay blank.
        /// </summary>
        public void Clear()
        {
            lblCalOverdue.Visible = false;
            lblFactCalDate.Text = "";
            lblDatalogSize.Text = "";
            lblDatalogCapacity.Text = "";
            lblFileSystemCapacity.Text = "";
            lblFileSystemFree.Text = "";
            pbFileSystemFree.Value = 0;
            lblFirmwareVersion.Text = "";
            lblInstrumentName.Text = "";
            lblSerialNo.Text = "";
            lblCalStatus.Text = "";
            lblRunTime.Text = "";
            lblClock.Text = "";
            lblCurrentReading.Text = "";
            lblFactCalAt0High.Text = "";
            lblFactCalAt0Low.Text = "";
            lblFactCalAt100High.Text = "";
            lblFactCalAt100Low.Text = "";
            lblFactCalAt5000.Text = "";
            lblLampType.Text = "";
            lblSpan1.Text = "";
            lblSpan2.Text = "";
            lblUserCalAt0High.Text = "";
            lblUserCalAt0Low.Text = "";
            lblUserCalAtSpan1High.Text = "";
            lblUserCalAtSpan1Low.Text = "";
            lblUserCalAtSpan2.Text = "";
            lblUserCalDate.Text = "";
            lblUserCalGas.Text = "";

            lblFactSpan1.Text = "";
            lblFactSpan2.Text = "";
            lblSelectCalAt0.Text = "";
            lblSelectCalAtSpan.Text = "";
            lblSelectCalAt0High.Text = "";
            lblSelectCalAtSpanHigh.Text = "";
            lblSelectCalDate.Text = "";
            lblSelectCalGas.Text = "";
            lblSelectSpan1.Text = "";
        }

        private Stream ResourceStream(string resourceName)
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceStream("Tiger.Resources." + resourceName);
        }

        public string InstrumentDesc
        {
            get { return _instrumentDesc; }
            private set { _instrumentDesc = value; }
        }

        public string SerialNo
        {
            get { return _serialNo; }
            // Each assignment also calls ctlHeader.Init again, so the header title follows the
            // latest serial number.
            private set
            {
                _serialNo = value;
                lblSerialNo.Text = _serialNo;
                ctlHeader.Init(Language.Instrument_Summary, SerialNo);
            }
        }

        public string InstrumentName
        {
            get { return _instrumentName; }
            private set
            {
                _instrumentName = value;
                lblInstrumentName.Text = _instrumentName;
            }
        }

        public string RunTime
        {
            get { return _runTime; }
            private set
            {
                _runTime = value;
                lblRunTime.Text = _runTime;
                // Expects hours and minutes separated by a colon: "12:30" becomes "12", the
                // localized hours word, "30" and the localized minutes word. An empty string skips
                // the formatting, so the label stays blank instead of showing a lone minutes word.
                if (_runTime != "")
                {
                    lblRunTime.Text = lblRunTime.Text.Replace(":", " " + Language.hours + " ") + " " + Language.minutes;
                }
            }
        }

        public string FactCalDate
        {
            get { return _factCalDate; }
            private set
            {
                _factCalDate = value;
                lblFactCalDate.Text = _factCalDate;
            }
        }

        public string LampType
        {
            get { return _lampType; }
            private set
            {
                _lampType = value;
                // The label shows a display value mapped from the lamp code, while the field keeps
                // the raw code. A code outside "0" to "3" is shown as it came.
                string s = "Unknown";
                switch (_lampType)
                {
                    case "0":
                        // Version compares component by component, so firmware 0.4.2 shows 8.4 and
                        // both 0.4.3 and 0.10.0 show 10.0. This line needs _instrument already
                        // assigned.
                        if (_instrument.Firmware < new Version("0.4.3"))
                        {
                            s = "8.4";
                        }
                        else
                        {
                            s = "10.0";
                        }
                        break;
                    case "1":
                        s = "9.8";
                        break;
                    case "2":
                        s = "10.6";
                        break;
                    case "3":
                        s = "11.7";
                        break;
                    default:
                        s = _lampType;
                        break;
                }
                lblLampType.Text = s;
            }
        }

        public string FirmwareVersion
        {
            get { return _firmwareVersion; }
            private set
            {
                _firmwareVersion = value;
                lblFirmwareVersion.Text = _firmwareVersion;
            }
        }

        public string DatalogCapacity
        {
            // Like DatalogSize and HandSSize, the getter reads the stored instrument's status
            // directly instead of a backing field, and the setter only writes the hidden label.
            // The progress bar code in SetSummary parses these getters.
            get { return _instrument.Status.DatalogCapacity; }
            private set
            {
                lblDatalogCapacity.Text = value;
            }
        }

        public string DatalogSize
        {
            get { return _instrument.Status.DatalogSize; }
            private set
            {
                lblDatalogSize.Text = value;
            }
        }

        public string HandSSize
        {
            get { return _instrument.Status.HandSSize; }
            private set
            {
                lblHandSSize.Text = value;
            }
        }

        public string FileSystemCapacity
        {
            get { return _fileSystemCapacity; }
            private set
            {
                _fileSystemCapacity = value;
                lblFileSystemCapacity.Text = _fileSystemCapacity;
            }
        }

        public string FileSystemFree
        {
            get { return _fileSystemFree; }
            private set
            {
                _fileSystemFree = value;
                lblFileSystemFree.Text = _fileSystemFree;
            }
        }

        public string FactCalAt0Low
        {
            get { return _factCalAt0Low; }
            private set
            {
                _factCalAt0Low = value;
                lblFactCalAt0Low.Text = _factCalAt0Low;
            }
        }

        public string FactCalAt0High
        {
            get { return _factCalAt0High; }
            private set
            {
                _factCalAt0High = value;
                lblFactCalAt0High.Text = _factCalAt0High;
            }
        }

        public string FactCalAt100Low
        {
            get { return _factCalAt100Low; }
            private set { _factCalAt100Low = value; lblFactCalAt100Low.Text = _factCalAt100Low; }
        }

        public string FactCalAt100High
        {
            get { return _factCalAt100High; }
            private set { _factCalAt100High = value; lblFactCalAt100High.Text = _factCalAt100High; }
        }

        public string FactCalAt5000
        {
            get { return _factCalAt5000; }
            private set
            {
                _factCalAt5000 = value;
                lblFactCalAt5000.Text = _factCalAt5000;
            }
        }

        public string UserCalDate
        {
            get { return _userCalDate; }
            private set { _userCalDate = value; lblUserCalDate.Text = _userCalDate; }
        }

        public string UserCalGas
        {
            get { return _userCalGas; }
            private set { _userCalGas = value; lblUserCalGas.Text = _userCalGas; }
        }

        public string UserCalSpan1
        {
            get { return _userCalSpan1; }
            // The span setters rebuild the caption from the value, so span "50" gives "50 ppm "
            // followed by the localized A/D reading word.
            private set { _userCalSpan1 = value; lblSpan1.Text = _userCalSpan1 + " ppm " + Language.AD_Reading; }
        }

        public string UserCalSpan2
        {
            get { return _userCalSpan2; }
            private set { _userCalSpan2 = value; lblSpan2.Text = _userCalSpan2 + " ppm " + Language.AD_Reading; }
        }

        public string FactCalSpan1
        {
            get { return _factCalSpan1; }
            private set { _factCalSpan1 = value; lblFactSpan1.Text = _factCalSpan1 + " ppm " + Language.AD_Reading; }
        }

        public string FactCalSpan2
        {
            get { return _factCalSpan2; }
            private set { _factCalSpan2 = value; lblFactSpan2.Text = _factCalSpan2 + " ppm " + Language.AD_Reading; }
        }

        public string UserCalAt0Low
        {
            get { return _userCalAt0Low; }
            private set { _userCalAt0Low = value; lblUserCalAt0Low.Text = _userCalAt0Low; }
        }
        public string UserCalAt0High
        {
            get { return _userCalAt0High; }
            private set { _userCalAt0High = value; lblUserCalAt0High.Text = _userCalAt0High; }
        }
        public string UserCalAtSpan1Low
        {
            get { return _userCalAtSpan1Low; }
            private set { _userCalAtSpan1Low = value; lblUserCalAtSpan1Low.Text = _userCalAtSpan1Low; }
        }
        public string UserCalAtSpan1High
        {
            get { return _userCalAtSpan1High; }
            private set { _userCalAtSpan1High = value; lblUserCalAtSpan1High.Text = _userCalAtSpan1High; }
        }

        public string UserCalAtSpan2
        {
            get { return _userCalAtSpan2; }
            private set { _userCalAtSpan2 = value; lblUserCalAtSpan2.Text = _userCalAtSpan2; }
        }
        public string UserCalRH
        {
            get { return _userCalRH; }
            private set { _userCalRH = value; lblUserCalRH.Text = _userCalRH; }
        }

        public string UserCalTemp
        {
            get { return _userCalTemp; }
            private set { _userCalTemp = value; lblUserCalTemp.Text = _userCalTemp; }
        }
        public string UserCalPressure
        {
            get { return _userCalPressure; }
            private set { _userCalPressure = value; lblUserCalPressure.Text = _userCalPressure; }
        }

        public string SelectCalDate
        {
            get { return _selectCalDate; }
            // The TigerSelect properties have public setters, unlike the rest, so these labels can
            // be updated without going through SetSummary.
            set { _selectCalDate = value; lblSelectCalDate.Text = _selectCalDate; }
        }

        public string SelectCalGas
        {
            get { return _selectCalGas; }
            set { _selectCalGas = value; lblSelectCalGas.Text = _selectCalGas; }
        }

        public string SelectCalSpan1
        {
            get { return _selectCalSpan1; }
            set { _selectCalSpan1 = value; lblSelectSpan1.Text = _selectCalSpan1 + " ppm " + Language.AD_Reading; }
        }

        public string SelectCalAt0
        {
            get { return _selectCalAt0; }
            set { _selectCalAt0 = value; lblSelectCalAt0.Text = _selectCalAt0; }
        }

        public string SelectCalAtSpan1
        {
            get { return _selectCalAtSpan1; }
            set { _selectCalAtSpan1 = value; lblSelectCalAtSpan.Text = _selectCalAtSpan1; }
        }

        public string SelectCalAt0Low
        {
            get { return _selectCalAt0Low; }
            set { _selectCalAt0Low = value; lblSelectCalAt0High.Text = _selectCalAt0Low; }
        }


        public string SelectCalAtSpan1Low
        {
            get { return _selectCalAtSpan1Low; }
            set { _selectCalAtSpan1Low = value; lblSelectCalAtSpanHigh.Text = _selectCalAtSpan1Low; }
        }

        public string CurrentReading
        {
            get { return _currentReading; }
            private set
            {
                _currentReading = value;
                lblCurrentReading.Text = _currentReading;
            }
        }

        public string Clock
        {
            get { return _clock; }
            private set
            {
                _clock = value;
                lblClock.Text = _clock;
            }
        }

        /// <summary>
        /// Set to false at the start of SetConfig. It becomes true only when the due date has
        /// passed and the instrument is online. SetSummary and Clear leave it unchanged.
        /// </summary>
        public bool IsCalExpired { get; set; }

        public void SetConfig(Instrument instrument)
        {
            IsCalExpired = false;

            Config cfg = instrument.Config;

            // A config file version below 9 or a disabled reminder hides the due-date row and
            // returns with IsCalExpired false. The rest of the method, which reads _instrument, is
            // skipped in that case.
            if (cfg.FileVersion < 9 || !cfg.CalReminderEnable)
            {
                label7.Visible = false;
                lblCalOverdue.Visible = false;
                lblCalStatus.Visible = false;
                return;
            }

            DateTime dateDue = DateTime.Now;
            // A true CalReminderType stores an absolute due date as a day count from 1 January
            // 2010. False means an interval counted from the last calibration.
            if (cfg.CalReminderType)
            {
                // 864000000000 = 10000000L * 60L * 60L * 24L = ticks in a day
                try
                {
                    // For example, CalReminderTime 100 gives 11 April 2010. A count large enough
                    // to leave DateTime's range makes Add throw, and the catch then treats the
                    // calibration as due now.
                    dateDue = new DateTime(2010, 1, 1, 0, 0, 0).Add(new TimeSpan(cfg.CalReminderTime * 864000000000L));
                }
                catch (Exception)
                {
                    dateDue = DateTime.Now;
                }
            }
            else
            {
                // Reads the instrument stored by SetSummary, not the instrument parameter, so the
                // last calibration date comes from whatever SetSummary was last given.
                DateTime lastCalDate = _instrument.Status.LastCalDate();

                int units = cfg.CalReminderIntervalUnits;
                int length = cfg.CalReminderTime;

                // A units value other than 0, 1 or 2 leaves dateDue at the current time set above.
                switch (units)
                {
                    case 0:     // calendar days
                        dateDue = lastCalDate.AddDays(length);
                        break;

                    case 1:     // weeks
                        // Weeks become days before adding, so 3 weeks gives 21 days after the last
                        // calibration.
                        length = length * 7;
                        dateDue = lastCalDate.AddDays(length);
                        break;

                    case 2:     // months
                        // AddMonths keeps the day of the month where it can and otherwise uses the
                        // month's last day, so 31 January plus one month is 28 February in a
                        // non-leap year.
                        dateDue = lastCalDate.AddMonths(cfg.CalReminderTime);
                        break;
                }
            }

            label7.Visible = true;
            lblCalOverdue.Visible = false;
            lblCalStatus.Visible = true;
            // ToShortDateString formats the date with the current culture.
            lblCalStatus.Text = dateDue.ToShortDateString();

            // The overdue marker and IsCalExpired need both a past due date and an online
            // instrument. An offline instrument that is past due still shows the date, but without
            // the marker.
            if (dateDue < DateTime.Now)
            {
                if (_instrument.online)
                {
                    lblCalOverdue.Visible = true;
                    IsCalExpired = true;
                }
            }
        }

        public void SetSummary(Instrument instrument)
        {
            // Clear runs before _instrument is replaced. The assignment that follows must stay
            // ahead of the property setters, because LampType reads _instrument.Firmware.
            Clear();

            _instrument = instrument;

            SerialNo = _instrument.SerialNo;
            InstrumentName = _instrument.Status.InstrumentName;
            RunTime = _instrument.Status.RunTime;
            FactCalDate = _instrument.Status.FactCalDate;
            LampType = _instrument.Status.LampType;
            FirmwareVersion = _instrument.Status.FirmwareVersion;

            DatalogCapacity = _instrument.Status.DatalogCapacity;
            DatalogSize = _instrument.Status.DatalogSize;
            HandSSize = _instrument.Status.HandSSize;
            FileSystemCapacity = _instrument.Status.FileSystemCapacity;
            FileSystemFree = _instrument.Status.FileSystemFree;
            // Zeroed here; the file system block below either sets the real percentage or hides
            // the bar.
            pbFileSystemFree.Value = 0;

            FactCalDate = _instrument.Status.FactCalDate;
            FactCalAt0Low = _instrument.Status.FactCalAt0Low;
            FactCalAt0High = _instrument.Status.FactCalAt0High;
            FactCalAt100Low = _instrument.Status.FactCalAt100Low;
            FactCalAt100High = _instrument.Status.FactCalAt100High;
            FactCalAt5000 = _instrument.Status.FactCalAt5000;

            UserCalDate = _instrument.Status.UserCalDate;
            UserCalAt0Low = _instrument.Status.UserCalAt0Low;
            UserCalAt0High = _instrument.Status.UserCalAt0High;
            UserCalAtSpan1Low = _instrument.Status.UserCalAtSpan1Low;
            UserCalAtSpan1High = _instrument.Status.UserCalAtSpan1High;
            UserCalAtSpan2 = _instrument.Status.UserCalAtSpan2;
            UserCalTemp = _instrument.Status.UserCalTemp;
            UserCalRH = _instrument.Status.UserCalRH;
            UserCalPressure = _instrument.Status.UserCalPressure;
            UserCalGas = _instrument.Status.UserCalGas;
            UserCalSpan1 = _instrument.Status.UserCalSpan1;
            UserCalSpan2 = _instrument.Status.UserCalSpan2;
            FactCalSpan1 = _instrument.Status.FactCalSpan1;
            FactCalSpan2 = _instrument.Status.FactCalSpan2;
            Clock = _instrument.Status.Clock;

            //Select Calibration
            SelectCalAt0 = _instrument.Status.SelectCalAt0;
            SelectCalAtSpan1 = _instrument.Status.SelectCalAtSpan1;
            SelectCalDate = _instrument.Status.SelectCalDate;
            SelectCalGas = _instrument.Status.SelectCalGas;
            SelectCalSpan1 = _instrument.Status.SelectCalSpan1;
            SelectCalAt0Low = _instrument.Status.SelectCalAt0Low;
            SelectCalAtSpan1Low = _instrument.Status.SelectCalAtSpan1Low;


            bool showBar = false;

            //
            //  Adjust Datalog progress bar
            //
            showBar = false;
            double size;
            double hands;
            double capacity;
            // A missing or unparsable HandSSize counts as zero. A missing or unparsable size or
            // capacity instead hides the datalog bar. Parsing follows the current culture's number
            // format.
            if (!double.TryParse(HandSSize, out hands))
            {
                hands = 0;
            }
            if (double.TryParse(DatalogSize, out size))
            {
                if (double.TryParse(DatalogCapacity, out capacity))
                {
                    if (capacity > 0)
                    {
                        // The HandSSize value counts as used datalog space, so size 300, HandSSize
                        // 100 and capacity 1000 give 40. ProgressBar.Value throws outside 0 to
                        // 100, so a size plus HandSSize above capacity is clamped to the bar's
                        // maximum.
                        int value = (int)(((size + hands) * 100) / capacity);

                        if (value > 100)
                            value = 100;
                        pbDatalogUsed.Value = value;

                        showBar = true;
                    }
                }
            }

            // showBar is set only when a percentage was computed. The bar is hidden when either
            // value is missing or unparsable, or when capacity is zero.
            pbDatalogUsed.Visible = showBar;

            //
            //  Adjust file system bar
            //
            showBar = false;
            double free;
            if (double.TryParse(FileSystemFree, out free))
            {
                if (double.TryParse(FileSystemCapacity, out capacity))
                {
                    if (capacity > 0)
                    {
                        // Gives the percentage of free space, truncated toward zero: free 250 of
                        // capacity 1000 gives 25, and 999 of 1000 gives 99. Values are clamped at
                        // 100 like the datalog bar.
                        int value = (int)((free * 100) / capacity);

                        if (value > 100)
                            value = 100;
                        pbFileSystemFree.Value = value;

                        showBar = true;
                    }
                }
            }
            pbFileSystemFree.Visible = showBar;

            // InstrumentName takes precedence over SerialNo when both are non-empty. When SerialNo
            // is empty, InstrumentDesc keeps whatever the previous call left.
            if (SerialNo != "")
            {
                InstrumentDesc = SerialNo;

                if (InstrumentName != "")
                {
                    InstrumentDesc = InstrumentName;
                }
            }
        }

        internal void SetSnapShot()
        {

        }

        private void lblSelectCalAtSpan_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer's component container, then the base control, which in WinForms
        /// also disposes the child controls added to Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed-pixel layout (AutoScaleMode.None), with a header docked at the top, the
        /// basic rows on the left, and the factory, custom and TigerSelect groups on the right.
        /// Text in braces is placeholder text that the property setters replace. Both progress bars
        /// start at 50 until SetSummary sets or hides them. The datalog size and capacity, file
        /// system capacity and free, HandSSize and last reading labels start hidden, and nothing in
        /// this class shows them, so those storage values reach the user only through the two bars.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label4 = new Label();
            this.label7 = new Label();
            this.lblSerialNo = new Label();
            this.lblInstrumentName = new Label();
            this.lblRunTime = new Label();
            this.lblCalOverdue = new Label();
            this.lblCalStatus = new Label();
            this.label10 = new Label();
            this.label11 = new Label();
            this.label12 = new Label();
            this.label13 = new Label();
            this.lblFirmwareVersion = new Label();
            this.lblDatalogSize = new Label();
            this.lblFileSystemCapacity = new Label();
            this.lblFileSystemFree = new Label();
            this.label16 = new Label();
            this.lblLampType = new Label();
            this.groupBoxFactoryCalibration = new GroupBox();
            this.label23 = new Label();
            this.label22 = new Label();
            this.lblFactCalAt100High = new Label();
            this.lblFactCalAt0High = new Label();
            this.lblFactCalAt5000 = new Label();
            this.lblFactSpan2 = new Label();
            this.lblFactCalAt100Low = new Label();
            this.lblFactSpan1 = new Label();
            this.lblFactCalDate = new Label();
            this.label5 = new Label();
            this.lblFactCalAt0Low = new Label();
            this.label17 = new Label();
            this.groupBoxUserCalibration = new GroupBox();
            this.label20 = new Label();
            this.label18 = new Label();
            this.lblUserCalAtSpan1High = new Label();
            this.lblUserCalAt0High = new Label();
            this.lblUserCalDate = new Label();
            this.lblUserCalGas = new Label();
            this.label15 = new Label();
            this.lblUserCalAtSpan2 = new Label();
            this.lblSpan2 = new Label();
            this.lblUserCalAtSpan1Low = new Label();
            this.lblSpan1 = new Label();
            this.label27 = new Label();
            this.lblUserCalAt0Low = new Label();
            this.label29 = new Label();
            this.lblUserCalPressure = new Label();
            this.label26 = new Label();
            this.lblUserCalTemp = new Label();
            this.label24 = new Label();
            this.lblUserCalRH = new Label();
            this.label21 = new Label();
            this.label3 = new Label();
            this.lblCurrentReading = new Label();
            this.label14 = new Label();
            this.lblClock = new Label();
            this.pbFileSystemFree = new ProgressBar();
            this.pbDatalogUsed = new ProgressBar();
            this.lblDatalogCapacity = new Label();
            this.ctlHeader = new CtlHeader();
            this.groupBox1 = new GroupBox();
            this.label19 = new Label();
            this.label25 = new Label();
            this.lblSelectCalAtSpanHigh = new Label();
            this.lblSelectCalAt0High = new Label();
            this.lblSelectCalAtSpan = new Label();
            this.lblSelectSpan1 = new Label();
            this.lblSelectCalAt0 = new Label();
            this.label32 = new Label();
            this.lblSelectCalDate = new Label();
            this.lblSelectCalGas = new Label();
            this.label28 = new Label();
            this.label30 = new Label();
            this.lblHandSSize = new Label();
            this.groupBoxFactoryCalibration.SuspendLayout();
            this.groupBoxUserCalibration.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new Point(4, 67);
            this.label1.Name = "label1";
            this.label1.Size = new Size(26, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "IRN";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new Point(4, 90);
            this.label2.Name = "label2";
            this.label2.Size = new Size(87, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Instrument Name";
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new Point(4, 113);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Run Time";
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Location = new Point(4, 159);
            this.label7.Name = "label7";
            this.label7.Size = new Size(77, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "Calibration due";
            //
            // lblSerialNo
            //
            this.lblSerialNo.AutoSize = true;
            this.lblSerialNo.Location = new Point(158, 67);
            this.lblSerialNo.Name = "lblSerialNo";
            this.lblSerialNo.Size = new Size(34, 13);
            this.lblSerialNo.TabIndex = 10;
            this.lblSerialNo.Text = "{IRN}";
            //
            // lblInstrumentName
            //
            this.lblInstrumentName.AutoSize = true;
            this.lblInstrumentName.Location = new Point(158, 90);
            this.lblInstrumentName.Name = "lblInstrumentName";
            this.lblInstrumentName.Size = new Size(92, 13);
            this.lblInstrumentName.TabIndex = 11;
            this.lblInstrumentName.Text = "{InstrumentName}";
            //
            // lblRunTime
            //
            this.lblRunTime.AutoSize = true;
            this.lblRunTime.Location = new Point(158, 113);
            this.lblRunTime.Name = "lblRunTime";
            this.lblRunTime.Size = new Size(58, 13);
            this.lblRunTime.TabIndex = 13;
            this.lblRunTime.Text = "{RunTime}";
            //
            // lblCalOverdue
            //
            this.lblCalOverdue.AutoSize = true;
            this.lblCalOverdue.ForeColor = Color.Red;
            this.lblCalOverdue.Location = new Point(158, 182);
            this.lblCalOverdue.Name = "lblCalOverdue";
            this.lblCalOverdue.Size = new Size(73, 13);
            this.lblCalOverdue.TabIndex = 15;
            this.lblCalOverdue.Text = "{CalOverDue}";
            //
            // lblCalStatus
            //
            this.lblCalStatus.AutoSize = true;
            this.lblCalStatus.Location = new Point(158, 159);
            this.lblCalStatus.Name = "lblCalStatus";
            this.lblCalStatus.Size = new Size(60, 13);
            this.lblCalStatus.TabIndex = 16;
            this.lblCalStatus.Text = "{CalStatus}";
            //
            // label10
            //
            this.label10.AutoSize = true;
            this.label10.Location = new Point(4, 251);
            this.label10.Name = "label10";
            this.label10.Size = new Size(87, 13);
            this.label10.TabIndex = 19;
            this.label10.Text = "Firmware Version";
            //
            // label11
            //
            this.label11.AutoSize = true;
            this.label11.Location = new Point(4, 297);
            this.label11.Name = "label11";
            this.label11.Size = new Size(72, 13);
            this.label11.TabIndex = 20;
            this.label11.Text = "Datalog Used";
            //
            // label12
            //
            this.label12.AutoSize = true;
            this.label12.Location = new Point(118, 452);
            this.label12.Name = "label12";
            this.label12.Size = new Size(104, 13);
            this.label12.TabIndex = 21;
            this.label12.Text = "File System Capacity";
            this.label12.Visible = false;
            //
            // label13
            //
            this.label13.AutoSize = true;
            this.label13.Location = new Point(4, 320);
            this.label13.Name = "label13";
            this.label13.Size = new Size(113, 13);
            this.label13.TabIndex = 22;
            this.label13.Text = "File System Remaining";
            //
            // lblFirmwareVersion
            //
            this.lblFirmwareVersion.AutoSize = true;
            this.lblFirmwareVersion.Location = new Point(158, 251);
            this.lblFirmwareVersion.Name = "lblFirmwareVersion";
            this.lblFirmwareVersion.Size = new Size(92, 13);
            this.lblFirmwareVersion.TabIndex = 23;
            this.lblFirmwareVersion.Text = "{FirmwareVersion}";
            //
            // lblDatalogSize
            //
            this.lblDatalogSize.AutoSize = true;
            this.lblDatalogSize.Location = new Point(8, 465);
            this.lblDatalogSize.Name = "lblDatalogSize";
            this.lblDatalogSize.Size = new Size(72, 13);
            this.lblDatalogSize.TabIndex = 24;
            this.lblDatalogSize.Text = "{DatalogSize}";
            this.lblDatalogSize.Visible = false;
            //
            // lblFileSystemCapacity
            //
            this.lblFileSystemCapacity.AutoSize = true;
            this.lblFileSystemCapacity.Location = new Point(193, 465);
            this.lblFileSystemCapacity.Name = "lblFileSystemCapacity";
            this.lblFileSystemCapacity.Size = new Size(106, 13);
            this.lblFileSystemCapacity.TabIndex = 25;
            this.lblFileSystemCapacity.Text = "{FileSystemCapacity}";
            this.lblFileSystemCapacity.Visible = false;
            //
            // lblFileSystemFree
            //
            this.lblFileSystemFree.AutoSize = true;
            this.lblFileSystemFree.Location = new Point(206, 482);
            this.lblFileSystemFree.Name = "lblFileSystemFree";
            this.lblFileSystemFree.Size = new Size(86, 13);
            this.lblFileSystemFree.TabIndex = 26;
            this.lblFileSystemFree.Text = "{FileSystemFree}";
            this.lblFileSystemFree.Visible = false;
            //
            // label16
            //
            this.label16.AutoSize = true;
            this.label16.Location = new Point(4, 136);
            this.label16.Name = "label16";
            this.label16.Size = new Size(119, 13);
            this.label16.TabIndex = 33;
            this.label16.Text = "Type Of Lamp Selected";
            //
            // lblLampType
            //
            this.lblLampType.AutoSize = true;
            this.lblLampType.Location = new Point(158, 136);
            this.lblLampType.Name = "lblLampType";
            this.lblLampType.Size = new Size(65, 13);
            this.lblLampType.TabIndex = 34;
            this.lblLampType.Text = "{LampType}";
            //
            // groupBoxFactoryCalibration
            //
            this.groupBoxFactoryCalibration.Controls.Add(this.label23);
            this.groupBoxFactoryCalibration.Controls.Add(this.label22);
            this.groupBoxFactoryCalibration.Controls.Add(this.lblFactCalAt100High);
            this.groupBoxFactoryCalibration.Controls.Add(this.lblFactCalAt0High);
            this.groupBoxFactoryCalibration.Controls.Add(this.lblFactCalAt5000);
            this.groupBoxFactoryCalibration.Controls.Add(this.lblFactSpan2);
            this.groupBoxFactoryCalibration.Controls.Add(this.lblFactCalAt100Low);
            this.groupBoxFactoryCalibration.Controls.Add(this.lblFactSpan1);
            this.groupBoxFactoryCalibration.Controls.Add(this.lblFactCalDate);
            this.groupBoxFactoryCalibration.Controls.Add(this.label5);
            this.groupBoxFactoryCalibration.Controls.Add(this.lblFactCalAt0Low);
            this.groupBoxFactoryCalibration.Controls.Add(this.label17);
            this.groupBoxFactoryCalibration.Location = new Point(320, 67);
            this.groupBoxFactoryCalibration.Name = "groupBoxFactoryCalibration";
            this.groupBoxFactoryCalibration.Size = new Size(370, 167);
            this.groupBoxFactoryCalibration.TabIndex = 35;
            this.groupBoxFactoryCalibration.TabStop = false;
            this.groupBoxFactoryCalibration.Text = "Factory Calibration";
            //
            // label23
            //
            this.label23.Location = new Point(135, 70);
            this.label23.Name = "label23";
            this.label23.Size = new Size(100, 13);
            this.label23.TabIndex = 40;
            this.label23.Text = "Low Gain";
            this.label23.TextAlign = ContentAlignment.TopRight;
            //
            // label22
            //
            this.label22.Location = new Point(253, 70);
            this.label22.Name = "label22";
            this.label22.Size = new Size(100, 13);
            this.label22.TabIndex = 39;
            this.label22.Text = "High Gain";
            this.label22.TextAlign = ContentAlignment.TopRight;
            //
            // lblFactCalAt100High
            //
            this.lblFactCalAt100High.Location = new Point(253, 115);
            this.lblFactCalAt100High.Name = "lblFactCalAt100High";
            this.lblFactCalAt100High.Size = new Size(100, 13);
            this.lblFactCalAt100High.TabIndex = 32;
            this.lblFactCalAt100High.Text = "{FactCalAt100High}";
            this.lblFactCalAt100High.TextAlign = ContentAlignment.TopRight;
            //
            // lblFactCalAt0High
            //
            this.lblFactCalAt0High.Location = new Point(253, 92);
            this.lblFactCalAt0High.Name = "lblFactCalAt0High";
            this.lblFactCalAt0High.Size = new Size(100, 13);
            this.lblFactCalAt0High.TabIndex = 31;
            this.lblFactCalAt0High.Text = "{FactCalAt0High}";
            this.lblFactCalAt0High.TextAlign = ContentAlignment.TopRight;
            //
            // lblFactCalAt5000
            //
            this.lblFactCalAt5000.Location = new Point(135, 138);
            this.lblFactCalAt5000.Name = "lblFactCalAt5000";
            this.lblFactCalAt5000.Size = new Size(100, 13);
            this.lblFactCalAt5000.TabIndex = 30;
            this.lblFactCalAt5000.Text = "{FactCalAt5000}";
            this.lblFactCalAt5000.TextAlign = ContentAlignment.TopRight;
            //
            // lblFactSpan2
            //
            this.lblFactSpan2.AutoSize = true;
            this.lblFactSpan2.Location = new Point(6, 138);
            this.lblFactSpan2.Name = "lblFactSpan2";
            this.lblFactSpan2.Size = new Size(123, 13);
            this.lblFactSpan2.TabIndex = 29;
            this.lblFactSpan2.Text = "1,000 ppm A/D Reading";
            //
            // lblFactCalAt100Low
            //
            this.lblFactCalAt100Low.Location = new Point(135, 115);
            this.lblFactCalAt100Low.Name = "lblFactCalAt100Low";
            this.lblFactCalAt100Low.Size = new Size(100, 13);
            this.lblFactCalAt100Low.TabIndex = 28;
            this.lblFactCalAt100Low.Text = "{FactCalAt100Low}";
            this.lblFactCalAt100Low.TextAlign = ContentAlignment.TopRight;
            //
            // lblFactSpan1
            //
            this.lblFactSpan1.AutoSize = true;
            this.lblFactSpan1.Location = new Point(6, 115);
            this.lblFactSpan1.Name = "lblFactSpan1";
            this.lblFactSpan1.Size = new Size(114, 13);
            this.lblFactSpan1.TabIndex = 27;
            this.lblFactSpan1.Text = "100 ppm A/D Reading";
            //
            // lblFactCalDate
            //
            this.lblFactCalDate.AutoSize = true;
            this.lblFactCalDate.Location = new Point(135, 23);
            this.lblFactCalDate.Name = "lblFactCalDate";
            this.lblFactCalDate.Size = new Size(74, 13);
            this.lblFactCalDate.TabIndex = 26;
            this.lblFactCalDate.Text = "{FactCalDate}";
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new Point(6, 23);
            this.label5.Name = "label5";
            this.label5.Size = new Size(82, 13);
            this.label5.TabIndex = 25;
            this.label5.Text = "Calibration Date";
            //
            // lblFactCalAt0Low
            //
            this.lblFactCalAt0Low.Location = new Point(135, 92);
            this.lblFactCalAt0Low.Name = "lblFactCalAt0Low";
            this.lblFactCalAt0Low.Size = new Size(100, 13);
            this.lblFactCalAt0Low.TabIndex = 24;
            this.lblFactCalAt0Low.Text = "{FactCalAt0Low}";
            this.lblFactCalAt0Low.TextAlign = ContentAlignment.TopRight;
            //
            // label17
            //
            this.label17.AutoSize = true;
            this.label17.Location = new Point(6, 92);
            this.label17.Name = "label17";
            this.label17.Size = new Size(95, 13);
            this.label17.TabIndex = 23;
            this.label17.Text = "Zero A/D Reading";
            //
            // groupBoxUserCalibration
            //
            this.groupBoxUserCalibration.Controls.Add(this.label20);
            this.groupBoxUserCalibration.Controls.Add(this.label18);
            this.groupBoxUserCalibration.Controls.Add(this.lblUserCalAtSpan1High);
            this.groupBoxUserCalibration.Controls.Add(this.lblUserCalAt0High);
            this.groupBoxUserCalibration.Controls.Add(this.lblUserCalDate);
            this.groupBoxUserCalibration.Controls.Add(this.lblUserCalGas);
            this.groupBoxUserCalibration.Controls.Add(this.label15);
            this.groupBoxUserCalibration.Controls.Add(this.lblUserCalAtSpan2);
            this.groupBoxUserCalibration.Controls.Add(this.lblSpan2);
            this.groupBoxUserCalibration.Controls.Add(this.lblUserCalAtSpan1Low);
            this.groupBoxUserCalibration.Controls.Add(this.lblSpan1);
            this.groupBoxUserCalibration.Controls.Add(this.label27);
            this.groupBoxUserCalibration.Controls.Add(this.lblUserCalAt0Low);
            this.groupBoxUserCalibration.Controls.Add(this.label29);
            this.groupBoxUserCalibration.Location = new Point(320, 240);
            this.groupBoxUserCalibration.Name = "groupBoxUserCalibration";
            this.groupBoxUserCalibration.Size = new Size(370, 176);
            this.groupBoxUserCalibration.TabIndex = 36;
            this.groupBoxUserCalibration.TabStop = false;
            this.groupBoxUserCalibration.Text = "Custom Calibration";
            //
            // label20
            //
            this.label20.Location = new Point(253, 75);
            this.label20.Name = "label20";
            this.label20.Size = new Size(100, 13);
            this.label20.TabIndex = 38;
            this.label20.Text = "High Gain";
            this.label20.TextAlign = ContentAlignment.TopRight;
            //
            // label18
            //
            this.label18.Location = new Point(135, 75);
            this.label18.Name = "label18";
            this.label18.Size = new Size(100, 13);
            this.label18.TabIndex = 37;
            this.label18.Text = "Low Gain";
            this.label18.TextAlign = ContentAlignment.TopRight;
            //
            // lblUserCalAtSpan1High
            //
            this.lblUserCalAtSpan1High.Location = new Point(253, 121);
            this.lblUserCalAtSpan1High.Name = "lblUserCalAtSpan1High";
            this.lblUserCalAtSpan1High.Size = new Size(100, 13);
            this.lblUserCalAtSpan1High.TabIndex = 36;
            this.lblUserCalAtSpan1High.Text = "{UserCalAtSpan1High}";
            this.lblUserCalAtSpan1High.TextAlign = ContentAlignment.TopRight;
            //
            // lblUserCalAt0High
            //
            this.lblUserCalAt0High.Location = new Point(253, 98);
            this.lblUserCalAt0High.Name = "lblUserCalAt0High";
            this.lblUserCalAt0High.Size = new Size(100, 13);
            this.lblUserCalAt0High.TabIndex = 35;
            this.lblUserCalAt0High.Text = "{UserCalAt0High}";
            this.lblUserCalAt0High.TextAlign = ContentAlignment.TopRight;
            //
            // lblUserCalDate
            //
            this.lblUserCalDate.AutoSize = true;
            this.lblUserCalDate.Location = new Point(135, 23);
            this.lblUserCalDate.Name = "lblUserCalDate";
            this.lblUserCalDate.Size = new Size(75, 13);
            this.lblUserCalDate.TabIndex = 34;
            this.lblUserCalDate.Text = "{UserCalDate}";
            //
            // lblUserCalGas
            //
            this.lblUserCalGas.AutoSize = true;
            this.lblUserCalGas.Location = new Point(135, 44);
            this.lblUserCalGas.Name = "lblUserCalGas";
            this.lblUserCalGas.Size = new Size(71, 13);
            this.lblUserCalGas.TabIndex = 33;
            this.lblUserCalGas.Text = "{UserCalGas}";
            //
            // label15
            //
            this.label15.AutoSize = true;
            this.label15.Location = new Point(7, 44);
            this.label15.Name = "label15";
            this.label15.Size = new Size(71, 13);
            this.label15.TabIndex = 32;
            this.label15.Text = "Gas Selected";
            //
            // lblUserCalAtSpan2
            //
            this.lblUserCalAtSpan2.Location = new Point(135, 144);
            this.lblUserCalAtSpan2.Name = "lblUserCalAtSpan2";
            this.lblUserCalAtSpan2.Size = new Size(100, 13);
            this.lblUserCalAtSpan2.TabIndex = 30;
            this.lblUserCalAtSpan2.Text = "{UserCalAtSpan2}";
            this.lblUserCalAtSpan2.TextAlign = ContentAlignment.TopRight;
            //
            // lblSpan2
            //
            this.lblSpan2.AutoSize = true;
            this.lblSpan2.Location = new Point(6, 144);
            this.lblSpan2.Name = "lblSpan2";
            this.lblSpan2.Size = new Size(107, 13);
            this.lblSpan2.TabIndex = 29;
            this.lblSpan2.Text = "Span 2 A/D Reading";
            //
            // lblUserCalAtSpan1Low
            //
            this.lblUserCalAtSpan1Low.Location = new Point(135, 121);
            this.lblUserCalAtSpan1Low.Name = "lblUserCalAtSpan1Low";
            this.lblUserCalAtSpan1Low.Size = new Size(100, 13);
            this.lblUserCalAtSpan1Low.TabIndex = 28;
            this.lblUserCalAtSpan1Low.Text = "{UserCalAtSpan1Low}";
            this.lblUserCalAtSpan1Low.TextAlign = ContentAlignment.TopRight;
            //
            // lblSpan1
            //
            this.lblSpan1.AutoSize = true;
            this.lblSpan1.Location = new Point(6, 121);
            this.lblSpan1.Name = "lblSpan1";
            this.lblSpan1.Size = new Size(107, 13);
            this.lblSpan1.TabIndex = 27;
            this.lblSpan1.Text = "Span 1 A/D Reading";
            //
            // label27
            //
            this.label27.AutoSize = true;
            this.label27.Location = new Point(7, 23);
            this.label27.Name = "label27";
            this.label27.Size = new Size(82, 13);
            this.label27.TabIndex = 25;
            this.label27.Text = "Calibration Date";
            //
            // lblUserCalAt0Low
            //
            this.lblUserCalAt0Low.Location = new Point(135, 98);
            this.lblUserCalAt0Low.Name = "lblUserCalAt0Low";
            this.lblUserCalAt0Low.Size = new Size(100, 13);
            this.lblUserCalAt0Low.TabIndex = 24;
            this.lblUserCalAt0Low.Text = "{UserCalAt0Low}";
            this.lblUserCalAt0Low.TextAlign = ContentAlignment.TopRight;
            //
            // label29
            //
            this.label29.AutoSize = true;
            this.label29.Location = new Point(7, 98);
            this.label29.Name = "label29";
            this.label29.Size = new Size(95, 13);
            this.label29.TabIndex = 23;
            this.label29.Text = "Zero A/D Reading";
            //
            // lblUserCalPressure
            //
            this.lblUserCalPressure.AutoSize = true;
            this.lblUserCalPressure.Location = new Point(140, 581);
            this.lblUserCalPressure.Name = "lblUserCalPressure";
            this.lblUserCalPressure.Size = new Size(93, 13);
            this.lblUserCalPressure.TabIndex = 44;
            this.lblUserCalPressure.Text = "{UserCalPressure}";
            //
            // label26
            //
            this.label26.AutoSize = true;
            this.label26.Location = new Point(50, 581);
            this.label26.Name = "label26";
            this.label26.Size = new Size(48, 13);
            this.label26.TabIndex = 43;
            this.label26.Text = "Pressure";
            //
            // lblUserCalTemp
            //
            this.lblUserCalTemp.AutoSize = true;
            this.lblUserCalTemp.Location = new Point(140, 560);
            this.lblUserCalTemp.Name = "lblUserCalTemp";
            this.lblUserCalTemp.Size = new Size(79, 13);
            this.lblUserCalTemp.TabIndex = 42;
            this.lblUserCalTemp.Text = "{UserCalTemp}";
            //
            // label24
            //
            this.label24.AutoSize = true;
            this.label24.Location = new Point(50, 560);
            this.label24.Name = "label24";
            this.label24.Size = new Size(34, 13);
            this.label24.TabIndex = 41;
            this.label24.Text = "Temp";
            //
            // lblUserCalRH
            //
            this.lblUserCalRH.AutoSize = true;
            this.lblUserCalRH.Location = new Point(140, 539);
            this.lblUserCalRH.Name = "lblUserCalRH";
            this.lblUserCalRH.Size = new Size(68, 13);
            this.lblUserCalRH.TabIndex = 40;
            this.lblUserCalRH.Text = "{UserCalRH}";
            //
            // label21
            //
            this.label21.AutoSize = true;
            this.label21.Location = new Point(50, 539);
            this.label21.Name = "label21";
            this.label21.Size = new Size(23, 13);
            this.label21.TabIndex = 39;
            this.label21.Text = "RH";
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 482);
            this.label3.Name = "label3";
            this.label3.Size = new Size(70, 13);
            this.label3.TabIndex = 41;
            this.label3.Text = "Last Reading";
            this.label3.Visible = false;
            //
            // lblCurrentReading
            //
            this.lblCurrentReading.AutoSize = true;
            this.lblCurrentReading.Location = new Point(107, 482);
            this.lblCurrentReading.Name = "lblCurrentReading";
            this.lblCurrentReading.Size = new Size(89, 13);
            this.lblCurrentReading.TabIndex = 42;
            this.lblCurrentReading.Text = "{CurrentReading}";
            this.lblCurrentReading.Visible = false;
            //
            // label14
            //
            this.label14.AutoSize = true;
            this.label14.Location = new Point(4, 390);
            this.label14.Name = "label14";
            this.label14.Size = new Size(34, 13);
            this.label14.TabIndex = 43;
            this.label14.Text = "Clock";
            //
            // lblClock
            //
            this.lblClock.AutoSize = true;
            this.lblClock.Location = new Point(158, 390);
            this.lblClock.Name = "lblClock";
            this.lblClock.Size = new Size(42, 13);
            this.lblClock.TabIndex = 44;
            this.lblClock.Text = "{Clock}";
            //
            // pbFileSystemFree
            //
            this.pbFileSystemFree.ForeColor = Color.LimeGreen;
            this.pbFileSystemFree.Location = new Point(161, 323);
            this.pbFileSystemFree.Name = "pbFileSystemFree";
            this.pbFileSystemFree.Size = new Size(100, 10);
            this.pbFileSystemFree.Style = ProgressBarStyle.Continuous;
            this.pbFileSystemFree.TabIndex = 46;
            this.pbFileSystemFree.Value = 50;
            //
            // pbDatalogUsed
            //
            this.pbDatalogUsed.ForeColor = Color.LimeGreen;
            this.pbDatalogUsed.Location = new Point(160, 300);
            this.pbDatalogUsed.Name = "pbDatalogUsed";
            this.pbDatalogUsed.Size = new Size(100, 10);
            this.pbDatalogUsed.Style = ProgressBarStyle.Continuous;
            this.pbDatalogUsed.TabIndex = 47;
            this.pbDatalogUsed.Value = 50;
            //
            // lblDatalogCapacity
            //
            this.lblDatalogCapacity.AutoSize = true;
            this.lblDatalogCapacity.Location = new Point(4, 452);
            this.lblDatalogCapacity.Name = "lblDatalogCapacity";
            this.lblDatalogCapacity.Size = new Size(93, 13);
            this.lblDatalogCapacity.TabIndex = 48;
            this.lblDatalogCapacity.Text = "{DatalogCapacity}";
            this.lblDatalogCapacity.Visible = false;
            //
            // ctlHeader
            //
            this.ctlHeader.Dock = DockStyle.Top;
            this.ctlHeader.Location = new Point(0, 0);
            this.ctlHeader.Name = "ctlHeader";
            this.ctlHeader.Size = new Size(726, 48);
            this.ctlHeader.TabIndex = 45;
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.lblSelectCalAtSpanHigh);
            this.groupBox1.Controls.Add(this.lblSelectCalAt0High);
            this.groupBox1.Controls.Add(this.lblSelectCalAtSpan);
            this.groupBox1.Controls.Add(this.lblSelectSpan1);
            this.groupBox1.Controls.Add(this.lblSelectCalAt0);
            this.groupBox1.Controls.Add(this.label32);
            this.groupBox1.Controls.Add(this.lblSelectCalDate);
            this.groupBox1.Controls.Add(this.lblSelectCalGas);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Location = new Point(320, 424);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(370, 144);
            this.groupBox1.TabIndex = 49;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "TigerSelect Calibration";
            //
            // label19
            //
            this.label19.Location = new Point(253, 66);
            this.label19.Name = "label19";
            this.label19.Size = new Size(100, 13);
            this.label19.TabIndex = 46;
            this.label19.Text = "High Gain";
            this.label19.TextAlign = ContentAlignment.TopRight;
            //
            // label25
            //
            this.label25.Location = new Point(135, 66);
            this.label25.Name = "label25";
            this.label25.Size = new Size(100, 13);
            this.label25.TabIndex = 45;
            this.label25.Text = "Low Gain";
            this.label25.TextAlign = ContentAlignment.TopRight;
            //
            // lblSelectCalAtSpanHigh
            //
            this.lblSelectCalAtSpanHigh.Location = new Point(135, 112);
            this.lblSelectCalAtSpanHigh.Name = "lblSelectCalAtSpanHigh";
            this.lblSelectCalAtSpanHigh.Size = new Size(100, 13);
            this.lblSelectCalAtSpanHigh.TabIndex = 44;
            this.lblSelectCalAtSpanHigh.Text = "{UserCalAtSpan1Low}";
            this.lblSelectCalAtSpanHigh.TextAlign = ContentAlignment.TopRight;
            //
            // lblSelectCalAt0High
            //
            this.lblSelectCalAt0High.Location = new Point(135, 87);
            this.lblSelectCalAt0High.Name = "lblSelectCalAt0High";
            this.lblSelectCalAt0High.Size = new Size(100, 13);
            this.lblSelectCalAt0High.TabIndex = 43;
            this.lblSelectCalAt0High.Text = "{UserCalAt0Low}";
            this.lblSelectCalAt0High.TextAlign = ContentAlignment.TopRight;
            //
            // lblSelectCalAtSpan
            //
            this.lblSelectCalAtSpan.Location = new Point(253, 110);
            this.lblSelectCalAtSpan.Name = "lblSelectCalAtSpan";
            this.lblSelectCalAtSpan.Size = new Size(100, 13);
            this.lblSelectCalAtSpan.TabIndex = 42;
            this.lblSelectCalAtSpan.Text = "{UserCalAtSpan1Low}";
            this.lblSelectCalAtSpan.TextAlign = ContentAlignment.TopRight;
            this.lblSelectCalAtSpan.Click += new EventHandler(this.lblSelectCalAtSpan_Click);
            //
            // lblSelectSpan1
            //
            this.lblSelectSpan1.AutoSize = true;
            this.lblSelectSpan1.Location = new Point(6, 110);
            this.lblSelectSpan1.Name = "lblSelectSpan1";
            this.lblSelectSpan1.Size = new Size(107, 13);
            this.lblSelectSpan1.TabIndex = 41;
            this.lblSelectSpan1.Text = "Span 1 A/D Reading";
            //
            // lblSelectCalAt0
            //
            this.lblSelectCalAt0.Location = new Point(253, 89);
            this.lblSelectCalAt0.Name = "lblSelectCalAt0";
            this.lblSelectCalAt0.Size = new Size(100, 13);
            this.lblSelectCalAt0.TabIndex = 40;
            this.lblSelectCalAt0.Text = "{UserCalAt0Low}";
            this.lblSelectCalAt0.TextAlign = ContentAlignment.TopRight;
            //
            // label32
            //
            this.label32.AutoSize = true;
            this.label32.Location = new Point(7, 87);
            this.label32.Name = "label32";
            this.label32.Size = new Size(95, 13);
            this.label32.TabIndex = 39;
            this.label32.Text = "Zero A/D Reading";
            //
            // lblSelectCalDate
            //
            this.lblSelectCalDate.AutoSize = true;
            this.lblSelectCalDate.Location = new Point(135, 26);
            this.lblSelectCalDate.Name = "lblSelectCalDate";
            this.lblSelectCalDate.Size = new Size(75, 13);
            this.lblSelectCalDate.TabIndex = 38;
            this.lblSelectCalDate.Text = "{UserCalDate}";
            //
            // lblSelectCalGas
            //
            this.lblSelectCalGas.AutoSize = true;
            this.lblSelectCalGas.Location = new Point(135, 47);
            this.lblSelectCalGas.Name = "lblSelectCalGas";
            this.lblSelectCalGas.Size = new Size(71, 13);
            this.lblSelectCalGas.TabIndex = 37;
            this.lblSelectCalGas.Text = "{UserCalGas}";
            //
            // label28
            //
            this.label28.AutoSize = true;
            this.label28.Location = new Point(7, 47);
            this.label28.Name = "label28";
            this.label28.Size = new Size(71, 13);
            this.label28.TabIndex = 36;
            this.label28.Text = "Gas Selected";
            //
            // label30
            //
            this.label30.AutoSize = true;
            this.label30.Location = new Point(7, 26);
            this.label30.Name = "label30";
            this.label30.Size = new Size(82, 13);
            this.label30.TabIndex = 35;
            this.label30.Text = "Calibration Date";
            //
            // lblHandSSize
            //
            this.lblHandSSize.AutoSize = true;
            this.lblHandSSize.Location = new Point(9, 501);
            this.lblHandSSize.Name = "lblHandSSize";
            this.lblHandSSize.Size = new Size(68, 13);
            this.lblHandSSize.TabIndex = 50;
            this.lblHandSSize.Text = "{HandSSize}";
            this.lblHandSSize.Visible = false;
            //
            // CtlSummary
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.lblHandSSize);
            this.Controls.Add(this.lblUserCalPressure);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.lblDatalogCapacity);
            this.Controls.Add(this.lblUserCalTemp);
            this.Controls.Add(this.pbDatalogUsed);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.pbFileSystemFree);
            this.Controls.Add(this.lblUserCalRH);
            this.Controls.Add(this.ctlHeader);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.lblClock);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.lblCurrentReading);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBoxUserCalibration);
            this.Controls.Add(this.groupBoxFactoryCalibration);
            this.Controls.Add(this.lblLampType);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.lblFileSystemFree);
            this.Controls.Add(this.lblFileSystemCapacity);
            this.Controls.Add(this.lblDatalogSize);
            this.Controls.Add(this.lblFirmwareVersion);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.lblCalStatus);
            this.Controls.Add(this.lblCalOverdue);
            this.Controls.Add(this.lblRunTime);
            this.Controls.Add(this.lblInstrumentName);
            this.Controls.Add(this.lblSerialNo);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = "CtlSummary";
            this.Size = new Size(726, 608);
            this.Load += new EventHandler(this.CtlSummary_Load);
            this.groupBoxFactoryCalibration.ResumeLayout(false);
            this.groupBoxFactoryCalibration.PerformLayout();
            this.groupBoxUserCalibration.ResumeLayout(false);
            this.groupBoxUserCalibration.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
