namespace SolbeRex {
    partial class frmSolbeRex {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.btnStartServer = new System.Windows.Forms.Button();
            this.btnOpenConfigFolder = new System.Windows.Forms.Button();
            this.btnOpenAppFolder = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnConnect = new System.Windows.Forms.Button();
            this.lblDistMain = new System.Windows.Forms.Label();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.btnClearLog = new System.Windows.Forms.Button();
            this.btnPauseLog = new System.Windows.Forms.Button();
            this.lblInclinationL = new System.Windows.Forms.Label();
            this.lblReceivedMessages = new System.Windows.Forms.Label();
            this.btnSpeedTestGetValue = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkBackgroundTimer = new System.Windows.Forms.CheckBox();
            this.chkUpdateReceivedValues = new System.Windows.Forms.CheckBox();
            this.btnSpeedTestGetValueJSON = new System.Windows.Forms.Button();
            this.chkLogJSONreceived = new System.Windows.Forms.CheckBox();
            this.btnJsonTest2 = new System.Windows.Forms.Button();
            this.btnJsonTest = new System.Windows.Forms.Button();
            this.cboWrite = new System.Windows.Forms.ComboBox();
            this.grpJsonIF_b = new System.Windows.Forms.GroupBox();
            this.btnGetDeviceObjectsVirtual = new System.Windows.Forms.Button();
            this.btnGetSetConfigCommon = new System.Windows.Forms.Button();
            this.btnToggleObjectJSON = new System.Windows.Forms.Button();
            this.btnCloseServer = new System.Windows.Forms.Button();
            this.grpDialogs = new System.Windows.Forms.GroupBox();
            this.btnSelectDevicesJSON = new System.Windows.Forms.Button();
            this.btnSettingsJSON = new System.Windows.Forms.Button();
            this.btnSwitchObjectsJSON = new System.Windows.Forms.Button();
            this.btnSetDistanceJSON = new System.Windows.Forms.Button();
            this.btnOSDPanel = new System.Windows.Forms.Button();
            this.btnGetDeviceConfig = new System.Windows.Forms.Button();
            this.btnGetConfDevicesJSON = new System.Windows.Forms.Button();
            this.btnGetDeviceListJSON = new System.Windows.Forms.Button();
            this.btnTest2JSON = new System.Windows.Forms.Button();
            this.btnTest1JSON = new System.Windows.Forms.Button();
            this.btnDemoJSON = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cboDistanceUnit = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboInspectionObject = new System.Windows.Forms.ComboBox();
            this.btnAllValuesJSON = new System.Windows.Forms.Button();
            this.btnShutdownJSON = new System.Windows.Forms.Button();
            this.btnInitJSON = new System.Windows.Forms.Button();
            this.lblConnectionStatusJSON = new System.Windows.Forms.Label();
            this.btnFillScreenJson = new System.Windows.Forms.Button();
            this.btnExecuteWriteTextJson = new System.Windows.Forms.Button();
            this.btnExecuteCLSJson = new System.Windows.Forms.Button();
            this.btnCopyLog = new System.Windows.Forms.Button();
            this.txtReceiverPort = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnCheckServer = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.grpJsonIF_b.SuspendLayout();
            this.grpDialogs.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnStartServer
            // 
            this.btnStartServer.Location = new System.Drawing.Point(8, 352);
            this.btnStartServer.Name = "btnStartServer";
            this.btnStartServer.Size = new System.Drawing.Size(75, 23);
            this.btnStartServer.TabIndex = 0;
            this.btnStartServer.Text = "Start Server";
            this.btnStartServer.UseVisualStyleBackColor = true;
            this.btnStartServer.Click += new System.EventHandler(this.btnStartServer_Click);
            // 
            // btnOpenConfigFolder
            // 
            this.btnOpenConfigFolder.Location = new System.Drawing.Point(1072, 512);
            this.btnOpenConfigFolder.Name = "btnOpenConfigFolder";
            this.btnOpenConfigFolder.Size = new System.Drawing.Size(126, 23);
            this.btnOpenConfigFolder.TabIndex = 27;
            this.btnOpenConfigFolder.Text = "Open Config Folder";
            this.btnOpenConfigFolder.UseVisualStyleBackColor = true;
            this.btnOpenConfigFolder.Click += new System.EventHandler(this.btnOpenConfigFolder_Click);
            // 
            // btnOpenAppFolder
            // 
            this.btnOpenAppFolder.Location = new System.Drawing.Point(1072, 536);
            this.btnOpenAppFolder.Name = "btnOpenAppFolder";
            this.btnOpenAppFolder.Size = new System.Drawing.Size(126, 23);
            this.btnOpenAppFolder.TabIndex = 28;
            this.btnOpenAppFolder.Text = "Open App Folder";
            this.btnOpenAppFolder.UseVisualStyleBackColor = true;
            this.btnOpenAppFolder.Click += new System.EventHandler(this.btnOpenAppFolder_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(8, 8);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(75, 23);
            this.btnConnect.TabIndex = 34;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // lblDistMain
            // 
            this.lblDistMain.Location = new System.Drawing.Point(8, 384);
            this.lblDistMain.Name = "lblDistMain";
            this.lblDistMain.Size = new System.Drawing.Size(104, 16);
            this.lblDistMain.TabIndex = 57;
            this.lblDistMain.Text = "-----------";
            // 
            // txtLog
            // 
            this.txtLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLog.Location = new System.Drawing.Point(488, 8);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(712, 304);
            this.txtLog.TabIndex = 58;
            // 
            // btnClearLog
            // 
            this.btnClearLog.Location = new System.Drawing.Point(1120, 320);
            this.btnClearLog.Name = "btnClearLog";
            this.btnClearLog.Size = new System.Drawing.Size(75, 23);
            this.btnClearLog.TabIndex = 59;
            this.btnClearLog.Text = "CLS";
            this.btnClearLog.UseVisualStyleBackColor = true;
            this.btnClearLog.Click += new System.EventHandler(this.btnClearLog_Click);
            // 
            // btnPauseLog
            // 
            this.btnPauseLog.Location = new System.Drawing.Point(1040, 320);
            this.btnPauseLog.Name = "btnPauseLog";
            this.btnPauseLog.Size = new System.Drawing.Size(75, 23);
            this.btnPauseLog.TabIndex = 60;
            this.btnPauseLog.Text = "Pause";
            this.btnPauseLog.UseVisualStyleBackColor = true;
            this.btnPauseLog.Click += new System.EventHandler(this.btnPauseLog_Click);
            // 
            // lblInclinationL
            // 
            this.lblInclinationL.Location = new System.Drawing.Point(112, 384);
            this.lblInclinationL.Name = "lblInclinationL";
            this.lblInclinationL.Size = new System.Drawing.Size(104, 16);
            this.lblInclinationL.TabIndex = 64;
            this.lblInclinationL.Text = "-----------";
            // 
            // lblReceivedMessages
            // 
            this.lblReceivedMessages.Location = new System.Drawing.Point(344, 8);
            this.lblReceivedMessages.Name = "lblReceivedMessages";
            this.lblReceivedMessages.Size = new System.Drawing.Size(40, 16);
            this.lblReceivedMessages.TabIndex = 65;
            this.lblReceivedMessages.Text = "-----------";
            // 
            // btnSpeedTestGetValue
            // 
            this.btnSpeedTestGetValue.Location = new System.Drawing.Point(8, 16);
            this.btnSpeedTestGetValue.Name = "btnSpeedTestGetValue";
            this.btnSpeedTestGetValue.Size = new System.Drawing.Size(152, 23);
            this.btnSpeedTestGetValue.TabIndex = 68;
            this.btnSpeedTestGetValue.Text = "Get Value Speed bin";
            this.btnSpeedTestGetValue.UseVisualStyleBackColor = true;
            this.btnSpeedTestGetValue.Click += new System.EventHandler(this.btnSpeedTestGetValueBin_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkBackgroundTimer);
            this.groupBox1.Controls.Add(this.chkUpdateReceivedValues);
            this.groupBox1.Controls.Add(this.btnSpeedTestGetValueJSON);
            this.groupBox1.Controls.Add(this.chkLogJSONreceived);
            this.groupBox1.Controls.Add(this.btnJsonTest2);
            this.groupBox1.Controls.Add(this.btnJsonTest);
            this.groupBox1.Controls.Add(this.btnSpeedTestGetValue);
            this.groupBox1.Location = new System.Drawing.Point(496, 432);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(344, 128);
            this.groupBox1.TabIndex = 69;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Testing";
            // 
            // chkBackgroundTimer
            // 
            this.chkBackgroundTimer.AutoSize = true;
            this.chkBackgroundTimer.Location = new System.Drawing.Point(8, 104);
            this.chkBackgroundTimer.Name = "chkBackgroundTimer";
            this.chkBackgroundTimer.Size = new System.Drawing.Size(109, 17);
            this.chkBackgroundTimer.TabIndex = 74;
            this.chkBackgroundTimer.Text = "Background timer";
            this.chkBackgroundTimer.UseVisualStyleBackColor = true;
            // 
            // chkUpdateReceivedValues
            // 
            this.chkUpdateReceivedValues.AutoSize = true;
            this.chkUpdateReceivedValues.Checked = true;
            this.chkUpdateReceivedValues.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUpdateReceivedValues.Location = new System.Drawing.Point(8, 88);
            this.chkUpdateReceivedValues.Name = "chkUpdateReceivedValues";
            this.chkUpdateReceivedValues.Size = new System.Drawing.Size(139, 17);
            this.chkUpdateReceivedValues.TabIndex = 73;
            this.chkUpdateReceivedValues.Text = "Update received values";
            this.chkUpdateReceivedValues.UseVisualStyleBackColor = true;
            // 
            // btnSpeedTestGetValueJSON
            // 
            this.btnSpeedTestGetValueJSON.Location = new System.Drawing.Point(168, 16);
            this.btnSpeedTestGetValueJSON.Name = "btnSpeedTestGetValueJSON";
            this.btnSpeedTestGetValueJSON.Size = new System.Drawing.Size(152, 23);
            this.btnSpeedTestGetValueJSON.TabIndex = 72;
            this.btnSpeedTestGetValueJSON.Text = "Get Value Speed JSON";
            this.btnSpeedTestGetValueJSON.UseVisualStyleBackColor = true;
            this.btnSpeedTestGetValueJSON.Click += new System.EventHandler(this.btnSpeedTestGetValueJSON_Click);
            // 
            // chkLogJSONreceived
            // 
            this.chkLogJSONreceived.AutoSize = true;
            this.chkLogJSONreceived.Checked = true;
            this.chkLogJSONreceived.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLogJSONreceived.Location = new System.Drawing.Point(8, 72);
            this.chkLogJSONreceived.Name = "chkLogJSONreceived";
            this.chkLogJSONreceived.Size = new System.Drawing.Size(119, 17);
            this.chkLogJSONreceived.TabIndex = 71;
            this.chkLogJSONreceived.Text = "Log JSON received";
            this.chkLogJSONreceived.UseVisualStyleBackColor = true;
            // 
            // btnJsonTest2
            // 
            this.btnJsonTest2.Location = new System.Drawing.Point(168, 40);
            this.btnJsonTest2.Name = "btnJsonTest2";
            this.btnJsonTest2.Size = new System.Drawing.Size(152, 23);
            this.btnJsonTest2.TabIndex = 70;
            this.btnJsonTest2.Text = "JSON GetValue(IncL)";
            this.btnJsonTest2.UseVisualStyleBackColor = true;
            this.btnJsonTest2.Click += new System.EventHandler(this.btnJsonTest2_Click);
            // 
            // btnJsonTest
            // 
            this.btnJsonTest.Location = new System.Drawing.Point(8, 40);
            this.btnJsonTest.Name = "btnJsonTest";
            this.btnJsonTest.Size = new System.Drawing.Size(152, 23);
            this.btnJsonTest.TabIndex = 69;
            this.btnJsonTest.Text = "JSON GetValue(DistMain)";
            this.btnJsonTest.UseVisualStyleBackColor = true;
            this.btnJsonTest.Click += new System.EventHandler(this.btnJsonTest_Click);
            // 
            // cboWrite
            // 
            this.cboWrite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboWrite.FormattingEnabled = true;
            this.cboWrite.Items.AddRange(new object[] {
            "German: abcdeÄÖÜäöüß€",
            "French1: ÀàÂâÆæÇçÈèÉéÊêËë",
            "French2: ÎîÏïÔôŒœÙùÛûŸÿ»«",
            "Italian: ÀàÈèÉéÌìÍíÏïÒòÓóÙùÚú",
            "Danish: ÆæØøÅå",
            "Spanish: ÁáçÉéÍíÑñÓóÚúüªº¡¿",
            "Swedish: åäöÅÄÖ",
            "Icelandic: ÁáÐðÉéÍíÓóÚúÝýÞþÆæÖö",
            "Finnish: ÄäÖöÅåŠšŽž",
            "Latvian: ĀāČčĒēĢģĪīĶķĻļŅņŌōŖŗŠšŪūŽž",
            "",
            "Czech: ÁČĎÉĚÍŇÓŘŠŤÚŮÝŽ áčďéěíňóřšťúůýž",
            "Albanian: ÇçËë",
            "Croatian: ĆćČčĐđŠšŽž",
            "Hungarian: ÁáÉéÍíÓóÖöŐőÚúÜüŰű",
            "Polish: ĄąĆćĘęŁłŃńÓóŚśŹźŻż",
            "Romanian: ÂâĂăÎîŞşŢţ",
            "Slovenian: ČčŠšŽž",
            "Slovak: ÁáÄäČčĎďÉéÍíĹĺĽľŇňÓóÔôŔŕŠšŤťÚúÝýŽž",
            "",
            "Estonian: ÄäČčÕõÖöŠšÜüŽž",
            "Liturgical: ąĄĘėĖęįĮŲūŪų",
            "Greek1: ΑαΒβΓγΔδΕεΖζΗηΘθΙιΚκΛλΜμ",
            "Greek2: ΝνΞξΟοΠπΡρΣσΤτΥυΦφΧχΨψΩω",
            "Russian1: АаБбВвГгДдёЁЕеЖжЗзИиЙйКк",
            "Russian2: ЛлМмНнОоПпрРсСтТуУФфХх",
            "Russian3: ЦцчЧшШщЩЪъЫыЬьэЭюЮяЯ",
            "Japanese: --- せっかくの申し出ではあったが遠慮した。---",
            "Thai: --- สะดวก ง่ายดาย กับอินเทอร์เน็ตเช็คอิน ---",
            "CP1252-1: ÀàÁáÂâÃãÄäÅåÆæÇçÈèÉéÊêËëÌìÍíÎîÏï",
            "CP1252-2: ÐðÑñÒòÓóÔôÕõÖöØøÙùÚúÛûÜüÝýÞþßÿ",
            "CP1250-1: €ŠŚŤŽŹšśťžźŁĄŞŻµąşŸĽżŔÁÂĂÄĹĆÇČÉĘËĚ",
            "CP1250-2: ÍÎĎĐŃŇÓÔŐÖŘŮÚŰÜÝŢßŕáâăäĺćçčéęëěíî",
            "CP1250-3: ďđńňóôőöřůúűüýţ",
            "",
            "ASCII:  !\"#$%&\'()*+,-./",
            "ASCII: 0123456789:;<=>?",
            "ASCII: @ABCDEFGHIJKLMNO",
            "ASCII: PQRSTUVWXYZ[\\]^_",
            "ASCII: `abcdefghijklmno",
            "ASCII: pqrstuvwxyz{|}~."});
            this.cboWrite.Location = new System.Drawing.Point(88, 96);
            this.cboWrite.Name = "cboWrite";
            this.cboWrite.Size = new System.Drawing.Size(144, 21);
            this.cboWrite.TabIndex = 68;
            // 
            // grpJsonIF_b
            // 
            this.grpJsonIF_b.Controls.Add(this.btnCheckServer);
            this.grpJsonIF_b.Controls.Add(this.btnGetDeviceObjectsVirtual);
            this.grpJsonIF_b.Controls.Add(this.btnGetSetConfigCommon);
            this.grpJsonIF_b.Controls.Add(this.btnToggleObjectJSON);
            this.grpJsonIF_b.Controls.Add(this.btnCloseServer);
            this.grpJsonIF_b.Controls.Add(this.grpDialogs);
            this.grpJsonIF_b.Controls.Add(this.lblInclinationL);
            this.grpJsonIF_b.Controls.Add(this.btnGetDeviceConfig);
            this.grpJsonIF_b.Controls.Add(this.cboWrite);
            this.grpJsonIF_b.Controls.Add(this.lblDistMain);
            this.grpJsonIF_b.Controls.Add(this.btnGetConfDevicesJSON);
            this.grpJsonIF_b.Controls.Add(this.btnGetDeviceListJSON);
            this.grpJsonIF_b.Controls.Add(this.btnTest2JSON);
            this.grpJsonIF_b.Controls.Add(this.btnTest1JSON);
            this.grpJsonIF_b.Controls.Add(this.btnDemoJSON);
            this.grpJsonIF_b.Controls.Add(this.label2);
            this.grpJsonIF_b.Controls.Add(this.btnStartServer);
            this.grpJsonIF_b.Controls.Add(this.cboDistanceUnit);
            this.grpJsonIF_b.Controls.Add(this.label1);
            this.grpJsonIF_b.Controls.Add(this.cboInspectionObject);
            this.grpJsonIF_b.Controls.Add(this.btnAllValuesJSON);
            this.grpJsonIF_b.Controls.Add(this.btnShutdownJSON);
            this.grpJsonIF_b.Controls.Add(this.btnInitJSON);
            this.grpJsonIF_b.Controls.Add(this.lblConnectionStatusJSON);
            this.grpJsonIF_b.Controls.Add(this.btnFillScreenJson);
            this.grpJsonIF_b.Controls.Add(this.btnExecuteWriteTextJson);
            this.grpJsonIF_b.Controls.Add(this.btnExecuteCLSJson);
            this.grpJsonIF_b.Location = new System.Drawing.Point(8, 40);
            this.grpJsonIF_b.Name = "grpJsonIF_b";
            this.grpJsonIF_b.Size = new System.Drawing.Size(472, 520);
            this.grpJsonIF_b.TabIndex = 71;
            this.grpJsonIF_b.TabStop = false;
            this.grpJsonIF_b.Text = "JSON interface";
            // 
            // btnGetDeviceObjectsVirtual
            // 
            this.btnGetDeviceObjectsVirtual.Location = new System.Drawing.Point(8, 256);
            this.btnGetDeviceObjectsVirtual.Name = "btnGetDeviceObjectsVirtual";
            this.btnGetDeviceObjectsVirtual.Size = new System.Drawing.Size(152, 23);
            this.btnGetDeviceObjectsVirtual.TabIndex = 92;
            this.btnGetDeviceObjectsVirtual.Text = "Get device Objects Virtual";
            this.btnGetDeviceObjectsVirtual.UseVisualStyleBackColor = true;
            this.btnGetDeviceObjectsVirtual.Click += new System.EventHandler(this.btnGetDeviceObjectsVirtual_Click);
            // 
            // btnGetSetConfigCommon
            // 
            this.btnGetSetConfigCommon.Location = new System.Drawing.Point(8, 304);
            this.btnGetSetConfigCommon.Name = "btnGetSetConfigCommon";
            this.btnGetSetConfigCommon.Size = new System.Drawing.Size(152, 23);
            this.btnGetSetConfigCommon.TabIndex = 91;
            this.btnGetSetConfigCommon.Text = "get set config common";
            this.btnGetSetConfigCommon.UseVisualStyleBackColor = true;
            this.btnGetSetConfigCommon.Click += new System.EventHandler(this.btnGetSetConfigCommon_Click);
            // 
            // btnToggleObjectJSON
            // 
            this.btnToggleObjectJSON.Location = new System.Drawing.Point(360, 352);
            this.btnToggleObjectJSON.Name = "btnToggleObjectJSON";
            this.btnToggleObjectJSON.Size = new System.Drawing.Size(104, 23);
            this.btnToggleObjectJSON.TabIndex = 90;
            this.btnToggleObjectJSON.Text = "Toggle object";
            this.btnToggleObjectJSON.UseVisualStyleBackColor = true;
            this.btnToggleObjectJSON.Click += new System.EventHandler(this.btnToggleObjectJSON_Click);
            // 
            // btnCloseServer
            // 
            this.btnCloseServer.Location = new System.Drawing.Point(88, 352);
            this.btnCloseServer.Name = "btnCloseServer";
            this.btnCloseServer.Size = new System.Drawing.Size(88, 23);
            this.btnCloseServer.TabIndex = 87;
            this.btnCloseServer.Text = "Close server";
            this.btnCloseServer.UseVisualStyleBackColor = true;
            this.btnCloseServer.Click += new System.EventHandler(this.btnCloseServer_Click);
            // 
            // grpDialogs
            // 
            this.grpDialogs.Controls.Add(this.btnSelectDevicesJSON);
            this.grpDialogs.Controls.Add(this.btnSettingsJSON);
            this.grpDialogs.Controls.Add(this.btnSwitchObjectsJSON);
            this.grpDialogs.Controls.Add(this.btnSetDistanceJSON);
            this.grpDialogs.Controls.Add(this.btnOSDPanel);
            this.grpDialogs.Location = new System.Drawing.Point(240, 128);
            this.grpDialogs.Name = "grpDialogs";
            this.grpDialogs.Size = new System.Drawing.Size(136, 144);
            this.grpDialogs.TabIndex = 86;
            this.grpDialogs.TabStop = false;
            this.grpDialogs.Text = "ValvaRiaCOMM Dialogs";
            // 
            // btnSelectDevicesJSON
            // 
            this.btnSelectDevicesJSON.Location = new System.Drawing.Point(8, 16);
            this.btnSelectDevicesJSON.Name = "btnSelectDevicesJSON";
            this.btnSelectDevicesJSON.Size = new System.Drawing.Size(96, 23);
            this.btnSelectDevicesJSON.TabIndex = 70;
            this.btnSelectDevicesJSON.Text = "Select Devices";
            this.btnSelectDevicesJSON.UseVisualStyleBackColor = true;
            this.btnSelectDevicesJSON.Click += new System.EventHandler(this.btnSelectDevicesJSON_Click);
            // 
            // btnSettingsJSON
            // 
            this.btnSettingsJSON.Location = new System.Drawing.Point(8, 40);
            this.btnSettingsJSON.Name = "btnSettingsJSON";
            this.btnSettingsJSON.Size = new System.Drawing.Size(97, 23);
            this.btnSettingsJSON.TabIndex = 71;
            this.btnSettingsJSON.Text = "OSD Settings";
            this.btnSettingsJSON.UseVisualStyleBackColor = true;
            this.btnSettingsJSON.Click += new System.EventHandler(this.btnSettingsJSON_Click);
            // 
            // btnSwitchObjectsJSON
            // 
            this.btnSwitchObjectsJSON.Location = new System.Drawing.Point(8, 64);
            this.btnSwitchObjectsJSON.Name = "btnSwitchObjectsJSON";
            this.btnSwitchObjectsJSON.Size = new System.Drawing.Size(97, 23);
            this.btnSwitchObjectsJSON.TabIndex = 77;
            this.btnSwitchObjectsJSON.Text = "Switch objects";
            this.btnSwitchObjectsJSON.UseVisualStyleBackColor = true;
            this.btnSwitchObjectsJSON.Click += new System.EventHandler(this.btnSwitchObjectsJSON_Click);
            // 
            // btnSetDistanceJSON
            // 
            this.btnSetDistanceJSON.Location = new System.Drawing.Point(8, 88);
            this.btnSetDistanceJSON.Name = "btnSetDistanceJSON";
            this.btnSetDistanceJSON.Size = new System.Drawing.Size(97, 23);
            this.btnSetDistanceJSON.TabIndex = 79;
            this.btnSetDistanceJSON.Text = "Set distance";
            this.btnSetDistanceJSON.UseVisualStyleBackColor = true;
            this.btnSetDistanceJSON.Click += new System.EventHandler(this.btnSetDistanceJSON_Click);
            // 
            // btnOSDPanel
            // 
            this.btnOSDPanel.Location = new System.Drawing.Point(8, 112);
            this.btnOSDPanel.Name = "btnOSDPanel";
            this.btnOSDPanel.Size = new System.Drawing.Size(96, 23);
            this.btnOSDPanel.TabIndex = 80;
            this.btnOSDPanel.Text = "OSD Panel";
            this.btnOSDPanel.UseVisualStyleBackColor = true;
            this.btnOSDPanel.Click += new System.EventHandler(this.btnOSDPanel_Click);
            // 
            // btnGetDeviceConfig
            // 
            this.btnGetDeviceConfig.Location = new System.Drawing.Point(8, 232);
            this.btnGetDeviceConfig.Name = "btnGetDeviceConfig";
            this.btnGetDeviceConfig.Size = new System.Drawing.Size(152, 23);
            this.btnGetDeviceConfig.TabIndex = 85;
            this.btnGetDeviceConfig.Text = "Get device config Virtual";
            this.btnGetDeviceConfig.UseVisualStyleBackColor = true;
            this.btnGetDeviceConfig.Click += new System.EventHandler(this.btnGetDeviceConfig_Click);
            // 
            // btnGetConfDevicesJSON
            // 
            this.btnGetConfDevicesJSON.Location = new System.Drawing.Point(8, 208);
            this.btnGetConfDevicesJSON.Name = "btnGetConfDevicesJSON";
            this.btnGetConfDevicesJSON.Size = new System.Drawing.Size(104, 23);
            this.btnGetConfDevicesJSON.TabIndex = 84;
            this.btnGetConfDevicesJSON.Text = "Get conf. devices";
            this.btnGetConfDevicesJSON.UseVisualStyleBackColor = true;
            this.btnGetConfDevicesJSON.Click += new System.EventHandler(this.btnGetConfDevicesJSON_Click);
            // 
            // btnGetDeviceListJSON
            // 
            this.btnGetDeviceListJSON.Location = new System.Drawing.Point(8, 184);
            this.btnGetDeviceListJSON.Name = "btnGetDeviceListJSON";
            this.btnGetDeviceListJSON.Size = new System.Drawing.Size(104, 23);
            this.btnGetDeviceListJSON.TabIndex = 83;
            this.btnGetDeviceListJSON.Text = "Get device list";
            this.btnGetDeviceListJSON.UseVisualStyleBackColor = true;
            this.btnGetDeviceListJSON.Click += new System.EventHandler(this.btnGetDeviceListJSON_Click);
            // 
            // btnTest2JSON
            // 
            this.btnTest2JSON.Location = new System.Drawing.Point(392, 312);
            this.btnTest2JSON.Name = "btnTest2JSON";
            this.btnTest2JSON.Size = new System.Drawing.Size(75, 23);
            this.btnTest2JSON.TabIndex = 82;
            this.btnTest2JSON.Text = "Test2";
            this.btnTest2JSON.UseVisualStyleBackColor = true;
            this.btnTest2JSON.Click += new System.EventHandler(this.btnTest2JSON_Click);
            // 
            // btnTest1JSON
            // 
            this.btnTest1JSON.Location = new System.Drawing.Point(392, 288);
            this.btnTest1JSON.Name = "btnTest1JSON";
            this.btnTest1JSON.Size = new System.Drawing.Size(75, 23);
            this.btnTest1JSON.TabIndex = 81;
            this.btnTest1JSON.Text = "Test1";
            this.btnTest1JSON.UseVisualStyleBackColor = true;
            this.btnTest1JSON.Click += new System.EventHandler(this.btnTest1JSON_Click);
            // 
            // btnDemoJSON
            // 
            this.btnDemoJSON.Location = new System.Drawing.Point(248, 16);
            this.btnDemoJSON.Name = "btnDemoJSON";
            this.btnDemoJSON.Size = new System.Drawing.Size(88, 23);
            this.btnDemoJSON.TabIndex = 78;
            this.btnDemoJSON.Text = "demo";
            this.btnDemoJSON.UseVisualStyleBackColor = true;
            this.btnDemoJSON.Click += new System.EventHandler(this.btnDemoJSON_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(248, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 16);
            this.label2.TabIndex = 76;
            this.label2.Text = "Distance unit";
            // 
            // cboDistanceUnit
            // 
            this.cboDistanceUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDistanceUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboDistanceUnit.FormattingEnabled = true;
            this.cboDistanceUnit.Items.AddRange(new object[] {
            "meter",
            "feet"});
            this.cboDistanceUnit.Location = new System.Drawing.Point(248, 96);
            this.cboDistanceUnit.Name = "cboDistanceUnit";
            this.cboDistanceUnit.Size = new System.Drawing.Size(88, 21);
            this.cboDistanceUnit.TabIndex = 75;
            this.cboDistanceUnit.SelectedIndexChanged += new System.EventHandler(this.cboDistanceUnit_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(248, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 16);
            this.label1.TabIndex = 74;
            this.label1.Text = "Inspection object";
            // 
            // cboInspectionObject
            // 
            this.cboInspectionObject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInspectionObject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboInspectionObject.FormattingEnabled = true;
            this.cboInspectionObject.Items.AddRange(new object[] {
            "Section",
            "Lateral",
            "Manhole"});
            this.cboInspectionObject.Location = new System.Drawing.Point(248, 56);
            this.cboInspectionObject.Name = "cboInspectionObject";
            this.cboInspectionObject.Size = new System.Drawing.Size(88, 21);
            this.cboInspectionObject.TabIndex = 73;
            this.cboInspectionObject.SelectedIndexChanged += new System.EventHandler(this.cboInspectionObject_SelectedIndexChanged);
            // 
            // btnAllValuesJSON
            // 
            this.btnAllValuesJSON.Location = new System.Drawing.Point(8, 144);
            this.btnAllValuesJSON.Name = "btnAllValuesJSON";
            this.btnAllValuesJSON.Size = new System.Drawing.Size(75, 23);
            this.btnAllValuesJSON.TabIndex = 72;
            this.btnAllValuesJSON.Text = "All values";
            this.btnAllValuesJSON.UseVisualStyleBackColor = true;
            this.btnAllValuesJSON.Click += new System.EventHandler(this.btnAllValuesJSON_Click);
            // 
            // btnShutdownJSON
            // 
            this.btnShutdownJSON.Location = new System.Drawing.Point(8, 40);
            this.btnShutdownJSON.Name = "btnShutdownJSON";
            this.btnShutdownJSON.Size = new System.Drawing.Size(75, 23);
            this.btnShutdownJSON.TabIndex = 69;
            this.btnShutdownJSON.Text = "Shutdown";
            this.btnShutdownJSON.UseVisualStyleBackColor = true;
            this.btnShutdownJSON.Click += new System.EventHandler(this.btnShutdownJSON_Click);
            // 
            // btnInitJSON
            // 
            this.btnInitJSON.Location = new System.Drawing.Point(8, 16);
            this.btnInitJSON.Name = "btnInitJSON";
            this.btnInitJSON.Size = new System.Drawing.Size(75, 23);
            this.btnInitJSON.TabIndex = 68;
            this.btnInitJSON.Text = "Init";
            this.btnInitJSON.UseVisualStyleBackColor = true;
            this.btnInitJSON.Click += new System.EventHandler(this.btnInitJSON_Click);
            // 
            // lblConnectionStatusJSON
            // 
            this.lblConnectionStatusJSON.Location = new System.Drawing.Point(88, 16);
            this.lblConnectionStatusJSON.Name = "lblConnectionStatusJSON";
            this.lblConnectionStatusJSON.Size = new System.Drawing.Size(16, 16);
            this.lblConnectionStatusJSON.TabIndex = 67;
            this.lblConnectionStatusJSON.Text = "--";
            // 
            // btnFillScreenJson
            // 
            this.btnFillScreenJson.Location = new System.Drawing.Point(8, 120);
            this.btnFillScreenJson.Name = "btnFillScreenJson";
            this.btnFillScreenJson.Size = new System.Drawing.Size(75, 23);
            this.btnFillScreenJson.TabIndex = 64;
            this.btnFillScreenJson.Text = "Fill screen";
            this.btnFillScreenJson.UseVisualStyleBackColor = true;
            this.btnFillScreenJson.Click += new System.EventHandler(this.btnFillScreenJson_Click);
            // 
            // btnExecuteWriteTextJson
            // 
            this.btnExecuteWriteTextJson.Location = new System.Drawing.Point(8, 96);
            this.btnExecuteWriteTextJson.Name = "btnExecuteWriteTextJson";
            this.btnExecuteWriteTextJson.Size = new System.Drawing.Size(75, 23);
            this.btnExecuteWriteTextJson.TabIndex = 63;
            this.btnExecuteWriteTextJson.Text = "Write text";
            this.btnExecuteWriteTextJson.UseVisualStyleBackColor = true;
            this.btnExecuteWriteTextJson.Click += new System.EventHandler(this.btnExecuteWriteTextJson_Click);
            // 
            // btnExecuteCLSJson
            // 
            this.btnExecuteCLSJson.Location = new System.Drawing.Point(8, 72);
            this.btnExecuteCLSJson.Name = "btnExecuteCLSJson";
            this.btnExecuteCLSJson.Size = new System.Drawing.Size(75, 23);
            this.btnExecuteCLSJson.TabIndex = 62;
            this.btnExecuteCLSJson.Text = "CLS";
            this.btnExecuteCLSJson.UseVisualStyleBackColor = true;
            this.btnExecuteCLSJson.Click += new System.EventHandler(this.btnExecuteCLSJson_Click);
            // 
            // btnCopyLog
            // 
            this.btnCopyLog.Location = new System.Drawing.Point(960, 320);
            this.btnCopyLog.Name = "btnCopyLog";
            this.btnCopyLog.Size = new System.Drawing.Size(75, 23);
            this.btnCopyLog.TabIndex = 72;
            this.btnCopyLog.Text = "Copy";
            this.btnCopyLog.UseVisualStyleBackColor = true;
            this.btnCopyLog.Click += new System.EventHandler(this.btnCopyLog_Click);
            // 
            // txtReceiverPort
            // 
            this.txtReceiverPort.Location = new System.Drawing.Point(160, 8);
            this.txtReceiverPort.Name = "txtReceiverPort";
            this.txtReceiverPort.Size = new System.Drawing.Size(48, 20);
            this.txtReceiverPort.TabIndex = 73;
            this.txtReceiverPort.Text = "1234";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(88, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 16);
            this.label3.TabIndex = 74;
            this.label3.Text = "receiver port";
            // 
            // btnCheckServer
            // 
            this.btnCheckServer.Location = new System.Drawing.Point(184, 352);
            this.btnCheckServer.Name = "btnCheckServer";
            this.btnCheckServer.Size = new System.Drawing.Size(80, 23);
            this.btnCheckServer.TabIndex = 93;
            this.btnCheckServer.Text = "Check Server";
            this.btnCheckServer.UseVisualStyleBackColor = true;
            this.btnCheckServer.Click += new System.EventHandler(this.btnCheckServer_Click);
            // 
            // frmSolbeRex
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1206, 570);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtReceiverPort);
            this.Controls.Add(this.btnCopyLog);
            this.Controls.Add(this.grpJsonIF_b);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblReceivedMessages);
            this.Controls.Add(this.btnPauseLog);
            this.Controls.Add(this.btnClearLog);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.btnOpenConfigFolder);
            this.Controls.Add(this.btnOpenAppFolder);
            this.Name = "frmSolbeRex";
            this.Text = CLASS_NAME;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSolbeRex_FormClosing);
            this.Load += new System.EventHandler(this.frmSolbeRex_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpJsonIF_b.ResumeLayout(false);
            this.grpDialogs.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Button btnStartServer;
        private System.Windows.Forms.Button btnOpenConfigFolder;
        private System.Windows.Forms.Button btnOpenAppFolder;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Label lblDistMain;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Button btnClearLog;
        private System.Windows.Forms.Button btnPauseLog;
        private System.Windows.Forms.Label lblInclinationL;
        private System.Windows.Forms.Label lblReceivedMessages;
        private System.Windows.Forms.Button btnSpeedTestGetValue;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnJsonTest;
        private System.Windows.Forms.Button btnJsonTest2;
        private System.Windows.Forms.CheckBox chkLogJSONreceived;
        private System.Windows.Forms.Button btnSpeedTestGetValueJSON;
        private System.Windows.Forms.CheckBox chkUpdateReceivedValues;
        private System.Windows.Forms.CheckBox chkBackgroundTimer;
        private System.Windows.Forms.GroupBox grpJsonIF_b;
        private System.Windows.Forms.Button btnExecuteCLSJson;
        private System.Windows.Forms.ComboBox cboWrite;
        private System.Windows.Forms.Button btnExecuteWriteTextJson;
        private System.Windows.Forms.Button btnFillScreenJson;
        private System.Windows.Forms.Label lblConnectionStatusJSON;
        private System.Windows.Forms.Button btnInitJSON;
        private System.Windows.Forms.Button btnShutdownJSON;
        private System.Windows.Forms.Button btnSelectDevicesJSON;
        private System.Windows.Forms.Button btnSettingsJSON;
        private System.Windows.Forms.Button btnAllValuesJSON;
        private System.Windows.Forms.ComboBox cboInspectionObject;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboDistanceUnit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSwitchObjectsJSON;
        private System.Windows.Forms.Button btnDemoJSON;
        private System.Windows.Forms.Button btnSetDistanceJSON;
        private System.Windows.Forms.Button btnOSDPanel;
        private System.Windows.Forms.Button btnTest1JSON;
        private System.Windows.Forms.Button btnTest2JSON;
        private System.Windows.Forms.Button btnGetDeviceListJSON;
        private System.Windows.Forms.Button btnGetConfDevicesJSON;
        private System.Windows.Forms.Button btnCopyLog;
        private System.Windows.Forms.Button btnGetDeviceConfig;
        private System.Windows.Forms.GroupBox grpDialogs;
        private System.Windows.Forms.TextBox txtReceiverPort;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnCloseServer;
        private System.Windows.Forms.Button btnToggleObjectJSON;
        private System.Windows.Forms.Button btnGetSetConfigCommon;
        private System.Windows.Forms.Button btnGetDeviceObjectsVirtual;
        private System.Windows.Forms.Button btnCheckServer;
    }
}
