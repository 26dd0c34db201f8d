namespace TORLATIX.Core
{
    partial class dlgLogSettings
    {
        /// <summary>
        /// Required designer variable
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"> true if managed resources should be disposed; otherwise, false </param>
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
        /// Required method for Designer support - do not modify the contents of this method
        /// with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.expertModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabCommonSettings = new System.Windows.Forms.TabPage();
            this.grpCommon = new System.Windows.Forms.GroupBox();
            this.chkActivateDebugLogSettings = new System.Windows.Forms.CheckBox();
            this.chkLogToFile = new System.Windows.Forms.CheckBox();
            this.chkDontResetLogSettings = new System.Windows.Forms.CheckBox();
            this.numLogLevel = new System.Windows.Forms.NumericUpDown();
            this.lblLogLevel = new System.Windows.Forms.Label();
            this.chkWriteRelativeTime = new System.Windows.Forms.CheckBox();
            this.chkWriteStackTrace = new System.Windows.Forms.CheckBox();
            this.grpVideoPlayer = new System.Windows.Forms.GroupBox();
            this.chkLogPlayerClipInfo = new System.Windows.Forms.CheckBox();
            this.chkLogPlayerGraphState = new System.Windows.Forms.CheckBox();
            this.chkLogPlayerSetValue = new System.Windows.Forms.CheckBox();
            this.chkLogPlayerGetValue = new System.Windows.Forms.CheckBox();
            this.chkLogPlayerFunctionExecute = new System.Windows.Forms.CheckBox();
            this.grpLiveVideo = new System.Windows.Forms.GroupBox();
            this.chkLogLiveFunctionExecute = new System.Windows.Forms.CheckBox();
            this.chkLogLiveOverlayFunctionExecute = new System.Windows.Forms.CheckBox();
            this.chkLogLiveGraphBuilding = new System.Windows.Forms.CheckBox();
            this.grpValvaRiaCOMM = new System.Windows.Forms.GroupBox();
            this.chkReadDeviceSetting = new System.Windows.Forms.CheckBox();
            this.chkSerialProtocol = new System.Windows.Forms.CheckBox();
            this.chkLogSetValue = new System.Windows.Forms.CheckBox();
            this.chkLogGetValue = new System.Windows.Forms.CheckBox();
            this.chkLogFunctionExecute = new System.Windows.Forms.CheckBox();
            this.tabCommonSettings2 = new System.Windows.Forms.TabPage();
            this.grp3D = new System.Windows.Forms.GroupBox();
            this.chkLogAbsValues = new System.Windows.Forms.CheckBox();
            this.chkUniqueFileName = new System.Windows.Forms.CheckBox();
            this.btn3DSetLogFile = new System.Windows.Forms.Button();
            this.lbl3DLogFileName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chk3DLogToFile = new System.Windows.Forms.CheckBox();
            this.chk3DLogToDebugMonitor = new System.Windows.Forms.CheckBox();
            this.chk3DShowLogWindow = new System.Windows.Forms.CheckBox();
            this.tabAdvancedSettings = new System.Windows.Forms.TabPage();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSaveConfig = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabCommonSettings.SuspendLayout();
            this.grpCommon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLogLevel)).BeginInit();
            this.grpVideoPlayer.SuspendLayout();
            this.grpLiveVideo.SuspendLayout();
            this.grpValvaRiaCOMM.SuspendLayout();
            this.tabCommonSettings2.SuspendLayout();
            this.grp3D.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(782, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.expertModeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // expertModeToolStripMenuItem
            // 
            this.expertModeToolStripMenuItem.Name = "expertModeToolStripMenuItem";
            this.expertModeToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.expertModeToolStripMenuItem.Text = "Expert mode";
            this.expertModeToolStripMenuItem.Click += new System.EventHandler(this.expertModeToolStripMenuItem_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabCommonSettings);
            this.tabControl1.Controls.Add(this.tabCommonSettings2);
            this.tabControl1.Controls.Add(this.tabAdvancedSettings);
            this.tabControl1.Location = new System.Drawing.Point(0, 24);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(784, 304);
            this.tabControl1.TabIndex = 1;
            // 
            // tabCommonSettings
            // 
            this.tabCommonSettings.BackColor = System.Drawing.SystemColors.Control;
            this.tabCommonSettings.Controls.Add(this.grpCommon);
            this.tabCommonSettings.Controls.Add(this.grpVideoPlayer);
            this.tabCommonSettings.Controls.Add(this.grpLiveVideo);
            this.tabCommonSettings.Controls.Add(this.grpValvaRiaCOMM);
            this.tabCommonSettings.Location = new System.Drawing.Point(4, 22);
            this.tabCommonSettings.Name = "tabCommonSettings";
            this.tabCommonSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabCommonSettings.Size = new System.Drawing.Size(776, 278);
            this.tabCommonSettings.TabIndex = 0;
            this.tabCommonSettings.Text = "Common 1";
            // 
            // grpCommon
            // 
            this.grpCommon.Controls.Add(this.chkActivateDebugLogSettings);
            this.grpCommon.Controls.Add(this.chkLogToFile);
            this.grpCommon.Controls.Add(this.chkDontResetLogSettings);
            this.grpCommon.Controls.Add(this.numLogLevel);
            this.grpCommon.Controls.Add(this.lblLogLevel);
            this.grpCommon.Controls.Add(this.chkWriteRelativeTime);
            this.grpCommon.Controls.Add(this.chkWriteStackTrace);
            this.grpCommon.Location = new System.Drawing.Point(8, 8);
            this.grpCommon.Name = "grpCommon";
            this.grpCommon.Size = new System.Drawing.Size(184, 264);
            this.grpCommon.TabIndex = 3;
            this.grpCommon.TabStop = false;
            this.grpCommon.Text = "Common";
            // 
            // chkActivateDebugLogSettings
            // 
            this.chkActivateDebugLogSettings.AutoSize = true;
            this.chkActivateDebugLogSettings.Location = new System.Drawing.Point(8, 120);
            this.chkActivateDebugLogSettings.Name = "chkActivateDebugLogSettings";
            this.chkActivateDebugLogSettings.Size = new System.Drawing.Size(154, 17);
            this.chkActivateDebugLogSettings.TabIndex = 33;
            this.chkActivateDebugLogSettings.Text = "Activate debug log settings";
            this.chkActivateDebugLogSettings.UseVisualStyleBackColor = true;
            // 
            // chkLogToFile
            // 
            this.chkLogToFile.AutoSize = true;
            this.chkLogToFile.Location = new System.Drawing.Point(8, 104);
            this.chkLogToFile.Name = "chkLogToFile";
            this.chkLogToFile.Size = new System.Drawing.Size(72, 17);
            this.chkLogToFile.TabIndex = 32;
            this.chkLogToFile.Text = "Log to file";
            this.chkLogToFile.UseVisualStyleBackColor = true;
            // 
            // chkDontResetLogSettings
            // 
            this.chkDontResetLogSettings.AutoSize = true;
            this.chkDontResetLogSettings.Location = new System.Drawing.Point(8, 88);
            this.chkDontResetLogSettings.Name = "chkDontResetLogSettings";
            this.chkDontResetLogSettings.Size = new System.Drawing.Size(157, 17);
            this.chkDontResetLogSettings.TabIndex = 31;
            this.chkDontResetLogSettings.Text = "Don\'t reset log settings daily";
            this.chkDontResetLogSettings.UseVisualStyleBackColor = true;
            // 
            // numLogLevel
            // 
            this.numLogLevel.Location = new System.Drawing.Point(8, 64);
            this.numLogLevel.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numLogLevel.Name = "numLogLevel";
            this.numLogLevel.Size = new System.Drawing.Size(40, 20);
            this.numLogLevel.TabIndex = 30;
            // 
            // lblLogLevel
            // 
            this.lblLogLevel.AutoSize = true;
            this.lblLogLevel.Location = new System.Drawing.Point(48, 64);
            this.lblLogLevel.Name = "lblLogLevel";
            this.lblLogLevel.Size = new System.Drawing.Size(90, 13);
            this.lblLogLevel.TabIndex = 29;
            this.lblLogLevel.Text = "Log Level (def: 2)";
            // 
            // chkWriteRelativeTime
            // 
            this.chkWriteRelativeTime.AutoSize = true;
            this.chkWriteRelativeTime.Location = new System.Drawing.Point(8, 40);
            this.chkWriteRelativeTime.Name = "chkWriteRelativeTime";
            this.chkWriteRelativeTime.Size = new System.Drawing.Size(119, 17);
            this.chkWriteRelativeTime.TabIndex = 28;
            this.chkWriteRelativeTime.Text = "Write Relative Time";
            this.chkWriteRelativeTime.UseVisualStyleBackColor = true;
            // 
            // chkWriteStackTrace
            // 
            this.chkWriteStackTrace.AutoSize = true;
            this.chkWriteStackTrace.Location = new System.Drawing.Point(8, 24);
            this.chkWriteStackTrace.Name = "chkWriteStackTrace";
            this.chkWriteStackTrace.Size = new System.Drawing.Size(113, 17);
            this.chkWriteStackTrace.TabIndex = 27;
            this.chkWriteStackTrace.Text = "Write Stack Trace";
            this.chkWriteStackTrace.UseVisualStyleBackColor = true;
            // 
            // grpVideoPlayer
            // 
            this.grpVideoPlayer.Controls.Add(this.chkLogPlayerClipInfo);
            this.grpVideoPlayer.Controls.Add(this.chkLogPlayerGraphState);
            this.grpVideoPlayer.Controls.Add(this.chkLogPlayerSetValue);
            this.grpVideoPlayer.Controls.Add(this.chkLogPlayerGetValue);
            this.grpVideoPlayer.Controls.Add(this.chkLogPlayerFunctionExecute);
            this.grpVideoPlayer.Location = new System.Drawing.Point(392, 8);
            this.grpVideoPlayer.Name = "grpVideoPlayer";
            this.grpVideoPlayer.Size = new System.Drawing.Size(184, 264);
            this.grpVideoPlayer.TabIndex = 2;
            this.grpVideoPlayer.TabStop = false;
            this.grpVideoPlayer.Text = "Video Player";
            // 
            // chkLogPlayerClipInfo
            // 
            this.chkLogPlayerClipInfo.AutoSize = true;
            this.chkLogPlayerClipInfo.Location = new System.Drawing.Point(8, 88);
            this.chkLogPlayerClipInfo.Name = "chkLogPlayerClipInfo";
            this.chkLogPlayerClipInfo.Size = new System.Drawing.Size(64, 17);
            this.chkLogPlayerClipInfo.TabIndex = 23;
            this.chkLogPlayerClipInfo.Text = "Clip Info";
            this.chkLogPlayerClipInfo.UseVisualStyleBackColor = true;
            // 
            // chkLogPlayerGraphState
            // 
            this.chkLogPlayerGraphState.AutoSize = true;
            this.chkLogPlayerGraphState.Location = new System.Drawing.Point(8, 72);
            this.chkLogPlayerGraphState.Name = "chkLogPlayerGraphState";
            this.chkLogPlayerGraphState.Size = new System.Drawing.Size(83, 17);
            this.chkLogPlayerGraphState.TabIndex = 22;
            this.chkLogPlayerGraphState.Text = "Graph State";
            this.chkLogPlayerGraphState.UseVisualStyleBackColor = true;
            // 
            // chkLogPlayerSetValue
            // 
            this.chkLogPlayerSetValue.AutoSize = true;
            this.chkLogPlayerSetValue.Location = new System.Drawing.Point(8, 40);
            this.chkLogPlayerSetValue.Name = "chkLogPlayerSetValue";
            this.chkLogPlayerSetValue.Size = new System.Drawing.Size(72, 17);
            this.chkLogPlayerSetValue.TabIndex = 21;
            this.chkLogPlayerSetValue.Text = "Set Value";
            this.chkLogPlayerSetValue.UseVisualStyleBackColor = true;
            // 
            // chkLogPlayerGetValue
            // 
            this.chkLogPlayerGetValue.AutoSize = true;
            this.chkLogPlayerGetValue.Location = new System.Drawing.Point(8, 56);
            this.chkLogPlayerGetValue.Name = "chkLogPlayerGetValue";
            this.chkLogPlayerGetValue.Size = new System.Drawing.Size(73, 17);
            this.chkLogPlayerGetValue.TabIndex = 20;
            this.chkLogPlayerGetValue.Text = "Get Value";
            this.chkLogPlayerGetValue.UseVisualStyleBackColor = true;
            // 
            // chkLogPlayerFunctionExecute
            // 
            this.chkLogPlayerFunctionExecute.AutoSize = true;
            this.chkLogPlayerFunctionExecute.Location = new System.Drawing.Point(8, 24);
            this.chkLogPlayerFunctionExecute.Name = "chkLogPlayerFunctionExecute";
            this.chkLogPlayerFunctionExecute.Size = new System.Drawing.Size(109, 17);
            this.chkLogPlayerFunctionExecute.TabIndex = 19;
            this.chkLogPlayerFunctionExecute.Text = "Function Execute";
            this.chkLogPlayerFunctionExecute.UseVisualStyleBackColor = true;
            // 
            // grpLiveVideo
            // 
            this.grpLiveVideo.Controls.Add(this.chkLogLiveFunctionExecute);
            this.grpLiveVideo.Controls.Add(this.chkLogLiveOverlayFunctionExecute);
            this.grpLiveVideo.Controls.Add(this.chkLogLiveGraphBuilding);
            this.grpLiveVideo.Location = new System.Drawing.Point(200, 8);
            this.grpLiveVideo.Name = "grpLiveVideo";
            this.grpLiveVideo.Size = new System.Drawing.Size(184, 264);
            this.grpLiveVideo.TabIndex = 1;
            this.grpLiveVideo.TabStop = false;
            this.grpLiveVideo.Text = "Live video";
            // 
            // chkLogLiveFunctionExecute
            // 
            this.chkLogLiveFunctionExecute.AutoSize = true;
            this.chkLogLiveFunctionExecute.Location = new System.Drawing.Point(8, 24);
            this.chkLogLiveFunctionExecute.Name = "chkLogLiveFunctionExecute";
            this.chkLogLiveFunctionExecute.Size = new System.Drawing.Size(109, 17);
            this.chkLogLiveFunctionExecute.TabIndex = 19;
            this.chkLogLiveFunctionExecute.Text = "Function Execute";
            this.chkLogLiveFunctionExecute.UseVisualStyleBackColor = true;
            // 
            // chkLogLiveOverlayFunctionExecute
            // 
            this.chkLogLiveOverlayFunctionExecute.AutoSize = true;
            this.chkLogLiveOverlayFunctionExecute.Location = new System.Drawing.Point(8, 40);
            this.chkLogLiveOverlayFunctionExecute.Name = "chkLogLiveOverlayFunctionExecute";
            this.chkLogLiveOverlayFunctionExecute.Size = new System.Drawing.Size(148, 17);
            this.chkLogLiveOverlayFunctionExecute.TabIndex = 21;
            this.chkLogLiveOverlayFunctionExecute.Text = "Overlay Function Execute";
            this.chkLogLiveOverlayFunctionExecute.UseVisualStyleBackColor = true;
            // 
            // chkLogLiveGraphBuilding
            // 
            this.chkLogLiveGraphBuilding.AutoSize = true;
            this.chkLogLiveGraphBuilding.Location = new System.Drawing.Point(8, 56);
            this.chkLogLiveGraphBuilding.Name = "chkLogLiveGraphBuilding";
            this.chkLogLiveGraphBuilding.Size = new System.Drawing.Size(94, 17);
            this.chkLogLiveGraphBuilding.TabIndex = 20;
            this.chkLogLiveGraphBuilding.Text = "Graph building";
            this.chkLogLiveGraphBuilding.UseVisualStyleBackColor = true;
            // 
            // grpValvaRiaCOMM
            // 
            this.grpValvaRiaCOMM.Controls.Add(this.chkReadDeviceSetting);
            this.grpValvaRiaCOMM.Controls.Add(this.chkSerialProtocol);
            this.grpValvaRiaCOMM.Controls.Add(this.chkLogSetValue);
            this.grpValvaRiaCOMM.Controls.Add(this.chkLogGetValue);
            this.grpValvaRiaCOMM.Controls.Add(this.chkLogFunctionExecute);
            this.grpValvaRiaCOMM.Location = new System.Drawing.Point(584, 8);
            this.grpValvaRiaCOMM.Name = "grpValvaRiaCOMM";
            this.grpValvaRiaCOMM.Size = new System.Drawing.Size(184, 264);
            this.grpValvaRiaCOMM.TabIndex = 0;
            this.grpValvaRiaCOMM.TabStop = false;
            this.grpValvaRiaCOMM.Text = "ValvaRiaCOMM";
            // 
            // chkReadDeviceSetting
            // 
            this.chkReadDeviceSetting.AutoSize = true;
            this.chkReadDeviceSetting.Location = new System.Drawing.Point(8, 72);
            this.chkReadDeviceSetting.Name = "chkReadDeviceSetting";
            this.chkReadDeviceSetting.Size = new System.Drawing.Size(125, 17);
            this.chkReadDeviceSetting.TabIndex = 28;
            this.chkReadDeviceSetting.Text = "Read Device Setting";
            this.chkReadDeviceSetting.UseVisualStyleBackColor = true;
            this.chkReadDeviceSetting.Visible = false;
            // 
            // chkSerialProtocol
            // 
            this.chkSerialProtocol.AutoSize = true;
            this.chkSerialProtocol.Location = new System.Drawing.Point(8, 88);
            this.chkSerialProtocol.Name = "chkSerialProtocol";
            this.chkSerialProtocol.Size = new System.Drawing.Size(94, 17);
            this.chkSerialProtocol.TabIndex = 24;
            this.chkSerialProtocol.Text = "Serial Protocol";
            this.chkSerialProtocol.UseVisualStyleBackColor = true;
            // 
            // chkLogSetValue
            // 
            this.chkLogSetValue.AutoSize = true;
            this.chkLogSetValue.Location = new System.Drawing.Point(8, 40);
            this.chkLogSetValue.Name = "chkLogSetValue";
            this.chkLogSetValue.Size = new System.Drawing.Size(72, 17);
            this.chkLogSetValue.TabIndex = 27;
            this.chkLogSetValue.Text = "Set Value";
            this.chkLogSetValue.UseVisualStyleBackColor = true;
            // 
            // chkLogGetValue
            // 
            this.chkLogGetValue.AutoSize = true;
            this.chkLogGetValue.Location = new System.Drawing.Point(8, 56);
            this.chkLogGetValue.Name = "chkLogGetValue";
            this.chkLogGetValue.Size = new System.Drawing.Size(73, 17);
            this.chkLogGetValue.TabIndex = 26;
            this.chkLogGetValue.Text = "Get Value";
            this.chkLogGetValue.UseVisualStyleBackColor = true;
            // 
            // chkLogFunctionExecute
            // 
            this.chkLogFunctionExecute.AutoSize = true;
            this.chkLogFunctionExecute.Location = new System.Drawing.Point(8, 24);
            this.chkLogFunctionExecute.Name = "chkLogFunctionExecute";
            this.chkLogFunctionExecute.Size = new System.Drawing.Size(109, 17);
            this.chkLogFunctionExecute.TabIndex = 25;
            this.chkLogFunctionExecute.Text = "Function Execute";
            this.chkLogFunctionExecute.UseVisualStyleBackColor = true;
            // 
            // tabCommonSettings2
            // 
            this.tabCommonSettings2.BackColor = System.Drawing.SystemColors.Control;
            this.tabCommonSettings2.Controls.Add(this.grp3D);
            this.tabCommonSettings2.Location = new System.Drawing.Point(4, 22);
            this.tabCommonSettings2.Name = "tabCommonSettings2";
            this.tabCommonSettings2.Size = new System.Drawing.Size(776, 278);
            this.tabCommonSettings2.TabIndex = 2;
            this.tabCommonSettings2.Text = "Common 2";
            // 
            // grp3D
            // 
            this.grp3D.Controls.Add(this.chkLogAbsValues);
            this.grp3D.Controls.Add(this.chkUniqueFileName);
            this.grp3D.Controls.Add(this.btn3DSetLogFile);
            this.grp3D.Controls.Add(this.lbl3DLogFileName);
            this.grp3D.Controls.Add(this.label1);
            this.grp3D.Controls.Add(this.chk3DLogToFile);
            this.grp3D.Controls.Add(this.chk3DLogToDebugMonitor);
            this.grp3D.Controls.Add(this.chk3DShowLogWindow);
            this.grp3D.Location = new System.Drawing.Point(8, 8);
            this.grp3D.Name = "grp3D";
            this.grp3D.Size = new System.Drawing.Size(200, 264);
            this.grp3D.TabIndex = 0;
            this.grp3D.TabStop = false;
            this.grp3D.Text = "3D";
            // 
            // chkLogAbsValues
            // 
            this.chkLogAbsValues.AutoSize = true;
            this.chkLogAbsValues.Location = new System.Drawing.Point(8, 208);
            this.chkLogAbsValues.Name = "chkLogAbsValues";
            this.chkLogAbsValues.Size = new System.Drawing.Size(98, 17);
            this.chkLogAbsValues.TabIndex = 33;
            this.chkLogAbsValues.Text = "Log abs values";
            this.chkLogAbsValues.UseVisualStyleBackColor = true;
            // 
            // chkUniqueFileName
            // 
            this.chkUniqueFileName.AutoSize = true;
            this.chkUniqueFileName.Location = new System.Drawing.Point(8, 192);
            this.chkUniqueFileName.Name = "chkUniqueFileName";
            this.chkUniqueFileName.Size = new System.Drawing.Size(105, 17);
            this.chkUniqueFileName.TabIndex = 32;
            this.chkUniqueFileName.Text = "Unique file name";
            this.chkUniqueFileName.UseVisualStyleBackColor = true;
            // 
            // btn3DSetLogFile
            // 
            this.btn3DSetLogFile.Location = new System.Drawing.Point(8, 120);
            this.btn3DSetLogFile.Name = "btn3DSetLogFile";
            this.btn3DSetLogFile.Size = new System.Drawing.Size(72, 24);
            this.btn3DSetLogFile.TabIndex = 1;
            this.btn3DSetLogFile.Text = "Set log file";
            this.btn3DSetLogFile.UseVisualStyleBackColor = true;
            this.btn3DSetLogFile.Click += new System.EventHandler(this.btn3DSetLogFile_Click);
            // 
            // lbl3DLogFileName
            // 
            this.lbl3DLogFileName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl3DLogFileName.Location = new System.Drawing.Point(8, 152);
            this.lbl3DLogFileName.Name = "lbl3DLogFileName";
            this.lbl3DLogFileName.Size = new System.Drawing.Size(184, 32);
            this.lbl3DLogFileName.TabIndex = 31;
            this.lbl3DLogFileName.Text = "-----";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Log File";
            // 
            // chk3DLogToFile
            // 
            this.chk3DLogToFile.AutoSize = true;
            this.chk3DLogToFile.Location = new System.Drawing.Point(8, 96);
            this.chk3DLogToFile.Name = "chk3DLogToFile";
            this.chk3DLogToFile.Size = new System.Drawing.Size(72, 17);
            this.chk3DLogToFile.TabIndex = 30;
            this.chk3DLogToFile.Text = "Log to file";
            this.chk3DLogToFile.UseVisualStyleBackColor = true;
            // 
            // chk3DLogToDebugMonitor
            // 
            this.chk3DLogToDebugMonitor.AutoSize = true;
            this.chk3DLogToDebugMonitor.Location = new System.Drawing.Point(8, 40);
            this.chk3DLogToDebugMonitor.Name = "chk3DLogToDebugMonitor";
            this.chk3DLogToDebugMonitor.Size = new System.Drawing.Size(126, 17);
            this.chk3DLogToDebugMonitor.TabIndex = 29;
            this.chk3DLogToDebugMonitor.Text = "Log to DebugMonitor";
            this.chk3DLogToDebugMonitor.UseVisualStyleBackColor = true;
            // 
            // chk3DShowLogWindow
            // 
            this.chk3DShowLogWindow.AutoSize = true;
            this.chk3DShowLogWindow.Location = new System.Drawing.Point(8, 24);
            this.chk3DShowLogWindow.Name = "chk3DShowLogWindow";
            this.chk3DShowLogWindow.Size = new System.Drawing.Size(109, 17);
            this.chk3DShowLogWindow.TabIndex = 28;
            this.chk3DShowLogWindow.Text = "Show log window";
            this.chk3DShowLogWindow.UseVisualStyleBackColor = true;
            // 
            // tabAdvancedSettings
            // 
            this.tabAdvancedSettings.Location = new System.Drawing.Point(4, 22);
            this.tabAdvancedSettings.Name = "tabAdvancedSettings";
            this.tabAdvancedSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabAdvancedSettings.Size = new System.Drawing.Size(776, 278);
            this.tabAdvancedSettings.TabIndex = 1;
            this.tabAdvancedSettings.Text = "Advanced";
            this.tabAdvancedSettings.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(400, 336);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(50, 50);
            this.btnCancel.TabIndex = 37;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSaveConfig
            // 
            this.btnSaveConfig.Location = new System.Drawing.Point(344, 336);
            this.btnSaveConfig.Name = "btnSaveConfig";
            this.btnSaveConfig.Size = new System.Drawing.Size(50, 50);
            this.btnSaveConfig.TabIndex = 36;
            this.btnSaveConfig.Text = "Save";
            this.btnSaveConfig.UseVisualStyleBackColor = true;
            this.btnSaveConfig.Click += new System.EventHandler(this.btnSaveConfig_Click);
            // 
            // dlgLogSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(782, 392);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSaveConfig);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = CLASSNAME_LOG;
            this.ShowInTaskbar = false;
            this.Text = CLASSNAME_LOG;
            this.Load += new System.EventHandler(this.dlgLogSettings_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabCommonSettings.ResumeLayout(false);
            this.grpCommon.ResumeLayout(false);
            this.grpCommon.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLogLevel)).EndInit();
            this.grpVideoPlayer.ResumeLayout(false);
            this.grpVideoPlayer.PerformLayout();
            this.grpLiveVideo.ResumeLayout(false);
            this.grpLiveVideo.PerformLayout();
            this.grpValvaRiaCOMM.ResumeLayout(false);
            this.grpValvaRiaCOMM.PerformLayout();
            this.tabCommonSettings2.ResumeLayout(false);
            this.grp3D.ResumeLayout(false);
            this.grp3D.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem expertModeToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabCommonSettings;
        private System.Windows.Forms.TabPage tabAdvancedSettings;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSaveConfig;
        private System.Windows.Forms.GroupBox grpCommon;
        private System.Windows.Forms.GroupBox grpVideoPlayer;
        private System.Windows.Forms.GroupBox grpLiveVideo;
        private System.Windows.Forms.GroupBox grpValvaRiaCOMM;
        private System.Windows.Forms.CheckBox chkReadDeviceSetting;
        private System.Windows.Forms.CheckBox chkSerialProtocol;
        private System.Windows.Forms.CheckBox chkLogSetValue;
        private System.Windows.Forms.CheckBox chkLogGetValue;
        private System.Windows.Forms.CheckBox chkLogFunctionExecute;
        private System.Windows.Forms.CheckBox chkLogLiveOverlayFunctionExecute;
        private System.Windows.Forms.CheckBox chkLogLiveGraphBuilding;
        private System.Windows.Forms.CheckBox chkLogLiveFunctionExecute;
        private System.Windows.Forms.CheckBox chkLogPlayerClipInfo;
        private System.Windows.Forms.CheckBox chkLogPlayerGraphState;
        private System.Windows.Forms.CheckBox chkLogPlayerSetValue;
        private System.Windows.Forms.CheckBox chkLogPlayerGetValue;
        private System.Windows.Forms.CheckBox chkLogPlayerFunctionExecute;
        private System.Windows.Forms.CheckBox chkActivateDebugLogSettings;
        private System.Windows.Forms.CheckBox chkLogToFile;
        private System.Windows.Forms.CheckBox chkDontResetLogSettings;
        private System.Windows.Forms.NumericUpDown numLogLevel;
        private System.Windows.Forms.Label lblLogLevel;
        private System.Windows.Forms.CheckBox chkWriteRelativeTime;
        private System.Windows.Forms.CheckBox chkWriteStackTrace;
        private System.Windows.Forms.TabPage tabCommonSettings2;
        private System.Windows.Forms.GroupBox grp3D;
        private System.Windows.Forms.CheckBox chk3DShowLogWindow;
        private System.Windows.Forms.CheckBox chk3DLogToDebugMonitor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chk3DLogToFile;
        private System.Windows.Forms.Label lbl3DLogFileName;
        private System.Windows.Forms.Button btn3DSetLogFile;
        private System.Windows.Forms.CheckBox chkLogAbsValues;
        private System.Windows.Forms.CheckBox chkUniqueFileName;

    }
}
