namespace OSD_Simulator
{
  partial class frmGenericOSD
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGenericOSD));
      this.picOSDScreen = new System.Windows.Forms.PictureBox();
      this.btnCLS = new System.Windows.Forms.Button();
      this.btnFillScreen1 = new System.Windows.Forms.Button();
      this.chkAlignmentTest = new System.Windows.Forms.CheckBox();
      this.chkTransparentBg = new System.Windows.Forms.CheckBox();
      this.picRulerHor = new System.Windows.Forms.PictureBox();
      this.picRulerVer = new System.Windows.Forms.PictureBox();
      this.btnStopCOM = new System.Windows.Forms.Button();
      this.btnStartCOM = new System.Windows.Forms.Button();
      this.btnOpenConfigFolder = new System.Windows.Forms.Button();
      this.btnOpenAppFolder = new System.Windows.Forms.Button();
      this.lblCOMPort = new System.Windows.Forms.Label();
      this.cboCOMPort = new System.Windows.Forms.ComboBox();
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      this.chkDistMainFWD = new System.Windows.Forms.CheckBox();
      this.chkDistLatFWD = new System.Windows.Forms.CheckBox();
      this.trkInclinationL = new System.Windows.Forms.TrackBar();
      this.label2 = new System.Windows.Forms.Label();
      this.chkBackgroundLog = new System.Windows.Forms.CheckBox();
      this.chkSerialProtocol = new System.Windows.Forms.CheckBox();
      this.label4 = new System.Windows.Forms.Label();
      this.lblTimeouts = new System.Windows.Forms.Label();
      this.chkDistMainREV = new System.Windows.Forms.CheckBox();
      this.chkDistLatREV = new System.Windows.Forms.CheckBox();
      this.label5 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.lblDevice = new System.Windows.Forms.Label();
      this.cboSimulatedDevice = new System.Windows.Forms.ComboBox();
      this.grpDevice = new System.Windows.Forms.GroupBox();
      this.chkShowCameraCrawler = new System.Windows.Forms.CheckBox();
      this.lblActivity = new System.Windows.Forms.Label();
      this.chkStayOnTop = new System.Windows.Forms.CheckBox();
      this.chkNoScreen = new System.Windows.Forms.CheckBox();
      this.chkDistanceCountersOnly = new System.Windows.Forms.CheckBox();
      this.grpValues = new System.Windows.Forms.GroupBox();
      this.numIncDecLateralDist = new System.Windows.Forms.NumericUpDown();
      this.numIncDecMainDist = new System.Windows.Forms.NumericUpDown();
      this.tabControlActions = new System.Windows.Forms.TabControl();
      this.tabPageValues = new System.Windows.Forms.TabPage();
      this.chkAutoPan = new System.Windows.Forms.CheckBox();
      this.chkAutoRotate = new System.Windows.Forms.CheckBox();
      this.chkRotatePM370 = new System.Windows.Forms.CheckBox();
      this.lblInclinationLValue = new System.Windows.Forms.Label();
      this.lblPanTilt1 = new System.Windows.Forms.Label();
      this.trkPan = new System.Windows.Forms.TrackBar();
      this.lblTemperatureValue = new System.Windows.Forms.Label();
      this.lblPanValue = new System.Windows.Forms.Label();
      this.trkTemperature = new System.Windows.Forms.TrackBar();
      this.lblPanTilt2 = new System.Windows.Forms.Label();
      this.label11 = new System.Windows.Forms.Label();
      this.trkRotation = new System.Windows.Forms.TrackBar();
      this.lblPressureValue = new System.Windows.Forms.Label();
      this.lblRotationValue = new System.Windows.Forms.Label();
      this.trkPressure = new System.Windows.Forms.TrackBar();
      this.label9 = new System.Windows.Forms.Label();
      this.tabPageOSD = new System.Windows.Forms.TabPage();
      this.tabPageMeasurement = new System.Windows.Forms.TabPage();
      this.btnMeasurePointwiseDeformation = new System.Windows.Forms.Button();
      this.btnMeasureLaserDeformation = new System.Windows.Forms.Button();
      this.btnMeasureProjectingDefect = new System.Windows.Forms.Button();
      this.btnMeasurePointwiseDiameter = new System.Windows.Forms.Button();
      this.label15 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.btnMeasureSurfaceDefect = new System.Windows.Forms.Button();
      this.btnMeasurePic = new System.Windows.Forms.Button();
      this.btnMeasureLaserDiameter = new System.Windows.Forms.Button();
      this.tabPageOther = new System.Windows.Forms.TabPage();
      this.btnResetLateralDistance = new System.Windows.Forms.Button();
      this.btnResetMainDistance = new System.Windows.Forms.Button();
      this.label8 = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.numSpeedLateralDistance = new System.Windows.Forms.NumericUpDown();
      this.numSpeedMainDistance = new System.Windows.Forms.NumericUpDown();
      this.lblLateralDistanceValue = new System.Windows.Forms.Label();
      this.lblMainDistanceValue = new System.Windows.Forms.Label();
      this.lblStatusLine = new System.Windows.Forms.Label();
      this.btnLoadIncFile = new System.Windows.Forms.Button();
      this.lblLoadedIncFile = new System.Windows.Forms.Label();
      this.grpInclinationFile = new System.Windows.Forms.GroupBox();
      this.label3 = new System.Windows.Forms.Label();
      this.btnPlayIncFwd = new System.Windows.Forms.Button();
      this.btnPlayIncRev = new System.Windows.Forms.Button();
      this.tabCamera = new System.Windows.Forms.TabControl();
      this.tabCameraPage1 = new System.Windows.Forms.TabPage();
      this.label14 = new System.Windows.Forms.Label();
      this.lblCrawlerSpeed = new System.Windows.Forms.Label();
      this.chkLogCameraCrawlerCommands = new System.Windows.Forms.CheckBox();
      this.label16 = new System.Windows.Forms.Label();
      this.lblRotateSpeed = new System.Windows.Forms.Label();
      this.label13 = new System.Windows.Forms.Label();
      this.lblPanTiltSpeed = new System.Windows.Forms.Label();
      this.label12 = new System.Windows.Forms.Label();
      this.lblLight = new System.Windows.Forms.Label();
      this.label10 = new System.Windows.Forms.Label();
      this.lblLaser = new System.Windows.Forms.Label();
      this.tabCameraPage2 = new System.Windows.Forms.TabPage();
      ((System.ComponentModel.ISupportInitialize)(this.picOSDScreen)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picRulerHor)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picRulerVer)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.trkInclinationL)).BeginInit();
      this.grpDevice.SuspendLayout();
      this.grpValues.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numIncDecLateralDist)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numIncDecMainDist)).BeginInit();
      this.tabControlActions.SuspendLayout();
      this.tabPageValues.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trkPan)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.trkTemperature)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.trkRotation)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.trkPressure)).BeginInit();
      this.tabPageOSD.SuspendLayout();
      this.tabPageMeasurement.SuspendLayout();
      this.tabPageOther.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numSpeedLateralDistance)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numSpeedMainDistance)).BeginInit();
      this.grpInclinationFile.SuspendLayout();
      this.tabCamera.SuspendLayout();
      this.tabCameraPage1.SuspendLayout();
      this.tabCameraPage2.SuspendLayout();
      this.SuspendLayout();
      // 
      // picOSDScreen
      // 
      this.picOSDScreen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.picOSDScreen.Location = new System.Drawing.Point(24, 24);
      this.picOSDScreen.Name = "picOSDScreen";
      this.picOSDScreen.Size = new System.Drawing.Size(400, 408);
      this.picOSDScreen.TabIndex = 0;
      this.picOSDScreen.TabStop = false;
      // 
      // btnCLS
      // 
      this.btnCLS.Location = new System.Drawing.Point(12, 10);
      this.btnCLS.Name = "btnCLS";
      this.btnCLS.Size = new System.Drawing.Size(80, 24);
      this.btnCLS.TabIndex = 4;
      this.btnCLS.Text = "CLS";
      this.btnCLS.UseVisualStyleBackColor = true;
      this.btnCLS.Click += new System.EventHandler(this.btnCLS_Click);
      // 
      // btnFillScreen1
      // 
      this.btnFillScreen1.Location = new System.Drawing.Point(12, 42);
      this.btnFillScreen1.Name = "btnFillScreen1";
      this.btnFillScreen1.Size = new System.Drawing.Size(80, 24);
      this.btnFillScreen1.TabIndex = 6;
      this.btnFillScreen1.Text = "Fill Screen";
      this.btnFillScreen1.UseVisualStyleBackColor = true;
      this.btnFillScreen1.Click += new System.EventHandler(this.btnFillScreen1_Click);
      // 
      // chkAlignmentTest
      // 
      this.chkAlignmentTest.AutoSize = true;
      this.chkAlignmentTest.Location = new System.Drawing.Point(100, 42);
      this.chkAlignmentTest.Name = "chkAlignmentTest";
      this.chkAlignmentTest.Size = new System.Drawing.Size(96, 17);
      this.chkAlignmentTest.TabIndex = 7;
      this.chkAlignmentTest.Text = "Alignment Test";
      this.chkAlignmentTest.UseVisualStyleBackColor = true;
      // 
      // chkTransparentBg
      // 
      this.chkTransparentBg.AutoSize = true;
      this.chkTransparentBg.Location = new System.Drawing.Point(100, 58);
      this.chkTransparentBg.Name = "chkTransparentBg";
      this.chkTransparentBg.Size = new System.Drawing.Size(99, 17);
      this.chkTransparentBg.TabIndex = 8;
      this.chkTransparentBg.Text = "Transparent Bg";
      this.chkTransparentBg.UseVisualStyleBackColor = true;
      // 
      // picRulerHor
      // 
      this.picRulerHor.Location = new System.Drawing.Point(24, 0);
      this.picRulerHor.Name = "picRulerHor";
      this.picRulerHor.Size = new System.Drawing.Size(400, 24);
      this.picRulerHor.TabIndex = 9;
      this.picRulerHor.TabStop = false;
      // 
      // picRulerVer
      // 
      this.picRulerVer.Location = new System.Drawing.Point(0, 24);
      this.picRulerVer.Name = "picRulerVer";
      this.picRulerVer.Size = new System.Drawing.Size(24, 408);
      this.picRulerVer.TabIndex = 10;
      this.picRulerVer.TabStop = false;
      // 
      // btnStopCOM
      // 
      this.btnStopCOM.Enabled = false;
      this.btnStopCOM.Location = new System.Drawing.Point(72, 64);
      this.btnStopCOM.Name = "btnStopCOM";
      this.btnStopCOM.Size = new System.Drawing.Size(59, 23);
      this.btnStopCOM.TabIndex = 39;
      this.btnStopCOM.Text = "Stop";
      this.btnStopCOM.UseVisualStyleBackColor = true;
      this.btnStopCOM.Click += new System.EventHandler(this.btnStopCOM_Click);
      // 
      // btnStartCOM
      // 
      this.btnStartCOM.Location = new System.Drawing.Point(8, 64);
      this.btnStartCOM.Name = "btnStartCOM";
      this.btnStartCOM.Size = new System.Drawing.Size(59, 23);
      this.btnStartCOM.TabIndex = 38;
      this.btnStartCOM.Text = "Start";
      this.btnStartCOM.UseVisualStyleBackColor = true;
      this.btnStartCOM.Click += new System.EventHandler(this.btnStartCOM_Click);
      // 
      // btnOpenConfigFolder
      // 
      this.btnOpenConfigFolder.Location = new System.Drawing.Point(12, 34);
      this.btnOpenConfigFolder.Name = "btnOpenConfigFolder";
      this.btnOpenConfigFolder.Size = new System.Drawing.Size(126, 23);
      this.btnOpenConfigFolder.TabIndex = 37;
      this.btnOpenConfigFolder.Text = "Open Config Folder";
      this.btnOpenConfigFolder.UseVisualStyleBackColor = true;
      this.btnOpenConfigFolder.Click += new System.EventHandler(this.btnOpenConfigFolder_Click);
      // 
      // btnOpenAppFolder
      // 
      this.btnOpenAppFolder.Location = new System.Drawing.Point(12, 10);
      this.btnOpenAppFolder.Name = "btnOpenAppFolder";
      this.btnOpenAppFolder.Size = new System.Drawing.Size(126, 23);
      this.btnOpenAppFolder.TabIndex = 36;
      this.btnOpenAppFolder.Text = "Open App Folder";
      this.btnOpenAppFolder.UseVisualStyleBackColor = true;
      this.btnOpenAppFolder.Click += new System.EventHandler(this.btnOpenAppFolder_Click);
      // 
      // lblCOMPort
      // 
      this.lblCOMPort.AutoSize = true;
      this.lblCOMPort.Location = new System.Drawing.Point(8, 40);
      this.lblCOMPort.Name = "lblCOMPort";
      this.lblCOMPort.Size = new System.Drawing.Size(53, 13);
      this.lblCOMPort.TabIndex = 35;
      this.lblCOMPort.Text = "COM Port";
      // 
      // cboCOMPort
      // 
      this.cboCOMPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboCOMPort.FormattingEnabled = true;
      this.cboCOMPort.Location = new System.Drawing.Point(72, 40);
      this.cboCOMPort.Name = "cboCOMPort";
      this.cboCOMPort.Size = new System.Drawing.Size(64, 21);
      this.cboCOMPort.TabIndex = 34;
      // 
      // timer1
      // 
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      // 
      // chkDistMainFWD
      // 
      this.chkDistMainFWD.AutoSize = true;
      this.chkDistMainFWD.Location = new System.Drawing.Point(96, 16);
      this.chkDistMainFWD.Name = "chkDistMainFWD";
      this.chkDistMainFWD.Size = new System.Drawing.Size(51, 17);
      this.chkDistMainFWD.TabIndex = 40;
      this.chkDistMainFWD.Text = "FWD";
      this.chkDistMainFWD.UseVisualStyleBackColor = true;
      // 
      // chkDistLatFWD
      // 
      this.chkDistLatFWD.AutoSize = true;
      this.chkDistLatFWD.Location = new System.Drawing.Point(96, 40);
      this.chkDistLatFWD.Name = "chkDistLatFWD";
      this.chkDistLatFWD.Size = new System.Drawing.Size(51, 17);
      this.chkDistLatFWD.TabIndex = 41;
      this.chkDistLatFWD.Text = "FWD";
      this.chkDistLatFWD.UseVisualStyleBackColor = true;
      // 
      // trkInclinationL
      // 
      this.trkInclinationL.AutoSize = false;
      this.trkInclinationL.Location = new System.Drawing.Point(4, 26);
      this.trkInclinationL.Maximum = 150;
      this.trkInclinationL.Minimum = -150;
      this.trkInclinationL.Name = "trkInclinationL";
      this.trkInclinationL.Size = new System.Drawing.Size(344, 24);
      this.trkInclinationL.TabIndex = 42;
      this.trkInclinationL.TickFrequency = 10;
      this.trkInclinationL.Scroll += new System.EventHandler(this.trkInclinationL_Scroll);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(4, 10);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(82, 13);
      this.label2.TabIndex = 43;
      this.label2.Text = "Inclination (L/T)";
      // 
      // chkBackgroundLog
      // 
      this.chkBackgroundLog.AutoSize = true;
      this.chkBackgroundLog.Location = new System.Drawing.Point(12, 90);
      this.chkBackgroundLog.Name = "chkBackgroundLog";
      this.chkBackgroundLog.Size = new System.Drawing.Size(105, 17);
      this.chkBackgroundLog.TabIndex = 45;
      this.chkBackgroundLog.Text = "Background Log";
      this.chkBackgroundLog.UseVisualStyleBackColor = true;
      this.chkBackgroundLog.CheckedChanged += new System.EventHandler(this.chkBackgroundLog_CheckedChanged);
      // 
      // chkSerialProtocol
      // 
      this.chkSerialProtocol.AutoSize = true;
      this.chkSerialProtocol.Location = new System.Drawing.Point(12, 66);
      this.chkSerialProtocol.Name = "chkSerialProtocol";
      this.chkSerialProtocol.Size = new System.Drawing.Size(94, 17);
      this.chkSerialProtocol.TabIndex = 46;
      this.chkSerialProtocol.Text = "Serial Protocol";
      this.chkSerialProtocol.UseVisualStyleBackColor = true;
      this.chkSerialProtocol.CheckedChanged += new System.EventHandler(this.chkSerialProtocol_CheckedChanged);
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(144, 16);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(50, 13);
      this.label4.TabIndex = 49;
      this.label4.Text = "Timeouts";
      // 
      // lblTimeouts
      // 
      this.lblTimeouts.AutoSize = true;
      this.lblTimeouts.Location = new System.Drawing.Point(256, 16);
      this.lblTimeouts.Name = "lblTimeouts";
      this.lblTimeouts.Size = new System.Drawing.Size(31, 13);
      this.lblTimeouts.TabIndex = 48;
      this.lblTimeouts.Text = "--------";
      // 
      // chkDistMainREV
      // 
      this.chkDistMainREV.AutoSize = true;
      this.chkDistMainREV.Location = new System.Drawing.Point(152, 16);
      this.chkDistMainREV.Name = "chkDistMainREV";
      this.chkDistMainREV.Size = new System.Drawing.Size(48, 17);
      this.chkDistMainREV.TabIndex = 50;
      this.chkDistMainREV.Text = "REV";
      this.chkDistMainREV.UseVisualStyleBackColor = true;
      // 
      // chkDistLatREV
      // 
      this.chkDistLatREV.AutoSize = true;
      this.chkDistLatREV.Location = new System.Drawing.Point(152, 40);
      this.chkDistLatREV.Name = "chkDistLatREV";
      this.chkDistLatREV.Size = new System.Drawing.Size(48, 17);
      this.chkDistLatREV.TabIndex = 51;
      this.chkDistLatREV.Text = "REV";
      this.chkDistLatREV.UseVisualStyleBackColor = true;
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(8, 16);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(75, 13);
      this.label5.TabIndex = 52;
      this.label5.Text = "Main Distance";
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(8, 40);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(84, 13);
      this.label6.TabIndex = 53;
      this.label6.Text = "Lateral Distance";
      // 
      // lblDevice
      // 
      this.lblDevice.AutoSize = true;
      this.lblDevice.Location = new System.Drawing.Point(8, 16);
      this.lblDevice.Name = "lblDevice";
      this.lblDevice.Size = new System.Drawing.Size(41, 13);
      this.lblDevice.TabIndex = 54;
      this.lblDevice.Text = "Device";
      // 
      // cboSimulatedDevice
      // 
      this.cboSimulatedDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboSimulatedDevice.FormattingEnabled = true;
      this.cboSimulatedDevice.Items.AddRange(new object[] {
            "Virtual OSD",
            "iPEK DE08",
            "NED TNN500",
            "QI TKC",
            "Ibos R550",
            "TrioVision TVS2000",
            "Shenzhen_Singa",
            "Robocana OSD",
            "Robocana Robot",
            "Ibos UNDIP_V1",
            "Ciscrea Robot TCP",
            "Riezler RiVision",
            "DeepTrekker DT340",
            "Pipetronics Robot",
            "Easysight Robot",
            "ITDV Robot",
            "IJX Robot",
            "Sibort Remiere",
            "Saphi LRCCTV TCP",
            "Pipetronics Robot2 TCP",
            "itv HD-DE",
            "JT Kanda",
            "Shenzhen_SingaV2"});
      this.cboSimulatedDevice.Location = new System.Drawing.Point(72, 16);
      this.cboSimulatedDevice.Name = "cboSimulatedDevice";
      this.cboSimulatedDevice.Size = new System.Drawing.Size(128, 21);
      this.cboSimulatedDevice.TabIndex = 55;
      // 
      // grpDevice
      // 
      this.grpDevice.Controls.Add(this.chkShowCameraCrawler);
      this.grpDevice.Controls.Add(this.lblActivity);
      this.grpDevice.Controls.Add(this.chkStayOnTop);
      this.grpDevice.Controls.Add(this.cboSimulatedDevice);
      this.grpDevice.Controls.Add(this.chkNoScreen);
      this.grpDevice.Controls.Add(this.cboCOMPort);
      this.grpDevice.Controls.Add(this.lblDevice);
      this.grpDevice.Controls.Add(this.lblCOMPort);
      this.grpDevice.Controls.Add(this.btnStartCOM);
      this.grpDevice.Controls.Add(this.btnStopCOM);
      this.grpDevice.Location = new System.Drawing.Point(8, 464);
      this.grpDevice.Name = "grpDevice";
      this.grpDevice.Size = new System.Drawing.Size(416, 96);
      this.grpDevice.TabIndex = 56;
      this.grpDevice.TabStop = false;
      // 
      // chkShowCameraCrawler
      // 
      this.chkShowCameraCrawler.AutoSize = true;
      this.chkShowCameraCrawler.Location = new System.Drawing.Point(264, 24);
      this.chkShowCameraCrawler.Name = "chkShowCameraCrawler";
      this.chkShowCameraCrawler.Size = new System.Drawing.Size(106, 17);
      this.chkShowCameraCrawler.TabIndex = 63;
      this.chkShowCameraCrawler.Text = "camera / crawler";
      this.chkShowCameraCrawler.UseVisualStyleBackColor = true;
      this.chkShowCameraCrawler.CheckedChanged += new System.EventHandler(this.chkShowCameraCrawler_CheckedChanged);
      // 
      // lblActivity
      // 
      this.lblActivity.AutoSize = true;
      this.lblActivity.Location = new System.Drawing.Point(220, 22);
      this.lblActivity.Name = "lblActivity";
      this.lblActivity.Size = new System.Drawing.Size(16, 13);
      this.lblActivity.TabIndex = 59;
      this.lblActivity.Text = "---";
      // 
      // chkStayOnTop
      // 
      this.chkStayOnTop.AutoSize = true;
      this.chkStayOnTop.Location = new System.Drawing.Point(264, 72);
      this.chkStayOnTop.Name = "chkStayOnTop";
      this.chkStayOnTop.Size = new System.Drawing.Size(78, 17);
      this.chkStayOnTop.TabIndex = 62;
      this.chkStayOnTop.Text = "stay on top";
      this.chkStayOnTop.UseVisualStyleBackColor = true;
      this.chkStayOnTop.CheckedChanged += new System.EventHandler(this.chkStayOnTop_CheckedChanged);
      // 
      // chkNoScreen
      // 
      this.chkNoScreen.AutoSize = true;
      this.chkNoScreen.Location = new System.Drawing.Point(264, 48);
      this.chkNoScreen.Name = "chkNoScreen";
      this.chkNoScreen.Size = new System.Drawing.Size(73, 17);
      this.chkNoScreen.TabIndex = 61;
      this.chkNoScreen.Text = "no screen";
      this.chkNoScreen.UseVisualStyleBackColor = true;
      this.chkNoScreen.CheckedChanged += new System.EventHandler(this.chkNoScreen_CheckedChanged);
      // 
      // chkDistanceCountersOnly
      // 
      this.chkDistanceCountersOnly.AutoSize = true;
      this.chkDistanceCountersOnly.Enabled = false;
      this.chkDistanceCountersOnly.Location = new System.Drawing.Point(8, 64);
      this.chkDistanceCountersOnly.Name = "chkDistanceCountersOnly";
      this.chkDistanceCountersOnly.Size = new System.Drawing.Size(132, 17);
      this.chkDistanceCountersOnly.TabIndex = 64;
      this.chkDistanceCountersOnly.Text = "distance counters only";
      this.chkDistanceCountersOnly.UseVisualStyleBackColor = true;
      this.chkDistanceCountersOnly.CheckedChanged += new System.EventHandler(this.chkDistanceCountersOnly_CheckedChanged);
      // 
      // grpValues
      // 
      this.grpValues.Controls.Add(this.chkDistanceCountersOnly);
      this.grpValues.Controls.Add(this.numIncDecLateralDist);
      this.grpValues.Controls.Add(this.numIncDecMainDist);
      this.grpValues.Controls.Add(this.tabControlActions);
      this.grpValues.Controls.Add(this.btnResetLateralDistance);
      this.grpValues.Controls.Add(this.btnResetMainDistance);
      this.grpValues.Controls.Add(this.label8);
      this.grpValues.Controls.Add(this.label7);
      this.grpValues.Controls.Add(this.numSpeedLateralDistance);
      this.grpValues.Controls.Add(this.numSpeedMainDistance);
      this.grpValues.Controls.Add(this.lblLateralDistanceValue);
      this.grpValues.Controls.Add(this.lblMainDistanceValue);
      this.grpValues.Controls.Add(this.label5);
      this.grpValues.Controls.Add(this.chkDistMainFWD);
      this.grpValues.Controls.Add(this.label6);
      this.grpValues.Controls.Add(this.chkDistLatFWD);
      this.grpValues.Controls.Add(this.chkDistLatREV);
      this.grpValues.Controls.Add(this.chkDistMainREV);
      this.grpValues.Location = new System.Drawing.Point(432, 8);
      this.grpValues.Name = "grpValues";
      this.grpValues.Size = new System.Drawing.Size(376, 360);
      this.grpValues.TabIndex = 57;
      this.grpValues.TabStop = false;
      // 
      // numIncDecLateralDist
      // 
      this.numIncDecLateralDist.Location = new System.Drawing.Point(276, 40);
      this.numIncDecLateralDist.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
      this.numIncDecLateralDist.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
      this.numIncDecLateralDist.Name = "numIncDecLateralDist";
      this.numIncDecLateralDist.Size = new System.Drawing.Size(16, 20);
      this.numIncDecLateralDist.TabIndex = 80;
      this.numIncDecLateralDist.ValueChanged += new System.EventHandler(this.numIncDecLateralDist_ValueChanged);
      // 
      // numIncDecMainDist
      // 
      this.numIncDecMainDist.Location = new System.Drawing.Point(276, 16);
      this.numIncDecMainDist.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
      this.numIncDecMainDist.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
      this.numIncDecMainDist.Name = "numIncDecMainDist";
      this.numIncDecMainDist.Size = new System.Drawing.Size(16, 20);
      this.numIncDecMainDist.TabIndex = 76;
      this.numIncDecMainDist.ValueChanged += new System.EventHandler(this.numIncDecMainDist_ValueChanged);
      // 
      // tabControlActions
      // 
      this.tabControlActions.Controls.Add(this.tabPageValues);
      this.tabControlActions.Controls.Add(this.tabPageOSD);
      this.tabControlActions.Controls.Add(this.tabPageMeasurement);
      this.tabControlActions.Controls.Add(this.tabPageOther);
      this.tabControlActions.Location = new System.Drawing.Point(0, 88);
      this.tabControlActions.Name = "tabControlActions";
      this.tabControlActions.SelectedIndex = 0;
      this.tabControlActions.Size = new System.Drawing.Size(376, 280);
      this.tabControlActions.TabIndex = 68;
      // 
      // tabPageValues
      // 
      this.tabPageValues.BackColor = System.Drawing.SystemColors.Control;
      this.tabPageValues.Controls.Add(this.chkAutoPan);
      this.tabPageValues.Controls.Add(this.chkAutoRotate);
      this.tabPageValues.Controls.Add(this.chkRotatePM370);
      this.tabPageValues.Controls.Add(this.label2);
      this.tabPageValues.Controls.Add(this.trkInclinationL);
      this.tabPageValues.Controls.Add(this.lblInclinationLValue);
      this.tabPageValues.Controls.Add(this.lblPanTilt1);
      this.tabPageValues.Controls.Add(this.trkPan);
      this.tabPageValues.Controls.Add(this.lblTemperatureValue);
      this.tabPageValues.Controls.Add(this.lblPanValue);
      this.tabPageValues.Controls.Add(this.trkTemperature);
      this.tabPageValues.Controls.Add(this.lblPanTilt2);
      this.tabPageValues.Controls.Add(this.label11);
      this.tabPageValues.Controls.Add(this.trkRotation);
      this.tabPageValues.Controls.Add(this.lblPressureValue);
      this.tabPageValues.Controls.Add(this.lblRotationValue);
      this.tabPageValues.Controls.Add(this.trkPressure);
      this.tabPageValues.Controls.Add(this.label9);
      this.tabPageValues.Location = new System.Drawing.Point(4, 22);
      this.tabPageValues.Name = "tabPageValues";
      this.tabPageValues.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageValues.Size = new System.Drawing.Size(368, 254);
      this.tabPageValues.TabIndex = 0;
      this.tabPageValues.Text = "Values";
      // 
      // chkAutoPan
      // 
      this.chkAutoPan.AutoSize = true;
      this.chkAutoPan.Location = new System.Drawing.Point(192, 48);
      this.chkAutoPan.Name = "chkAutoPan";
      this.chkAutoPan.Size = new System.Drawing.Size(68, 17);
      this.chkAutoPan.TabIndex = 78;
      this.chkAutoPan.Text = "auto pan";
      this.chkAutoPan.UseVisualStyleBackColor = true;
      // 
      // chkAutoRotate
      // 
      this.chkAutoRotate.AutoSize = true;
      this.chkAutoRotate.Location = new System.Drawing.Point(192, 90);
      this.chkAutoRotate.Name = "chkAutoRotate";
      this.chkAutoRotate.Size = new System.Drawing.Size(77, 17);
      this.chkAutoRotate.TabIndex = 77;
      this.chkAutoRotate.Text = "auto rotate";
      this.chkAutoRotate.UseVisualStyleBackColor = true;
      // 
      // chkRotatePM370
      // 
      this.chkRotatePM370.AutoSize = true;
      this.chkRotatePM370.Location = new System.Drawing.Point(284, 90);
      this.chkRotatePM370.Name = "chkRotatePM370";
      this.chkRotatePM370.Size = new System.Drawing.Size(62, 17);
      this.chkRotatePM370.TabIndex = 76;
      this.chkRotatePM370.Text = "+/-370°";
      this.chkRotatePM370.UseVisualStyleBackColor = true;
      this.chkRotatePM370.CheckedChanged += new System.EventHandler(this.chkRotatePM370_CheckedChanged);
      // 
      // lblInclinationLValue
      // 
      this.lblInclinationLValue.AutoSize = true;
      this.lblInclinationLValue.Location = new System.Drawing.Point(92, 10);
      this.lblInclinationLValue.Name = "lblInclinationLValue";
      this.lblInclinationLValue.Size = new System.Drawing.Size(19, 13);
      this.lblInclinationLValue.TabIndex = 56;
      this.lblInclinationLValue.Text = "----";
      // 
      // lblPanTilt1
      // 
      this.lblPanTilt1.AutoSize = true;
      this.lblPanTilt1.Location = new System.Drawing.Point(4, 50);
      this.lblPanTilt1.Name = "lblPanTilt1";
      this.lblPanTilt1.Size = new System.Drawing.Size(26, 13);
      this.lblPanTilt1.TabIndex = 58;
      this.lblPanTilt1.Text = "Pan";
      // 
      // trkPan
      // 
      this.trkPan.AutoSize = false;
      this.trkPan.Location = new System.Drawing.Point(4, 66);
      this.trkPan.Maximum = 150;
      this.trkPan.Minimum = -150;
      this.trkPan.Name = "trkPan";
      this.trkPan.Size = new System.Drawing.Size(344, 24);
      this.trkPan.TabIndex = 57;
      this.trkPan.TickFrequency = 10;
      this.trkPan.Scroll += new System.EventHandler(this.trkPan_Scroll);
      // 
      // lblTemperatureValue
      // 
      this.lblTemperatureValue.AutoSize = true;
      this.lblTemperatureValue.Location = new System.Drawing.Point(92, 178);
      this.lblTemperatureValue.Name = "lblTemperatureValue";
      this.lblTemperatureValue.Size = new System.Drawing.Size(19, 13);
      this.lblTemperatureValue.TabIndex = 70;
      this.lblTemperatureValue.Text = "----";
      // 
      // lblPanValue
      // 
      this.lblPanValue.AutoSize = true;
      this.lblPanValue.Location = new System.Drawing.Point(92, 50);
      this.lblPanValue.Name = "lblPanValue";
      this.lblPanValue.Size = new System.Drawing.Size(19, 13);
      this.lblPanValue.TabIndex = 59;
      this.lblPanValue.Text = "----";
      // 
      // trkTemperature
      // 
      this.trkTemperature.AutoSize = false;
      this.trkTemperature.LargeChange = 50;
      this.trkTemperature.Location = new System.Drawing.Point(4, 194);
      this.trkTemperature.Maximum = 400;
      this.trkTemperature.Minimum = -100;
      this.trkTemperature.Name = "trkTemperature";
      this.trkTemperature.Size = new System.Drawing.Size(344, 24);
      this.trkTemperature.TabIndex = 68;
      this.trkTemperature.TickFrequency = 100;
      this.trkTemperature.Scroll += new System.EventHandler(this.trkTemperature_Scroll);
      // 
      // lblPanTilt2
      // 
      this.lblPanTilt2.AutoSize = true;
      this.lblPanTilt2.Location = new System.Drawing.Point(4, 90);
      this.lblPanTilt2.Name = "lblPanTilt2";
      this.lblPanTilt2.Size = new System.Drawing.Size(47, 13);
      this.lblPanTilt2.TabIndex = 61;
      this.lblPanTilt2.Text = "Rotation";
      // 
      // label11
      // 
      this.label11.AutoSize = true;
      this.label11.Location = new System.Drawing.Point(4, 178);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(67, 13);
      this.label11.TabIndex = 69;
      this.label11.Text = "Temperature";
      // 
      // trkRotation
      // 
      this.trkRotation.AutoSize = false;
      this.trkRotation.Location = new System.Drawing.Point(4, 106);
      this.trkRotation.Maximum = 200;
      this.trkRotation.Minimum = -200;
      this.trkRotation.Name = "trkRotation";
      this.trkRotation.Size = new System.Drawing.Size(344, 24);
      this.trkRotation.TabIndex = 60;
      this.trkRotation.TickFrequency = 10;
      this.trkRotation.Scroll += new System.EventHandler(this.trkRotation_Scroll);
      // 
      // lblPressureValue
      // 
      this.lblPressureValue.AutoSize = true;
      this.lblPressureValue.Location = new System.Drawing.Point(92, 130);
      this.lblPressureValue.Name = "lblPressureValue";
      this.lblPressureValue.Size = new System.Drawing.Size(19, 13);
      this.lblPressureValue.TabIndex = 67;
      this.lblPressureValue.Text = "----";
      // 
      // lblRotationValue
      // 
      this.lblRotationValue.AutoSize = true;
      this.lblRotationValue.Location = new System.Drawing.Point(92, 90);
      this.lblRotationValue.Name = "lblRotationValue";
      this.lblRotationValue.Size = new System.Drawing.Size(19, 13);
      this.lblRotationValue.TabIndex = 62;
      this.lblRotationValue.Text = "----";
      // 
      // trkPressure
      // 
      this.trkPressure.AutoSize = false;
      this.trkPressure.LargeChange = 50;
      this.trkPressure.Location = new System.Drawing.Point(4, 146);
      this.trkPressure.Maximum = 2000;
      this.trkPressure.Name = "trkPressure";
      this.trkPressure.Size = new System.Drawing.Size(344, 24);
      this.trkPressure.TabIndex = 65;
      this.trkPressure.TickFrequency = 100;
      this.trkPressure.Scroll += new System.EventHandler(this.trkPressure_Scroll);
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.Location = new System.Drawing.Point(4, 130);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(48, 13);
      this.label9.TabIndex = 66;
      this.label9.Text = "Pressure";
      // 
      // tabPageOSD
      // 
      this.tabPageOSD.BackColor = System.Drawing.SystemColors.Control;
      this.tabPageOSD.Controls.Add(this.btnCLS);
      this.tabPageOSD.Controls.Add(this.btnFillScreen1);
      this.tabPageOSD.Controls.Add(this.chkTransparentBg);
      this.tabPageOSD.Controls.Add(this.chkAlignmentTest);
      this.tabPageOSD.Location = new System.Drawing.Point(4, 22);
      this.tabPageOSD.Name = "tabPageOSD";
      this.tabPageOSD.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageOSD.Size = new System.Drawing.Size(368, 254);
      this.tabPageOSD.TabIndex = 1;
      this.tabPageOSD.Text = "OSD";
      // 
      // tabPageMeasurement
      // 
      this.tabPageMeasurement.BackColor = System.Drawing.SystemColors.Control;
      this.tabPageMeasurement.Controls.Add(this.btnMeasurePointwiseDeformation);
      this.tabPageMeasurement.Controls.Add(this.btnMeasureLaserDeformation);
      this.tabPageMeasurement.Controls.Add(this.btnMeasureProjectingDefect);
      this.tabPageMeasurement.Controls.Add(this.btnMeasurePointwiseDiameter);
      this.tabPageMeasurement.Controls.Add(this.label15);
      this.tabPageMeasurement.Controls.Add(this.label1);
      this.tabPageMeasurement.Controls.Add(this.btnMeasureSurfaceDefect);
      this.tabPageMeasurement.Controls.Add(this.btnMeasurePic);
      this.tabPageMeasurement.Controls.Add(this.btnMeasureLaserDiameter);
      this.tabPageMeasurement.Location = new System.Drawing.Point(4, 22);
      this.tabPageMeasurement.Name = "tabPageMeasurement";
      this.tabPageMeasurement.Size = new System.Drawing.Size(368, 254);
      this.tabPageMeasurement.TabIndex = 2;
      this.tabPageMeasurement.Text = "Measurement";
      // 
      // btnMeasurePointwiseDeformation
      // 
      this.btnMeasurePointwiseDeformation.Location = new System.Drawing.Point(152, 56);
      this.btnMeasurePointwiseDeformation.Name = "btnMeasurePointwiseDeformation";
      this.btnMeasurePointwiseDeformation.Size = new System.Drawing.Size(120, 24);
      this.btnMeasurePointwiseDeformation.TabIndex = 58;
      this.btnMeasurePointwiseDeformation.Text = "Pointwise Deformation";
      this.btnMeasurePointwiseDeformation.UseVisualStyleBackColor = true;
      this.btnMeasurePointwiseDeformation.Click += new System.EventHandler(this.btnMeasurePointwiseDeformation_Click);
      // 
      // btnMeasureLaserDeformation
      // 
      this.btnMeasureLaserDeformation.Location = new System.Drawing.Point(8, 56);
      this.btnMeasureLaserDeformation.Name = "btnMeasureLaserDeformation";
      this.btnMeasureLaserDeformation.Size = new System.Drawing.Size(120, 24);
      this.btnMeasureLaserDeformation.TabIndex = 57;
      this.btnMeasureLaserDeformation.Text = "Laser Deformation";
      this.btnMeasureLaserDeformation.UseVisualStyleBackColor = true;
      this.btnMeasureLaserDeformation.Click += new System.EventHandler(this.btnMeasureLaserDeformation_Click);
      // 
      // btnMeasureProjectingDefect
      // 
      this.btnMeasureProjectingDefect.Location = new System.Drawing.Point(152, 120);
      this.btnMeasureProjectingDefect.Name = "btnMeasureProjectingDefect";
      this.btnMeasureProjectingDefect.Size = new System.Drawing.Size(120, 24);
      this.btnMeasureProjectingDefect.TabIndex = 56;
      this.btnMeasureProjectingDefect.Text = "Projecting Defect";
      this.btnMeasureProjectingDefect.UseVisualStyleBackColor = true;
      this.btnMeasureProjectingDefect.Click += new System.EventHandler(this.btnMeasureProjectingDefect_Click);
      // 
      // btnMeasurePointwiseDiameter
      // 
      this.btnMeasurePointwiseDiameter.Location = new System.Drawing.Point(152, 24);
      this.btnMeasurePointwiseDiameter.Name = "btnMeasurePointwiseDiameter";
      this.btnMeasurePointwiseDiameter.Size = new System.Drawing.Size(120, 24);
      this.btnMeasurePointwiseDiameter.TabIndex = 55;
      this.btnMeasurePointwiseDiameter.Text = "Pointwise Diameter";
      this.btnMeasurePointwiseDiameter.UseVisualStyleBackColor = true;
      this.btnMeasurePointwiseDiameter.Click += new System.EventHandler(this.btnMeasurePointwiseDiameter_Click);
      // 
      // label15
      // 
      this.label15.AutoSize = true;
      this.label15.Location = new System.Drawing.Point(152, 8);
      this.label15.Name = "label15";
      this.label15.Size = new System.Drawing.Size(120, 13);
      this.label15.TabIndex = 54;
      this.label15.Text = "IBAK ORPHEUS 2, etc.";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(8, 8);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(111, 13);
      this.label1.TabIndex = 53;
      this.label1.Text = "IBAK ORION 2.5, etc.";
      // 
      // btnMeasureSurfaceDefect
      // 
      this.btnMeasureSurfaceDefect.Location = new System.Drawing.Point(152, 88);
      this.btnMeasureSurfaceDefect.Name = "btnMeasureSurfaceDefect";
      this.btnMeasureSurfaceDefect.Size = new System.Drawing.Size(120, 24);
      this.btnMeasureSurfaceDefect.TabIndex = 2;
      this.btnMeasureSurfaceDefect.Text = "Surface Defect";
      this.btnMeasureSurfaceDefect.UseVisualStyleBackColor = true;
      this.btnMeasureSurfaceDefect.Click += new System.EventHandler(this.btnMeasureSurfaceDefect_Click);
      // 
      // btnMeasurePic
      // 
      this.btnMeasurePic.Location = new System.Drawing.Point(8, 216);
      this.btnMeasurePic.Name = "btnMeasurePic";
      this.btnMeasurePic.Size = new System.Drawing.Size(80, 24);
      this.btnMeasurePic.TabIndex = 1;
      this.btnMeasurePic.Text = "Measure pic";
      this.btnMeasurePic.UseVisualStyleBackColor = true;
      this.btnMeasurePic.Click += new System.EventHandler(this.btnMeasurePic_Click);
      // 
      // btnMeasureLaserDiameter
      // 
      this.btnMeasureLaserDiameter.Location = new System.Drawing.Point(8, 24);
      this.btnMeasureLaserDiameter.Name = "btnMeasureLaserDiameter";
      this.btnMeasureLaserDiameter.Size = new System.Drawing.Size(120, 24);
      this.btnMeasureLaserDiameter.TabIndex = 0;
      this.btnMeasureLaserDiameter.Text = "Laser Diameter";
      this.btnMeasureLaserDiameter.UseVisualStyleBackColor = true;
      this.btnMeasureLaserDiameter.Click += new System.EventHandler(this.btnMeasureLaserDiameter_Click);
      // 
      // tabPageOther
      // 
      this.tabPageOther.BackColor = System.Drawing.SystemColors.Control;
      this.tabPageOther.Controls.Add(this.btnOpenAppFolder);
      this.tabPageOther.Controls.Add(this.btnOpenConfigFolder);
      this.tabPageOther.Controls.Add(this.label4);
      this.tabPageOther.Controls.Add(this.lblTimeouts);
      this.tabPageOther.Controls.Add(this.chkSerialProtocol);
      this.tabPageOther.Controls.Add(this.chkBackgroundLog);
      this.tabPageOther.Location = new System.Drawing.Point(4, 22);
      this.tabPageOther.Name = "tabPageOther";
      this.tabPageOther.Size = new System.Drawing.Size(368, 254);
      this.tabPageOther.TabIndex = 3;
      this.tabPageOther.Text = "other";
      // 
      // btnResetLateralDistance
      // 
      this.btnResetLateralDistance.Location = new System.Drawing.Point(256, 40);
      this.btnResetLateralDistance.Name = "btnResetLateralDistance";
      this.btnResetLateralDistance.Size = new System.Drawing.Size(20, 24);
      this.btnResetLateralDistance.TabIndex = 75;
      this.btnResetLateralDistance.Text = "0";
      this.btnResetLateralDistance.UseVisualStyleBackColor = true;
      this.btnResetLateralDistance.Click += new System.EventHandler(this.btnResetLateralDistance_Click);
      // 
      // btnResetMainDistance
      // 
      this.btnResetMainDistance.Location = new System.Drawing.Point(256, 16);
      this.btnResetMainDistance.Name = "btnResetMainDistance";
      this.btnResetMainDistance.Size = new System.Drawing.Size(20, 24);
      this.btnResetMainDistance.TabIndex = 74;
      this.btnResetMainDistance.Text = "0";
      this.btnResetMainDistance.UseVisualStyleBackColor = true;
      this.btnResetMainDistance.Click += new System.EventHandler(this.btnResetMainDistance_Click);
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(344, 40);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(31, 13);
      this.label8.TabIndex = 73;
      this.label8.Text = "/ min";
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(344, 16);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(31, 13);
      this.label7.TabIndex = 72;
      this.label7.Text = "/ min";
      // 
      // numSpeedLateralDistance
      // 
      this.numSpeedLateralDistance.Location = new System.Drawing.Point(296, 40);
      this.numSpeedLateralDistance.Name = "numSpeedLateralDistance";
      this.numSpeedLateralDistance.Size = new System.Drawing.Size(40, 20);
      this.numSpeedLateralDistance.TabIndex = 71;
      this.numSpeedLateralDistance.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
      // 
      // numSpeedMainDistance
      // 
      this.numSpeedMainDistance.Location = new System.Drawing.Point(296, 16);
      this.numSpeedMainDistance.Name = "numSpeedMainDistance";
      this.numSpeedMainDistance.Size = new System.Drawing.Size(40, 20);
      this.numSpeedMainDistance.TabIndex = 64;
      this.numSpeedMainDistance.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
      // 
      // lblLateralDistanceValue
      // 
      this.lblLateralDistanceValue.AutoSize = true;
      this.lblLateralDistanceValue.Location = new System.Drawing.Point(208, 40);
      this.lblLateralDistanceValue.Name = "lblLateralDistanceValue";
      this.lblLateralDistanceValue.Size = new System.Drawing.Size(19, 13);
      this.lblLateralDistanceValue.TabIndex = 55;
      this.lblLateralDistanceValue.Text = "----";
      // 
      // lblMainDistanceValue
      // 
      this.lblMainDistanceValue.AutoSize = true;
      this.lblMainDistanceValue.Location = new System.Drawing.Point(208, 16);
      this.lblMainDistanceValue.Name = "lblMainDistanceValue";
      this.lblMainDistanceValue.Size = new System.Drawing.Size(19, 13);
      this.lblMainDistanceValue.TabIndex = 54;
      this.lblMainDistanceValue.Text = "----";
      // 
      // lblStatusLine
      // 
      this.lblStatusLine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lblStatusLine.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblStatusLine.Location = new System.Drawing.Point(24, 440);
      this.lblStatusLine.Name = "lblStatusLine";
      this.lblStatusLine.Size = new System.Drawing.Size(400, 16);
      this.lblStatusLine.TabIndex = 59;
      this.lblStatusLine.Text = "status line";
      // 
      // btnLoadIncFile
      // 
      this.btnLoadIncFile.Location = new System.Drawing.Point(8, 48);
      this.btnLoadIncFile.Name = "btnLoadIncFile";
      this.btnLoadIncFile.Size = new System.Drawing.Size(126, 23);
      this.btnLoadIncFile.TabIndex = 60;
      this.btnLoadIncFile.Text = "Load Inc File";
      this.btnLoadIncFile.UseVisualStyleBackColor = true;
      this.btnLoadIncFile.Click += new System.EventHandler(this.btnLoadIncFile_Click);
      // 
      // lblLoadedIncFile
      // 
      this.lblLoadedIncFile.Location = new System.Drawing.Point(16, 16);
      this.lblLoadedIncFile.Name = "lblLoadedIncFile";
      this.lblLoadedIncFile.Size = new System.Drawing.Size(336, 24);
      this.lblLoadedIncFile.TabIndex = 61;
      this.lblLoadedIncFile.Text = "----------";
      // 
      // grpInclinationFile
      // 
      this.grpInclinationFile.Controls.Add(this.label3);
      this.grpInclinationFile.Controls.Add(this.btnPlayIncFwd);
      this.grpInclinationFile.Controls.Add(this.btnPlayIncRev);
      this.grpInclinationFile.Controls.Add(this.btnLoadIncFile);
      this.grpInclinationFile.Controls.Add(this.lblLoadedIncFile);
      this.grpInclinationFile.Location = new System.Drawing.Point(4, 338);
      this.grpInclinationFile.Name = "grpInclinationFile";
      this.grpInclinationFile.Size = new System.Drawing.Size(364, 96);
      this.grpInclinationFile.TabIndex = 62;
      this.grpInclinationFile.TabStop = false;
      this.grpInclinationFile.Text = "Inclination file";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(8, 72);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(130, 13);
      this.label3.TabIndex = 64;
      this.label3.Text = "not finished; visible = false";
      // 
      // btnPlayIncFwd
      // 
      this.btnPlayIncFwd.Location = new System.Drawing.Point(200, 48);
      this.btnPlayIncFwd.Name = "btnPlayIncFwd";
      this.btnPlayIncFwd.Size = new System.Drawing.Size(64, 23);
      this.btnPlayIncFwd.TabIndex = 63;
      this.btnPlayIncFwd.Text = "Play >";
      this.btnPlayIncFwd.UseVisualStyleBackColor = true;
      // 
      // btnPlayIncRev
      // 
      this.btnPlayIncRev.Location = new System.Drawing.Point(136, 48);
      this.btnPlayIncRev.Name = "btnPlayIncRev";
      this.btnPlayIncRev.Size = new System.Drawing.Size(64, 23);
      this.btnPlayIncRev.TabIndex = 62;
      this.btnPlayIncRev.Text = "Play <";
      this.btnPlayIncRev.UseVisualStyleBackColor = true;
      // 
      // tabCamera
      // 
      this.tabCamera.Controls.Add(this.tabCameraPage1);
      this.tabCamera.Controls.Add(this.tabCameraPage2);
      this.tabCamera.Location = new System.Drawing.Point(816, 8);
      this.tabCamera.Name = "tabCamera";
      this.tabCamera.SelectedIndex = 0;
      this.tabCamera.Size = new System.Drawing.Size(392, 552);
      this.tabCamera.TabIndex = 67;
      // 
      // tabCameraPage1
      // 
      this.tabCameraPage1.BackColor = System.Drawing.SystemColors.Control;
      this.tabCameraPage1.Controls.Add(this.label14);
      this.tabCameraPage1.Controls.Add(this.lblCrawlerSpeed);
      this.tabCameraPage1.Controls.Add(this.chkLogCameraCrawlerCommands);
      this.tabCameraPage1.Controls.Add(this.label16);
      this.tabCameraPage1.Controls.Add(this.lblRotateSpeed);
      this.tabCameraPage1.Controls.Add(this.label13);
      this.tabCameraPage1.Controls.Add(this.lblPanTiltSpeed);
      this.tabCameraPage1.Controls.Add(this.label12);
      this.tabCameraPage1.Controls.Add(this.lblLight);
      this.tabCameraPage1.Controls.Add(this.label10);
      this.tabCameraPage1.Controls.Add(this.lblLaser);
      this.tabCameraPage1.Location = new System.Drawing.Point(4, 22);
      this.tabCameraPage1.Name = "tabCameraPage1";
      this.tabCameraPage1.Padding = new System.Windows.Forms.Padding(3);
      this.tabCameraPage1.Size = new System.Drawing.Size(384, 526);
      this.tabCameraPage1.TabIndex = 0;
      this.tabCameraPage1.Text = "1";
      // 
      // label14
      // 
      this.label14.AutoSize = true;
      this.label14.Location = new System.Drawing.Point(8, 88);
      this.label14.Name = "label14";
      this.label14.Size = new System.Drawing.Size(74, 13);
      this.label14.TabIndex = 79;
      this.label14.Text = "Crawler speed";
      // 
      // lblCrawlerSpeed
      // 
      this.lblCrawlerSpeed.AutoSize = true;
      this.lblCrawlerSpeed.Location = new System.Drawing.Point(96, 88);
      this.lblCrawlerSpeed.Name = "lblCrawlerSpeed";
      this.lblCrawlerSpeed.Size = new System.Drawing.Size(16, 13);
      this.lblCrawlerSpeed.TabIndex = 78;
      this.lblCrawlerSpeed.Text = "---";
      // 
      // chkLogCameraCrawlerCommands
      // 
      this.chkLogCameraCrawlerCommands.AutoSize = true;
      this.chkLogCameraCrawlerCommands.Location = new System.Drawing.Point(176, 8);
      this.chkLogCameraCrawlerCommands.Name = "chkLogCameraCrawlerCommands";
      this.chkLogCameraCrawlerCommands.Size = new System.Drawing.Size(177, 17);
      this.chkLogCameraCrawlerCommands.TabIndex = 77;
      this.chkLogCameraCrawlerCommands.Text = "log camera / crawler commands";
      this.chkLogCameraCrawlerCommands.UseVisualStyleBackColor = true;
      // 
      // label16
      // 
      this.label16.AutoSize = true;
      this.label16.Location = new System.Drawing.Point(8, 64);
      this.label16.Name = "label16";
      this.label16.Size = new System.Drawing.Size(71, 13);
      this.label16.TabIndex = 76;
      this.label16.Text = "Rotate speed";
      // 
      // lblRotateSpeed
      // 
      this.lblRotateSpeed.AutoSize = true;
      this.lblRotateSpeed.Location = new System.Drawing.Point(96, 64);
      this.lblRotateSpeed.Name = "lblRotateSpeed";
      this.lblRotateSpeed.Size = new System.Drawing.Size(16, 13);
      this.lblRotateSpeed.TabIndex = 75;
      this.lblRotateSpeed.Text = "---";
      // 
      // label13
      // 
      this.label13.AutoSize = true;
      this.label13.Location = new System.Drawing.Point(8, 48);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(77, 13);
      this.label13.TabIndex = 72;
      this.label13.Text = "Pan/Tilt speed";
      // 
      // lblPanTiltSpeed
      // 
      this.lblPanTiltSpeed.AutoSize = true;
      this.lblPanTiltSpeed.Location = new System.Drawing.Point(96, 48);
      this.lblPanTiltSpeed.Name = "lblPanTiltSpeed";
      this.lblPanTiltSpeed.Size = new System.Drawing.Size(16, 13);
      this.lblPanTiltSpeed.TabIndex = 71;
      this.lblPanTiltSpeed.Text = "---";
      // 
      // label12
      // 
      this.label12.AutoSize = true;
      this.label12.Location = new System.Drawing.Point(8, 24);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(30, 13);
      this.label12.TabIndex = 70;
      this.label12.Text = "Light";
      // 
      // lblLight
      // 
      this.lblLight.AutoSize = true;
      this.lblLight.Location = new System.Drawing.Point(96, 24);
      this.lblLight.Name = "lblLight";
      this.lblLight.Size = new System.Drawing.Size(16, 13);
      this.lblLight.TabIndex = 69;
      this.lblLight.Text = "---";
      // 
      // label10
      // 
      this.label10.AutoSize = true;
      this.label10.Location = new System.Drawing.Point(8, 8);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(33, 13);
      this.label10.TabIndex = 68;
      this.label10.Text = "Laser";
      // 
      // lblLaser
      // 
      this.lblLaser.AutoSize = true;
      this.lblLaser.Location = new System.Drawing.Point(96, 8);
      this.lblLaser.Name = "lblLaser";
      this.lblLaser.Size = new System.Drawing.Size(16, 13);
      this.lblLaser.TabIndex = 67;
      this.lblLaser.Text = "---";
      // 
      // tabCameraPage2
      // 
      this.tabCameraPage2.BackColor = System.Drawing.SystemColors.Control;
      this.tabCameraPage2.Controls.Add(this.grpInclinationFile);
      this.tabCameraPage2.Location = new System.Drawing.Point(4, 22);
      this.tabCameraPage2.Name = "tabCameraPage2";
      this.tabCameraPage2.Padding = new System.Windows.Forms.Padding(3);
      this.tabCameraPage2.Size = new System.Drawing.Size(384, 526);
      this.tabCameraPage2.TabIndex = 1;
      this.tabCameraPage2.Text = "2";
      // 
      // frmGenericOSD
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1207, 568);
      this.Controls.Add(this.tabCamera);
      this.Controls.Add(this.lblStatusLine);
      this.Controls.Add(this.grpValues);
      this.Controls.Add(this.grpDevice);
      this.Controls.Add(this.picRulerVer);
      this.Controls.Add(this.picRulerHor);
      this.Controls.Add(this.picOSDScreen);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.Name = "frmGenericOSD";
      this.Text = "OSD Simulator";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGenericOSD_FormClosing);
      this.Load += new System.EventHandler(this.Form1_Load);
      ((System.ComponentModel.ISupportInitialize)(this.picOSDScreen)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picRulerHor)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picRulerVer)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.trkInclinationL)).EndInit();
      this.grpDevice.ResumeLayout(false);
      this.grpDevice.PerformLayout();
      this.grpValues.ResumeLayout(false);
      this.grpValues.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numIncDecLateralDist)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numIncDecMainDist)).EndInit();
      this.tabControlActions.ResumeLayout(false);
      this.tabPageValues.ResumeLayout(false);
      this.tabPageValues.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trkPan)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.trkTemperature)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.trkRotation)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.trkPressure)).EndInit();
      this.tabPageOSD.ResumeLayout(false);
      this.tabPageOSD.PerformLayout();
      this.tabPageMeasurement.ResumeLayout(false);
      this.tabPageMeasurement.PerformLayout();
      this.tabPageOther.ResumeLayout(false);
      this.tabPageOther.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numSpeedLateralDistance)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numSpeedMainDistance)).EndInit();
      this.grpInclinationFile.ResumeLayout(false);
      this.grpInclinationFile.PerformLayout();
      this.tabCamera.ResumeLayout(false);
      this.tabCameraPage1.ResumeLayout(false);
      this.tabCameraPage1.PerformLayout();
      this.tabCameraPage2.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.PictureBox picOSDScreen;
    private System.Windows.Forms.Button btnCLS;
    private System.Windows.Forms.Button btnFillScreen1;
    private System.Windows.Forms.CheckBox chkAlignmentTest;
    private System.Windows.Forms.CheckBox chkTransparentBg;
    private System.Windows.Forms.PictureBox picRulerHor;
    private System.Windows.Forms.PictureBox picRulerVer;
    private System.Windows.Forms.Button btnStopCOM;
    private System.Windows.Forms.Button btnStartCOM;
    private System.Windows.Forms.Button btnOpenConfigFolder;
    private System.Windows.Forms.Button btnOpenAppFolder;
    private System.Windows.Forms.Label lblCOMPort;
    private System.Windows.Forms.ComboBox cboCOMPort;
    private System.Windows.Forms.Timer timer1;
    private System.Windows.Forms.CheckBox chkDistMainFWD;
    private System.Windows.Forms.CheckBox chkDistLatFWD;
    private System.Windows.Forms.TrackBar trkInclinationL;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.CheckBox chkBackgroundLog;
    private System.Windows.Forms.CheckBox chkSerialProtocol;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label lblTimeouts;
    private System.Windows.Forms.CheckBox chkDistMainREV;
    private System.Windows.Forms.CheckBox chkDistLatREV;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label lblDevice;
    private System.Windows.Forms.ComboBox cboSimulatedDevice;
    private System.Windows.Forms.GroupBox grpDevice;
    private System.Windows.Forms.GroupBox grpValues;
    private System.Windows.Forms.Label lblLateralDistanceValue;
    private System.Windows.Forms.Label lblMainDistanceValue;
    private System.Windows.Forms.Label lblInclinationLValue;
    private System.Windows.Forms.Label lblRotationValue;
    private System.Windows.Forms.TrackBar trkRotation;
    private System.Windows.Forms.Label lblPanTilt2;
    private System.Windows.Forms.Label lblPanValue;
    private System.Windows.Forms.TrackBar trkPan;
    private System.Windows.Forms.Label lblPanTilt1;
    private System.Windows.Forms.Label lblActivity;
    private System.Windows.Forms.Label lblStatusLine;
    private System.Windows.Forms.Button btnLoadIncFile;
    private System.Windows.Forms.Label lblLoadedIncFile;
    private System.Windows.Forms.GroupBox grpInclinationFile;
    private System.Windows.Forms.Button btnPlayIncFwd;
    private System.Windows.Forms.Button btnPlayIncRev;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label lblPressureValue;
    private System.Windows.Forms.TrackBar trkPressure;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label lblTemperatureValue;
    private System.Windows.Forms.TrackBar trkTemperature;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.CheckBox chkStayOnTop;
    private System.Windows.Forms.CheckBox chkNoScreen;
    private System.Windows.Forms.NumericUpDown numSpeedMainDistance;
    private System.Windows.Forms.NumericUpDown numSpeedLateralDistance;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Button btnResetLateralDistance;
    private System.Windows.Forms.Button btnResetMainDistance;
    private System.Windows.Forms.TabControl tabCamera;
    private System.Windows.Forms.TabPage tabCameraPage1;
    private System.Windows.Forms.TabPage tabCameraPage2;
    private System.Windows.Forms.CheckBox chkShowCameraCrawler;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Label lblLight;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label lblLaser;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.Label lblRotateSpeed;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.Label lblPanTiltSpeed;
    private System.Windows.Forms.CheckBox chkLogCameraCrawlerCommands;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.Label lblCrawlerSpeed;
    private System.Windows.Forms.CheckBox chkRotatePM370;
    private System.Windows.Forms.TabControl tabControlActions;
    private System.Windows.Forms.TabPage tabPageValues;
    private System.Windows.Forms.TabPage tabPageOSD;
    private System.Windows.Forms.TabPage tabPageMeasurement;
    private System.Windows.Forms.TabPage tabPageOther;
    private System.Windows.Forms.Button btnMeasurePic;
    private System.Windows.Forms.Button btnMeasureLaserDiameter;
    private System.Windows.Forms.Button btnMeasureSurfaceDefect;
    private System.Windows.Forms.Button btnMeasurePointwiseDiameter;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button btnMeasureProjectingDefect;
    private System.Windows.Forms.Button btnMeasureLaserDeformation;
    private System.Windows.Forms.Button btnMeasurePointwiseDeformation;
    private System.Windows.Forms.CheckBox chkAutoRotate;
    private System.Windows.Forms.CheckBox chkAutoPan;
    private System.Windows.Forms.NumericUpDown numIncDecMainDist;
    private System.Windows.Forms.NumericUpDown numIncDecLateralDist;
    private System.Windows.Forms.CheckBox chkDistanceCountersOnly;
  }
}
