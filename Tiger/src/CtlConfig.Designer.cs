namespace Tiger
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;
    using TigerInstrument;

    public partial class CtlConfig : UserControl
    {

        /// <summary>
        /// Builds every control; layout stays suspended until all properties are set.
        /// </summary>
        private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            System.Windows.Forms.GroupBox groupBox1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlConfig));
            System.Windows.Forms.ListViewItem listViewItem1 = new ListViewItem("Sleep", 7);
            System.Windows.Forms.ListViewItem listViewItem2 = new ListViewItem("Zero", 8);
            System.Windows.Forms.ListViewItem listViewItem3 = new ListViewItem("Datalog", 3);
            System.Windows.Forms.ListViewItem listViewItem4 = new ListViewItem("Options", 1);
            System.Windows.Forms.ListViewItem listViewItem5 = new ListViewItem("On/Off", 6);
            System.Windows.Forms.ListViewItem listViewItem6 = new ListViewItem("Info", 5);
            System.Windows.Forms.ListViewItem listViewItem7 = new ListViewItem("Zone", 0);
            System.Windows.Forms.ListViewItem listViewItem8 = new ListViewItem("Health & Safety", 2);
            System.Windows.Forms.ListViewItem listViewItem9 = new ListViewItem("Gas", 4);
            btnResetPassword = new System.Windows.Forms.Button();

            pictureBox51 = new System.Windows.Forms.PictureBox();

            rbPCUnlock = new System.Windows.Forms.RadioButton();

            rbPCLock = new System.Windows.Forms.RadioButton();

            pictureBox53 = new System.Windows.Forms.PictureBox();

            pictureBox54 = new System.Windows.Forms.PictureBox();

            gbBacklight = new System.Windows.Forms.GroupBox();

            udBacklightTimer = new System.Windows.Forms.NumericUpDown();

            rbBacklightTimed = new System.Windows.Forms.RadioButton();

            rbBacklightAmbient = new System.Windows.Forms.RadioButton();

            rbBacklightOff = new System.Windows.Forms.RadioButton();

            rbBacklightOn = new System.Windows.Forms.RadioButton();

            pictureBox5 = new System.Windows.Forms.PictureBox();

            pictureBox4 = new System.Windows.Forms.PictureBox();

            pictureBox3 = new System.Windows.Forms.PictureBox();

            pictureBox2 = new System.Windows.Forms.PictureBox();

            pbBacklight = new System.Windows.Forms.PictureBox();

            gbSoftMenu = new System.Windows.Forms.GroupBox();

            lvSoftMenyPark = new System.Windows.Forms.ListView();

            columnHeader1 = new System.Windows.Forms.ColumnHeader();

            imageListSmallIcons = new System.Windows.Forms.ImageList(components);

            lvSoftMenuB = new System.Windows.Forms.ListView();

            columnHeaderB = new System.Windows.Forms.ColumnHeader();

            lvSoftMenuA = new System.Windows.Forms.ListView();

            columnHeaderA = new System.Windows.Forms.ColumnHeader();

            imageListLargeIcons = new System.Windows.Forms.ImageList(components);

            toolTip1 = new System.Windows.Forms.ToolTip(components);

            gbSpeaker = new System.Windows.Forms.GroupBox();

            cbAlarmLatch = new System.Windows.Forms.CheckBox();

            label14 = new System.Windows.Forms.Label();

            cbSoundOnThreshold = new System.Windows.Forms.CheckBox();

            cbSoundOnAlarm = new System.Windows.Forms.CheckBox();

            cbSoundOnKey = new System.Windows.Forms.CheckBox();

            lblSpeakerThresholdMax = new System.Windows.Forms.Label();

            lblSpeakerThresholdMin = new System.Windows.Forms.Label();

            trackBarSoundVolume = new System.Windows.Forms.TrackBar();

            pictureBox8 = new System.Windows.Forms.PictureBox();

            pictureBox7 = new System.Windows.Forms.PictureBox();

            pictureBox6 = new System.Windows.Forms.PictureBox();

            pictureBox1 = new System.Windows.Forms.PictureBox();

            gbUOM = new System.Windows.Forms.GroupBox();

            rbUnitsUGPM3 = new System.Windows.Forms.RadioButton();

            pictureBox43 = new System.Windows.Forms.PictureBox();

            rbUnitsMGPM3 = new System.Windows.Forms.RadioButton();

            rbUnitsPPB = new System.Windows.Forms.RadioButton();

            rbUnitsPPM = new System.Windows.Forms.RadioButton();

            pictureBox11 = new System.Windows.Forms.PictureBox();

            pictureBox10 = new System.Windows.Forms.PictureBox();

            pictureBox9 = new System.Windows.Forms.PictureBox();

            pbUOM = new System.Windows.Forms.PictureBox();

            gbLock = new System.Windows.Forms.GroupBox();

            pictureBox58 = new System.Windows.Forms.PictureBox();

            cbSleepOnComms = new System.Windows.Forms.CheckBox();

            pictureBox45 = new System.Windows.Forms.PictureBox();

            cbLock = new System.Windows.Forms.CheckBox();

            pictureBox13 = new System.Windows.Forms.PictureBox();

            pictureBox12 = new System.Windows.Forms.PictureBox();

            gbClock = new System.Windows.Forms.GroupBox();

            pictureBox39 = new System.Windows.Forms.PictureBox();

            cbClockSyncUser = new System.Windows.Forms.CheckBox();

            cbClockSync = new System.Windows.Forms.CheckBox();

            pictureBox17 = new System.Windows.Forms.PictureBox();

            dtpTime = new System.Windows.Forms.DateTimePicker();

            dtpDate = new System.Windows.Forms.DateTimePicker();

            rbTimeFormat12h = new System.Windows.Forms.RadioButton();

            rbTimeFormat24h = new System.Windows.Forms.RadioButton();

            pictureBox16 = new System.Windows.Forms.PictureBox();

            pictureBox15 = new System.Windows.Forms.PictureBox();

            pictureBox14 = new System.Windows.Forms.PictureBox();

            gbDatalog = new System.Windows.Forms.GroupBox();

            gbRecordReading = new System.Windows.Forms.GroupBox();

            rbMaximum = new System.Windows.Forms.RadioButton();

            rbAverage = new System.Windows.Forms.RadioButton();

            rbSingle = new System.Windows.Forms.RadioButton();

            udDataLogPlusAvg = new System.Windows.Forms.NumericUpDown();

            udDataLogPlusPeriod = new System.Windows.Forms.NumericUpDown();

            lblDLPAverage = new System.Windows.Forms.Label();

            lblDLPReadings = new System.Windows.Forms.Label();

            rbDataLogPlus = new System.Windows.Forms.RadioButton();

            cbAutoStartLog = new System.Windows.Forms.CheckBox();

            pictureBox48 = new System.Windows.Forms.PictureBox();

            lblEventLogUnits = new System.Windows.Forms.Label();

            udEventThreshold = new System.Windows.Forms.NumericUpDown();

            rbEventLog = new System.Windows.Forms.RadioButton();

            rbNormalLog = new System.Windows.Forms.RadioButton();

            udReadingIntervalSeconds = new System.Windows.Forms.NumericUpDown();

            udReadingIntervalMinutes = new System.Windows.Forms.NumericUpDown();

            pictureBox19 = new System.Windows.Forms.PictureBox();

            cbSleepBetweenReadings = new System.Windows.Forms.CheckBox();

            label2 = new System.Windows.Forms.Label();

            label1 = new System.Windows.Forms.Label();

            pictureBox18 = new System.Windows.Forms.PictureBox();

            gbZones = new System.Windows.Forms.GroupBox();

            gvZones = new System.Windows.Forms.DataGridView();

            Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();

            Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();

            pictureBox20 = new System.Windows.Forms.PictureBox();

            gbCalibration = new System.Windows.Forms.GroupBox();

            pnlCalReminder = new System.Windows.Forms.Panel();

            udCalReminderInterval = new System.Windows.Forms.NumericUpDown();

            dtCalReminderTime = new System.Windows.Forms.DateTimePicker();

            cbCalReminderUnits = new System.Windows.Forms.ComboBox();

            tbCalReminderAbsolute = new System.Windows.Forms.RadioButton();

            rbCalReminderInterval = new System.Windows.Forms.RadioButton();

            cbCalReminderEnable = new System.Windows.Forms.CheckBox();

            cbZeroOnCanister = new System.Windows.Forms.CheckBox();

            label13 = new System.Windows.Forms.Label();

            cbCalibrationSPAN2Enabled = new System.Windows.Forms.CheckBox();

            label15 = new System.Windows.Forms.Label();

            labelCalibrationGasId = new System.Windows.Forms.Label();

            udCalibrationSPAN2 = new System.Windows.Forms.NumericUpDown();

            udCalibrationSPAN1 = new System.Windows.Forms.NumericUpDown();

            label5 = new System.Windows.Forms.Label();

            label4 = new System.Windows.Forms.Label();

            label3 = new System.Windows.Forms.Label();

            pictureBox22 = new System.Windows.Forms.PictureBox();

            cbCalibrationGasId = new System.Windows.Forms.ComboBox();

            buttonGasBrowse = new System.Windows.Forms.Button();

            pictureBox21 = new System.Windows.Forms.PictureBox();

            gbZeroing = new System.Windows.Forms.GroupBox();

            rbZeroTracking = new System.Windows.Forms.RadioButton();

            rbZeroOff = new System.Windows.Forms.RadioButton();

            pictureBox26 = new System.Windows.Forms.PictureBox();

            pictureBox25 = new System.Windows.Forms.PictureBox();

            cbZeroOnPower = new System.Windows.Forms.CheckBox();

            pictureBox24 = new System.Windows.Forms.PictureBox();

            pictureBox23 = new System.Windows.Forms.PictureBox();

            gbLamp = new System.Windows.Forms.GroupBox();

            pictureBox47 = new System.Windows.Forms.PictureBox();

            pictureBox46 = new System.Windows.Forms.PictureBox();

            rbLamp11p7 = new System.Windows.Forms.RadioButton();

            rbLamp10p6 = new System.Windows.Forms.RadioButton();

            rbLamp9p8 = new System.Windows.Forms.RadioButton();

            rbLamp8p4 = new System.Windows.Forms.RadioButton();

            pictureBox31 = new System.Windows.Forms.PictureBox();

            pictureBox30 = new System.Windows.Forms.PictureBox();

            pictureBox29 = new System.Windows.Forms.PictureBox();

            pictureBox28 = new System.Windows.Forms.PictureBox();

            pictureBox27 = new System.Windows.Forms.PictureBox();

            gbLogFull = new System.Windows.Forms.GroupBox();

            rbLogFullOverwrite = new System.Windows.Forms.RadioButton();

            rbLogFullAlarm = new System.Windows.Forms.RadioButton();

            pictureBox34 = new System.Windows.Forms.PictureBox();

            pictureBox33 = new System.Windows.Forms.PictureBox();

            pictureBox32 = new System.Windows.Forms.PictureBox();

            gbVibrate = new System.Windows.Forms.GroupBox();

            rbVibrateOn = new System.Windows.Forms.RadioButton();

            rbVibrateOff = new System.Windows.Forms.RadioButton();

            pictureBox37 = new System.Windows.Forms.PictureBox();

            pictureBox36 = new System.Windows.Forms.PictureBox();

            pictureBox35 = new System.Windows.Forms.PictureBox();

            gbStartupText = new System.Windows.Forms.GroupBox();

            pictureBox38 = new System.Windows.Forms.PictureBox();

            tbStartupText = new System.Windows.Forms.TextBox();

            gbSendButton = new System.Windows.Forms.GroupBox();

            btnLoadFromFile1 = new System.Windows.Forms.Button();

            btnSaveToFile1 = new System.Windows.Forms.Button();

            buttonSend = new System.Windows.Forms.Button();

            menuStrip1 = new System.Windows.Forms.MenuStrip();

            menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();

            sendStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();

            gbTWASTEL = new System.Windows.Forms.GroupBox();

            label21 = new System.Windows.Forms.Label();

            label20 = new System.Windows.Forms.Label();

            udSTELTime = new System.Windows.Forms.NumericUpDown();

            udTWATime = new System.Windows.Forms.NumericUpDown();

            label19 = new System.Windows.Forms.Label();

            label18 = new System.Windows.Forms.Label();

            rbAGW = new System.Windows.Forms.RadioButton();

            rbVME = new System.Windows.Forms.RadioButton();

            rbNIOSH = new System.Windows.Forms.RadioButton();

            rbOSHA = new System.Windows.Forms.RadioButton();

            rbEH40 = new System.Windows.Forms.RadioButton();

            pictureBox44 = new System.Windows.Forms.PictureBox();

            grpTigerSelect = new System.Windows.Forms.GroupBox();

            panel1 = new System.Windows.Forms.Panel();

            rbSelAsk = new System.Windows.Forms.RadioButton();

            rbSelAdv = new System.Windows.Forms.RadioButton();

            rbSelBasic = new System.Windows.Forms.RadioButton();

            pictureBox59 = new System.Windows.Forms.PictureBox();

            rbDegF = new System.Windows.Forms.RadioButton();

            cbTigerSelectSTEL = new System.Windows.Forms.CheckBox();

            rbDegC = new System.Windows.Forms.RadioButton();

            pictureBox42 = new System.Windows.Forms.PictureBox();

            pictureBox49 = new System.Windows.Forms.PictureBox();

            pictureBox50 = new System.Windows.Forms.PictureBox();

            pictureBox41 = new System.Windows.Forms.PictureBox();

            udTigerSelectSpan = new System.Windows.Forms.NumericUpDown();

            label16 = new System.Windows.Forms.Label();

            label17 = new System.Windows.Forms.Label();

            pictureBox40 = new System.Windows.Forms.PictureBox();

            cbTigerSelectGas = new System.Windows.Forms.ComboBox();

            pnlAdvanced = new System.Windows.Forms.Panel();

            gbProtocol = new System.Windows.Forms.GroupBox();

            rbBulk = new System.Windows.Forms.RadioButton();

            rbCDC = new System.Windows.Forms.RadioButton();

            pnlBasic = new System.Windows.Forms.Panel();

            gbAlarms = new System.Windows.Forms.GroupBox();

            cbAlarms = new System.Windows.Forms.CheckBox();

            udUpper = new System.Windows.Forms.NumericUpDown();

            lblUnitsUpper = new System.Windows.Forms.Label();

            lblUpper = new System.Windows.Forms.Label();

            udLower = new System.Windows.Forms.NumericUpDown();

            lblUnitsLower = new System.Windows.Forms.Label();

            lblLower = new System.Windows.Forms.Label();

            gbAverage = new System.Windows.Forms.GroupBox();

            udAveragePeriod = new System.Windows.Forms.NumericUpDown();

            label6 = new System.Windows.Forms.Label();

            pictureBox52 = new System.Windows.Forms.PictureBox();

            gbSendButtonBasic = new System.Windows.Forms.GroupBox();

            btnLoadFromFile2 = new System.Windows.Forms.Button();

            btnSaveToFile2 = new System.Windows.Forms.Button();

            buttonsend2 = new System.Windows.Forms.Button();

            btnAdvToggle = new System.Windows.Forms.Button();

            panel3 = new System.Windows.Forms.Panel();
            pnlScreen = new Panel();
            ctlHeader = new CtlHeader();
            groupBox1 = new GroupBox();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox51)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox53)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox54)).BeginInit();
            gbBacklight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(udBacklightTimer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pbBacklight)).BeginInit();
            gbSoftMenu.SuspendLayout();
            gbSpeaker.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(trackBarSoundVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            gbUOM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox43)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pbUOM)).BeginInit();
            gbLock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox58)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox45)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox12)).BeginInit();
            gbClock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox39)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox14)).BeginInit();
            gbDatalog.SuspendLayout();
            gbRecordReading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(udDataLogPlusAvg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(udDataLogPlusPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox48)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(udEventThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(udReadingIntervalSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(udReadingIntervalMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox18)).BeginInit();
            gbZones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gvZones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox20)).BeginInit();
            gbCalibration.SuspendLayout();
            pnlCalReminder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(udCalReminderInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(udCalibrationSPAN2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(udCalibrationSPAN1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox21)).BeginInit();
            gbZeroing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox23)).BeginInit();
            gbLamp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox47)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox46)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox27)).BeginInit();
            gbLogFull.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox32)).BeginInit();
            gbVibrate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox35)).BeginInit();
            gbStartupText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox38)).BeginInit();
            gbSendButton.SuspendLayout();
            gbTWASTEL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(udSTELTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(udTWATime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox44)).BeginInit();
            grpTigerSelect.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox59)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox42)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox49)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox50)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox41)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(udTigerSelectSpan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox40)).BeginInit();
            pnlAdvanced.SuspendLayout();
            gbProtocol.SuspendLayout();
            pnlBasic.SuspendLayout();
            gbAlarms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(udUpper)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(udLower)).BeginInit();
            gbAverage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(udAveragePeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox52)).BeginInit();
            gbSendButtonBasic.SuspendLayout();
            pnlScreen.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(btnResetPassword);
            groupBox1.Controls.Add(pictureBox51);
            groupBox1.Controls.Add(rbPCUnlock);
            groupBox1.Controls.Add(rbPCLock);
            groupBox1.Controls.Add(pictureBox53);
            groupBox1.Controls.Add(pictureBox54);
            groupBox1.Location = new System.Drawing.Point(215, 14);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(215, 82);
            groupBox1.TabIndex = 26;
            groupBox1.TabStop = false;
            groupBox1.Text = "TigerPC Lock";
            // 
            // btnResetPassword
            // 
            btnResetPassword.Location = new System.Drawing.Point(135, 19);
            btnResetPassword.Name = "btnResetPassword";
            btnResetPassword.Size = new System.Drawing.Size(75, 51);
            btnResetPassword.TabIndex = 28;
            btnResetPassword.Text = "Reset Password";
            btnResetPassword.UseVisualStyleBackColor = true;
            btnResetPassword.Click += new System.EventHandler(btnResetPassword_Click);
            // 
            // pictureBox51
            // 
            pictureBox51.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox51.Image")));
            pictureBox51.Location = new System.Drawing.Point(86, 19);
            pictureBox51.Name = "pictureBox51";
            pictureBox51.Size = new System.Drawing.Size(32, 32);
            pictureBox51.TabIndex = 27;
            pictureBox51.TabStop = false;
            // 
            // rbPCUnlock
            // 
            rbPCUnlock.AutoSize = true;
            rbPCUnlock.Location = new System.Drawing.Point(97, 57);
            rbPCUnlock.Name = "rbPCUnlock";
            rbPCUnlock.Size = new System.Drawing.Size(14, 13);
            rbPCUnlock.TabIndex = 26;
            rbPCUnlock.TabStop = true;
            rbPCUnlock.UseVisualStyleBackColor = true;
            rbPCUnlock.CheckedChanged += new System.EventHandler(rbPCUnlock_CheckedChanged);
            // 
            // rbPCLock
            // 
            rbPCLock.AutoSize = true;
            rbPCLock.Location = new System.Drawing.Point(59, 57);
            rbPCLock.Name = "rbPCLock";
            rbPCLock.Size = new System.Drawing.Size(14, 13);
            rbPCLock.TabIndex = 25;
            rbPCLock.TabStop = true;
            rbPCLock.UseVisualStyleBackColor = true;
            rbPCLock.CheckedChanged += new System.EventHandler(rbPCLock_CheckedChanged);
            // 
            // pictureBox53
            // 
            pictureBox53.Image = Resource1.Lock_Locked;
            pictureBox53.Location = new System.Drawing.Point(48, 19);
            pictureBox53.Name = "pictureBox53";
            pictureBox53.Size = new System.Drawing.Size(32, 32);
            pictureBox53.TabIndex = 15;
            pictureBox53.TabStop = false;
            // 
            // pictureBox54
            // 
            pictureBox54.Image = Resource1.Lock;
            pictureBox54.Location = new System.Drawing.Point(9, 19);
            pictureBox54.Name = "pictureBox54";
            pictureBox54.Size = new System.Drawing.Size(32, 32);
            pictureBox54.TabIndex = 13;
            pictureBox54.TabStop = false;
            // 
            // gbBacklight
            // 
            gbBacklight.Controls.Add(udBacklightTimer);
            gbBacklight.Controls.Add(rbBacklightTimed);
            gbBacklight.Controls.Add(rbBacklightAmbient);
            gbBacklight.Controls.Add(rbBacklightOff);
            gbBacklight.Controls.Add(rbBacklightOn);
            gbBacklight.Controls.Add(pictureBox5);
            gbBacklight.Controls.Add(pictureBox4);
            gbBacklight.Controls.Add(pictureBox3);
            gbBacklight.Controls.Add(pictureBox2);
            gbBacklight.Controls.Add(pbBacklight);
            gbBacklight.Location = new System.Drawing.Point(9, 3);
            gbBacklight.Name = "gbBacklight";
            gbBacklight.Size = new System.Drawing.Size(418, 79);
            gbBacklight.TabIndex = 10;
            gbBacklight.TabStop = false;
            gbBacklight.Text = "Backlight";
            // 
            // udBacklightTimer
            // 
            udBacklightTimer.Location = new System.Drawing.Point(217, 31);
            udBacklightTimer.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            udBacklightTimer.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            udBacklightTimer.Name = "udBacklightTimer";
            udBacklightTimer.Size = new System.Drawing.Size(73, 20);
            udBacklightTimer.TabIndex = 39;
            udBacklightTimer.Value = new decimal(new int[] { 5, 0, 0, 0 });
            udBacklightTimer.Leave += new System.EventHandler(udBacklightTimer_Leave);
            // 
            // rbBacklightTimed
            // 
            rbBacklightTimed.AutoSize = true;
            rbBacklightTimed.Location = new System.Drawing.Point(171, 57);
            rbBacklightTimed.Name = "rbBacklightTimed";
            rbBacklightTimed.Size = new System.Drawing.Size(14, 13);
            rbBacklightTimed.TabIndex = 19;
            rbBacklightTimed.TabStop = true;
            rbBacklightTimed.UseVisualStyleBackColor = true;
            // 
            // rbBacklightAmbient
            // 
            rbBacklightAmbient.AutoSize = true;
            rbBacklightAmbient.Location = new System.Drawing.Point(133, 57);
            rbBacklightAmbient.Name = "rbBacklightAmbient";
            rbBacklightAmbient.Size = new System.Drawing.Size(14, 13);
            rbBacklightAmbient.TabIndex = 18;
            rbBacklightAmbient.TabStop = true;
            rbBacklightAmbient.UseVisualStyleBackColor = true;
            // 
            // rbBacklightOff
            // 
            rbBacklightOff.AutoSize = true;
            rbBacklightOff.Location = new System.Drawing.Point(58, 57);
            rbBacklightOff.Name = "rbBacklightOff";
            rbBacklightOff.Size = new System.Drawing.Size(14, 13);
            rbBacklightOff.TabIndex = 17;
            rbBacklightOff.TabStop = true;
            rbBacklightOff.UseVisualStyleBackColor = true;
            // 
            // rbBacklightOn
            // 
            rbBacklightOn.AutoSize = true;
            rbBacklightOn.Location = new System.Drawing.Point(94, 57);
            rbBacklightOn.Name = "rbBacklightOn";
            rbBacklightOn.Size = new System.Drawing.Size(14, 13);
            rbBacklightOn.TabIndex = 16;
            rbBacklightOn.TabStop = true;
            rbBacklightOn.UseVisualStyleBackColor = true;
            // 
            // pictureBox5
            // 
            pictureBox5.Image = (Image)resources.GetObject("pictureBox5.Image");
            pictureBox5.Location = new System.Drawing.Point(124, 19);
            pictureBox5.Name = "pictureBox5";
            pictureBox5.Size = new System.Drawing.Size(32, 32);
            pictureBox5.TabIndex = 14;
            pictureBox5.TabStop = false;
            // 
            // pictureBox4
            // 
            pictureBox4.Image = (Image)resources.GetObject("pictureBox4.Image");
            pictureBox4.Location = new System.Drawing.Point(162, 19);
            pictureBox4.Name = "pictureBox4";
            pictureBox4.Size = new System.Drawing.Size(32, 32);
            pictureBox4.TabIndex = 13;
            pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            pictureBox3.Image = (Image)resources.GetObject("pictureBox3.Image");
            pictureBox3.Location = new System.Drawing.Point(86, 19);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new System.Drawing.Size(32, 32);
            pictureBox3.TabIndex = 12;
            pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            pictureBox2.Image = (Image)resources.GetObject("pictureBox2.Image");
            pictureBox2.Location = new System.Drawing.Point(49, 19);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(32, 32);
            pictureBox2.TabIndex = 11;
            pictureBox2.TabStop = false;
            // 
            // pbBacklight
            // 
            pbBacklight.Image = (Image)resources.GetObject("pbBacklight.Image");
            pbBacklight.InitialImage = (Image)resources.GetObject("pbBacklight.InitialImage");
            pbBacklight.Location = new System.Drawing.Point(10, 19);
            pbBacklight.Name = "pbBacklight";
            pbBacklight.Size = new System.Drawing.Size(32, 32);
            pbBacklight.TabIndex = 10;
            pbBacklight.TabStop = false;
            // 
            // gbSoftMenu
            // 
            gbSoftMenu.Controls.Add(lvSoftMenyPark);
            gbSoftMenu.Controls.Add(lvSoftMenuB);
            gbSoftMenu.Controls.Add(lvSoftMenuA);
            gbSoftMenu.Location = new System.Drawing.Point(451, 14);
            gbSoftMenu.Name = "gbSoftMenu";
            gbSoftMenu.Size = new System.Drawing.Size(475, 256);
            gbSoftMenu.TabIndex = 11;
            gbSoftMenu.TabStop = false;
            gbSoftMenu.Text = "Soft Menu";
            // 
            // lvSoftMenyPark
            // 
            lvSoftMenyPark.AllowDrop = true;
            lvSoftMenyPark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lvSoftMenyPark.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader1 });
            lvSoftMenyPark.GridLines = true;
            lvSoftMenyPark.HideSelection = false;
            lvSoftMenyPark.Location = new System.Drawing.Point(316, 19);
            lvSoftMenyPark.Margin = new Padding(100, 3, 100, 3);
            lvSoftMenyPark.MultiSelect = false;
            lvSoftMenyPark.Name = "lvSoftMenyPark";
            lvSoftMenyPark.Size = new System.Drawing.Size(148, 227);
            lvSoftMenyPark.SmallImageList = imageListSmallIcons;
            lvSoftMenyPark.TabIndex = 23;
            lvSoftMenyPark.UseCompatibleStateImageBehavior = false;
            lvSoftMenyPark.View = System.Windows.Forms.View.Details;
            lvSoftMenyPark.DragDrop += new DragEventHandler(SoftMenu_DragDrop);
            lvSoftMenyPark.DragEnter += new DragEventHandler(SoftMenu_DragEnter);
            lvSoftMenyPark.DragOver += new DragEventHandler(SoftMenu_DragOver);
            lvSoftMenyPark.ItemDrag += new ItemDragEventHandler(SoftMenu_ItemDrag);
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "Neither";
            columnHeader1.Width = 147;
            // 
            // imageListSmallIcons
            // 
            imageListSmallIcons.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListSmallIcons.ImageStream")));
            imageListSmallIcons.TransparentColor = Color.Transparent;
            imageListSmallIcons.Images.SetKeyName(0, "Zones.png");
            imageListSmallIcons.Images.SetKeyName(1, "Adjust.png");
            imageListSmallIcons.Images.SetKeyName(2, "App.png");
            imageListSmallIcons.Images.SetKeyName(3, "Gas.png");
            imageListSmallIcons.Images.SetKeyName(4, "Info.png");
            imageListSmallIcons.Images.SetKeyName(5, "OnOff.png");
            imageListSmallIcons.Images.SetKeyName(6, "Sleep.png");
            imageListSmallIcons.Images.SetKeyName(7, "Zero.png");
            imageListSmallIcons.Images.SetKeyName(8, "Datalog.png");
            imageListSmallIcons.Images.SetKeyName(9, "Multilog.png");
            imageListSmallIcons.Images.SetKeyName(10, "PeakHold.png");
            imageListSmallIcons.Images.SetKeyName(11, "Average.png");
            imageListSmallIcons.Images.SetKeyName(12, "Small_draeger.PNG");
            imageListSmallIcons.Images.SetKeyName(13, "stealth.png");
            imageListSmallIcons.Images.SetKeyName(14, "Small_TAC.png");
            imageListSmallIcons.Images.SetKeyName(15, "Small_CAL.png");
            imageListSmallIcons.Images.SetKeyName(16, "Deadband_PNG.png");
            // 
            // lvSoftMenuB
            // 
            lvSoftMenuB.AllowDrop = true;
            lvSoftMenuB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lvSoftMenuB.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeaderB });
            lvSoftMenuB.GridLines = true;
            lvSoftMenuB.HideSelection = false;
            lvSoftMenuB.Items.AddRange(new System.Windows.Forms.ListViewItem[] { listViewItem1, listViewItem2, listViewItem3, listViewItem4 });
            lvSoftMenuB.Location = new System.Drawing.Point(163, 19);
            lvSoftMenuB.Margin = new Padding(100, 3, 100, 3);
            lvSoftMenuB.MultiSelect = false;
            lvSoftMenuB.Name = "lvSoftMenuB";
            lvSoftMenuB.Size = new System.Drawing.Size(148, 227);
            lvSoftMenuB.SmallImageList = imageListSmallIcons;
            lvSoftMenuB.TabIndex = 22;
            lvSoftMenuB.UseCompatibleStateImageBehavior = false;
            lvSoftMenuB.View = System.Windows.Forms.View.Details;
            lvSoftMenuB.DragDrop += new DragEventHandler(SoftMenu_DragDrop);
            lvSoftMenuB.DragEnter += new DragEventHandler(SoftMenu_DragEnter);
            lvSoftMenuB.DragOver += new DragEventHandler(SoftMenu_DragOver);
            lvSoftMenuB.ItemDrag += new ItemDragEventHandler(SoftMenu_ItemDrag);
            // 
            // columnHeaderB
            // 
            columnHeaderB.Text = "Button B";
            columnHeaderB.Width = 147;
            // 
            // lvSoftMenuA
            // 
            lvSoftMenuA.AllowDrop = true;
            lvSoftMenuA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lvSoftMenuA.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeaderA });
            lvSoftMenuA.GridLines = true;
            lvSoftMenuA.HideSelection = false;
            lvSoftMenuA.Items.AddRange(new System.Windows.Forms.ListViewItem[] { listViewItem5, listViewItem6, listViewItem7, listViewItem8, listViewItem9 });
            lvSoftMenuA.Location = new System.Drawing.Point(11, 19);
            lvSoftMenuA.Margin = new Padding(100, 3, 100, 3);
            lvSoftMenuA.MultiSelect = false;
            lvSoftMenuA.Name = "lvSoftMenuA";
            lvSoftMenuA.Size = new System.Drawing.Size(148, 227);
            lvSoftMenuA.SmallImageList = imageListSmallIcons;
            lvSoftMenuA.TabIndex = 0;
            lvSoftMenuA.UseCompatibleStateImageBehavior = false;
            lvSoftMenuA.View = System.Windows.Forms.View.Details;
            lvSoftMenuA.DragDrop += new DragEventHandler(SoftMenu_DragDrop);
            lvSoftMenuA.DragEnter += new DragEventHandler(SoftMenu_DragEnter);
            lvSoftMenuA.DragOver += new DragEventHandler(SoftMenu_DragOver);
            lvSoftMenuA.ItemDrag += new ItemDragEventHandler(SoftMenu_ItemDrag);
            // 
            // columnHeaderA
            // 
            columnHeaderA.Text = "Button A";
            columnHeaderA.Width = 147;
            // 
            // imageListLargeIcons
            // 
            imageListLargeIcons.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListLargeIcons.ImageStream")));
            imageListLargeIcons.TransparentColor = Color.Transparent;
            imageListLargeIcons.Images.SetKeyName(0, "Backlight.png");
            imageListLargeIcons.Images.SetKeyName(1, "Backlight_Off.png");
            imageListLargeIcons.Images.SetKeyName(2, "Backlight_On.png");
            imageListLargeIcons.Images.SetKeyName(3, "Backlight_Timed.png");
            imageListLargeIcons.Images.SetKeyName(4, "Backlight_Unknown.png");
            imageListLargeIcons.Images.SetKeyName(5, "Speaker_OnThreshold.png");
            imageListLargeIcons.Images.SetKeyName(6, "Speaker.png");
            imageListLargeIcons.Images.SetKeyName(7, "Speaker_OnAlarm.png");
            imageListLargeIcons.Images.SetKeyName(8, "Speaker_OnKey.png");
            // 
            // gbSpeaker
            // 
            gbSpeaker.Controls.Add(cbAlarmLatch);
            gbSpeaker.Controls.Add(label14);
            gbSpeaker.Controls.Add(cbSoundOnThreshold);
            gbSpeaker.Controls.Add(cbSoundOnAlarm);
            gbSpeaker.Controls.Add(cbSoundOnKey);
            gbSpeaker.Controls.Add(lblSpeakerThresholdMax);
            gbSpeaker.Controls.Add(lblSpeakerThresholdMin);
            gbSpeaker.Controls.Add(trackBarSoundVolume);
            gbSpeaker.Controls.Add(pictureBox8);
            gbSpeaker.Controls.Add(pictureBox7);
            gbSpeaker.Controls.Add(pictureBox6);
            gbSpeaker.Controls.Add(pictureBox1);
            gbSpeaker.Location = new System.Drawing.Point(9, 88);
            gbSpeaker.Name = "gbSpeaker";
            gbSpeaker.Size = new System.Drawing.Size(418, 85);
            gbSpeaker.TabIndex = 13;
            gbSpeaker.TabStop = false;
            gbSpeaker.Text = "Sound";
            // 
            // cbAlarmLatch
            // 
            cbAlarmLatch.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            cbAlarmLatch.Location = new System.Drawing.Point(306, 19);
            cbAlarmLatch.Name = "cbAlarmLatch";
            cbAlarmLatch.Size = new System.Drawing.Size(95, 52);
            cbAlarmLatch.TabIndex = 23;
            cbAlarmLatch.Text = "Alarm Latch";
            cbAlarmLatch.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            cbAlarmLatch.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(223, 49);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(41, 13);
            label14.TabIndex = 22;
            label14.Text = "volume";
            // 
            // cbSoundOnThreshold
            // 
            cbSoundOnThreshold.AutoSize = true;
            cbSoundOnThreshold.Location = new System.Drawing.Point(133, 57);
            cbSoundOnThreshold.Name = "cbSoundOnThreshold";
            cbSoundOnThreshold.Size = new System.Drawing.Size(15, 14);
            cbSoundOnThreshold.TabIndex = 21;
            cbSoundOnThreshold.UseVisualStyleBackColor = true;
            // 
            // cbSoundOnAlarm
            // 
            cbSoundOnAlarm.AutoSize = true;
            cbSoundOnAlarm.Location = new System.Drawing.Point(95, 57);
            cbSoundOnAlarm.Name = "cbSoundOnAlarm";
            cbSoundOnAlarm.Size = new System.Drawing.Size(15, 14);
            cbSoundOnAlarm.TabIndex = 20;
            cbSoundOnAlarm.UseVisualStyleBackColor = true;
            // 
            // cbSoundOnKey
            // 
            cbSoundOnKey.AutoSize = true;
            cbSoundOnKey.Location = new System.Drawing.Point(56, 57);
            cbSoundOnKey.Name = "cbSoundOnKey";
            cbSoundOnKey.Size = new System.Drawing.Size(15, 14);
            cbSoundOnKey.TabIndex = 19;
            cbSoundOnKey.UseVisualStyleBackColor = true;
            // 
            // lblSpeakerThresholdMax
            // 
            lblSpeakerThresholdMax.AutoSize = true;
            lblSpeakerThresholdMax.Location = new System.Drawing.Point(273, 24);
            lblSpeakerThresholdMax.Name = "lblSpeakerThresholdMax";
            lblSpeakerThresholdMax.Size = new System.Drawing.Size(27, 13);
            lblSpeakerThresholdMax.TabIndex = 18;
            lblSpeakerThresholdMax.Text = "Max";
            // 
            // lblSpeakerThresholdMin
            // 
            lblSpeakerThresholdMin.AutoSize = true;
            lblSpeakerThresholdMin.Location = new System.Drawing.Point(184, 24);
            lblSpeakerThresholdMin.Name = "lblSpeakerThresholdMin";
            lblSpeakerThresholdMin.Size = new System.Drawing.Size(24, 13);
            lblSpeakerThresholdMin.TabIndex = 17;
            lblSpeakerThresholdMin.Text = "Min";
            // 
            // trackBarSoundVolume
            // 
            trackBarSoundVolume.Location = new System.Drawing.Point(209, 20);
            trackBarSoundVolume.Maximum = 100;
            trackBarSoundVolume.Name = "trackBarSoundVolume";
            trackBarSoundVolume.Size = new System.Drawing.Size(65, 45);
            trackBarSoundVolume.TabIndex = 16;
            trackBarSoundVolume.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // pictureBox8
            // 
            pictureBox8.Image = (System.Drawing.Image)resources.GetObject("pictureBox8.Image");
            pictureBox8.Location = new System.Drawing.Point(124, 19);
            pictureBox8.Name = "pictureBox8";
            pictureBox8.Size = new System.Drawing.Size(32, 32);
            pictureBox8.TabIndex = 15;
            pictureBox8.TabStop = false;
            // 
            // pictureBox7
            // 
            pictureBox7.Image = (System.Drawing.Image)resources.GetObject("pictureBox7.Image");
            pictureBox7.Location = new System.Drawing.Point(86, 19);
            pictureBox7.Name = "pictureBox7";
            pictureBox7.Size = new System.Drawing.Size(32, 32);
            pictureBox7.TabIndex = 14;
            pictureBox7.TabStop = false;
            // 
            // pictureBox6
            // 
            pictureBox6.Image = (System.Drawing.Image)resources.GetObject("pictureBox6.Image");
            pictureBox6.Location = new System.Drawing.Point(48, 19);
            pictureBox6.Name = "pictureBox6";
            pictureBox6.Size = new System.Drawing.Size(32, 32);
            pictureBox6.TabIndex = 13;
            pictureBox6.TabStop = false;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new System.Drawing.Point(10, 19);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(32, 32);
            pictureBox1.TabIndex = 11;
            pictureBox1.TabStop = false;
            // 
            // gbUOM
            // 
            gbUOM.Controls.Add(rbUnitsUGPM3);
            gbUOM.Controls.Add(pictureBox43);
            gbUOM.Controls.Add(rbUnitsMGPM3);
            gbUOM.Controls.Add(rbUnitsPPB);
            gbUOM.Controls.Add(rbUnitsPPM);
            gbUOM.Controls.Add(pictureBox11);
            gbUOM.Controls.Add(pictureBox10);
            gbUOM.Controls.Add(pictureBox9);
            gbUOM.Controls.Add(pbUOM);
            gbUOM.Location = new System.Drawing.Point(9, 261);
            gbUOM.Name = "gbUOM";
            gbUOM.Size = new System.Drawing.Size(208, 80);
            gbUOM.TabIndex = 14;
            gbUOM.TabStop = false;
            gbUOM.Text = "Units";
            // 
            // rbUnitsUGPM3
            // 
            rbUnitsUGPM3.AutoSize = true;
            rbUnitsUGPM3.Location = new System.Drawing.Point(171, 56);
            rbUnitsUGPM3.Name = "rbUnitsUGPM3";
            rbUnitsUGPM3.Size = new System.Drawing.Size(14, 13);
            rbUnitsUGPM3.TabIndex = 21;
            rbUnitsUGPM3.TabStop = true;
            rbUnitsUGPM3.UseVisualStyleBackColor = true;
            rbUnitsUGPM3.CheckedChanged += new System.EventHandler(rbUnitsUGPM3_CheckedChanged);
            // 
            // pictureBox43
            // 
            pictureBox43.Image = Resource1.UOM_UGPM3;
            pictureBox43.Location = new System.Drawing.Point(162, 18);
            pictureBox43.Name = "pictureBox43";
            pictureBox43.Size = new System.Drawing.Size(32, 32);
            pictureBox43.TabIndex = 20;
            pictureBox43.TabStop = false;
            // 
            // rbUnitsMGPM3
            // 
            rbUnitsMGPM3.AutoSize = true;
            rbUnitsMGPM3.Location = new System.Drawing.Point(133, 57);
            rbUnitsMGPM3.Name = "rbUnitsMGPM3";
            rbUnitsMGPM3.Size = new System.Drawing.Size(14, 13);
            rbUnitsMGPM3.TabIndex = 19;
            rbUnitsMGPM3.TabStop = true;
            rbUnitsMGPM3.UseVisualStyleBackColor = true;
            rbUnitsMGPM3.CheckedChanged += new System.EventHandler(rbUnitsMGPM3_CheckedChanged);
            // 
            // rbUnitsPPB
            // 
            rbUnitsPPB.AutoSize = true;
            rbUnitsPPB.Location = new System.Drawing.Point(95, 57);
            rbUnitsPPB.Name = "rbUnitsPPB";
            rbUnitsPPB.Size = new System.Drawing.Size(14, 13);
            rbUnitsPPB.TabIndex = 18;
            rbUnitsPPB.TabStop = true;
            rbUnitsPPB.UseVisualStyleBackColor = true;
            rbUnitsPPB.CheckedChanged += new System.EventHandler(rbUnitsPPB_CheckedChanged);
            // 
            // rbUnitsPPM
            // 
            rbUnitsPPM.AutoSize = true;
            rbUnitsPPM.Location = new System.Drawing.Point(57, 57);
            rbUnitsPPM.Name = "rbUnitsPPM";
            rbUnitsPPM.Size = new System.Drawing.Size(14, 13);
            rbUnitsPPM.TabIndex = 17;
            rbUnitsPPM.TabStop = true;
            rbUnitsPPM.UseVisualStyleBackColor = true;
            rbUnitsPPM.CheckedChanged += new System.EventHandler(rbUnitsPPM_CheckedChanged);
            // 
            // pictureBox11
            // 
            pictureBox11.Image = Resource1.UOM_MGPM3;
            pictureBox11.Location = new System.Drawing.Point(124, 19);
            pictureBox11.Name = "pictureBox11";
            pictureBox11.Size = new System.Drawing.Size(32, 32);
            pictureBox11.TabIndex = 16;
            pictureBox11.TabStop = false;
            // 
            // pictureBox10
            // 
            pictureBox10.Image = Resource1.UOM_PPB;
            pictureBox10.Location = new System.Drawing.Point(86, 19);
            pictureBox10.Name = "pictureBox10";
            pictureBox10.Size = new System.Drawing.Size(32, 32);
            pictureBox10.TabIndex = 15;
            pictureBox10.TabStop = false;
            // 
            // pictureBox9
            // 
            pictureBox9.Image = Resource1.UOM_PPM;
            pictureBox9.Location = new System.Drawing.Point(48, 19);
            pictureBox9.Name = "pictureBox9";
            pictureBox9.Size = new System.Drawing.Size(32, 32);
            pictureBox9.TabIndex = 14;
            pictureBox9.TabStop = false;
            // 
            // pbUOM
            // 
            pbUOM.Image = (System.Drawing.Image)resources.GetObject("pbUOM.Image");
            pbUOM.Location = new System.Drawing.Point(10, 19);
            pbUOM.Name = "pbUOM";
            pbUOM.Size = new System.Drawing.Size(32, 32);
            pbUOM.TabIndex = 12;
            pbUOM.TabStop = false;
            // 
            // gbLock
            // 
            gbLock.Controls.Add(pictureBox58);
            gbLock.Controls.Add(cbSleepOnComms);
            gbLock.Controls.Add(pictureBox45);
            gbLock.Controls.Add(cbLock);
            gbLock.Controls.Add(pictureBox13);
            gbLock.Controls.Add(pictureBox12);
            gbLock.Location = new System.Drawing.Point(13, 14);
            gbLock.Name = "gbLock";
            gbLock.Size = new System.Drawing.Size(195, 82);
            gbLock.TabIndex = 15;
            gbLock.TabStop = false;
            gbLock.Text = "Lock";
            // 
            // pictureBox58
            // 
            pictureBox58.Image = (System.Drawing.Image)resources.GetObject("pictureBox58.Image");
            pictureBox58.Location = new System.Drawing.Point(141, 19);
            pictureBox58.Name = "pictureBox58";
            pictureBox58.Size = new System.Drawing.Size(32, 32);
            pictureBox58.TabIndex = 25;
            pictureBox58.TabStop = false;
            // 
            // cbSleepOnComms
            // 
            cbSleepOnComms.AutoSize = true;
            cbSleepOnComms.Location = new System.Drawing.Point(145, 62);
            cbSleepOnComms.Name = "cbSleepOnComms";
            cbSleepOnComms.Size = new System.Drawing.Size(15, 14);
            cbSleepOnComms.TabIndex = 24;
            cbSleepOnComms.UseVisualStyleBackColor = true;
            // 
            // pictureBox45
            // 
            pictureBox45.BackColor = System.Drawing.Color.White;
            pictureBox45.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            pictureBox45.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pictureBox45.Image = Resource1.Large_Sleep;
            pictureBox45.Location = new System.Drawing.Point(97, 19);
            pictureBox45.Name = "pictureBox45";
            pictureBox45.Size = new System.Drawing.Size(32, 32);
            pictureBox45.TabIndex = 23;
            pictureBox45.TabStop = false;
            // 
            // cbLock
            // 
            cbLock.AutoSize = true;
            cbLock.Location = new System.Drawing.Point(56, 62);
            cbLock.Name = "cbLock";
            cbLock.Size = new System.Drawing.Size(15, 14);
            cbLock.TabIndex = 20;
            cbLock.UseVisualStyleBackColor = true;
            // 
            // pictureBox13
            // 
            pictureBox13.Image = Resource1.Lock_Locked;
            pictureBox13.Location = new System.Drawing.Point(48, 19);
            pictureBox13.Name = "pictureBox13";
            pictureBox13.Size = new System.Drawing.Size(32, 32);
            pictureBox13.TabIndex = 15;
            pictureBox13.TabStop = false;
            // 
            // pictureBox12
            // 
            pictureBox12.Image = Resource1.Lock;
            pictureBox12.Location = new System.Drawing.Point(9, 19);
            pictureBox12.Name = "pictureBox12";
            pictureBox12.Size = new System.Drawing.Size(32, 32);
            pictureBox12.TabIndex = 13;
            pictureBox12.TabStop = false;
            // 
            // gbClock
            // 
            gbClock.Controls.Add(pictureBox39);
            gbClock.Controls.Add(cbClockSyncUser);
            gbClock.Controls.Add(cbClockSync);
            gbClock.Controls.Add(pictureBox17);
            gbClock.Controls.Add(dtpTime);
            gbClock.Controls.Add(dtpDate);
            gbClock.Controls.Add(rbTimeFormat12h);
            gbClock.Controls.Add(rbTimeFormat24h);
            gbClock.Controls.Add(pictureBox16);
            gbClock.Controls.Add(pictureBox15);
            gbClock.Controls.Add(pictureBox14);
            gbClock.Location = new System.Drawing.Point(12, 432);
            gbClock.Name = "gbClock";
            gbClock.Size = new System.Drawing.Size(418, 82);
            gbClock.TabIndex = 16;
            gbClock.TabStop = false;
            gbClock.Text = "Clock";
            // 
            // pictureBox39
            // 
            pictureBox39.Image = Resource1.UserToDevice;
            pictureBox39.Location = new System.Drawing.Point(379, 7);
            pictureBox39.Name = "pictureBox39";
            pictureBox39.Size = new System.Drawing.Size(32, 32);
            pictureBox39.TabIndex = 30;
            pictureBox39.TabStop = false;
            // 
            // cbClockSyncUser
            // 
            cbClockSyncUser.AutoSize = true;
            cbClockSyncUser.Location = new System.Drawing.Point(358, 23);
            cbClockSyncUser.Name = "cbClockSyncUser";
            cbClockSyncUser.Size = new System.Drawing.Size(15, 14);
            cbClockSyncUser.TabIndex = 29;
            cbClockSyncUser.UseVisualStyleBackColor = true;
            cbClockSyncUser.CheckedChanged += new System.EventHandler(cbClockSyncUser_CheckedChanged);
            // 
            // cbClockSync
            // 
            cbClockSync.AutoSize = true;
            cbClockSync.Location = new System.Drawing.Point(358, 56);
            cbClockSync.Name = "cbClockSync";
            cbClockSync.Size = new System.Drawing.Size(15, 14);
            cbClockSync.TabIndex = 28;
            cbClockSync.UseVisualStyleBackColor = true;
            cbClockSync.CheckedChanged += new System.EventHandler(cbClockSync_CheckedChanged);
            // 
            // pictureBox17
            // 
            pictureBox17.Image = Resource1.ToDevice;
            pictureBox17.Location = new System.Drawing.Point(379, 44);
            pictureBox17.Name = "pictureBox17";
            pictureBox17.Size = new System.Drawing.Size(32, 32);
            pictureBox17.TabIndex = 27;
            pictureBox17.TabStop = false;
            // 
            // dtpTime
            // 
            dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            dtpTime.Location = new System.Drawing.Point(122, 19);
            dtpTime.Name = "dtpTime";
            dtpTime.ShowUpDown = true;
            dtpTime.Size = new System.Drawing.Size(85, 20);
            dtpTime.TabIndex = 26;
            // 
            // dtpDate
            // 
            dtpDate.Location = new System.Drawing.Point(213, 19);
            dtpDate.Name = "dtpDate";
            dtpDate.Size = new System.Drawing.Size(141, 20);
            dtpDate.TabIndex = 25;
            // 
            // rbTimeFormat12h
            // 
            rbTimeFormat12h.AutoSize = true;
            rbTimeFormat12h.Location = new System.Drawing.Point(94, 57);
            rbTimeFormat12h.Name = "rbTimeFormat12h";
            rbTimeFormat12h.Size = new System.Drawing.Size(14, 13);
            rbTimeFormat12h.TabIndex = 19;
            rbTimeFormat12h.TabStop = true;
            rbTimeFormat12h.UseVisualStyleBackColor = true;
            // 
            // rbTimeFormat24h
            // 
            rbTimeFormat24h.AutoSize = true;
            rbTimeFormat24h.Location = new System.Drawing.Point(56, 57);
            rbTimeFormat24h.Name = "rbTimeFormat24h";
            rbTimeFormat24h.Size = new System.Drawing.Size(14, 13);
            rbTimeFormat24h.TabIndex = 18;
            rbTimeFormat24h.TabStop = true;
            rbTimeFormat24h.UseVisualStyleBackColor = true;
            // 
            // pictureBox16
            // 
            pictureBox16.Image = Resource1.Clock_12hr;
            pictureBox16.Location = new System.Drawing.Point(85, 19);
            pictureBox16.Name = "pictureBox16";
            pictureBox16.Size = new System.Drawing.Size(32, 32);
            pictureBox16.TabIndex = 17;
            pictureBox16.TabStop = false;
            // 
            // pictureBox15
            // 
            pictureBox15.Image = Resource1.Clock_24hr;
            pictureBox15.Location = new System.Drawing.Point(47, 19);
            pictureBox15.Name = "pictureBox15";
            pictureBox15.Size = new System.Drawing.Size(32, 32);
            pictureBox15.TabIndex = 16;
            pictureBox15.TabStop = false;
            // 
            // pictureBox14
            // 
            pictureBox14.Image = Resource1.Clock;
            pictureBox14.Location = new System.Drawing.Point(9, 19);
            pictureBox14.Name = "pictureBox14";
            pictureBox14.Size = new System.Drawing.Size(32, 32);
            pictureBox14.TabIndex = 14;
            pictureBox14.TabStop = false;
            // 
            // gbDatalog
            // 
            gbDatalog.Controls.Add(gbRecordReading);
            gbDatalog.Controls.Add(udDataLogPlusAvg);
            gbDatalog.Controls.Add(udDataLogPlusPeriod);
            gbDatalog.Controls.Add(lblDLPAverage);
            gbDatalog.Controls.Add(lblDLPReadings);
            gbDatalog.Controls.Add(rbDataLogPlus);
            gbDatalog.Controls.Add(cbAutoStartLog);
            gbDatalog.Controls.Add(pictureBox48);
            gbDatalog.Controls.Add(lblEventLogUnits);
            gbDatalog.Controls.Add(udEventThreshold);
            gbDatalog.Controls.Add(rbEventLog);
            gbDatalog.Controls.Add(rbNormalLog);
            gbDatalog.Controls.Add(udReadingIntervalSeconds);
            gbDatalog.Controls.Add(udReadingIntervalMinutes);
            gbDatalog.Controls.Add(pictureBox19);
            gbDatalog.Controls.Add(cbSleepBetweenReadings);
            gbDatalog.Controls.Add(label2);
            gbDatalog.Controls.Add(label1);
            gbDatalog.Controls.Add(pictureBox18);
            gbDatalog.Location = new System.Drawing.Point(450, 282);
            gbDatalog.Name = "gbDatalog";
            gbDatalog.Size = new System.Drawing.Size(475, 164);
            gbDatalog.TabIndex = 17;
            gbDatalog.TabStop = false;
            gbDatalog.Text = "Datalog";
            // 
            // gbRecordReading
            // 
            gbRecordReading.Controls.Add(rbMaximum);
            gbRecordReading.Controls.Add(rbAverage);
            gbRecordReading.Controls.Add(rbSingle);
            gbRecordReading.Location = new System.Drawing.Point(55, 46);
            gbRecordReading.Name = "gbRecordReading";
            gbRecordReading.Size = new System.Drawing.Size(280, 37);
            gbRecordReading.TabIndex = 36;
            gbRecordReading.TabStop = false;
            gbRecordReading.Text = "Record";
            // 
            // rbMaximum
            // 
            rbMaximum.AutoSize = true;
            rbMaximum.Location = new System.Drawing.Point(190, 14);
            rbMaximum.Name = "rbMaximum";
            rbMaximum.Size = new System.Drawing.Size(69, 17);
            rbMaximum.TabIndex = 2;
            rbMaximum.TabStop = true;
            rbMaximum.Text = "Maximum";
            rbMaximum.UseVisualStyleBackColor = true;
            rbMaximum.CheckedChanged += new System.EventHandler(rbMaximum_CheckedChanged);
            // 
            // rbAverage
            // 
            rbAverage.AutoSize = true;
            rbAverage.Location = new System.Drawing.Point(119, 14);
            rbAverage.Name = "rbAverage";
            rbAverage.Size = new System.Drawing.Size(65, 17);
            rbAverage.TabIndex = 1;
            rbAverage.TabStop = true;
            rbAverage.Text = "Average";
            rbAverage.UseVisualStyleBackColor = true;
            rbAverage.CheckedChanged += new System.EventHandler(rbAverage_CheckedChanged);
            // 
            // rbSingle
            // 
            rbSingle.AutoSize = true;
            rbSingle.Location = new System.Drawing.Point(15, 14);
            rbSingle.Name = "rbSingle";
            rbSingle.Size = new System.Drawing.Size(97, 17);
            rbSingle.TabIndex = 0;
            rbSingle.TabStop = true;
            rbSingle.Text = "Single Reading";
            rbSingle.UseVisualStyleBackColor = true;
            rbSingle.CheckedChanged += new System.EventHandler(rbSingle_CheckedChanged);
            // 
            // udDataLogPlusAvg
            // 
            udDataLogPlusAvg.Location = new System.Drawing.Point(211, 126);
            udDataLogPlusAvg.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            udDataLogPlusAvg.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            udDataLogPlusAvg.Name = "udDataLogPlusAvg";
            udDataLogPlusAvg.Size = new System.Drawing.Size(53, 20);
            udDataLogPlusAvg.TabIndex = 35;
            udDataLogPlusAvg.Value = new decimal(new int[] { 1, 0, 0, 0 });
            udDataLogPlusAvg.Leave += new System.EventHandler(udDataLogPlusAvg_Leave);
            // 
            // udDataLogPlusPeriod
            // 
            udDataLogPlusPeriod.Location = new System.Drawing.Point(85, 126);
            udDataLogPlusPeriod.Maximum = new decimal(new int[] { 1999, 0, 0, 0 });
            udDataLogPlusPeriod.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            udDataLogPlusPeriod.Name = "udDataLogPlusPeriod";
            udDataLogPlusPeriod.Size = new System.Drawing.Size(46, 20);
            udDataLogPlusPeriod.TabIndex = 34;
            udDataLogPlusPeriod.Value = new decimal(new int[] { 1, 0, 0, 0 });
            udDataLogPlusPeriod.Leave += new System.EventHandler(udDataLogPlusPeriod_Leave);
            // 
            // lblDLPAverage
            // 
            lblDLPAverage.AutoSize = true;
            lblDLPAverage.Location = new System.Drawing.Point(263, 128);
            lblDLPAverage.Name = "lblDLPAverage";
            lblDLPAverage.Size = new System.Drawing.Size(122, 13);
            lblDLPAverage.TabIndex = 33;
            lblDLPAverage.Text = "sec average per reading";
            // 
            // lblDLPReadings
            // 
            lblDLPReadings.AutoSize = true;
            lblDLPReadings.Location = new System.Drawing.Point(131, 128);
            lblDLPReadings.Name = "lblDLPReadings";
            lblDLPReadings.Size = new System.Drawing.Size(47, 13);
            lblDLPReadings.TabIndex = 32;
            lblDLPReadings.Text = "readings";
            // 
            // rbDataLogPlus
            // 
            rbDataLogPlus.AutoSize = true;
            rbDataLogPlus.Location = new System.Drawing.Point(55, 126);
            rbDataLogPlus.Name = "rbDataLogPlus";
            rbDataLogPlus.Size = new System.Drawing.Size(14, 13);
            rbDataLogPlus.TabIndex = 31;
            rbDataLogPlus.TabStop = true;
            rbDataLogPlus.UseVisualStyleBackColor = true;
            rbDataLogPlus.CheckedChanged += new System.EventHandler(rbDataLogPlus_CheckedChanged);
            // 
            // cbAutoStartLog
            // 
            cbAutoStartLog.AutoSize = true;
            cbAutoStartLog.Location = new System.Drawing.Point(349, 50);
            cbAutoStartLog.Name = "cbAutoStartLog";
            cbAutoStartLog.Size = new System.Drawing.Size(15, 14);
            cbAutoStartLog.TabIndex = 30;
            cbAutoStartLog.UseVisualStyleBackColor = true;
            // 
            // pictureBox48
            // 
            pictureBox48.Image = Resource1.OnOff;
            pictureBox48.Location = new System.Drawing.Point(370, 43);
            pictureBox48.Name = "pictureBox48";
            pictureBox48.Size = new System.Drawing.Size(18, 27);
            pictureBox48.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pictureBox48.TabIndex = 29;
            pictureBox48.TabStop = false;
            // 
            // lblEventLogUnits
            // 
            lblEventLogUnits.AutoSize = true;
            lblEventLogUnits.Location = new System.Drawing.Point(165, 91);
            lblEventLogUnits.Name = "lblEventLogUnits";
            lblEventLogUnits.Size = new System.Drawing.Size(27, 13);
            lblEventLogUnits.TabIndex = 28;
            lblEventLogUnits.Text = "ppm";
            // 
            // udEventThreshold
            // 
            udEventThreshold.Location = new System.Drawing.Point(85, 89);
            udEventThreshold.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            udEventThreshold.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            udEventThreshold.Name = "udEventThreshold";
            udEventThreshold.Size = new System.Drawing.Size(73, 20);
            udEventThreshold.TabIndex = 27;
            udEventThreshold.Value = new decimal(new int[] { 1, 0, 0, 0 });
            udEventThreshold.Leave += new System.EventHandler(udEventThreshold_Leave);
            // 
            // rbEventLog
            // 
            rbEventLog.AutoSize = true;
            rbEventLog.Location = new System.Drawing.Point(55, 91);
            rbEventLog.Name = "rbEventLog";
            rbEventLog.Size = new System.Drawing.Size(14, 13);
            rbEventLog.TabIndex = 26;
            rbEventLog.TabStop = true;
            rbEventLog.UseVisualStyleBackColor = true;
            rbEventLog.CheckedChanged += new System.EventHandler(rbEventLog_CheckedChanged);
            // 
            // rbNormalLog
            // 
            rbNormalLog.AutoSize = true;
            rbNormalLog.Location = new System.Drawing.Point(55, 21);
            rbNormalLog.Name = "rbNormalLog";
            rbNormalLog.Size = new System.Drawing.Size(14, 13);
            rbNormalLog.TabIndex = 25;
            rbNormalLog.TabStop = true;
            rbNormalLog.UseVisualStyleBackColor = true;
            rbNormalLog.CheckedChanged += new System.EventHandler(rbNormalLog_CheckedChanged);
            // 
            // udReadingIntervalSeconds
            // 
            udReadingIntervalSeconds.Location = new System.Drawing.Point(208, 19);
            udReadingIntervalSeconds.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            udReadingIntervalSeconds.Name = "udReadingIntervalSeconds";
            udReadingIntervalSeconds.Size = new System.Drawing.Size(73, 20);
            udReadingIntervalSeconds.TabIndex = 24;
            udReadingIntervalSeconds.ValueChanged += new System.EventHandler(udReadingIntervalSeconds_ValueChanged);
            udReadingIntervalSeconds.Leave += new System.EventHandler(udReadingIntervalSeconds_Leave);
            // 
            // udReadingIntervalMinutes
            // 
            udReadingIntervalMinutes.Location = new System.Drawing.Point(85, 19);
            udReadingIntervalMinutes.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            udReadingIntervalMinutes.Name = "udReadingIntervalMinutes";
            udReadingIntervalMinutes.Size = new System.Drawing.Size(73, 20);
            udReadingIntervalMinutes.TabIndex = 23;
            udReadingIntervalMinutes.ValueChanged += new System.EventHandler(udReadingIntervalMinutes_ValueChanged);
            udReadingIntervalMinutes.Leave += new System.EventHandler(udReadingIntervalMinutes_Leave);
            // 
            // pictureBox19
            // 
            pictureBox19.Image = Resource1.Small_Sleep;
            pictureBox19.Location = new System.Drawing.Point(370, 19);
            pictureBox19.Name = "pictureBox19";
            pictureBox19.Size = new System.Drawing.Size(16, 16);
            pictureBox19.TabIndex = 22;
            pictureBox19.TabStop = false;
            // 
            // cbSleepBetweenReadings
            // 
            cbSleepBetweenReadings.AutoSize = true;
            cbSleepBetweenReadings.Location = new System.Drawing.Point(349, 21);
            cbSleepBetweenReadings.Name = "cbSleepBetweenReadings";
            cbSleepBetweenReadings.Size = new System.Drawing.Size(15, 14);
            cbSleepBetweenReadings.TabIndex = 21;
            cbSleepBetweenReadings.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(282, 21);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(24, 13);
            label2.TabIndex = 19;
            label2.Text = "sec";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(165, 21);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(23, 13);
            label1.TabIndex = 17;
            label1.Text = "min";
            // 
            // pictureBox18
            // 
            pictureBox18.Image = Resource1.Datalog;
            pictureBox18.Location = new System.Drawing.Point(10, 19);
            pictureBox18.Name = "pictureBox18";
            pictureBox18.Size = new System.Drawing.Size(32, 32);
            pictureBox18.TabIndex = 15;
            pictureBox18.TabStop = false;
            // 
            // gbZones
            // 
            gbZones.Controls.Add(gvZones);
            gbZones.Controls.Add(pictureBox20);
            gbZones.Location = new System.Drawing.Point(13, 191);
            gbZones.Name = "gbZones";
            gbZones.Size = new System.Drawing.Size(417, 148);
            gbZones.TabIndex = 18;
            gbZones.TabStop = false;
            gbZones.Text = "Zones";
            // 
            // gvZones
            //
            gvZones.AllowUserToAddRows = false;
            gvZones.AllowUserToDeleteRows = false;
            gvZones.AllowUserToResizeColumns = false;
            gvZones.AllowUserToResizeRows = false;
            gvZones.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            gvZones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gvZones.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { Column1, Column2 });
            gvZones.Location = new System.Drawing.Point(85, 15);
            gvZones.MultiSelect = false;
            gvZones.Name = "gvZones";
            gvZones.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            gvZones.RowHeadersVisible = false;
            gvZones.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            gvZones.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            gvZones.Size = new System.Drawing.Size(317, 127);
            gvZones.TabIndex = 18;
            // 
            // Column1
            // 
            Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            Column1.HeaderText = "ID";
            Column1.Name = "Column1";
            Column1.ReadOnly = true;
            Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            Column1.Width = 50;
            // 
            // Column2
            // 
            Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Column2.HeaderText = "Name";
            Column2.MaxInputLength = 8;
            Column2.Name = "Column2";
            Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // pictureBox20
            // 
            pictureBox20.Image = Resource1.Zones;
            pictureBox20.Location = new System.Drawing.Point(9, 19);
            pictureBox20.Name = "pictureBox20";
            pictureBox20.Size = new System.Drawing.Size(32, 32);
            pictureBox20.TabIndex = 16;
            pictureBox20.TabStop = false;
            // 
            // gbCalibration
            // 
            gbCalibration.Controls.Add(pnlCalReminder);
            gbCalibration.Controls.Add(cbZeroOnCanister);
            gbCalibration.Controls.Add(label13);
            gbCalibration.Controls.Add(cbCalibrationSPAN2Enabled);
            gbCalibration.Controls.Add(label15);
            gbCalibration.Controls.Add(labelCalibrationGasId);
            gbCalibration.Controls.Add(udCalibrationSPAN2);
            gbCalibration.Controls.Add(udCalibrationSPAN1);
            gbCalibration.Controls.Add(label5);
            gbCalibration.Controls.Add(label4);
            gbCalibration.Controls.Add(label3);
            gbCalibration.Controls.Add(pictureBox22);
            gbCalibration.Controls.Add(cbCalibrationGasId);
            gbCalibration.Controls.Add(buttonGasBrowse);
            gbCalibration.Controls.Add(pictureBox21);
            gbCalibration.Location = new System.Drawing.Point(450, 3);
            gbCalibration.Name = "gbCalibration";
            gbCalibration.Size = new System.Drawing.Size(475, 273);
            gbCalibration.TabIndex = 19;
            gbCalibration.TabStop = false;
            gbCalibration.Text = "Calibration";
            // 
            // pnlCalReminder
            // 
            pnlCalReminder.Controls.Add(udCalReminderInterval);
            pnlCalReminder.Controls.Add(dtCalReminderTime);
            pnlCalReminder.Controls.Add(cbCalReminderUnits);
            pnlCalReminder.Controls.Add(tbCalReminderAbsolute);
            pnlCalReminder.Controls.Add(rbCalReminderInterval);
            pnlCalReminder.Controls.Add(cbCalReminderEnable);
            pnlCalReminder.Location = new System.Drawing.Point(11, 152);
            pnlCalReminder.Name = "pnlCalReminder";
            pnlCalReminder.Size = new System.Drawing.Size(458, 110);
            pnlCalReminder.TabIndex = 47;
            // 
            // udCalReminderInterval
            // 
            udCalReminderInterval.Location = new System.Drawing.Point(85, 43);
            udCalReminderInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            udCalReminderInterval.Name = "udCalReminderInterval";
            udCalReminderInterval.Size = new System.Drawing.Size(55, 20);
            udCalReminderInterval.TabIndex = 6;
            udCalReminderInterval.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // dtCalReminderTime
            // 
            dtCalReminderTime.Location = new System.Drawing.Point(87, 75);
            dtCalReminderTime.Name = "dtCalReminderTime";
            dtCalReminderTime.Size = new System.Drawing.Size(200, 20);
            dtCalReminderTime.TabIndex = 5;
            // 
            // cbCalReminderUnits
            // 
            cbCalReminderUnits.FormattingEnabled = true;
            cbCalReminderUnits.Items.AddRange(new object[] { "days", "weeks", "months" });
            cbCalReminderUnits.Location = new System.Drawing.Point(160, 42);
            cbCalReminderUnits.Name = "cbCalReminderUnits";
            cbCalReminderUnits.Size = new System.Drawing.Size(100, 21);
            cbCalReminderUnits.TabIndex = 4;
            cbCalReminderUnits.SelectedIndexChanged += new System.EventHandler(cbCalReminderUnits_SelectedIndexChanged);
            // 
            // tbCalReminderAbsolute
            // 
            tbCalReminderAbsolute.AutoSize = true;
            tbCalReminderAbsolute.Location = new System.Drawing.Point(57, 77);
            tbCalReminderAbsolute.Name = "tbCalReminderAbsolute";
            tbCalReminderAbsolute.Size = new System.Drawing.Size(28, 17);
            tbCalReminderAbsolute.TabIndex = 2;
            tbCalReminderAbsolute.TabStop = true;
            tbCalReminderAbsolute.Text = " ";
            tbCalReminderAbsolute.UseVisualStyleBackColor = true;
            tbCalReminderAbsolute.CheckedChanged += new System.EventHandler(tbCalReminderAbsolute_CheckedChanged);
            // 
            // rbCalReminderInterval
            // 
            rbCalReminderInterval.AutoSize = true;
            rbCalReminderInterval.Location = new System.Drawing.Point(57, 43);
            rbCalReminderInterval.Name = "rbCalReminderInterval";
            rbCalReminderInterval.Size = new System.Drawing.Size(28, 17);
            rbCalReminderInterval.TabIndex = 1;
            rbCalReminderInterval.TabStop = true;
            rbCalReminderInterval.Text = " ";
            rbCalReminderInterval.UseVisualStyleBackColor = true;
            rbCalReminderInterval.CheckedChanged += new System.EventHandler(rbCalReminderInterval_CheckedChanged);
            // 
            // cbCalReminderEnable
            // 
            cbCalReminderEnable.AutoSize = true;
            cbCalReminderEnable.Location = new System.Drawing.Point(57, 12);
            cbCalReminderEnable.Name = "cbCalReminderEnable";
            cbCalReminderEnable.Size = new System.Drawing.Size(118, 17);
            cbCalReminderEnable.TabIndex = 0;
            cbCalReminderEnable.Text = "Calibration reminder";
            cbCalReminderEnable.UseVisualStyleBackColor = true;
            cbCalReminderEnable.CheckedChanged += new System.EventHandler(cbCalReminderEnable_CheckedChanged);
            // 
            // cbZeroOnCanister
            // 
            cbZeroOnCanister.AutoSize = true;
            cbZeroOnCanister.Location = new System.Drawing.Point(85, 73);
            cbZeroOnCanister.Name = "cbZeroOnCanister";
            cbZeroOnCanister.Size = new System.Drawing.Size(141, 17);
            cbZeroOnCanister.TabIndex = 46;
            cbZeroOnCanister.Text = "Zero on Carbon Canister";
            cbZeroOnCanister.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(327, 103);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(27, 13);
            label13.TabIndex = 45;
            label13.Text = "ppm";
            // 
            // cbCalibrationSPAN2Enabled
            // 
            cbCalibrationSPAN2Enabled.AutoSize = true;
            cbCalibrationSPAN2Enabled.Location = new System.Drawing.Point(229, 105);
            cbCalibrationSPAN2Enabled.Name = "cbCalibrationSPAN2Enabled";
            cbCalibrationSPAN2Enabled.Size = new System.Drawing.Size(15, 14);
            cbCalibrationSPAN2Enabled.TabIndex = 44;
            cbCalibrationSPAN2Enabled.UseVisualStyleBackColor = true;
            cbCalibrationSPAN2Enabled.CheckedChanged += new System.EventHandler(cbCalibrationSPAN2Enabled_CheckedChanged);
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(60, 19);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(84, 13);
            label15.TabIndex = 43;
            label15.Text = "Calibrated for ... ";
            // 
            // labelCalibrationGasId
            // 
            labelCalibrationGasId.AutoSize = true;
            labelCalibrationGasId.Location = new System.Drawing.Point(168, 19);
            labelCalibrationGasId.Name = "labelCalibrationGasId";
            labelCalibrationGasId.Size = new System.Drawing.Size(114, 13);
            labelCalibrationGasId.TabIndex = 42;
            labelCalibrationGasId.Text = "{labelCalibrationGasId}";
            // 
            // udCalibrationSPAN2
            // 
            udCalibrationSPAN2.Location = new System.Drawing.Point(250, 101);
            udCalibrationSPAN2.Maximum = new decimal(new int[] { 11000, 0, 0, 0 });
            udCalibrationSPAN2.Minimum = new decimal(new int[] { 900, 0, 0, 0 });
            udCalibrationSPAN2.Name = "udCalibrationSPAN2";
            udCalibrationSPAN2.Size = new System.Drawing.Size(73, 20);
            udCalibrationSPAN2.TabIndex = 36;
            udCalibrationSPAN2.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            udCalibrationSPAN2.Leave += new System.EventHandler(udCalibrationSPAN2_Leave);
            // 
            // udCalibrationSPAN1
            // 
            udCalibrationSPAN1.Location = new System.Drawing.Point(82, 100);
            udCalibrationSPAN1.Maximum = new decimal(new int[] { 1100, 0, 0, 0 });
            udCalibrationSPAN1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            udCalibrationSPAN1.Name = "udCalibrationSPAN1";
            udCalibrationSPAN1.Size = new System.Drawing.Size(73, 20);
            udCalibrationSPAN1.TabIndex = 35;
            udCalibrationSPAN1.Value = new decimal(new int[] { 100, 0, 0, 0 });
            udCalibrationSPAN1.Leave += new System.EventHandler(udCalibrationSPAN1_Leave);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(161, 103);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(27, 13);
            label5.TabIndex = 25;
            label5.Text = "ppm";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(263, 128);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(45, 13);
            label4.TabIndex = 24;
            label4.Text = "SPAN 2";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(95, 128);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(45, 13);
            label3.TabIndex = 22;
            label3.Text = "SPAN 1";
            // 
            // pictureBox22
            // 
            pictureBox22.Image = Resource1.Small_Gas;
            pictureBox22.Location = new System.Drawing.Point(63, 46);
            pictureBox22.Name = "pictureBox22";
            pictureBox22.Size = new System.Drawing.Size(16, 18);
            pictureBox22.TabIndex = 20;
            pictureBox22.TabStop = false;
            // 
            // cbCalibrationGasId
            // 
            cbCalibrationGasId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbCalibrationGasId.FormattingEnabled = true;
            cbCalibrationGasId.Location = new System.Drawing.Point(82, 46);
            cbCalibrationGasId.Name = "cbCalibrationGasId";
            cbCalibrationGasId.Size = new System.Drawing.Size(189, 21);
            cbCalibrationGasId.TabIndex = 19;
            cbCalibrationGasId.SelectedIndexChanged += new System.EventHandler(cbCalibrationGasId_SelectedIndexChanged);
            // 
            // buttonGasBrowse
            // 
            buttonGasBrowse.Location = new System.Drawing.Point(279, 44);
            buttonGasBrowse.Name = "buttonGasBrowse";
            buttonGasBrowse.Size = new System.Drawing.Size(75, 25);
            buttonGasBrowse.TabIndex = 18;
            buttonGasBrowse.Text = "Browse";
            buttonGasBrowse.UseVisualStyleBackColor = true;
            buttonGasBrowse.Click += new System.EventHandler(buttonGasBrowse_Click);
            // 
            // pictureBox21
            // 
            pictureBox21.Image = Resource1.Calibration;
            pictureBox21.Location = new System.Drawing.Point(9, 19);
            pictureBox21.Name = "pictureBox21";
            pictureBox21.Size = new System.Drawing.Size(32, 32);
            pictureBox21.TabIndex = 17;
            pictureBox21.TabStop = false;
            // 
            // gbZeroing
            // 
            gbZeroing.Controls.Add(rbZeroTracking);
            gbZeroing.Controls.Add(rbZeroOff);
            gbZeroing.Controls.Add(pictureBox26);
            gbZeroing.Controls.Add(pictureBox25);
            gbZeroing.Controls.Add(cbZeroOnPower);
            gbZeroing.Controls.Add(pictureBox24);
            gbZeroing.Controls.Add(pictureBox23);
            gbZeroing.Location = new System.Drawing.Point(13, 102);
            gbZeroing.Name = "gbZeroing";
            gbZeroing.Size = new System.Drawing.Size(418, 83);
            gbZeroing.TabIndex = 20;
            gbZeroing.TabStop = false;
            gbZeroing.Text = "Zeroing";
            // 
            // rbZeroTracking
            // 
            rbZeroTracking.AutoSize = true;
            rbZeroTracking.Location = new System.Drawing.Point(173, 57);
            rbZeroTracking.Name = "rbZeroTracking";
            rbZeroTracking.Size = new System.Drawing.Size(14, 13);
            rbZeroTracking.TabIndex = 25;
            rbZeroTracking.TabStop = true;
            rbZeroTracking.UseVisualStyleBackColor = true;
            // 
            // rbZeroOff
            // 
            rbZeroOff.AutoSize = true;
            rbZeroOff.Location = new System.Drawing.Point(134, 57);
            rbZeroOff.Name = "rbZeroOff";
            rbZeroOff.Size = new System.Drawing.Size(14, 13);
            rbZeroOff.TabIndex = 24;
            rbZeroOff.TabStop = true;
            rbZeroOff.UseVisualStyleBackColor = true;
            // 
            // pictureBox26
            // 
            pictureBox26.Image = Resource1.Relative;
            pictureBox26.Location = new System.Drawing.Point(163, 19);
            pictureBox26.Name = "pictureBox26";
            pictureBox26.Size = new System.Drawing.Size(32, 32);
            pictureBox26.TabIndex = 23;
            pictureBox26.TabStop = false;
            // 
            // pictureBox25
            // 
            pictureBox25.Image = Resource1.Absolute;
            pictureBox25.Location = new System.Drawing.Point(125, 19);
            pictureBox25.Name = "pictureBox25";
            pictureBox25.Size = new System.Drawing.Size(32, 32);
            pictureBox25.TabIndex = 22;
            pictureBox25.TabStop = false;
            // 
            // cbZeroOnPower
            // 
            cbZeroOnPower.AutoSize = true;
            cbZeroOnPower.Location = new System.Drawing.Point(58, 55);
            cbZeroOnPower.Name = "cbZeroOnPower";
            cbZeroOnPower.Size = new System.Drawing.Size(15, 14);
            cbZeroOnPower.TabIndex = 21;
            cbZeroOnPower.UseVisualStyleBackColor = true;
            // 
            // pictureBox24
            // 
            pictureBox24.Image = Resource1.OnOff;
            pictureBox24.Location = new System.Drawing.Point(49, 19);
            pictureBox24.Name = "pictureBox24";
            pictureBox24.Size = new System.Drawing.Size(32, 32);
            pictureBox24.TabIndex = 15;
            pictureBox24.TabStop = false;
            // 
            // pictureBox23
            // 
            pictureBox23.Image = Resource1.Zero;
            pictureBox23.Location = new System.Drawing.Point(11, 19);
            pictureBox23.Name = "pictureBox23";
            pictureBox23.Size = new System.Drawing.Size(32, 32);
            pictureBox23.TabIndex = 14;
            pictureBox23.TabStop = false;
            // 
            // gbLamp
            // 
            gbLamp.Controls.Add(pictureBox47);
            gbLamp.Controls.Add(pictureBox46);
            gbLamp.Controls.Add(rbLamp11p7);
            gbLamp.Controls.Add(rbLamp10p6);
            gbLamp.Controls.Add(rbLamp9p8);
            gbLamp.Controls.Add(rbLamp8p4);
            gbLamp.Controls.Add(pictureBox31);
            gbLamp.Controls.Add(pictureBox30);
            gbLamp.Controls.Add(pictureBox29);
            gbLamp.Controls.Add(pictureBox28);
            gbLamp.Controls.Add(pictureBox27);
            gbLamp.Location = new System.Drawing.Point(225, 261);
            gbLamp.Name = "gbLamp";
            gbLamp.Size = new System.Drawing.Size(202, 81);
            gbLamp.TabIndex = 21;
            gbLamp.TabStop = false;
            gbLamp.Text = "Lamp";
            // 
            // pictureBox47
            // 
            pictureBox47.Image = Resource1.Lamp_8p4;
            pictureBox47.Location = new System.Drawing.Point(49, 18);
            pictureBox47.Name = "pictureBox47";
            pictureBox47.Size = new System.Drawing.Size(32, 32);
            pictureBox47.TabIndex = 25;
            pictureBox47.TabStop = false;
            // 
            // pictureBox46
            // 
            pictureBox46.Image = Resource1.Lamp_9p8;
            pictureBox46.Location = new System.Drawing.Point(87, 18);
            pictureBox46.Name = "pictureBox46";
            pictureBox46.Size = new System.Drawing.Size(32, 32);
            pictureBox46.TabIndex = 24;
            pictureBox46.TabStop = false;
            // 
            // rbLamp11p7
            // 
            rbLamp11p7.AutoSize = true;
            rbLamp11p7.Location = new System.Drawing.Point(173, 56);
            rbLamp11p7.Name = "rbLamp11p7";
            rbLamp11p7.Size = new System.Drawing.Size(14, 13);
            rbLamp11p7.TabIndex = 23;
            rbLamp11p7.TabStop = true;
            rbLamp11p7.UseVisualStyleBackColor = true;
            rbLamp11p7.CheckedChanged += new System.EventHandler(rbLamp11p7_CheckedChanged);
            // 
            // rbLamp10p6
            // 
            rbLamp10p6.AutoSize = true;
            rbLamp10p6.Location = new System.Drawing.Point(134, 56);
            rbLamp10p6.Name = "rbLamp10p6";
            rbLamp10p6.Size = new System.Drawing.Size(14, 13);
            rbLamp10p6.TabIndex = 22;
            rbLamp10p6.TabStop = true;
            rbLamp10p6.UseVisualStyleBackColor = true;
            rbLamp10p6.CheckedChanged += new System.EventHandler(rbLamp10p6_CheckedChanged);
            // 
            // rbLamp9p8
            // 
            rbLamp9p8.AutoSize = true;
            rbLamp9p8.Location = new System.Drawing.Point(96, 56);
            rbLamp9p8.Name = "rbLamp9p8";
            rbLamp9p8.Size = new System.Drawing.Size(14, 13);
            rbLamp9p8.TabIndex = 21;
            rbLamp9p8.TabStop = true;
            rbLamp9p8.UseVisualStyleBackColor = true;
            rbLamp9p8.CheckedChanged += new System.EventHandler(rbLamp9p8_CheckedChanged);
            // 
            // rbLamp8p4
            // 
            rbLamp8p4.AutoSize = true;
            rbLamp8p4.Location = new System.Drawing.Point(58, 56);
            rbLamp8p4.Name = "rbLamp8p4";
            rbLamp8p4.Size = new System.Drawing.Size(14, 13);
            rbLamp8p4.TabIndex = 20;
            rbLamp8p4.TabStop = true;
            rbLamp8p4.UseVisualStyleBackColor = true;
            rbLamp8p4.CheckedChanged += new System.EventHandler(rbLamp8p4_CheckedChanged);
            // 
            // pictureBox31
            // 
            pictureBox31.Image = Resource1.Lamp_11p7;
            pictureBox31.Location = new System.Drawing.Point(163, 18);
            pictureBox31.Name = "pictureBox31";
            pictureBox31.Size = new System.Drawing.Size(32, 32);
            pictureBox31.TabIndex = 19;
            pictureBox31.TabStop = false;
            // 
            // pictureBox30
            // 
            pictureBox30.Image = Resource1.Lamp_10p6;
            pictureBox30.Location = new System.Drawing.Point(125, 18);
            pictureBox30.Name = "pictureBox30";
            pictureBox30.Size = new System.Drawing.Size(32, 32);
            pictureBox30.TabIndex = 18;
            pictureBox30.TabStop = false;
            // 
            // pictureBox29
            // 
            pictureBox29.Image = Resource1.Lamp_9p8;
            pictureBox29.Location = new System.Drawing.Point(49, 18);
            pictureBox29.Name = "pictureBox29";
            pictureBox29.Size = new System.Drawing.Size(32, 32);
            pictureBox29.TabIndex = 17;
            pictureBox29.TabStop = false;
            // 
            // pictureBox28
            // 
            pictureBox28.Image = Resource1.Lamp_10p2;
            pictureBox28.Location = new System.Drawing.Point(87, 18);
            pictureBox28.Name = "pictureBox28";
            pictureBox28.Size = new System.Drawing.Size(32, 32);
            pictureBox28.TabIndex = 16;
            pictureBox28.TabStop = false;
            // 
            // pictureBox27
            // 
            pictureBox27.Image = Resource1.Lamp;
            pictureBox27.Location = new System.Drawing.Point(11, 18);
            pictureBox27.Name = "pictureBox27";
            pictureBox27.Size = new System.Drawing.Size(32, 32);
            pictureBox27.TabIndex = 15;
            pictureBox27.TabStop = false;
            // 
            // gbLogFull
            // 
            gbLogFull.Controls.Add(rbLogFullOverwrite);
            gbLogFull.Controls.Add(rbLogFullAlarm);
            gbLogFull.Controls.Add(pictureBox34);
            gbLogFull.Controls.Add(pictureBox33);
            gbLogFull.Controls.Add(pictureBox32);
            gbLogFull.Location = new System.Drawing.Point(13, 349);
            gbLogFull.Name = "gbLogFull";
            gbLogFull.Size = new System.Drawing.Size(195, 76);
            gbLogFull.TabIndex = 22;
            gbLogFull.TabStop = false;
            gbLogFull.Text = "Log Full";
            // 
            // rbLogFullOverwrite
            // 
            rbLogFullOverwrite.AutoSize = true;
            rbLogFullOverwrite.Location = new System.Drawing.Point(96, 57);
            rbLogFullOverwrite.Name = "rbLogFullOverwrite";
            rbLogFullOverwrite.Size = new System.Drawing.Size(14, 13);
            rbLogFullOverwrite.TabIndex = 22;
            rbLogFullOverwrite.TabStop = true;
            rbLogFullOverwrite.UseVisualStyleBackColor = true;
            // 
            // rbLogFullAlarm
            // 
            rbLogFullAlarm.AutoSize = true;
            rbLogFullAlarm.Location = new System.Drawing.Point(58, 57);
            rbLogFullAlarm.Name = "rbLogFullAlarm";
            rbLogFullAlarm.Size = new System.Drawing.Size(14, 13);
            rbLogFullAlarm.TabIndex = 21;
            rbLogFullAlarm.TabStop = true;
            rbLogFullAlarm.UseVisualStyleBackColor = true;
            // 
            // pictureBox34
            // 
            pictureBox34.Image = Resource1.Cycle;
            pictureBox34.Location = new System.Drawing.Point(87, 19);
            pictureBox34.Name = "pictureBox34";
            pictureBox34.Size = new System.Drawing.Size(32, 32);
            pictureBox34.TabIndex = 18;
            pictureBox34.TabStop = false;
            // 
            // pictureBox33
            // 
            pictureBox33.Image = Resource1.Alarm;
            pictureBox33.Location = new System.Drawing.Point(49, 19);
            pictureBox33.Name = "pictureBox33";
            pictureBox33.Size = new System.Drawing.Size(32, 32);
            pictureBox33.TabIndex = 17;
            pictureBox33.TabStop = false;
            // 
            // pictureBox32
            // 
            pictureBox32.Image = Resource1.Datalog_Memory;
            pictureBox32.Location = new System.Drawing.Point(11, 19);
            pictureBox32.Name = "pictureBox32";
            pictureBox32.Size = new System.Drawing.Size(32, 32);
            pictureBox32.TabIndex = 16;
            pictureBox32.TabStop = false;
            // 
            // gbVibrate
            // 
            gbVibrate.Controls.Add(rbVibrateOn);
            gbVibrate.Controls.Add(rbVibrateOff);
            gbVibrate.Controls.Add(pictureBox37);
            gbVibrate.Controls.Add(pictureBox36);
            gbVibrate.Controls.Add(pictureBox35);
            gbVibrate.Location = new System.Drawing.Point(8, 179);
            gbVibrate.Name = "gbVibrate";
            gbVibrate.Size = new System.Drawing.Size(419, 76);
            gbVibrate.TabIndex = 23;
            gbVibrate.TabStop = false;
            gbVibrate.Text = "Vibrate";
            // 
            // rbVibrateOn
            // 
            rbVibrateOn.AutoSize = true;
            rbVibrateOn.Location = new System.Drawing.Point(95, 57);
            rbVibrateOn.Name = "rbVibrateOn";
            rbVibrateOn.Size = new System.Drawing.Size(14, 13);
            rbVibrateOn.TabIndex = 23;
            rbVibrateOn.TabStop = true;
            rbVibrateOn.UseVisualStyleBackColor = true;
            // 
            // rbVibrateOff
            // 
            rbVibrateOff.AutoSize = true;
            rbVibrateOff.Location = new System.Drawing.Point(57, 57);
            rbVibrateOff.Name = "rbVibrateOff";
            rbVibrateOff.Size = new System.Drawing.Size(14, 13);
            rbVibrateOff.TabIndex = 22;
            rbVibrateOff.TabStop = true;
            rbVibrateOff.UseVisualStyleBackColor = true;
            // 
            // pictureBox37
            // 
            pictureBox37.Image = Resource1.Vibrate_On;
            pictureBox37.Location = new System.Drawing.Point(86, 19);
            pictureBox37.Name = "pictureBox37";
            pictureBox37.Size = new System.Drawing.Size(32, 32);
            pictureBox37.TabIndex = 19;
            pictureBox37.TabStop = false;
            // 
            // pictureBox36
            // 
            pictureBox36.Image = Resource1.Vibrate_Off;
            pictureBox36.Location = new System.Drawing.Point(48, 19);
            pictureBox36.Name = "pictureBox36";
            pictureBox36.Size = new System.Drawing.Size(32, 32);
            pictureBox36.TabIndex = 18;
            pictureBox36.TabStop = false;
            // 
            // pictureBox35
            // 
            pictureBox35.Image = Resource1.Vibrate;
            pictureBox35.Location = new System.Drawing.Point(10, 19);
            pictureBox35.Name = "pictureBox35";
            pictureBox35.Size = new System.Drawing.Size(32, 32);
            pictureBox35.TabIndex = 17;
            pictureBox35.TabStop = false;
            // 
            // gbStartupText
            // 
            gbStartupText.Controls.Add(pictureBox38);
            gbStartupText.Controls.Add(tbStartupText);
            gbStartupText.Location = new System.Drawing.Point(451, 377);
            gbStartupText.Name = "gbStartupText";
            gbStartupText.Size = new System.Drawing.Size(475, 65);
            gbStartupText.TabIndex = 24;
            gbStartupText.TabStop = false;
            gbStartupText.Text = "Instrument ID";
            // 
            // pictureBox38
            // 
            pictureBox38.Image = Resource1.DeviceName;
            pictureBox38.Location = new System.Drawing.Point(10, 20);
            pictureBox38.Name = "pictureBox38";
            pictureBox38.Size = new System.Drawing.Size(32, 32);
            pictureBox38.TabIndex = 18;
            pictureBox38.TabStop = false;
            // 
            // tbStartupText
            // 
            tbStartupText.Location = new System.Drawing.Point(48, 20);
            tbStartupText.MaxLength = 20;
            tbStartupText.Name = "tbStartupText";
            tbStartupText.Size = new System.Drawing.Size(277, 20);
            tbStartupText.TabIndex = 0;
            tbStartupText.TextChanged += new System.EventHandler(tbStartupText_TextChanged);
            // 
            // gbSendButton
            // 
            gbSendButton.Controls.Add(btnLoadFromFile1);
            gbSendButton.Controls.Add(btnSaveToFile1);
            gbSendButton.Controls.Add(buttonSend);
            gbSendButton.Location = new System.Drawing.Point(451, 467);
            gbSendButton.Name = "gbSendButton";
            gbSendButton.Size = new System.Drawing.Size(475, 47);
            gbSendButton.TabIndex = 24;
            gbSendButton.TabStop = false;
            // 
            // btnLoadFromFile1
            // 
            btnLoadFromFile1.Location = new System.Drawing.Point(322, 17);
            btnLoadFromFile1.Name = "btnLoadFromFile1";
            btnLoadFromFile1.Size = new System.Drawing.Size(138, 23);
            btnLoadFromFile1.TabIndex = 41;
            btnLoadFromFile1.Text = "Load from File";
            btnLoadFromFile1.UseVisualStyleBackColor = true;
            btnLoadFromFile1.Click += new System.EventHandler(btnLoadFromFile1_Click);
            // 
            // btnSaveToFile1
            // 
            btnSaveToFile1.Location = new System.Drawing.Point(163, 17);
            btnSaveToFile1.Name = "btnSaveToFile1";
            btnSaveToFile1.Size = new System.Drawing.Size(138, 23);
            btnSaveToFile1.TabIndex = 40;
            btnSaveToFile1.Text = "Save to File";
            btnSaveToFile1.UseVisualStyleBackColor = true;
            btnSaveToFile1.Click += new System.EventHandler(btnSaveToFile1_Click);
            // 
            // buttonSend
            // 
            buttonSend.Location = new System.Drawing.Point(6, 18);
            buttonSend.Name = "buttonSend";
            buttonSend.Size = new System.Drawing.Size(138, 23);
            buttonSend.TabIndex = 37;
            buttonSend.Text = "Send to Instrument";
            buttonSend.UseVisualStyleBackColor = true;
            buttonSend.Click += new System.EventHandler(buttonSend_Click);
            // 
            // menuStrip1
            // 
            menuStrip1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            menuStrip1.AutoSize = false;
            menuStrip1.BackColor = System.Drawing.Color.FromArgb(224, 78, 57);
            menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            menuStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            menuStrip1.Location = new System.Drawing.Point(1504, 337);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.RenderMode = ToolStripRenderMode.Professional;
            menuStrip1.Size = new System.Drawing.Size(145, 24);
            menuStrip1.TabIndex = 34;
            menuStrip1.Text = "menuStrip1";
            // 
            // menuToolStripMenuItem
            // 
            menuToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { sendStripMenuItem });
            menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            menuToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
            menuToolStripMenuItem.Text = "Menu";
            // 
            // sendStripMenuItem
            // 
            sendStripMenuItem.Name = "sendStripMenuItem";
            sendStripMenuItem.Size = new System.Drawing.Size(175, 22);
            sendStripMenuItem.Text = "Send to Instrument";
            sendStripMenuItem.Click += new System.EventHandler(sendStripMenuItem_Click);
            // 
            // gbTWASTEL
            // 
            gbTWASTEL.Controls.Add(label21);
            gbTWASTEL.Controls.Add(label20);
            gbTWASTEL.Controls.Add(udSTELTime);
            gbTWASTEL.Controls.Add(udTWATime);
            gbTWASTEL.Controls.Add(label19);
            gbTWASTEL.Controls.Add(label18);
            gbTWASTEL.Controls.Add(rbAGW);
            gbTWASTEL.Controls.Add(rbVME);
            gbTWASTEL.Controls.Add(rbNIOSH);
            gbTWASTEL.Controls.Add(rbOSHA);
            gbTWASTEL.Controls.Add(rbEH40);
            gbTWASTEL.Controls.Add(pictureBox44);
            gbTWASTEL.Location = new System.Drawing.Point(450, 276);
            gbTWASTEL.Name = "gbTWASTEL";
            gbTWASTEL.Size = new System.Drawing.Size(475, 95);
            gbTWASTEL.TabIndex = 36;
            gbTWASTEL.TabStop = false;
            gbTWASTEL.Text = "TWA & STEL";
            gbTWASTEL.Enter += new System.EventHandler(gbTWASTEL_Enter);
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new System.Drawing.Point(389, 47);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(44, 13);
            label21.TabIndex = 38;
            label21.Text = "Minutes";
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new System.Drawing.Point(389, 21);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(35, 13);
            label20.TabIndex = 37;
            label20.Text = "Hours";
            // 
            // udSTELTime
            // 
            udSTELTime.Location = new System.Drawing.Point(339, 45);
            udSTELTime.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            udSTELTime.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            udSTELTime.Name = "udSTELTime";
            udSTELTime.Size = new System.Drawing.Size(44, 20);
            udSTELTime.TabIndex = 36;
            udSTELTime.Value = new decimal(new int[] { 15, 0, 0, 0 });
            udSTELTime.Leave += new System.EventHandler(udSTELTime_Leave);
            // 
            // udTWATime
            // 
            udTWATime.Location = new System.Drawing.Point(339, 19);
            udTWATime.Maximum = new decimal(new int[] { 24, 0, 0, 0 });
            udTWATime.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            udTWATime.Name = "udTWATime";
            udTWATime.Size = new System.Drawing.Size(44, 20);
            udTWATime.TabIndex = 35;
            udTWATime.Value = new decimal(new int[] { 8, 0, 0, 0 });
            udTWATime.Leave += new System.EventHandler(udTWATime_Leave);
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new System.Drawing.Point(301, 21);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(32, 13);
            label19.TabIndex = 34;
            label19.Text = "TWA";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new System.Drawing.Point(301, 47);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(34, 13);
            label18.TabIndex = 33;
            label18.Text = "STEL";
            // 
            // rbAGW
            // 
            rbAGW.AutoSize = true;
            rbAGW.Location = new System.Drawing.Point(207, 41);
            rbAGW.Name = "rbAGW";
            rbAGW.Size = new System.Drawing.Size(51, 17);
            rbAGW.TabIndex = 32;
            rbAGW.TabStop = true;
            rbAGW.Text = "AGW";
            rbAGW.UseVisualStyleBackColor = true;
            rbAGW.CheckedChanged += new System.EventHandler(rbAGW_CheckedChanged);
            // 
            // rbVME
            // 
            rbVME.AutoSize = true;
            rbVME.Location = new System.Drawing.Point(207, 19);
            rbVME.Name = "rbVME";
            rbVME.Size = new System.Drawing.Size(51, 17);
            rbVME.TabIndex = 31;
            rbVME.TabStop = true;
            rbVME.Text = "INRS";
            rbVME.UseVisualStyleBackColor = true;
            rbVME.CheckedChanged += new System.EventHandler(rbVME_CheckedChanged);
            // 
            // rbNIOSH
            // 
            rbNIOSH.AutoSize = true;
            rbNIOSH.Location = new System.Drawing.Point(81, 61);
            rbNIOSH.Name = "rbNIOSH";
            rbNIOSH.Size = new System.Drawing.Size(59, 17);
            rbNIOSH.TabIndex = 30;
            rbNIOSH.TabStop = true;
            rbNIOSH.Text = "NIOSH";
            rbNIOSH.UseVisualStyleBackColor = true;
            rbNIOSH.CheckedChanged += new System.EventHandler(rbNIOSH_CheckedChanged);
            // 
            // rbOSHA
            // 
            rbOSHA.AutoSize = true;
            rbOSHA.Location = new System.Drawing.Point(81, 39);
            rbOSHA.Name = "rbOSHA";
            rbOSHA.Size = new System.Drawing.Size(55, 17);
            rbOSHA.TabIndex = 29;
            rbOSHA.TabStop = true;
            rbOSHA.Text = "OSHA";
            rbOSHA.UseVisualStyleBackColor = true;
            rbOSHA.CheckedChanged += new System.EventHandler(rbOSHA_CheckedChanged);
            // 
            // rbEH40
            // 
            rbEH40.AutoSize = true;
            rbEH40.Location = new System.Drawing.Point(81, 19);
            rbEH40.Name = "rbEH40";
            rbEH40.Size = new System.Drawing.Size(52, 17);
            rbEH40.TabIndex = 28;
            rbEH40.TabStop = true;
            rbEH40.Text = "EH40";
            rbEH40.UseVisualStyleBackColor = true;
            rbEH40.CheckedChanged += new System.EventHandler(rbEH40_CheckedChanged);
            // 
            // pictureBox44
            // 
            pictureBox44.Image = Resource1.Small_App;
            pictureBox44.Location = new System.Drawing.Point(10, 20);
            pictureBox44.Name = "pictureBox44";
            pictureBox44.Size = new System.Drawing.Size(32, 32);
            pictureBox44.TabIndex = 18;
            pictureBox44.TabStop = false;
            // 
            // grpTigerSelect
            // 
            grpTigerSelect.Controls.Add(panel1);
            grpTigerSelect.Controls.Add(rbDegF);
            grpTigerSelect.Controls.Add(cbTigerSelectSTEL);
            grpTigerSelect.Controls.Add(rbDegC);
            grpTigerSelect.Controls.Add(pictureBox42);
            grpTigerSelect.Controls.Add(pictureBox49);
            grpTigerSelect.Controls.Add(pictureBox50);
            grpTigerSelect.Controls.Add(pictureBox41);
            grpTigerSelect.Controls.Add(udTigerSelectSpan);
            grpTigerSelect.Controls.Add(label16);
            grpTigerSelect.Controls.Add(label17);
            grpTigerSelect.Controls.Add(pictureBox40);
            grpTigerSelect.Controls.Add(cbTigerSelectGas);
            grpTigerSelect.Location = new System.Drawing.Point(8, 347);
            grpTigerSelect.Name = "grpTigerSelect";
            grpTigerSelect.Size = new System.Drawing.Size(419, 103);
            grpTigerSelect.TabIndex = 37;
            grpTigerSelect.TabStop = false;
            grpTigerSelect.Text = "Tiger Select";
            // 
            // panel1
            // 
            panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel1.Controls.Add(rbSelAsk);
            panel1.Controls.Add(rbSelAdv);
            panel1.Controls.Add(rbSelBasic);
            panel1.Controls.Add(pictureBox59);
            panel1.Location = new System.Drawing.Point(10, 62);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(217, 37);
            panel1.TabIndex = 44;
            // 
            // rbSelAsk
            // 
            rbSelAsk.AutoSize = true;
            rbSelAsk.Location = new System.Drawing.Point(155, 12);
            rbSelAsk.Name = "rbSelAsk";
            rbSelAsk.Size = new System.Drawing.Size(43, 17);
            rbSelAsk.TabIndex = 46;
            rbSelAsk.TabStop = true;
            rbSelAsk.Text = "Ask";
            rbSelAsk.UseVisualStyleBackColor = true;
            rbSelAsk.CheckedChanged += new System.EventHandler(rbSelAsk_CheckedChanged);
            // 
            // rbSelAdv
            // 
            rbSelAdv.AutoSize = true;
            rbSelAdv.Location = new System.Drawing.Point(98, 12);
            rbSelAdv.Name = "rbSelAdv";
            rbSelAdv.Size = new System.Drawing.Size(44, 17);
            rbSelAdv.TabIndex = 45;
            rbSelAdv.TabStop = true;
            rbSelAdv.Text = "Adv";
            rbSelAdv.UseVisualStyleBackColor = true;
            rbSelAdv.CheckedChanged += new System.EventHandler(rbSelAdv_CheckedChanged);
            // 
            // rbSelBasic
            // 
            rbSelBasic.AutoSize = true;
            rbSelBasic.Location = new System.Drawing.Point(41, 11);
            rbSelBasic.Name = "rbSelBasic";
            rbSelBasic.Size = new System.Drawing.Size(51, 17);
            rbSelBasic.TabIndex = 44;
            rbSelBasic.TabStop = true;
            rbSelBasic.Text = "Basic";
            rbSelBasic.UseVisualStyleBackColor = true;
            rbSelBasic.CheckedChanged += new System.EventHandler(rbSelBasic_CheckedChanged);
            // 
            // pictureBox59
            // 
            pictureBox59.Image = Resource1.OnOff;
            pictureBox59.Location = new System.Drawing.Point(3, 3);
            pictureBox59.Name = "pictureBox59";
            pictureBox59.Size = new System.Drawing.Size(32, 32);
            pictureBox59.TabIndex = 43;
            pictureBox59.TabStop = false;
            // 
            // rbDegF
            // 
            rbDegF.AutoSize = true;
            rbDegF.Location = new System.Drawing.Point(123, 46);
            rbDegF.Name = "rbDegF";
            rbDegF.Size = new System.Drawing.Size(14, 13);
            rbDegF.TabIndex = 25;
            rbDegF.TabStop = true;
            rbDegF.UseVisualStyleBackColor = true;
            // 
            // cbTigerSelectSTEL
            // 
            cbTigerSelectSTEL.AutoSize = true;
            cbTigerSelectSTEL.Location = new System.Drawing.Point(160, 42);
            cbTigerSelectSTEL.Name = "cbTigerSelectSTEL";
            cbTigerSelectSTEL.Size = new System.Drawing.Size(15, 14);
            cbTigerSelectSTEL.TabIndex = 42;
            cbTigerSelectSTEL.UseVisualStyleBackColor = true;
            // 
            // rbDegC
            // 
            rbDegC.AutoSize = true;
            rbDegC.Location = new System.Drawing.Point(85, 46);
            rbDegC.Name = "rbDegC";
            rbDegC.Size = new System.Drawing.Size(14, 13);
            rbDegC.TabIndex = 24;
            rbDegC.TabStop = true;
            rbDegC.UseVisualStyleBackColor = true;
            rbDegC.CheckedChanged += new System.EventHandler(rbDegC_CheckedChanged);
            // 
            // pictureBox42
            // 
            pictureBox42.Image = Resource1.Small_App;
            pictureBox42.Location = new System.Drawing.Point(155, 14);
            pictureBox42.Name = "pictureBox42";
            pictureBox42.Size = new System.Drawing.Size(24, 24);
            pictureBox42.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox42.TabIndex = 41;
            pictureBox42.TabStop = false;
            // 
            // pictureBox49
            // 
            pictureBox49.Image = (System.Drawing.Image)resources.GetObject("pictureBox49.Image");
            pictureBox49.Location = new System.Drawing.Point(114, 8);
            pictureBox49.Name = "pictureBox49";
            pictureBox49.Size = new System.Drawing.Size(32, 32);
            pictureBox49.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pictureBox49.TabIndex = 23;
            pictureBox49.TabStop = false;
            // 
            // pictureBox50
            // 
            pictureBox50.Image = (System.Drawing.Image)resources.GetObject("pictureBox50.Image");
            pictureBox50.Location = new System.Drawing.Point(76, 8);
            pictureBox50.Name = "pictureBox50";
            pictureBox50.Size = new System.Drawing.Size(32, 32);
            pictureBox50.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pictureBox50.TabIndex = 22;
            pictureBox50.TabStop = false;
            // 
            // pictureBox41
            // 
            pictureBox41.Image = Resource1.TigerSelect;
            pictureBox41.Location = new System.Drawing.Point(11, 24);
            pictureBox41.Name = "pictureBox41";
            pictureBox41.Size = new System.Drawing.Size(32, 32);
            pictureBox41.TabIndex = 39;
            pictureBox41.TabStop = false;
            // 
            // udTigerSelectSpan
            // 
            udTigerSelectSpan.Location = new System.Drawing.Point(299, 52);
            udTigerSelectSpan.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            udTigerSelectSpan.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            udTigerSelectSpan.Name = "udTigerSelectSpan";
            udTigerSelectSpan.Size = new System.Drawing.Size(73, 20);
            udTigerSelectSpan.TabIndex = 38;
            udTigerSelectSpan.Value = new decimal(new int[] { 100, 0, 0, 0 });
            udTigerSelectSpan.ValueChanged += new System.EventHandler(udTigerSelectSpan_ValueChanged);
            udTigerSelectSpan.Leave += new System.EventHandler(udTigerSelectSpan_Leave);
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(378, 55);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(27, 13);
            label16.TabIndex = 37;
            label16.Text = "ppm";
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(245, 55);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(45, 13);
            label17.TabIndex = 36;
            label17.Text = "SPAN 1";
            // 
            // pictureBox40
            // 
            pictureBox40.Image = Resource1.Small_Gas;
            pictureBox40.Location = new System.Drawing.Point(193, 19);
            pictureBox40.Name = "pictureBox40";
            pictureBox40.Size = new System.Drawing.Size(16, 18);
            pictureBox40.TabIndex = 22;
            pictureBox40.TabStop = false;
            // 
            // cbTigerSelectGas
            // 
            cbTigerSelectGas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbTigerSelectGas.FormattingEnabled = true;
            cbTigerSelectGas.Location = new System.Drawing.Point(212, 19);
            cbTigerSelectGas.Name = "cbTigerSelectGas";
            cbTigerSelectGas.Size = new System.Drawing.Size(189, 21);
            cbTigerSelectGas.TabIndex = 21;
            // 
            // pnlAdvanced
            // 
            pnlAdvanced.Controls.Add(gbProtocol);
            pnlAdvanced.Controls.Add(groupBox1);
            pnlAdvanced.Controls.Add(gbSendButton);
            pnlAdvanced.Controls.Add(gbStartupText);
            pnlAdvanced.Controls.Add(gbClock);
            pnlAdvanced.Controls.Add(gbTWASTEL);
            pnlAdvanced.Controls.Add(gbLogFull);
            pnlAdvanced.Controls.Add(gbZeroing);
            pnlAdvanced.Controls.Add(gbZones);
            pnlAdvanced.Controls.Add(gbSoftMenu);
            pnlAdvanced.Controls.Add(gbLock);
            pnlAdvanced.Dock = System.Windows.Forms.DockStyle.Top;
            pnlAdvanced.Location = new System.Drawing.Point(0, 568);
            pnlAdvanced.Name = "pnlAdvanced";
            pnlAdvanced.Size = new System.Drawing.Size(1022, 522);
            pnlAdvanced.TabIndex = 41;
            // 
            // gbProtocol
            // 
            gbProtocol.Controls.Add(rbBulk);
            gbProtocol.Controls.Add(rbCDC);
            gbProtocol.Location = new System.Drawing.Point(215, 349);
            gbProtocol.Name = "gbProtocol";
            gbProtocol.Size = new System.Drawing.Size(215, 76);
            gbProtocol.TabIndex = 37;
            gbProtocol.TabStop = false;
            gbProtocol.Text = "USB Protocol";
            // 
            // rbBulk
            // 
            rbBulk.AutoSize = true;
            rbBulk.Location = new System.Drawing.Point(106, 48);
            rbBulk.Name = "rbBulk";
            rbBulk.Size = new System.Drawing.Size(46, 17);
            rbBulk.TabIndex = 1;
            rbBulk.TabStop = true;
            rbBulk.Text = "Bulk";
            rbBulk.UseVisualStyleBackColor = true;
            rbBulk.CheckedChanged += new System.EventHandler(rbBulk_CheckedChanged);
            // 
            // rbCDC
            // 
            rbCDC.AutoSize = true;
            rbCDC.Location = new System.Drawing.Point(26, 48);
            rbCDC.Name = "rbCDC";
            rbCDC.Size = new System.Drawing.Size(47, 17);
            rbCDC.TabIndex = 0;
            rbCDC.TabStop = true;
            rbCDC.Text = "CDC";
            rbCDC.UseVisualStyleBackColor = true;
            rbCDC.CheckedChanged += new System.EventHandler(rbCDC_CheckedChanged);
            // 
            // pnlBasic
            // 
            pnlBasic.Controls.Add(gbAlarms);
            pnlBasic.Controls.Add(gbAverage);
            pnlBasic.Controls.Add(gbSendButtonBasic);
            pnlBasic.Controls.Add(btnAdvToggle);
            pnlBasic.Controls.Add(gbDatalog);
            pnlBasic.Controls.Add(gbCalibration);
            pnlBasic.Controls.Add(gbLamp);
            pnlBasic.Controls.Add(grpTigerSelect);
            pnlBasic.Controls.Add(gbBacklight);
            pnlBasic.Controls.Add(gbSpeaker);
            pnlBasic.Controls.Add(gbVibrate);
            pnlBasic.Controls.Add(gbUOM);
            pnlBasic.Dock = System.Windows.Forms.DockStyle.Top;
            pnlBasic.Location = new System.Drawing.Point(0, 0);
            pnlBasic.Name = "pnlBasic";
            pnlBasic.Size = new System.Drawing.Size(1022, 568);
            pnlBasic.TabIndex = 42;
            // 
            // gbAlarms
            // 
            gbAlarms.Controls.Add(cbAlarms);
            gbAlarms.Controls.Add(udUpper);
            gbAlarms.Controls.Add(lblUnitsUpper);
            gbAlarms.Controls.Add(lblUpper);
            gbAlarms.Controls.Add(udLower);
            gbAlarms.Controls.Add(lblUnitsLower);
            gbAlarms.Controls.Add(lblLower);
            gbAlarms.Location = new System.Drawing.Point(9, 456);
            gbAlarms.Name = "gbAlarms";
            gbAlarms.Size = new System.Drawing.Size(418, 73);
            gbAlarms.TabIndex = 41;
            gbAlarms.TabStop = false;
            gbAlarms.Text = "Alarms";
            // 
            // cbAlarms
            // 
            cbAlarms.AutoSize = true;
            cbAlarms.Location = new System.Drawing.Point(38, 22);
            cbAlarms.Name = "cbAlarms";
            cbAlarms.Size = new System.Drawing.Size(118, 17);
            cbAlarms.TabIndex = 43;
            cbAlarms.Text = "Override Gas Table";
            cbAlarms.UseVisualStyleBackColor = true;
            cbAlarms.CheckedChanged += new System.EventHandler(cbAlarms_CheckedChanged);
            // 
            // udUpper
            // 
            udUpper.Location = new System.Drawing.Point(274, 45);
            udUpper.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            udUpper.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            udUpper.Name = "udUpper";
            udUpper.Size = new System.Drawing.Size(73, 20);
            udUpper.TabIndex = 50;
            udUpper.Value = new decimal(new int[] { 100, 0, 0, 0 });
            udUpper.ValueChanged += new System.EventHandler(udUpper_ValueChanged);
            // 
            // lblUnitsUpper
            // 
            lblUnitsUpper.AutoSize = true;
            lblUnitsUpper.Location = new System.Drawing.Point(353, 48);
            lblUnitsUpper.Name = "lblUnitsUpper";
            lblUnitsUpper.Size = new System.Drawing.Size(27, 13);
            lblUnitsUpper.TabIndex = 49;
            lblUnitsUpper.Text = "ppm";
            // 
            // lblUpper
            // 
            lblUpper.AutoSize = true;
            lblUpper.Location = new System.Drawing.Point(220, 48);
            lblUpper.Name = "lblUpper";
            lblUpper.Size = new System.Drawing.Size(36, 13);
            lblUpper.TabIndex = 48;
            lblUpper.Text = "Upper";
            // 
            // udLower
            // 
            udLower.Location = new System.Drawing.Point(274, 19);
            udLower.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            udLower.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            udLower.Name = "udLower";
            udLower.Size = new System.Drawing.Size(73, 20);
            udLower.TabIndex = 47;
            udLower.Value = new decimal(new int[] { 100, 0, 0, 0 });
            udLower.ValueChanged += new System.EventHandler(udLower_ValueChanged);
            // 
            // lblUnitsLower
            // 
            lblUnitsLower.AutoSize = true;
            lblUnitsLower.Location = new System.Drawing.Point(353, 22);
            lblUnitsLower.Name = "lblUnitsLower";
            lblUnitsLower.Size = new System.Drawing.Size(27, 13);
            lblUnitsLower.TabIndex = 46;
            lblUnitsLower.Text = "ppm";
            // 
            // lblLower
            // 
            lblLower.AutoSize = true;
            lblLower.Location = new System.Drawing.Point(220, 22);
            lblLower.Name = "lblLower";
            lblLower.Size = new System.Drawing.Size(36, 13);
            lblLower.TabIndex = 45;
            lblLower.Text = "Lower";
            // 
            // gbAverage
            // 
            gbAverage.Controls.Add(udAveragePeriod);
            gbAverage.Controls.Add(label6);
            gbAverage.Controls.Add(pictureBox52);
            gbAverage.Location = new System.Drawing.Point(451, 452);
            gbAverage.Name = "gbAverage";
            gbAverage.Size = new System.Drawing.Size(475, 57);
            gbAverage.TabIndex = 40;
            gbAverage.TabStop = false;
            gbAverage.Text = "Average";
            // 
            // udAveragePeriod
            // 
            udAveragePeriod.Location = new System.Drawing.Point(97, 21);
            udAveragePeriod.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            udAveragePeriod.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            udAveragePeriod.Name = "udAveragePeriod";
            udAveragePeriod.Size = new System.Drawing.Size(53, 20);
            udAveragePeriod.TabIndex = 37;
            udAveragePeriod.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(161, 23);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(24, 13);
            label6.TabIndex = 36;
            label6.Text = "sec";
            // 
            // pictureBox52
            // 
            pictureBox52.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pictureBox52.Image = (System.Drawing.Image)resources.GetObject("pictureBox52.Image");
            pictureBox52.Location = new System.Drawing.Point(10, 17);
            pictureBox52.Name = "pictureBox52";
            pictureBox52.Size = new System.Drawing.Size(32, 32);
            pictureBox52.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pictureBox52.TabIndex = 0;
            pictureBox52.TabStop = false;
            // 
            // gbSendButtonBasic
            // 
            gbSendButtonBasic.Controls.Add(btnLoadFromFile2);
            gbSendButtonBasic.Controls.Add(btnSaveToFile2);
            gbSendButtonBasic.Controls.Add(buttonsend2);
            gbSendButtonBasic.Location = new System.Drawing.Point(451, 515);
            gbSendButtonBasic.Name = "gbSendButtonBasic";
            gbSendButtonBasic.Size = new System.Drawing.Size(475, 43);
            gbSendButtonBasic.TabIndex = 39;
            gbSendButtonBasic.TabStop = false;
            // 
            // btnLoadFromFile2
            // 
            btnLoadFromFile2.Location = new System.Drawing.Point(323, 12);
            btnLoadFromFile2.Name = "btnLoadFromFile2";
            btnLoadFromFile2.Size = new System.Drawing.Size(138, 23);
            btnLoadFromFile2.TabIndex = 39;
            btnLoadFromFile2.Text = "Load from File";
            btnLoadFromFile2.UseVisualStyleBackColor = true;
            btnLoadFromFile2.Click += new System.EventHandler(btnLoadFromFile2_Click);
            // 
            // btnSaveToFile2
            // 
            btnSaveToFile2.Location = new System.Drawing.Point(168, 12);
            btnSaveToFile2.Name = "btnSaveToFile2";
            btnSaveToFile2.Size = new System.Drawing.Size(138, 23);
            btnSaveToFile2.TabIndex = 38;
            btnSaveToFile2.Text = "Save to File";
            btnSaveToFile2.UseVisualStyleBackColor = true;
            btnSaveToFile2.Click += new System.EventHandler(btnSaveToFile2_Click);
            // 
            // buttonsend2
            // 
            buttonsend2.Location = new System.Drawing.Point(9, 12);
            buttonsend2.Name = "buttonsend2";
            buttonsend2.Size = new System.Drawing.Size(138, 23);
            buttonsend2.TabIndex = 37;
            buttonsend2.Text = "Send to Instrument";
            buttonsend2.UseVisualStyleBackColor = true;
            buttonsend2.Click += new System.EventHandler(buttonsend2_Click);
            // 
            // btnAdvToggle
            // 
            btnAdvToggle.BackColor = System.Drawing.Color.White;
            btnAdvToggle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnAdvToggle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnAdvToggle.Location = new System.Drawing.Point(3, 535);
            btnAdvToggle.Name = "btnAdvToggle";
            btnAdvToggle.Size = new System.Drawing.Size(29, 23);
            btnAdvToggle.TabIndex = 38;
            btnAdvToggle.Text = "+";
            btnAdvToggle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            btnAdvToggle.UseVisualStyleBackColor = false;
            btnAdvToggle.Click += new System.EventHandler(btnAdvToggle_Click);
            // 
            // panel3
            // 
            panel3.Dock = System.Windows.Forms.DockStyle.Top;
            panel3.Location = new System.Drawing.Point(0, 1090);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(1022, 38);
            panel3.TabIndex = 43;
            // 
            // pnlScreen
            // 
            pnlScreen.AutoScroll = true;
            pnlScreen.Controls.Add(panel3);
            pnlScreen.Controls.Add(pnlAdvanced);
            pnlScreen.Controls.Add(pnlBasic);
            pnlScreen.Location = new System.Drawing.Point(0, 48);
            pnlScreen.Name = "pnlScreen";
            pnlScreen.Size = new System.Drawing.Size(1022, 1138);
            pnlScreen.TabIndex = 43;
            // 
            // ctlHeader
            // 
            ctlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            ctlHeader.Location = new System.Drawing.Point(0, 0);
            ctlHeader.Name = "ctlHeader";
            ctlHeader.Size = new System.Drawing.Size(1022, 48);
            ctlHeader.TabIndex = 32;
            // 
            // CtlConfig
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            AutoScroll = true;
            Controls.Add(pnlScreen);
            Controls.Add(menuStrip1);
            Controls.Add(ctlHeader);
            Name = "CtlConfig";
            Size = new System.Drawing.Size(1022, 1187);
            Load += new System.EventHandler(CtlConfig_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox51)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox53)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox54)).EndInit();
            gbBacklight.ResumeLayout(false);
            gbBacklight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(udBacklightTimer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pbBacklight)).EndInit();
            gbSoftMenu.ResumeLayout(false);
            gbSpeaker.ResumeLayout(false);
            gbSpeaker.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(trackBarSoundVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            gbUOM.ResumeLayout(false);
            gbUOM.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox43)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pbUOM)).EndInit();
            gbLock.ResumeLayout(false);
            gbLock.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox58)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox45)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox12)).EndInit();
            gbClock.ResumeLayout(false);
            gbClock.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox39)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox14)).EndInit();
            gbDatalog.ResumeLayout(false);
            gbDatalog.PerformLayout();
            gbRecordReading.ResumeLayout(false);
            gbRecordReading.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(udDataLogPlusAvg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(udDataLogPlusPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox48)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(udEventThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(udReadingIntervalSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(udReadingIntervalMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox18)).EndInit();
            gbZones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gvZones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox20)).EndInit();
            gbCalibration.ResumeLayout(false);
            gbCalibration.PerformLayout();
            pnlCalReminder.ResumeLayout(false);
            pnlCalReminder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(udCalReminderInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(udCalibrationSPAN2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(udCalibrationSPAN1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox21)).EndInit();
            gbZeroing.ResumeLayout(false);
            gbZeroing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox23)).EndInit();
            gbLamp.ResumeLayout(false);
            gbLamp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox47)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox46)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox27)).EndInit();
            gbLogFull.ResumeLayout(false);
            gbLogFull.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox32)).EndInit();
            gbVibrate.ResumeLayout(false);
            gbVibrate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox35)).EndInit();
            gbStartupText.ResumeLayout(false);
            gbStartupText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox38)).EndInit();
            gbSendButton.ResumeLayout(false);
            gbTWASTEL.ResumeLayout(false);
            gbTWASTEL.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(udSTELTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(udTWATime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox44)).EndInit();
            grpTigerSelect.ResumeLayout(false);
            grpTigerSelect.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox59)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox42)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox49)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox50)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox41)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(udTigerSelectSpan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox40)).EndInit();
            pnlAdvanced.ResumeLayout(false);
            gbProtocol.ResumeLayout(false);
            gbProtocol.PerformLayout();
            pnlBasic.ResumeLayout(false);
            gbAlarms.ResumeLayout(false);
            gbAlarms.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(udUpper)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(udLower)).EndInit();
            gbAverage.ResumeLayout(false);
            gbAverage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(udAveragePeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox52)).EndInit();
            gbSendButtonBasic.ResumeLayout(false);
            pnlScreen.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
