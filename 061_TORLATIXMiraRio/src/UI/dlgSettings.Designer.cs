namespace TORLATIX.MiraRio.UI {
    partial class dlgSettings {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSaveConfig = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabOSDObjects = new System.Windows.Forms.TabPage();
            this.btnSetDateTime = new System.Windows.Forms.Button();
            this.cboConfiguredDevices = new System.Windows.Forms.ComboBox();
            this.lblManualOSDObjects = new System.Windows.Forms.Label();
            this.grdManualOSDObjects = new System.Windows.Forms.DataGridView();
            this.grdManualOSDObjectsColOnOff = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.grdManualOSDObjectsColInterval = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdManualOSDObjectsColXPos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdManualOSDObjectsColYPos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdManualOSDObjectsColValue = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.grdManualOSDObjectsColFormat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdManualOSDObjectsColDispWidth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdManualOSDObjectsColPrefix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdManualOSDObjectsColPostfix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblOSDDevice = new System.Windows.Forms.Label();
            this.grdObjects = new System.Windows.Forms.DataGridView();
            this.grdObjectsColObject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdObjectsColOnOff = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.grdObjectsColXPos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdObjectsColYPos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabCommonSettings = new System.Windows.Forms.TabPage();
            this.lblRightBorderForProjectBar = new System.Windows.Forms.Label();
            this.lblLeftBorderForProjectBar = new System.Windows.Forms.Label();
            this.numRightBorderForProjectBar = new System.Windows.Forms.NumericUpDown();
            this.numLeftBorderForProjectBar = new System.Windows.Forms.NumericUpDown();
            this.txtOSDPanelButtonSize = new System.Windows.Forms.Label();
            this.numOSDPanelButtonSize = new System.Windows.Forms.NumericUpDown();
            this.lblRightBorderForObs = new System.Windows.Forms.Label();
            this.numRightBorderForObs = new System.Windows.Forms.NumericUpDown();
            this.lblLeftBorderForObs = new System.Windows.Forms.Label();
            this.numLeftBorderForObs = new System.Windows.Forms.NumericUpDown();
            this.chkFuDontChangeDistCounter = new System.Windows.Forms.CheckBox();
            this.chkShowObsOnlyDist = new System.Windows.Forms.CheckBox();
            this.chkShowObsWithDist = new System.Windows.Forms.CheckBox();
            this.btnHeaderAlignRight = new System.Windows.Forms.Button();
            this.btnHeaderAlignCenter = new System.Windows.Forms.Button();
            this.btnHeaderAlignLeft = new System.Windows.Forms.Button();
            this.txtHeaderLine = new System.Windows.Forms.TextBox();
            this.lblHeaderLine = new System.Windows.Forms.Label();
            this.chkLargePanelButtons = new System.Windows.Forms.CheckBox();
            this.chkAutoRemoveObservation = new System.Windows.Forms.CheckBox();
            this.chkAutoShowObservation = new System.Windows.Forms.CheckBox();
            this.chkManualDistanceToOSD = new System.Windows.Forms.CheckBox();
            this.chkAutoSwitchOSDDistanceObject = new System.Windows.Forms.CheckBox();
            this.chkDescWithOtherData = new System.Windows.Forms.CheckBox();
            this.chkDescWithSecData = new System.Windows.Forms.CheckBox();
            this.chkProjectBarWithOtherData = new System.Windows.Forms.CheckBox();
            this.chkProjectBarWithSecData = new System.Windows.Forms.CheckBox();
            this.lblDisplayLineForOtherData = new System.Windows.Forms.Label();
            this.numDisplayLineForOtherData = new System.Windows.Forms.NumericUpDown();
            this.lblDisplayLineForSecData = new System.Windows.Forms.Label();
            this.numDisplayLineForSecData = new System.Windows.Forms.NumericUpDown();
            this.lblDisplayLineForProjectBar = new System.Windows.Forms.Label();
            this.numDisplayLineForProjectBar = new System.Windows.Forms.NumericUpDown();
            this.lblDisplayLineForObs = new System.Windows.Forms.Label();
            this.numDisplayLineForObs = new System.Windows.Forms.NumericUpDown();
            this.lblDisplayTimeForObs = new System.Windows.Forms.Label();
            this.numDisplayTimeForObs = new System.Windows.Forms.NumericUpDown();
            this.tabFuncValAssignments = new System.Windows.Forms.TabPage();
            this.label11 = new System.Windows.Forms.Label();
            this.lblConfiguredDevice4 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblConfiguredDevice3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblConfiguredDevice2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblConfiguredDevice1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblConfiguredDevice0 = new System.Windows.Forms.Label();
            this.btnAllValuesLike1Alt = new System.Windows.Forms.Button();
            this.btnAllValuesLike1 = new System.Windows.Forms.Button();
            this.btnResetValueAssignments = new System.Windows.Forms.Button();
            this.btnAllFunctionsLike1Alt = new System.Windows.Forms.Button();
            this.btnAllFunctionsLike1 = new System.Windows.Forms.Button();
            this.btnResetFunctionAssignments = new System.Windows.Forms.Button();
            this.grdValues = new System.Windows.Forms.DataGridView();
            this.grdValuesColValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdValuesColDevice = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.grdValuesColAltDevice = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.grdFunctions = new System.Windows.Forms.DataGridView();
            this.grdFunctionsColFunction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdFunctionsColDevice = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.grdFunctionsColAltDevice = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.tabInternalSettings = new System.Windows.Forms.TabPage();
            this.tabAdvancedSettings = new System.Windows.Forms.TabPage();
            this.btnLogLoadedModules = new System.Windows.Forms.Button();
            this.btnLogFileInfoAdvanced = new System.Windows.Forms.Button();
            this.btnLogFileInfoBasic = new System.Windows.Forms.Button();
            this.grpOtherSettings = new System.Windows.Forms.GroupBox();
            this.chkShowInternalDeviceSettings = new System.Windows.Forms.CheckBox();
            this.grpLoggingSettings = new System.Windows.Forms.GroupBox();
            this.chkLogAliveMessages = new System.Windows.Forms.CheckBox();
            this.chkActivateDebugLogSettings = new System.Windows.Forms.CheckBox();
            this.chkLogToFile = new System.Windows.Forms.CheckBox();
            this.chkDontResetLogSettings = new System.Windows.Forms.CheckBox();
            this.chkReadDeviceSetting = new System.Windows.Forms.CheckBox();
            this.lblCommonLogging = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numLogLevel = new System.Windows.Forms.NumericUpDown();
            this.chkSerialProtocol = new System.Windows.Forms.CheckBox();
            this.lblLogLevel = new System.Windows.Forms.Label();
            this.chkLogSetValue = new System.Windows.Forms.CheckBox();
            this.chkWriteRelativeTime = new System.Windows.Forms.CheckBox();
            this.chkLogGetValue = new System.Windows.Forms.CheckBox();
            this.chkWriteStackTrace = new System.Windows.Forms.CheckBox();
            this.chkLogFunctionExecute = new System.Windows.Forms.CheckBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.expertModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnApply = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabOSDObjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdManualOSDObjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdObjects)).BeginInit();
            this.tabCommonSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRightBorderForProjectBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLeftBorderForProjectBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOSDPanelButtonSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRightBorderForObs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLeftBorderForObs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDisplayLineForOtherData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDisplayLineForSecData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDisplayLineForProjectBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDisplayLineForObs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDisplayTimeForObs)).BeginInit();
            this.tabFuncValAssignments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdFunctions)).BeginInit();
            this.tabAdvancedSettings.SuspendLayout();
            this.grpOtherSettings.SuspendLayout();
            this.grpLoggingSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLogLevel)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(376, 408);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(50, 50);
            this.btnCancel.TabIndex = 35;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSaveConfig
            // 
            this.btnSaveConfig.Location = new System.Drawing.Point(320, 408);
            this.btnSaveConfig.Name = "btnSaveConfig";
            this.btnSaveConfig.Size = new System.Drawing.Size(50, 50);
            this.btnSaveConfig.TabIndex = 34;
            this.btnSaveConfig.Text = "Save";
            this.btnSaveConfig.UseVisualStyleBackColor = true;
            this.btnSaveConfig.Click += new System.EventHandler(this.btnSaveConfig_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabOSDObjects);
            this.tabControl1.Controls.Add(this.tabCommonSettings);
            this.tabControl1.Controls.Add(this.tabFuncValAssignments);
            this.tabControl1.Controls.Add(this.tabInternalSettings);
            this.tabControl1.Controls.Add(this.tabAdvancedSettings);
            this.tabControl1.Location = new System.Drawing.Point(0, 24);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(744, 376);
            this.tabControl1.TabIndex = 36;
            // 
            // tabOSDObjects
            // 
            this.tabOSDObjects.Controls.Add(this.btnSetDateTime);
            this.tabOSDObjects.Controls.Add(this.cboConfiguredDevices);
            this.tabOSDObjects.Controls.Add(this.lblManualOSDObjects);
            this.tabOSDObjects.Controls.Add(this.grdManualOSDObjects);
            this.tabOSDObjects.Controls.Add(this.lblOSDDevice);
            this.tabOSDObjects.Controls.Add(this.grdObjects);
            this.tabOSDObjects.Location = new System.Drawing.Point(4, 22);
            this.tabOSDObjects.Name = "tabOSDObjects";
            this.tabOSDObjects.Size = new System.Drawing.Size(736, 350);
            this.tabOSDObjects.TabIndex = 5;
            this.tabOSDObjects.Text = "OSD objects";
            this.tabOSDObjects.UseVisualStyleBackColor = true;
            // 
            // btnSetDateTime
            // 
            this.btnSetDateTime.Location = new System.Drawing.Point(384, 160);
            this.btnSetDateTime.Name = "btnSetDateTime";
            this.btnSetDateTime.Size = new System.Drawing.Size(112, 34);
            this.btnSetDateTime.TabIndex = 37;
            this.btnSetDateTime.Text = "Set date and time";
            this.btnSetDateTime.UseVisualStyleBackColor = true;
            this.btnSetDateTime.Click += new System.EventHandler(this.btnSetDateTime_Click);
            // 
            // cboConfiguredDevices
            // 
            this.cboConfiguredDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboConfiguredDevices.FormattingEnabled = true;
            this.cboConfiguredDevices.Location = new System.Drawing.Point(368, 8);
            this.cboConfiguredDevices.Name = "cboConfiguredDevices";
            this.cboConfiguredDevices.Size = new System.Drawing.Size(184, 21);
            this.cboConfiguredDevices.TabIndex = 36;
            this.cboConfiguredDevices.SelectedIndexChanged += new System.EventHandler(this.cboConfiguredDevices_SelectedIndexChanged);
            // 
            // lblManualOSDObjects
            // 
            this.lblManualOSDObjects.AutoSize = true;
            this.lblManualOSDObjects.Location = new System.Drawing.Point(8, 216);
            this.lblManualOSDObjects.Name = "lblManualOSDObjects";
            this.lblManualOSDObjects.Size = new System.Drawing.Size(105, 13);
            this.lblManualOSDObjects.TabIndex = 35;
            this.lblManualOSDObjects.Text = "Manual OSD objects";
            // 
            // grdManualOSDObjects
            // 
            this.grdManualOSDObjects.AllowUserToResizeColumns = false;
            this.grdManualOSDObjects.AllowUserToResizeRows = false;
            this.grdManualOSDObjects.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdManualOSDObjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdManualOSDObjects.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.grdManualOSDObjectsColOnOff,
            this.grdManualOSDObjectsColInterval,
            this.grdManualOSDObjectsColXPos,
            this.grdManualOSDObjectsColYPos,
            this.grdManualOSDObjectsColValue,
            this.grdManualOSDObjectsColFormat,
            this.grdManualOSDObjectsColDispWidth,
            this.grdManualOSDObjectsColPrefix,
            this.grdManualOSDObjectsColPostfix});
            this.grdManualOSDObjects.Location = new System.Drawing.Point(8, 232);
            this.grdManualOSDObjects.MultiSelect = false;
            this.grdManualOSDObjects.Name = "grdManualOSDObjects";
            this.grdManualOSDObjects.Size = new System.Drawing.Size(617, 112);
            this.grdManualOSDObjects.TabIndex = 34;
            // 
            // grdManualOSDObjectsColOnOff
            // 
            this.grdManualOSDObjectsColOnOff.FillWeight = 25F;
            this.grdManualOSDObjectsColOnOff.HeaderText = "on/off";
            this.grdManualOSDObjectsColOnOff.Name = "grdManualOSDObjectsColOnOff";
            // 
            // grdManualOSDObjectsColInterval
            // 
            this.grdManualOSDObjectsColInterval.FillWeight = 25F;
            this.grdManualOSDObjectsColInterval.HeaderText = "Interval";
            this.grdManualOSDObjectsColInterval.Name = "grdManualOSDObjectsColInterval";
            // 
            // grdManualOSDObjectsColXPos
            // 
            this.grdManualOSDObjectsColXPos.FillWeight = 15F;
            this.grdManualOSDObjectsColXPos.HeaderText = "X";
            this.grdManualOSDObjectsColXPos.Name = "grdManualOSDObjectsColXPos";
            // 
            // grdManualOSDObjectsColYPos
            // 
            this.grdManualOSDObjectsColYPos.FillWeight = 15F;
            this.grdManualOSDObjectsColYPos.HeaderText = "Y";
            this.grdManualOSDObjectsColYPos.Name = "grdManualOSDObjectsColYPos";
            // 
            // grdManualOSDObjectsColValue
            // 
            this.grdManualOSDObjectsColValue.HeaderText = "Value";
            this.grdManualOSDObjectsColValue.Name = "grdManualOSDObjectsColValue";
            this.grdManualOSDObjectsColValue.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.grdManualOSDObjectsColValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // grdManualOSDObjectsColFormat
            // 
            this.grdManualOSDObjectsColFormat.FillWeight = 30F;
            this.grdManualOSDObjectsColFormat.HeaderText = "Format";
            this.grdManualOSDObjectsColFormat.Name = "grdManualOSDObjectsColFormat";
            // 
            // grdManualOSDObjectsColDispWidth
            // 
            this.grdManualOSDObjectsColDispWidth.FillWeight = 25F;
            this.grdManualOSDObjectsColDispWidth.HeaderText = "Width";
            this.grdManualOSDObjectsColDispWidth.Name = "grdManualOSDObjectsColDispWidth";
            // 
            // grdManualOSDObjectsColPrefix
            // 
            this.grdManualOSDObjectsColPrefix.FillWeight = 30F;
            this.grdManualOSDObjectsColPrefix.HeaderText = "Prefix";
            this.grdManualOSDObjectsColPrefix.Name = "grdManualOSDObjectsColPrefix";
            // 
            // grdManualOSDObjectsColPostfix
            // 
            this.grdManualOSDObjectsColPostfix.FillWeight = 30F;
            this.grdManualOSDObjectsColPostfix.HeaderText = "Postfix";
            this.grdManualOSDObjectsColPostfix.Name = "grdManualOSDObjectsColPostfix";
            // 
            // lblOSDDevice
            // 
            this.lblOSDDevice.AutoSize = true;
            this.lblOSDDevice.Location = new System.Drawing.Point(368, 40);
            this.lblOSDDevice.Name = "lblOSDDevice";
            this.lblOSDDevice.Size = new System.Drawing.Size(22, 13);
            this.lblOSDDevice.TabIndex = 33;
            this.lblOSDDevice.Text = "-----";
            // 
            // grdObjects
            // 
            this.grdObjects.AllowUserToAddRows = false;
            this.grdObjects.AllowUserToDeleteRows = false;
            this.grdObjects.AllowUserToResizeColumns = false;
            this.grdObjects.AllowUserToResizeRows = false;
            this.grdObjects.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdObjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdObjects.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.grdObjectsColObject,
            this.grdObjectsColOnOff,
            this.grdObjectsColXPos,
            this.grdObjectsColYPos});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdObjects.DefaultCellStyle = dataGridViewCellStyle1;
            this.grdObjects.Location = new System.Drawing.Point(8, 8);
            this.grdObjects.Name = "grdObjects";
            this.grdObjects.RowHeadersVisible = false;
            this.grdObjects.Size = new System.Drawing.Size(355, 184);
            this.grdObjects.TabIndex = 2;
            // 
            // grdObjectsColObject
            // 
            this.grdObjectsColObject.FillWeight = 200F;
            this.grdObjectsColObject.HeaderText = "Object";
            this.grdObjectsColObject.Name = "grdObjectsColObject";
            this.grdObjectsColObject.ReadOnly = true;
            // 
            // grdObjectsColOnOff
            // 
            this.grdObjectsColOnOff.FillWeight = 80F;
            this.grdObjectsColOnOff.HeaderText = "On / Off";
            this.grdObjectsColOnOff.Name = "grdObjectsColOnOff";
            this.grdObjectsColOnOff.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // grdObjectsColXPos
            // 
            this.grdObjectsColXPos.FillWeight = 40F;
            this.grdObjectsColXPos.HeaderText = "X";
            this.grdObjectsColXPos.Name = "grdObjectsColXPos";
            // 
            // grdObjectsColYPos
            // 
            this.grdObjectsColYPos.FillWeight = 40F;
            this.grdObjectsColYPos.HeaderText = "Y";
            this.grdObjectsColYPos.Name = "grdObjectsColYPos";
            // 
            // tabCommonSettings
            // 
            this.tabCommonSettings.Controls.Add(this.lblRightBorderForProjectBar);
            this.tabCommonSettings.Controls.Add(this.lblLeftBorderForProjectBar);
            this.tabCommonSettings.Controls.Add(this.numRightBorderForProjectBar);
            this.tabCommonSettings.Controls.Add(this.numLeftBorderForProjectBar);
            this.tabCommonSettings.Controls.Add(this.txtOSDPanelButtonSize);
            this.tabCommonSettings.Controls.Add(this.numOSDPanelButtonSize);
            this.tabCommonSettings.Controls.Add(this.lblRightBorderForObs);
            this.tabCommonSettings.Controls.Add(this.numRightBorderForObs);
            this.tabCommonSettings.Controls.Add(this.lblLeftBorderForObs);
            this.tabCommonSettings.Controls.Add(this.numLeftBorderForObs);
            this.tabCommonSettings.Controls.Add(this.chkFuDontChangeDistCounter);
            this.tabCommonSettings.Controls.Add(this.chkShowObsOnlyDist);
            this.tabCommonSettings.Controls.Add(this.chkShowObsWithDist);
            this.tabCommonSettings.Controls.Add(this.btnHeaderAlignRight);
            this.tabCommonSettings.Controls.Add(this.btnHeaderAlignCenter);
            this.tabCommonSettings.Controls.Add(this.btnHeaderAlignLeft);
            this.tabCommonSettings.Controls.Add(this.txtHeaderLine);
            this.tabCommonSettings.Controls.Add(this.lblHeaderLine);
            this.tabCommonSettings.Controls.Add(this.chkLargePanelButtons);
            this.tabCommonSettings.Controls.Add(this.chkAutoRemoveObservation);
            this.tabCommonSettings.Controls.Add(this.chkAutoShowObservation);
            this.tabCommonSettings.Controls.Add(this.chkManualDistanceToOSD);
            this.tabCommonSettings.Controls.Add(this.chkAutoSwitchOSDDistanceObject);
            this.tabCommonSettings.Controls.Add(this.chkDescWithOtherData);
            this.tabCommonSettings.Controls.Add(this.chkDescWithSecData);
            this.tabCommonSettings.Controls.Add(this.chkProjectBarWithOtherData);
            this.tabCommonSettings.Controls.Add(this.chkProjectBarWithSecData);
            this.tabCommonSettings.Controls.Add(this.lblDisplayLineForOtherData);
            this.tabCommonSettings.Controls.Add(this.numDisplayLineForOtherData);
            this.tabCommonSettings.Controls.Add(this.lblDisplayLineForSecData);
            this.tabCommonSettings.Controls.Add(this.numDisplayLineForSecData);
            this.tabCommonSettings.Controls.Add(this.lblDisplayLineForProjectBar);
            this.tabCommonSettings.Controls.Add(this.numDisplayLineForProjectBar);
            this.tabCommonSettings.Controls.Add(this.lblDisplayLineForObs);
            this.tabCommonSettings.Controls.Add(this.numDisplayLineForObs);
            this.tabCommonSettings.Controls.Add(this.lblDisplayTimeForObs);
            this.tabCommonSettings.Controls.Add(this.numDisplayTimeForObs);
            this.tabCommonSettings.Location = new System.Drawing.Point(4, 22);
            this.tabCommonSettings.Name = "tabCommonSettings";
            this.tabCommonSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabCommonSettings.Size = new System.Drawing.Size(736, 350);
            this.tabCommonSettings.TabIndex = 0;
            this.tabCommonSettings.Text = "Common";
            this.tabCommonSettings.UseVisualStyleBackColor = true;
            // 
            // lblRightBorderForProjectBar
            // 
            this.lblRightBorderForProjectBar.AutoSize = true;
            this.lblRightBorderForProjectBar.Location = new System.Drawing.Point(56, 192);
            this.lblRightBorderForProjectBar.Name = "lblRightBorderForProjectBar";
            this.lblRightBorderForProjectBar.Size = new System.Drawing.Size(128, 13);
            this.lblRightBorderForProjectBar.TabIndex = 42;
            this.lblRightBorderForProjectBar.Text = "right border for project bar";
            // 
            // lblLeftBorderForProjectBar
            // 
            this.lblLeftBorderForProjectBar.AutoSize = true;
            this.lblLeftBorderForProjectBar.Location = new System.Drawing.Point(56, 168);
            this.lblLeftBorderForProjectBar.Name = "lblLeftBorderForProjectBar";
            this.lblLeftBorderForProjectBar.Size = new System.Drawing.Size(122, 13);
            this.lblLeftBorderForProjectBar.TabIndex = 41;
            this.lblLeftBorderForProjectBar.Text = "left border for project bar";
            // 
            // numRightBorderForProjectBar
            // 
            this.numRightBorderForProjectBar.Location = new System.Drawing.Point(8, 192);
            this.numRightBorderForProjectBar.Name = "numRightBorderForProjectBar";
            this.numRightBorderForProjectBar.Size = new System.Drawing.Size(40, 20);
            this.numRightBorderForProjectBar.TabIndex = 40;
            // 
            // numLeftBorderForProjectBar
            // 
            this.numLeftBorderForProjectBar.Location = new System.Drawing.Point(8, 168);
            this.numLeftBorderForProjectBar.Name = "numLeftBorderForProjectBar";
            this.numLeftBorderForProjectBar.Size = new System.Drawing.Size(40, 20);
            this.numLeftBorderForProjectBar.TabIndex = 39;
            // 
            // txtOSDPanelButtonSize
            // 
            this.txtOSDPanelButtonSize.AutoSize = true;
            this.txtOSDPanelButtonSize.Location = new System.Drawing.Point(592, 8);
            this.txtOSDPanelButtonSize.Name = "txtOSDPanelButtonSize";
            this.txtOSDPanelButtonSize.Size = new System.Drawing.Size(113, 13);
            this.txtOSDPanelButtonSize.TabIndex = 38;
            this.txtOSDPanelButtonSize.Text = "OSD panel button size";
            // 
            // numOSDPanelButtonSize
            // 
            this.numOSDPanelButtonSize.Location = new System.Drawing.Point(544, 8);
            this.numOSDPanelButtonSize.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numOSDPanelButtonSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numOSDPanelButtonSize.Name = "numOSDPanelButtonSize";
            this.numOSDPanelButtonSize.Size = new System.Drawing.Size(40, 20);
            this.numOSDPanelButtonSize.TabIndex = 37;
            this.numOSDPanelButtonSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblRightBorderForObs
            // 
            this.lblRightBorderForObs.AutoSize = true;
            this.lblRightBorderForObs.Location = new System.Drawing.Point(56, 120);
            this.lblRightBorderForObs.Name = "lblRightBorderForObs";
            this.lblRightBorderForObs.Size = new System.Drawing.Size(138, 13);
            this.lblRightBorderForObs.TabIndex = 36;
            this.lblRightBorderForObs.Text = "right border for observations";
            // 
            // numRightBorderForObs
            // 
            this.numRightBorderForObs.Location = new System.Drawing.Point(8, 120);
            this.numRightBorderForObs.Name = "numRightBorderForObs";
            this.numRightBorderForObs.Size = new System.Drawing.Size(40, 20);
            this.numRightBorderForObs.TabIndex = 35;
            // 
            // lblLeftBorderForObs
            // 
            this.lblLeftBorderForObs.AutoSize = true;
            this.lblLeftBorderForObs.Location = new System.Drawing.Point(56, 96);
            this.lblLeftBorderForObs.Name = "lblLeftBorderForObs";
            this.lblLeftBorderForObs.Size = new System.Drawing.Size(132, 13);
            this.lblLeftBorderForObs.TabIndex = 34;
            this.lblLeftBorderForObs.Text = "left border for observations";
            // 
            // numLeftBorderForObs
            // 
            this.numLeftBorderForObs.Location = new System.Drawing.Point(8, 96);
            this.numLeftBorderForObs.Name = "numLeftBorderForObs";
            this.numLeftBorderForObs.Size = new System.Drawing.Size(40, 20);
            this.numLeftBorderForObs.TabIndex = 33;
            // 
            // chkFuDontChangeDistCounter
            // 
            this.chkFuDontChangeDistCounter.AutoSize = true;
            this.chkFuDontChangeDistCounter.Location = new System.Drawing.Point(296, 40);
            this.chkFuDontChangeDistCounter.Name = "chkFuDontChangeDistCounter";
            this.chkFuDontChangeDistCounter.Size = new System.Drawing.Size(197, 17);
            this.chkFuDontChangeDistCounter.TabIndex = 32;
            this.chkFuDontChangeDistCounter.Text = "don't change dist counter for laterals";
            this.chkFuDontChangeDistCounter.UseVisualStyleBackColor = true;
            // 
            // chkShowObsOnlyDist
            // 
            this.chkShowObsOnlyDist.AutoSize = true;
            this.chkShowObsOnlyDist.Location = new System.Drawing.Point(296, 280);
            this.chkShowObsOnlyDist.Name = "chkShowObsOnlyDist";
            this.chkShowObsOnlyDist.Size = new System.Drawing.Size(111, 17);
            this.chkShowObsOnlyDist.TabIndex = 31;
            this.chkShowObsOnlyDist.Text = "ShowObsOnlyDist";
            this.chkShowObsOnlyDist.UseVisualStyleBackColor = true;
            // 
            // chkShowObsWithDist
            // 
            this.chkShowObsWithDist.AutoSize = true;
            this.chkShowObsWithDist.Location = new System.Drawing.Point(296, 264);
            this.chkShowObsWithDist.Name = "chkShowObsWithDist";
            this.chkShowObsWithDist.Size = new System.Drawing.Size(112, 17);
            this.chkShowObsWithDist.TabIndex = 30;
            this.chkShowObsWithDist.Text = "ShowObsWithDist";
            this.chkShowObsWithDist.UseVisualStyleBackColor = true;
            this.chkShowObsWithDist.CheckedChanged += new System.EventHandler(this.chkShowObsWithDist_CheckedChanged);
            // 
            // btnHeaderAlignRight
            // 
            this.btnHeaderAlignRight.Location = new System.Drawing.Point(528, 100);
            this.btnHeaderAlignRight.Name = "btnHeaderAlignRight";
            this.btnHeaderAlignRight.Size = new System.Drawing.Size(32, 20);
            this.btnHeaderAlignRight.TabIndex = 29;
            this.btnHeaderAlignRight.Text = "..|";
            this.btnHeaderAlignRight.UseVisualStyleBackColor = true;
            this.btnHeaderAlignRight.Click += new System.EventHandler(this.btnHeaderAlign_Click);
            // 
            // btnHeaderAlignCenter
            // 
            this.btnHeaderAlignCenter.Location = new System.Drawing.Point(424, 100);
            this.btnHeaderAlignCenter.Name = "btnHeaderAlignCenter";
            this.btnHeaderAlignCenter.Size = new System.Drawing.Size(32, 20);
            this.btnHeaderAlignCenter.TabIndex = 28;
            this.btnHeaderAlignCenter.Text = ".|,";
            this.btnHeaderAlignCenter.UseVisualStyleBackColor = true;
            this.btnHeaderAlignCenter.Click += new System.EventHandler(this.btnHeaderAlign_Click);
            // 
            // btnHeaderAlignLeft
            // 
            this.btnHeaderAlignLeft.Location = new System.Drawing.Point(296, 100);
            this.btnHeaderAlignLeft.Name = "btnHeaderAlignLeft";
            this.btnHeaderAlignLeft.Size = new System.Drawing.Size(32, 20);
            this.btnHeaderAlignLeft.TabIndex = 27;
            this.btnHeaderAlignLeft.Text = "|,,";
            this.btnHeaderAlignLeft.UseVisualStyleBackColor = true;
            this.btnHeaderAlignLeft.Click += new System.EventHandler(this.btnHeaderAlign_Click);
            // 
            // txtHeaderLine
            // 
            this.txtHeaderLine.Location = new System.Drawing.Point(296, 80);
            this.txtHeaderLine.Name = "txtHeaderLine";
            this.txtHeaderLine.Size = new System.Drawing.Size(264, 20);
            this.txtHeaderLine.TabIndex = 26;
            // 
            // lblHeaderLine
            // 
            this.lblHeaderLine.AutoSize = true;
            this.lblHeaderLine.Location = new System.Drawing.Point(296, 64);
            this.lblHeaderLine.Name = "lblHeaderLine";
            this.lblHeaderLine.Size = new System.Drawing.Size(59, 13);
            this.lblHeaderLine.TabIndex = 25;
            this.lblHeaderLine.Text = "header line";
            // 
            // chkLargePanelButtons
            // 
            this.chkLargePanelButtons.AutoSize = true;
            this.chkLargePanelButtons.Location = new System.Drawing.Point(520, 320);
            this.chkLargePanelButtons.Name = "chkLargePanelButtons";
            this.chkLargePanelButtons.Size = new System.Drawing.Size(209, 17);
            this.chkLargePanelButtons.TabIndex = 24;
            this.chkLargePanelButtons.Text = "large buttons in OSD panel (not visible)";
            this.chkLargePanelButtons.UseVisualStyleBackColor = true;
            this.chkLargePanelButtons.Visible = false;
            // 
            // chkAutoRemoveObservation
            // 
            this.chkAutoRemoveObservation.AutoSize = true;
            this.chkAutoRemoveObservation.Checked = true;
            this.chkAutoRemoveObservation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoRemoveObservation.Location = new System.Drawing.Point(8, 24);
            this.chkAutoRemoveObservation.Name = "chkAutoRemoveObservation";
            this.chkAutoRemoveObservation.Size = new System.Drawing.Size(143, 17);
            this.chkAutoRemoveObservation.TabIndex = 23;
            this.chkAutoRemoveObservation.Text = "auto remove observation";
            this.chkAutoRemoveObservation.UseVisualStyleBackColor = true;
            this.chkAutoRemoveObservation.CheckedChanged += new System.EventHandler(this.chkAutoRemoveObservation_CheckedChanged);
            // 
            // chkAutoShowObservation
            // 
            this.chkAutoShowObservation.AutoSize = true;
            this.chkAutoShowObservation.Checked = true;
            this.chkAutoShowObservation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoShowObservation.Location = new System.Drawing.Point(8, 8);
            this.chkAutoShowObservation.Name = "chkAutoShowObservation";
            this.chkAutoShowObservation.Size = new System.Drawing.Size(133, 17);
            this.chkAutoShowObservation.TabIndex = 22;
            this.chkAutoShowObservation.Text = "auto show observation";
            this.chkAutoShowObservation.UseVisualStyleBackColor = true;
            // 
            // chkManualDistanceToOSD
            // 
            this.chkManualDistanceToOSD.AutoSize = true;
            this.chkManualDistanceToOSD.Location = new System.Drawing.Point(296, 24);
            this.chkManualDistanceToOSD.Name = "chkManualDistanceToOSD";
            this.chkManualDistanceToOSD.Size = new System.Drawing.Size(167, 17);
            this.chkManualDistanceToOSD.TabIndex = 21;
            this.chkManualDistanceToOSD.Text = "send manual distance to OSD";
            this.chkManualDistanceToOSD.UseVisualStyleBackColor = true;
            // 
            // chkAutoSwitchOSDDistanceObject
            // 
            this.chkAutoSwitchOSDDistanceObject.AutoSize = true;
            this.chkAutoSwitchOSDDistanceObject.Location = new System.Drawing.Point(296, 8);
            this.chkAutoSwitchOSDDistanceObject.Name = "chkAutoSwitchOSDDistanceObject";
            this.chkAutoSwitchOSDDistanceObject.Size = new System.Drawing.Size(181, 17);
            this.chkAutoSwitchOSDDistanceObject.TabIndex = 20;
            this.chkAutoSwitchOSDDistanceObject.Text = "auto switch OSD distance object";
            this.chkAutoSwitchOSDDistanceObject.UseVisualStyleBackColor = true;
            // 
            // chkDescWithOtherData
            // 
            this.chkDescWithOtherData.AutoSize = true;
            this.chkDescWithOtherData.Location = new System.Drawing.Point(8, 312);
            this.chkDescWithOtherData.Name = "chkDescWithOtherData";
            this.chkDescWithOtherData.Size = new System.Drawing.Size(174, 17);
            this.chkDescWithOtherData.TabIndex = 19;
            this.chkDescWithOtherData.Text = "display description in other data";
            this.chkDescWithOtherData.UseVisualStyleBackColor = true;
            // 
            // chkDescWithSecData
            // 
            this.chkDescWithSecData.AutoSize = true;
            this.chkDescWithSecData.Location = new System.Drawing.Point(8, 296);
            this.chkDescWithSecData.Name = "chkDescWithSecData";
            this.chkDescWithSecData.Size = new System.Drawing.Size(184, 17);
            this.chkDescWithSecData.TabIndex = 18;
            this.chkDescWithSecData.Text = "display description in section data";
            this.chkDescWithSecData.UseVisualStyleBackColor = true;
            // 
            // chkProjectBarWithOtherData
            // 
            this.chkProjectBarWithOtherData.AutoSize = true;
            this.chkProjectBarWithOtherData.Location = new System.Drawing.Point(8, 280);
            this.chkProjectBarWithOtherData.Name = "chkProjectBarWithOtherData";
            this.chkProjectBarWithOtherData.Size = new System.Drawing.Size(184, 17);
            this.chkProjectBarWithOtherData.TabIndex = 17;
            this.chkProjectBarWithOtherData.Text = "display project bar with other data";
            this.chkProjectBarWithOtherData.UseVisualStyleBackColor = true;
            // 
            // chkProjectBarWithSecData
            // 
            this.chkProjectBarWithSecData.AutoSize = true;
            this.chkProjectBarWithSecData.Location = new System.Drawing.Point(8, 264);
            this.chkProjectBarWithSecData.Name = "chkProjectBarWithSecData";
            this.chkProjectBarWithSecData.Size = new System.Drawing.Size(194, 17);
            this.chkProjectBarWithSecData.TabIndex = 16;
            this.chkProjectBarWithSecData.Text = "display project bar with section data";
            this.chkProjectBarWithSecData.UseVisualStyleBackColor = true;
            // 
            // lblDisplayLineForOtherData
            // 
            this.lblDisplayLineForOtherData.AutoSize = true;
            this.lblDisplayLineForOtherData.Location = new System.Drawing.Point(56, 240);
            this.lblDisplayLineForOtherData.Name = "lblDisplayLineForOtherData";
            this.lblDisplayLineForOtherData.Size = new System.Drawing.Size(124, 13);
            this.lblDisplayLineForOtherData.TabIndex = 15;
            this.lblDisplayLineForOtherData.Text = "display line for other data";
            // 
            // numDisplayLineForOtherData
            // 
            this.numDisplayLineForOtherData.Location = new System.Drawing.Point(8, 240);
            this.numDisplayLineForOtherData.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numDisplayLineForOtherData.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDisplayLineForOtherData.Name = "numDisplayLineForOtherData";
            this.numDisplayLineForOtherData.Size = new System.Drawing.Size(40, 20);
            this.numDisplayLineForOtherData.TabIndex = 14;
            this.numDisplayLineForOtherData.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblDisplayLineForSecData
            // 
            this.lblDisplayLineForSecData.AutoSize = true;
            this.lblDisplayLineForSecData.Location = new System.Drawing.Point(56, 216);
            this.lblDisplayLineForSecData.Name = "lblDisplayLineForSecData";
            this.lblDisplayLineForSecData.Size = new System.Drawing.Size(134, 13);
            this.lblDisplayLineForSecData.TabIndex = 13;
            this.lblDisplayLineForSecData.Text = "display line for section data";
            // 
            // numDisplayLineForSecData
            // 
            this.numDisplayLineForSecData.Location = new System.Drawing.Point(8, 216);
            this.numDisplayLineForSecData.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numDisplayLineForSecData.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDisplayLineForSecData.Name = "numDisplayLineForSecData";
            this.numDisplayLineForSecData.Size = new System.Drawing.Size(40, 20);
            this.numDisplayLineForSecData.TabIndex = 12;
            this.numDisplayLineForSecData.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblDisplayLineForProjectBar
            // 
            this.lblDisplayLineForProjectBar.AutoSize = true;
            this.lblDisplayLineForProjectBar.Location = new System.Drawing.Point(56, 144);
            this.lblDisplayLineForProjectBar.Name = "lblDisplayLineForProjectBar";
            this.lblDisplayLineForProjectBar.Size = new System.Drawing.Size(126, 13);
            this.lblDisplayLineForProjectBar.TabIndex = 11;
            this.lblDisplayLineForProjectBar.Text = "display line for project bar";
            // 
            // numDisplayLineForProjectBar
            // 
            this.numDisplayLineForProjectBar.Location = new System.Drawing.Point(8, 144);
            this.numDisplayLineForProjectBar.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numDisplayLineForProjectBar.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDisplayLineForProjectBar.Name = "numDisplayLineForProjectBar";
            this.numDisplayLineForProjectBar.Size = new System.Drawing.Size(40, 20);
            this.numDisplayLineForProjectBar.TabIndex = 10;
            this.numDisplayLineForProjectBar.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblDisplayLineForObs
            // 
            this.lblDisplayLineForObs.AutoSize = true;
            this.lblDisplayLineForObs.Location = new System.Drawing.Point(56, 72);
            this.lblDisplayLineForObs.Name = "lblDisplayLineForObs";
            this.lblDisplayLineForObs.Size = new System.Drawing.Size(136, 13);
            this.lblDisplayLineForObs.TabIndex = 9;
            this.lblDisplayLineForObs.Text = "display line for observations";
            // 
            // numDisplayLineForObs
            // 
            this.numDisplayLineForObs.Location = new System.Drawing.Point(8, 72);
            this.numDisplayLineForObs.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numDisplayLineForObs.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDisplayLineForObs.Name = "numDisplayLineForObs";
            this.numDisplayLineForObs.Size = new System.Drawing.Size(40, 20);
            this.numDisplayLineForObs.TabIndex = 8;
            this.numDisplayLineForObs.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblDisplayTimeForObs
            // 
            this.lblDisplayTimeForObs.AutoSize = true;
            this.lblDisplayTimeForObs.Location = new System.Drawing.Point(56, 48);
            this.lblDisplayTimeForObs.Name = "lblDisplayTimeForObs";
            this.lblDisplayTimeForObs.Size = new System.Drawing.Size(139, 13);
            this.lblDisplayTimeForObs.TabIndex = 7;
            this.lblDisplayTimeForObs.Text = "display time for observations";
            // 
            // numDisplayTimeForObs
            // 
            this.numDisplayTimeForObs.Location = new System.Drawing.Point(8, 48);
            this.numDisplayTimeForObs.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numDisplayTimeForObs.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDisplayTimeForObs.Name = "numDisplayTimeForObs";
            this.numDisplayTimeForObs.Size = new System.Drawing.Size(40, 20);
            this.numDisplayTimeForObs.TabIndex = 6;
            this.numDisplayTimeForObs.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // tabFuncValAssignments
            // 
            this.tabFuncValAssignments.Controls.Add(this.label11);
            this.tabFuncValAssignments.Controls.Add(this.lblConfiguredDevice4);
            this.tabFuncValAssignments.Controls.Add(this.label9);
            this.tabFuncValAssignments.Controls.Add(this.lblConfiguredDevice3);
            this.tabFuncValAssignments.Controls.Add(this.label7);
            this.tabFuncValAssignments.Controls.Add(this.lblConfiguredDevice2);
            this.tabFuncValAssignments.Controls.Add(this.label6);
            this.tabFuncValAssignments.Controls.Add(this.lblConfiguredDevice1);
            this.tabFuncValAssignments.Controls.Add(this.label5);
            this.tabFuncValAssignments.Controls.Add(this.lblConfiguredDevice0);
            this.tabFuncValAssignments.Controls.Add(this.btnAllValuesLike1Alt);
            this.tabFuncValAssignments.Controls.Add(this.btnAllValuesLike1);
            this.tabFuncValAssignments.Controls.Add(this.btnResetValueAssignments);
            this.tabFuncValAssignments.Controls.Add(this.btnAllFunctionsLike1Alt);
            this.tabFuncValAssignments.Controls.Add(this.btnAllFunctionsLike1);
            this.tabFuncValAssignments.Controls.Add(this.btnResetFunctionAssignments);
            this.tabFuncValAssignments.Controls.Add(this.grdValues);
            this.tabFuncValAssignments.Controls.Add(this.grdFunctions);
            this.tabFuncValAssignments.Location = new System.Drawing.Point(4, 22);
            this.tabFuncValAssignments.Name = "tabFuncValAssignments";
            this.tabFuncValAssignments.Size = new System.Drawing.Size(736, 350);
            this.tabFuncValAssignments.TabIndex = 6;
            this.tabFuncValAssignments.Text = "Function and Value assignments";
            this.tabFuncValAssignments.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 328);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(22, 13);
            this.label11.TabIndex = 51;
            this.label11.Text = "5 - ";
            // 
            // lblConfiguredDevice4
            // 
            this.lblConfiguredDevice4.AutoSize = true;
            this.lblConfiguredDevice4.Location = new System.Drawing.Point(40, 328);
            this.lblConfiguredDevice4.Name = "lblConfiguredDevice4";
            this.lblConfiguredDevice4.Size = new System.Drawing.Size(46, 13);
            this.lblConfiguredDevice4.TabIndex = 50;
            this.lblConfiguredDevice4.Text = "-------------";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 312);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(22, 13);
            this.label9.TabIndex = 49;
            this.label9.Text = "4 - ";
            // 
            // lblConfiguredDevice3
            // 
            this.lblConfiguredDevice3.AutoSize = true;
            this.lblConfiguredDevice3.Location = new System.Drawing.Point(40, 312);
            this.lblConfiguredDevice3.Name = "lblConfiguredDevice3";
            this.lblConfiguredDevice3.Size = new System.Drawing.Size(46, 13);
            this.lblConfiguredDevice3.TabIndex = 48;
            this.lblConfiguredDevice3.Text = "-------------";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 296);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(22, 13);
            this.label7.TabIndex = 47;
            this.label7.Text = "3 - ";
            // 
            // lblConfiguredDevice2
            // 
            this.lblConfiguredDevice2.AutoSize = true;
            this.lblConfiguredDevice2.Location = new System.Drawing.Point(40, 296);
            this.lblConfiguredDevice2.Name = "lblConfiguredDevice2";
            this.lblConfiguredDevice2.Size = new System.Drawing.Size(46, 13);
            this.lblConfiguredDevice2.TabIndex = 46;
            this.lblConfiguredDevice2.Text = "-------------";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 280);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(22, 13);
            this.label6.TabIndex = 45;
            this.label6.Text = "2 - ";
            // 
            // lblConfiguredDevice1
            // 
            this.lblConfiguredDevice1.AutoSize = true;
            this.lblConfiguredDevice1.Location = new System.Drawing.Point(40, 280);
            this.lblConfiguredDevice1.Name = "lblConfiguredDevice1";
            this.lblConfiguredDevice1.Size = new System.Drawing.Size(46, 13);
            this.lblConfiguredDevice1.TabIndex = 44;
            this.lblConfiguredDevice1.Text = "-------------";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 264);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(22, 13);
            this.label5.TabIndex = 43;
            this.label5.Text = "1 - ";
            // 
            // lblConfiguredDevice0
            // 
            this.lblConfiguredDevice0.AutoSize = true;
            this.lblConfiguredDevice0.Location = new System.Drawing.Point(40, 264);
            this.lblConfiguredDevice0.Name = "lblConfiguredDevice0";
            this.lblConfiguredDevice0.Size = new System.Drawing.Size(46, 13);
            this.lblConfiguredDevice0.TabIndex = 42;
            this.lblConfiguredDevice0.Text = "-------------";
            // 
            // btnAllValuesLike1Alt
            // 
            this.btnAllValuesLike1Alt.Location = new System.Drawing.Point(616, 232);
            this.btnAllValuesLike1Alt.Name = "btnAllValuesLike1Alt";
            this.btnAllValuesLike1Alt.Size = new System.Drawing.Size(96, 23);
            this.btnAllValuesLike1Alt.TabIndex = 41;
            this.btnAllValuesLike1Alt.Text = "All like first";
            this.btnAllValuesLike1Alt.UseVisualStyleBackColor = true;
            this.btnAllValuesLike1Alt.Click += new System.EventHandler(this.btnAllValuesLike1Alt_Click);
            // 
            // btnAllValuesLike1
            // 
            this.btnAllValuesLike1.Location = new System.Drawing.Point(520, 232);
            this.btnAllValuesLike1.Name = "btnAllValuesLike1";
            this.btnAllValuesLike1.Size = new System.Drawing.Size(96, 23);
            this.btnAllValuesLike1.TabIndex = 40;
            this.btnAllValuesLike1.Text = "All like first";
            this.btnAllValuesLike1.UseVisualStyleBackColor = true;
            this.btnAllValuesLike1.Click += new System.EventHandler(this.btnAllValuesLike1_Click);
            // 
            // btnResetValueAssignments
            // 
            this.btnResetValueAssignments.Location = new System.Drawing.Point(376, 232);
            this.btnResetValueAssignments.Name = "btnResetValueAssignments";
            this.btnResetValueAssignments.Size = new System.Drawing.Size(136, 23);
            this.btnResetValueAssignments.TabIndex = 39;
            this.btnResetValueAssignments.Text = "Reset Values";
            this.btnResetValueAssignments.UseVisualStyleBackColor = true;
            this.btnResetValueAssignments.Click += new System.EventHandler(this.btnResetValueAssignments_Click);
            // 
            // btnAllFunctionsLike1Alt
            // 
            this.btnAllFunctionsLike1Alt.Location = new System.Drawing.Point(248, 232);
            this.btnAllFunctionsLike1Alt.Name = "btnAllFunctionsLike1Alt";
            this.btnAllFunctionsLike1Alt.Size = new System.Drawing.Size(96, 23);
            this.btnAllFunctionsLike1Alt.TabIndex = 38;
            this.btnAllFunctionsLike1Alt.Text = "All like first";
            this.btnAllFunctionsLike1Alt.UseVisualStyleBackColor = true;
            this.btnAllFunctionsLike1Alt.Click += new System.EventHandler(this.btnAllFunctionsLike1Alt_Click);
            // 
            // btnAllFunctionsLike1
            // 
            this.btnAllFunctionsLike1.Location = new System.Drawing.Point(152, 232);
            this.btnAllFunctionsLike1.Name = "btnAllFunctionsLike1";
            this.btnAllFunctionsLike1.Size = new System.Drawing.Size(96, 23);
            this.btnAllFunctionsLike1.TabIndex = 37;
            this.btnAllFunctionsLike1.Text = "All like first";
            this.btnAllFunctionsLike1.UseVisualStyleBackColor = true;
            this.btnAllFunctionsLike1.Click += new System.EventHandler(this.btnAllFunctionsLike1_Click);
            // 
            // btnResetFunctionAssignments
            // 
            this.btnResetFunctionAssignments.Location = new System.Drawing.Point(8, 232);
            this.btnResetFunctionAssignments.Name = "btnResetFunctionAssignments";
            this.btnResetFunctionAssignments.Size = new System.Drawing.Size(136, 23);
            this.btnResetFunctionAssignments.TabIndex = 36;
            this.btnResetFunctionAssignments.Text = "Reset Functions";
            this.btnResetFunctionAssignments.UseVisualStyleBackColor = true;
            this.btnResetFunctionAssignments.Click += new System.EventHandler(this.btnResetFunctionAssignments_Click);
            // 
            // grdValues
            // 
            this.grdValues.AllowUserToAddRows = false;
            this.grdValues.AllowUserToDeleteRows = false;
            this.grdValues.AllowUserToResizeColumns = false;
            this.grdValues.AllowUserToResizeRows = false;
            this.grdValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdValues.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.grdValuesColValue,
            this.grdValuesColDevice,
            this.grdValuesColAltDevice});
            this.grdValues.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.grdValues.Location = new System.Drawing.Point(376, 8);
            this.grdValues.MultiSelect = false;
            this.grdValues.Name = "grdValues";
            this.grdValues.RowHeadersVisible = false;
            this.grdValues.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.grdValues.Size = new System.Drawing.Size(352, 216);
            this.grdValues.TabIndex = 16;
            // 
            // grdValuesColValue
            // 
            this.grdValuesColValue.HeaderText = "Value";
            this.grdValuesColValue.Name = "grdValuesColValue";
            this.grdValuesColValue.ReadOnly = true;
            this.grdValuesColValue.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.grdValuesColValue.Width = 150;
            // 
            // grdValuesColDevice
            // 
            this.grdValuesColDevice.HeaderText = "Device";
            this.grdValuesColDevice.Name = "grdValuesColDevice";
            this.grdValuesColDevice.Width = 90;
            // 
            // grdValuesColAltDevice
            // 
            this.grdValuesColAltDevice.HeaderText = "alt Device";
            this.grdValuesColAltDevice.Name = "grdValuesColAltDevice";
            this.grdValuesColAltDevice.Width = 90;
            // 
            // grdFunctions
            // 
            this.grdFunctions.AllowUserToAddRows = false;
            this.grdFunctions.AllowUserToDeleteRows = false;
            this.grdFunctions.AllowUserToResizeColumns = false;
            this.grdFunctions.AllowUserToResizeRows = false;
            this.grdFunctions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdFunctions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.grdFunctionsColFunction,
            this.grdFunctionsColDevice,
            this.grdFunctionsColAltDevice});
            this.grdFunctions.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.grdFunctions.Location = new System.Drawing.Point(8, 8);
            this.grdFunctions.MultiSelect = false;
            this.grdFunctions.Name = "grdFunctions";
            this.grdFunctions.RowHeadersVisible = false;
            this.grdFunctions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.grdFunctions.Size = new System.Drawing.Size(352, 216);
            this.grdFunctions.TabIndex = 9;
            // 
            // grdFunctionsColFunction
            // 
            this.grdFunctionsColFunction.HeaderText = "Function";
            this.grdFunctionsColFunction.Name = "grdFunctionsColFunction";
            this.grdFunctionsColFunction.ReadOnly = true;
            this.grdFunctionsColFunction.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.grdFunctionsColFunction.Width = 150;
            // 
            // grdFunctionsColDevice
            // 
            this.grdFunctionsColDevice.AutoComplete = false;
            this.grdFunctionsColDevice.HeaderText = "Device";
            this.grdFunctionsColDevice.Name = "grdFunctionsColDevice";
            this.grdFunctionsColDevice.Width = 90;
            // 
            // grdFunctionsColAltDevice
            // 
            this.grdFunctionsColAltDevice.AutoComplete = false;
            this.grdFunctionsColAltDevice.HeaderText = "alt Device";
            this.grdFunctionsColAltDevice.Name = "grdFunctionsColAltDevice";
            this.grdFunctionsColAltDevice.Width = 90;
            // 
            // tabInternalSettings
            // 
            this.tabInternalSettings.Location = new System.Drawing.Point(4, 22);
            this.tabInternalSettings.Name = "tabInternalSettings";
            this.tabInternalSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabInternalSettings.Size = new System.Drawing.Size(736, 350);
            this.tabInternalSettings.TabIndex = 3;
            this.tabInternalSettings.Text = "Internal";
            this.tabInternalSettings.UseVisualStyleBackColor = true;
            // 
            // tabAdvancedSettings
            // 
            this.tabAdvancedSettings.Controls.Add(this.btnLogLoadedModules);
            this.tabAdvancedSettings.Controls.Add(this.btnLogFileInfoAdvanced);
            this.tabAdvancedSettings.Controls.Add(this.btnLogFileInfoBasic);
            this.tabAdvancedSettings.Controls.Add(this.grpOtherSettings);
            this.tabAdvancedSettings.Controls.Add(this.grpLoggingSettings);
            this.tabAdvancedSettings.Location = new System.Drawing.Point(4, 22);
            this.tabAdvancedSettings.Name = "tabAdvancedSettings";
            this.tabAdvancedSettings.Size = new System.Drawing.Size(736, 350);
            this.tabAdvancedSettings.TabIndex = 4;
            this.tabAdvancedSettings.Text = "Advanced";
            this.tabAdvancedSettings.UseVisualStyleBackColor = true;
            // 
            // btnLogLoadedModules
            // 
            this.btnLogLoadedModules.Location = new System.Drawing.Point(400, 88);
            this.btnLogLoadedModules.Name = "btnLogLoadedModules";
            this.btnLogLoadedModules.Size = new System.Drawing.Size(144, 24);
            this.btnLogLoadedModules.TabIndex = 29;
            this.btnLogLoadedModules.Text = "Log loaded modules";
            this.btnLogLoadedModules.UseVisualStyleBackColor = true;
            this.btnLogLoadedModules.Click += new System.EventHandler(this.btnLogLoadedModules_Click);
            // 
            // btnLogFileInfoAdvanced
            // 
            this.btnLogFileInfoAdvanced.Location = new System.Drawing.Point(400, 56);
            this.btnLogFileInfoAdvanced.Name = "btnLogFileInfoAdvanced";
            this.btnLogFileInfoAdvanced.Size = new System.Drawing.Size(144, 24);
            this.btnLogFileInfoAdvanced.TabIndex = 28;
            this.btnLogFileInfoAdvanced.Text = "Log file info (advanced)";
            this.btnLogFileInfoAdvanced.UseVisualStyleBackColor = true;
            this.btnLogFileInfoAdvanced.Click += new System.EventHandler(this.btnLogFileInfoAdvanced_Click);
            // 
            // btnLogFileInfoBasic
            // 
            this.btnLogFileInfoBasic.Location = new System.Drawing.Point(400, 24);
            this.btnLogFileInfoBasic.Name = "btnLogFileInfoBasic";
            this.btnLogFileInfoBasic.Size = new System.Drawing.Size(144, 24);
            this.btnLogFileInfoBasic.TabIndex = 27;
            this.btnLogFileInfoBasic.Text = "Log file info (basic)";
            this.btnLogFileInfoBasic.UseVisualStyleBackColor = true;
            this.btnLogFileInfoBasic.Click += new System.EventHandler(this.btnLogFileInfoBasic_Click);
            // 
            // grpOtherSettings
            // 
            this.grpOtherSettings.Controls.Add(this.chkShowInternalDeviceSettings);
            this.grpOtherSettings.Location = new System.Drawing.Point(8, 216);
            this.grpOtherSettings.Name = "grpOtherSettings";
            this.grpOtherSettings.Size = new System.Drawing.Size(384, 96);
            this.grpOtherSettings.TabIndex = 20;
            this.grpOtherSettings.TabStop = false;
            this.grpOtherSettings.Text = "Other settings";
            // 
            // chkShowInternalDeviceSettings
            // 
            this.chkShowInternalDeviceSettings.AutoSize = true;
            this.chkShowInternalDeviceSettings.Location = new System.Drawing.Point(8, 16);
            this.chkShowInternalDeviceSettings.Name = "chkShowInternalDeviceSettings";
            this.chkShowInternalDeviceSettings.Size = new System.Drawing.Size(169, 17);
            this.chkShowInternalDeviceSettings.TabIndex = 12;
            this.chkShowInternalDeviceSettings.Text = "Show Internal Device Settings";
            this.chkShowInternalDeviceSettings.UseVisualStyleBackColor = true;
            // 
            // grpLoggingSettings
            // 
            this.grpLoggingSettings.Controls.Add(this.chkLogAliveMessages);
            this.grpLoggingSettings.Controls.Add(this.chkActivateDebugLogSettings);
            this.grpLoggingSettings.Controls.Add(this.chkLogToFile);
            this.grpLoggingSettings.Controls.Add(this.chkDontResetLogSettings);
            this.grpLoggingSettings.Controls.Add(this.chkReadDeviceSetting);
            this.grpLoggingSettings.Controls.Add(this.lblCommonLogging);
            this.grpLoggingSettings.Controls.Add(this.label2);
            this.grpLoggingSettings.Controls.Add(this.numLogLevel);
            this.grpLoggingSettings.Controls.Add(this.chkSerialProtocol);
            this.grpLoggingSettings.Controls.Add(this.lblLogLevel);
            this.grpLoggingSettings.Controls.Add(this.chkLogSetValue);
            this.grpLoggingSettings.Controls.Add(this.chkWriteRelativeTime);
            this.grpLoggingSettings.Controls.Add(this.chkLogGetValue);
            this.grpLoggingSettings.Controls.Add(this.chkWriteStackTrace);
            this.grpLoggingSettings.Controls.Add(this.chkLogFunctionExecute);
            this.grpLoggingSettings.Location = new System.Drawing.Point(8, 8);
            this.grpLoggingSettings.Name = "grpLoggingSettings";
            this.grpLoggingSettings.Size = new System.Drawing.Size(384, 200);
            this.grpLoggingSettings.TabIndex = 19;
            this.grpLoggingSettings.TabStop = false;
            this.grpLoggingSettings.Text = "Logging";
            // 
            // chkLogAliveMessages
            // 
            this.chkLogAliveMessages.AutoSize = true;
            this.chkLogAliveMessages.Location = new System.Drawing.Point(8, 144);
            this.chkLogAliveMessages.Name = "chkLogAliveMessages";
            this.chkLogAliveMessages.Size = new System.Drawing.Size(100, 17);
            this.chkLogAliveMessages.TabIndex = 27;
            this.chkLogAliveMessages.Text = "Alive Messages";
            this.chkLogAliveMessages.UseVisualStyleBackColor = true;
            // 
            // chkActivateDebugLogSettings
            // 
            this.chkActivateDebugLogSettings.AutoSize = true;
            this.chkActivateDebugLogSettings.Location = new System.Drawing.Point(184, 144);
            this.chkActivateDebugLogSettings.Name = "chkActivateDebugLogSettings";
            this.chkActivateDebugLogSettings.Size = new System.Drawing.Size(154, 17);
            this.chkActivateDebugLogSettings.TabIndex = 26;
            this.chkActivateDebugLogSettings.Text = "Activate debug log settings";
            this.chkActivateDebugLogSettings.UseVisualStyleBackColor = true;
            // 
            // chkLogToFile
            // 
            this.chkLogToFile.AutoSize = true;
            this.chkLogToFile.Location = new System.Drawing.Point(184, 128);
            this.chkLogToFile.Name = "chkLogToFile";
            this.chkLogToFile.Size = new System.Drawing.Size(72, 17);
            this.chkLogToFile.TabIndex = 25;
            this.chkLogToFile.Text = "Log to file";
            this.chkLogToFile.UseVisualStyleBackColor = true;
            // 
            // chkDontResetLogSettings
            // 
            this.chkDontResetLogSettings.AutoSize = true;
            this.chkDontResetLogSettings.Location = new System.Drawing.Point(184, 112);
            this.chkDontResetLogSettings.Name = "chkDontResetLogSettings";
            this.chkDontResetLogSettings.Size = new System.Drawing.Size(157, 17);
            this.chkDontResetLogSettings.TabIndex = 24;
            this.chkDontResetLogSettings.Text = "Don't reset log settings daily";
            this.chkDontResetLogSettings.UseVisualStyleBackColor = true;
            // 
            // chkReadDeviceSetting
            // 
            this.chkReadDeviceSetting.AutoSize = true;
            this.chkReadDeviceSetting.Location = new System.Drawing.Point(8, 128);
            this.chkReadDeviceSetting.Name = "chkReadDeviceSetting";
            this.chkReadDeviceSetting.Size = new System.Drawing.Size(125, 17);
            this.chkReadDeviceSetting.TabIndex = 23;
            this.chkReadDeviceSetting.Text = "Read Device Setting";
            this.chkReadDeviceSetting.UseVisualStyleBackColor = true;
            this.chkReadDeviceSetting.Visible = false;
            // 
            // lblCommonLogging
            // 
            this.lblCommonLogging.AutoSize = true;
            this.lblCommonLogging.Location = new System.Drawing.Point(184, 16);
            this.lblCommonLogging.Name = "lblCommonLogging";
            this.lblCommonLogging.Size = new System.Drawing.Size(48, 13);
            this.lblCommonLogging.TabIndex = 22;
            this.lblCommonLogging.Text = "Common";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "ValvaRiaCOMM";
            // 
            // numLogLevel
            // 
            this.numLogLevel.Location = new System.Drawing.Point(184, 88);
            this.numLogLevel.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numLogLevel.Name = "numLogLevel";
            this.numLogLevel.Size = new System.Drawing.Size(40, 20);
            this.numLogLevel.TabIndex = 15;
            // 
            // chkSerialProtocol
            // 
            this.chkSerialProtocol.AutoSize = true;
            this.chkSerialProtocol.Location = new System.Drawing.Point(8, 48);
            this.chkSerialProtocol.Name = "chkSerialProtocol";
            this.chkSerialProtocol.Size = new System.Drawing.Size(94, 17);
            this.chkSerialProtocol.TabIndex = 10;
            this.chkSerialProtocol.Text = "Serial Protocol";
            this.chkSerialProtocol.UseVisualStyleBackColor = true;
            // 
            // lblLogLevel
            // 
            this.lblLogLevel.AutoSize = true;
            this.lblLogLevel.Location = new System.Drawing.Point(224, 88);
            this.lblLogLevel.Name = "lblLogLevel";
            this.lblLogLevel.Size = new System.Drawing.Size(90, 13);
            this.lblLogLevel.TabIndex = 14;
            this.lblLogLevel.Text = "Log Level (def: 2)";
            // 
            // chkLogSetValue
            // 
            this.chkLogSetValue.AutoSize = true;
            this.chkLogSetValue.Location = new System.Drawing.Point(8, 96);
            this.chkLogSetValue.Name = "chkLogSetValue";
            this.chkLogSetValue.Size = new System.Drawing.Size(72, 17);
            this.chkLogSetValue.TabIndex = 13;
            this.chkLogSetValue.Text = "Set Value";
            this.chkLogSetValue.UseVisualStyleBackColor = true;
            // 
            // chkWriteRelativeTime
            // 
            this.chkWriteRelativeTime.AutoSize = true;
            this.chkWriteRelativeTime.Location = new System.Drawing.Point(184, 64);
            this.chkWriteRelativeTime.Name = "chkWriteRelativeTime";
            this.chkWriteRelativeTime.Size = new System.Drawing.Size(119, 17);
            this.chkWriteRelativeTime.TabIndex = 13;
            this.chkWriteRelativeTime.Text = "Write Relative Time";
            this.chkWriteRelativeTime.UseVisualStyleBackColor = true;
            // 
            // chkLogGetValue
            // 
            this.chkLogGetValue.AutoSize = true;
            this.chkLogGetValue.Location = new System.Drawing.Point(8, 112);
            this.chkLogGetValue.Name = "chkLogGetValue";
            this.chkLogGetValue.Size = new System.Drawing.Size(73, 17);
            this.chkLogGetValue.TabIndex = 12;
            this.chkLogGetValue.Text = "Get Value";
            this.chkLogGetValue.UseVisualStyleBackColor = true;
            // 
            // chkWriteStackTrace
            // 
            this.chkWriteStackTrace.AutoSize = true;
            this.chkWriteStackTrace.Location = new System.Drawing.Point(184, 48);
            this.chkWriteStackTrace.Name = "chkWriteStackTrace";
            this.chkWriteStackTrace.Size = new System.Drawing.Size(113, 17);
            this.chkWriteStackTrace.TabIndex = 12;
            this.chkWriteStackTrace.Text = "Write Stack Trace";
            this.chkWriteStackTrace.UseVisualStyleBackColor = true;
            // 
            // chkLogFunctionExecute
            // 
            this.chkLogFunctionExecute.AutoSize = true;
            this.chkLogFunctionExecute.Location = new System.Drawing.Point(8, 80);
            this.chkLogFunctionExecute.Name = "chkLogFunctionExecute";
            this.chkLogFunctionExecute.Size = new System.Drawing.Size(109, 17);
            this.chkLogFunctionExecute.TabIndex = 11;
            this.chkLogFunctionExecute.Text = "Function Execute";
            this.chkLogFunctionExecute.UseVisualStyleBackColor = true;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(743, 24);
            this.menuStrip1.TabIndex = 37;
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
            this.expertModeToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.expertModeToolStripMenuItem.Text = "Expert mode";
            this.expertModeToolStripMenuItem.Click += new System.EventHandler(this.expertModeToolStripMenuItem_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(436, 408);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(50, 50);
            this.btnApply.TabIndex = 38;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // dlgSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(743, 463);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSaveConfig);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "dlgSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.dlgSettings_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabOSDObjects.ResumeLayout(false);
            this.tabOSDObjects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdManualOSDObjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdObjects)).EndInit();
            this.tabCommonSettings.ResumeLayout(false);
            this.tabCommonSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRightBorderForProjectBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLeftBorderForProjectBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOSDPanelButtonSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRightBorderForObs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLeftBorderForObs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDisplayLineForOtherData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDisplayLineForSecData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDisplayLineForProjectBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDisplayLineForObs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDisplayTimeForObs)).EndInit();
            this.tabFuncValAssignments.ResumeLayout(false);
            this.tabFuncValAssignments.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdFunctions)).EndInit();
            this.tabAdvancedSettings.ResumeLayout(false);
            this.grpOtherSettings.ResumeLayout(false);
            this.grpOtherSettings.PerformLayout();
            this.grpLoggingSettings.ResumeLayout(false);
            this.grpLoggingSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLogLevel)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSaveConfig;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabCommonSettings;
        private System.Windows.Forms.Label lblDisplayTimeForObs;
        private System.Windows.Forms.NumericUpDown numDisplayTimeForObs;
        private System.Windows.Forms.Label lblDisplayLineForObs;
        private System.Windows.Forms.NumericUpDown numDisplayLineForObs;
        private System.Windows.Forms.Label lblDisplayLineForProjectBar;
        private System.Windows.Forms.NumericUpDown numDisplayLineForProjectBar;
        private System.Windows.Forms.Label lblDisplayLineForSecData;
        private System.Windows.Forms.NumericUpDown numDisplayLineForSecData;
        private System.Windows.Forms.Label lblDisplayLineForOtherData;
        private System.Windows.Forms.NumericUpDown numDisplayLineForOtherData;
        private System.Windows.Forms.CheckBox chkProjectBarWithSecData;
        private System.Windows.Forms.CheckBox chkProjectBarWithOtherData;
        private System.Windows.Forms.CheckBox chkDescWithOtherData;
        private System.Windows.Forms.CheckBox chkDescWithSecData;
        private System.Windows.Forms.TabPage tabInternalSettings;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem expertModeToolStripMenuItem;
        private System.Windows.Forms.TabPage tabAdvancedSettings;
        private System.Windows.Forms.NumericUpDown numLogLevel;
        private System.Windows.Forms.Label lblLogLevel;
        private System.Windows.Forms.CheckBox chkWriteRelativeTime;
        private System.Windows.Forms.CheckBox chkWriteStackTrace;
        private System.Windows.Forms.CheckBox chkSerialProtocol;
        private System.Windows.Forms.CheckBox chkLogSetValue;
        private System.Windows.Forms.CheckBox chkLogFunctionExecute;
        private System.Windows.Forms.CheckBox chkLogGetValue;
        private System.Windows.Forms.CheckBox chkShowInternalDeviceSettings;
        private System.Windows.Forms.GroupBox grpOtherSettings;
        private System.Windows.Forms.GroupBox grpLoggingSettings;
        private System.Windows.Forms.Label lblCommonLogging;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage tabOSDObjects;
        private System.Windows.Forms.DataGridView grdObjects;
        private System.Windows.Forms.DataGridViewTextBoxColumn grdObjectsColObject;
        private System.Windows.Forms.DataGridViewCheckBoxColumn grdObjectsColOnOff;
        private System.Windows.Forms.DataGridViewTextBoxColumn grdObjectsColXPos;
        private System.Windows.Forms.DataGridViewTextBoxColumn grdObjectsColYPos;
        private System.Windows.Forms.Label lblOSDDevice;
        private System.Windows.Forms.TabPage tabFuncValAssignments;
        private System.Windows.Forms.DataGridView grdManualOSDObjects;
        private System.Windows.Forms.DataGridViewCheckBoxColumn grdManualOSDObjectsColOnOff;
        private System.Windows.Forms.DataGridViewTextBoxColumn grdManualOSDObjectsColInterval;
        private System.Windows.Forms.DataGridViewTextBoxColumn grdManualOSDObjectsColXPos;
        private System.Windows.Forms.DataGridViewTextBoxColumn grdManualOSDObjectsColYPos;
        private System.Windows.Forms.DataGridViewComboBoxColumn grdManualOSDObjectsColValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn grdManualOSDObjectsColFormat;
        private System.Windows.Forms.DataGridViewTextBoxColumn grdManualOSDObjectsColDispWidth;
        private System.Windows.Forms.DataGridViewTextBoxColumn grdManualOSDObjectsColPrefix;
        private System.Windows.Forms.DataGridViewTextBoxColumn grdManualOSDObjectsColPostfix;
        private System.Windows.Forms.Label lblManualOSDObjects;
        private System.Windows.Forms.DataGridView grdFunctions;
        private System.Windows.Forms.DataGridView grdValues;
        private System.Windows.Forms.Button btnAllFunctionsLike1Alt;
        private System.Windows.Forms.Button btnAllFunctionsLike1;
        private System.Windows.Forms.Button btnResetFunctionAssignments;
        private System.Windows.Forms.Button btnAllValuesLike1Alt;
        private System.Windows.Forms.Button btnAllValuesLike1;
        private System.Windows.Forms.Button btnResetValueAssignments;
        private System.Windows.Forms.ComboBox cboConfiguredDevices;
        private System.Windows.Forms.Label lblConfiguredDevice0;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblConfiguredDevice4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblConfiguredDevice3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblConfiguredDevice2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblConfiguredDevice1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridViewTextBoxColumn grdValuesColValue;
        private System.Windows.Forms.DataGridViewComboBoxColumn grdValuesColDevice;
        private System.Windows.Forms.DataGridViewComboBoxColumn grdValuesColAltDevice;
        private System.Windows.Forms.DataGridViewTextBoxColumn grdFunctionsColFunction;
        private System.Windows.Forms.DataGridViewComboBoxColumn grdFunctionsColDevice;
        private System.Windows.Forms.DataGridViewComboBoxColumn grdFunctionsColAltDevice;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnSetDateTime;
        private System.Windows.Forms.CheckBox chkReadDeviceSetting;
        private System.Windows.Forms.CheckBox chkActivateDebugLogSettings;
        private System.Windows.Forms.CheckBox chkLogToFile;
        private System.Windows.Forms.CheckBox chkDontResetLogSettings;
        private System.Windows.Forms.CheckBox chkAutoSwitchOSDDistanceObject;
        private System.Windows.Forms.Button btnLogFileInfoAdvanced;
        private System.Windows.Forms.Button btnLogFileInfoBasic;
        private System.Windows.Forms.CheckBox chkManualDistanceToOSD;
        private System.Windows.Forms.CheckBox chkAutoRemoveObservation;
        private System.Windows.Forms.CheckBox chkAutoShowObservation;
        private System.Windows.Forms.CheckBox chkLargePanelButtons;
        private System.Windows.Forms.Button btnHeaderAlignRight;
        private System.Windows.Forms.Button btnHeaderAlignCenter;
        private System.Windows.Forms.Button btnHeaderAlignLeft;
        private System.Windows.Forms.TextBox txtHeaderLine;
        private System.Windows.Forms.Label lblHeaderLine;
        private System.Windows.Forms.CheckBox chkShowObsOnlyDist;
        private System.Windows.Forms.CheckBox chkShowObsWithDist;
        private System.Windows.Forms.Button btnLogLoadedModules;
        private System.Windows.Forms.CheckBox chkFuDontChangeDistCounter;
        private System.Windows.Forms.Label lblLeftBorderForObs;
        private System.Windows.Forms.NumericUpDown numLeftBorderForObs;
        private System.Windows.Forms.Label lblRightBorderForObs;
        private System.Windows.Forms.NumericUpDown numRightBorderForObs;
        private System.Windows.Forms.NumericUpDown numOSDPanelButtonSize;
        private System.Windows.Forms.Label txtOSDPanelButtonSize;
        private System.Windows.Forms.CheckBox chkLogAliveMessages;
        private System.Windows.Forms.Label lblRightBorderForProjectBar;
        private System.Windows.Forms.Label lblLeftBorderForProjectBar;
        private System.Windows.Forms.NumericUpDown numRightBorderForProjectBar;
        private System.Windows.Forms.NumericUpDown numLeftBorderForProjectBar;
    }
}
