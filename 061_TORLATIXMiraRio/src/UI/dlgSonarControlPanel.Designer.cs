namespace TORLATIX.MiraRio.UI
{
    partial class dlgSonarControlPanel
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageControl = new System.Windows.Forms.TabPage();
            this.label7 = new System.Windows.Forms.Label();
            this.cboTxPower = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cboPulseWidth = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cboBkDistanceInterval = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cboBkTimeInterval = new System.Windows.Forms.ComboBox();
            this.grpSectorSettings = new System.Windows.Forms.GroupBox();
            this.chkSectorMode = new System.Windows.Forms.CheckBox();
            this.picCoveredArea = new System.Windows.Forms.PictureBox();
            this.cboSectorAngle = new System.Windows.Forms.ComboBox();
            this.cboCentreAngle = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cboSamples = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboScanRange = new System.Windows.Forms.ComboBox();
            this.tabPageImage = new System.Windows.Forms.TabPage();
            this.chkAutoRollCorrection = new System.Windows.Forms.CheckBox();
            this.btnSetDefaults = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.lblBlankingRadiusValue = new System.Windows.Forms.Label();
            this.lblPaletteColourStepValue = new System.Windows.Forms.Label();
            this.lblPaletteMaxValue = new System.Windows.Forms.Label();
            this.lblPaletteThresholdValue = new System.Windows.Forms.Label();
            this.chkDrawScale = new System.Windows.Forms.CheckBox();
            this.lblTrkBlankingRadius = new System.Windows.Forms.Label();
            this.trkBlankingRadius = new System.Windows.Forms.TrackBar();
            this.chkPaletteGrey = new System.Windows.Forms.CheckBox();
            this.lblTrkPaletteColourStep = new System.Windows.Forms.Label();
            this.trkPaletteColourStep = new System.Windows.Forms.TrackBar();
            this.lblTrkPaletteMaxValue = new System.Windows.Forms.Label();
            this.trkPaletteMaxValue = new System.Windows.Forms.TrackBar();
            this.lblTrkPaletteThreshold = new System.Windows.Forms.Label();
            this.trkPaletteThreshold = new System.Windows.Forms.TrackBar();
            this.picPalette = new System.Windows.Forms.PictureBox();
            this.tabAdvancedSettings = new System.Windows.Forms.TabPage();
            this.chkMarkFirstScanLine = new System.Windows.Forms.CheckBox();
            this.grpLoggingSettings = new System.Windows.Forms.GroupBox();
            this.chkLogBackgroundScan = new System.Windows.Forms.CheckBox();
            this.chkLogCommandExecution = new System.Windows.Forms.CheckBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.expertModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label10 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPageControl.SuspendLayout();
            this.grpSectorSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCoveredArea)).BeginInit();
            this.tabPageImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkBlankingRadius)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkPaletteColourStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkPaletteMaxValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkPaletteThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPalette)).BeginInit();
            this.tabAdvancedSettings.SuspendLayout();
            this.grpLoggingSettings.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageControl);
            this.tabControl1.Controls.Add(this.tabPageImage);
            this.tabControl1.Controls.Add(this.tabAdvancedSettings);
            this.tabControl1.Location = new System.Drawing.Point(0, 24);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(488, 384);
            this.tabControl1.TabIndex = 23;
            // 
            // tabPageControl
            // 
            this.tabPageControl.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageControl.Controls.Add(this.label10);
            this.tabPageControl.Controls.Add(this.label7);
            this.tabPageControl.Controls.Add(this.cboTxPower);
            this.tabPageControl.Controls.Add(this.label9);
            this.tabPageControl.Controls.Add(this.cboPulseWidth);
            this.tabPageControl.Controls.Add(this.label8);
            this.tabPageControl.Controls.Add(this.cboBkDistanceInterval);
            this.tabPageControl.Controls.Add(this.label5);
            this.tabPageControl.Controls.Add(this.cboBkTimeInterval);
            this.tabPageControl.Controls.Add(this.grpSectorSettings);
            this.tabPageControl.Controls.Add(this.label6);
            this.tabPageControl.Controls.Add(this.cboSamples);
            this.tabPageControl.Controls.Add(this.label3);
            this.tabPageControl.Controls.Add(this.cboScanRange);
            this.tabPageControl.Location = new System.Drawing.Point(4, 22);
            this.tabPageControl.Name = "tabPageControl";
            this.tabPageControl.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageControl.Size = new System.Drawing.Size(480, 358);
            this.tabPageControl.TabIndex = 0;
            this.tabPageControl.Text = "Control";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 96);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 13);
            this.label7.TabIndex = 68;
            this.label7.Text = "Tx Power";
            // 
            // cboTxPower
            // 
            this.cboTxPower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTxPower.FormattingEnabled = true;
            this.cboTxPower.Location = new System.Drawing.Point(128, 88);
            this.cboTxPower.Name = "cboTxPower";
            this.cboTxPower.Size = new System.Drawing.Size(56, 21);
            this.cboTxPower.TabIndex = 67;
            this.cboTxPower.SelectedIndexChanged += new System.EventHandler(this.cboTxPower_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 72);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(84, 13);
            this.label9.TabIndex = 66;
            this.label9.Text = "Pulse Width [µs]";
            // 
            // cboPulseWidth
            // 
            this.cboPulseWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPulseWidth.FormattingEnabled = true;
            this.cboPulseWidth.Location = new System.Drawing.Point(128, 64);
            this.cboPulseWidth.Name = "cboPulseWidth";
            this.cboPulseWidth.Size = new System.Drawing.Size(56, 21);
            this.cboPulseWidth.TabIndex = 65;
            this.cboPulseWidth.SelectedIndexChanged += new System.EventHandler(this.cboPulseWidth_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 160);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(110, 13);
            this.label8.TabIndex = 64;
            this.label8.Text = "Distance Interval [cm]";
            // 
            // cboBkDistanceInterval
            // 
            this.cboBkDistanceInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBkDistanceInterval.FormattingEnabled = true;
            this.cboBkDistanceInterval.Location = new System.Drawing.Point(128, 152);
            this.cboBkDistanceInterval.Name = "cboBkDistanceInterval";
            this.cboBkDistanceInterval.Size = new System.Drawing.Size(56, 21);
            this.cboBkDistanceInterval.TabIndex = 63;
            this.cboBkDistanceInterval.SelectedIndexChanged += new System.EventHandler(this.cboBkDistanceInterval_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 184);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 13);
            this.label5.TabIndex = 62;
            this.label5.Text = "Time Interval [ms]";
            // 
            // cboBkTimeInterval
            // 
            this.cboBkTimeInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBkTimeInterval.FormattingEnabled = true;
            this.cboBkTimeInterval.Location = new System.Drawing.Point(128, 176);
            this.cboBkTimeInterval.Name = "cboBkTimeInterval";
            this.cboBkTimeInterval.Size = new System.Drawing.Size(56, 21);
            this.cboBkTimeInterval.TabIndex = 61;
            this.cboBkTimeInterval.SelectedIndexChanged += new System.EventHandler(this.cboBkTimeInterval_SelectedIndexChanged);
            // 
            // grpSectorSettings
            // 
            this.grpSectorSettings.Controls.Add(this.chkSectorMode);
            this.grpSectorSettings.Controls.Add(this.picCoveredArea);
            this.grpSectorSettings.Controls.Add(this.cboSectorAngle);
            this.grpSectorSettings.Controls.Add(this.cboCentreAngle);
            this.grpSectorSettings.Controls.Add(this.label2);
            this.grpSectorSettings.Controls.Add(this.label1);
            this.grpSectorSettings.Location = new System.Drawing.Point(272, 8);
            this.grpSectorSettings.Name = "grpSectorSettings";
            this.grpSectorSettings.Size = new System.Drawing.Size(192, 248);
            this.grpSectorSettings.TabIndex = 27;
            this.grpSectorSettings.TabStop = false;
            this.grpSectorSettings.Text = "Sector Settings";
            // 
            // chkSectorMode
            // 
            this.chkSectorMode.AutoSize = true;
            this.chkSectorMode.Checked = true;
            this.chkSectorMode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSectorMode.Location = new System.Drawing.Point(16, 224);
            this.chkSectorMode.Name = "chkSectorMode";
            this.chkSectorMode.Size = new System.Drawing.Size(87, 17);
            this.chkSectorMode.TabIndex = 27;
            this.chkSectorMode.Text = "Sector Mode";
            this.chkSectorMode.UseVisualStyleBackColor = true;
            this.chkSectorMode.CheckedChanged += new System.EventHandler(this.chkSectorMode_CheckedChanged);
            // 
            // picCoveredArea
            // 
            this.picCoveredArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picCoveredArea.Location = new System.Drawing.Point(16, 72);
            this.picCoveredArea.Name = "picCoveredArea";
            this.picCoveredArea.Size = new System.Drawing.Size(160, 144);
            this.picCoveredArea.TabIndex = 26;
            this.picCoveredArea.TabStop = false;
            // 
            // cboSectorAngle
            // 
            this.cboSectorAngle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSectorAngle.FormattingEnabled = true;
            this.cboSectorAngle.Items.AddRange(new object[] {
            "30",
            "60",
            "90",
            "120",
            "150",
            "180",
            "210",
            "240",
            "270"});
            this.cboSectorAngle.Location = new System.Drawing.Point(120, 40);
            this.cboSectorAngle.Name = "cboSectorAngle";
            this.cboSectorAngle.Size = new System.Drawing.Size(56, 21);
            this.cboSectorAngle.TabIndex = 25;
            this.cboSectorAngle.SelectedIndexChanged += new System.EventHandler(this.cboSectorAngle_SelectedIndexChanged);
            // 
            // cboCentreAngle
            // 
            this.cboCentreAngle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCentreAngle.FormattingEnabled = true;
            this.cboCentreAngle.Items.AddRange(new object[] {
            "30",
            "60",
            "90",
            "120",
            "150",
            "180",
            "210",
            "240",
            "270",
            "300",
            "330"});
            this.cboCentreAngle.Location = new System.Drawing.Point(16, 40);
            this.cboCentreAngle.Name = "cboCentreAngle";
            this.cboCentreAngle.Size = new System.Drawing.Size(56, 21);
            this.cboCentreAngle.TabIndex = 24;
            this.cboCentreAngle.SelectedIndexChanged += new System.EventHandler(this.cboCentreAngle_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(120, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Coverage";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Centre Angle";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(57, 13);
            this.label6.TabIndex = 26;
            this.label6.Text = "Resolution";
            // 
            // cboSamples
            // 
            this.cboSamples.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSamples.FormattingEnabled = true;
            this.cboSamples.Items.AddRange(new object[] {
            "200",
            "300",
            "400",
            "500",
            "600"});
            this.cboSamples.Location = new System.Drawing.Point(128, 40);
            this.cboSamples.Name = "cboSamples";
            this.cboSamples.Size = new System.Drawing.Size(56, 21);
            this.cboSamples.TabIndex = 25;
            this.cboSamples.SelectedIndexChanged += new System.EventHandler(this.cboSamples_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 13);
            this.label3.TabIndex = 24;
            this.label3.Text = "Range [mm]";
            // 
            // cboScanRange
            // 
            this.cboScanRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboScanRange.FormattingEnabled = true;
            this.cboScanRange.Items.AddRange(new object[] {
            "125",
            "187",
            "250",
            "375",
            "500",
            "750",
            "1000",
            "1500",
            "2000",
            "3000",
            "4500",
            "6000"});
            this.cboScanRange.Location = new System.Drawing.Point(128, 16);
            this.cboScanRange.Name = "cboScanRange";
            this.cboScanRange.Size = new System.Drawing.Size(56, 21);
            this.cboScanRange.TabIndex = 23;
            this.cboScanRange.SelectedIndexChanged += new System.EventHandler(this.cboScanRange_SelectedIndexChanged);
            // 
            // tabPageImage
            // 
            this.tabPageImage.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageImage.Controls.Add(this.chkAutoRollCorrection);
            this.tabPageImage.Controls.Add(this.btnSetDefaults);
            this.tabPageImage.Controls.Add(this.label4);
            this.tabPageImage.Controls.Add(this.lblBlankingRadiusValue);
            this.tabPageImage.Controls.Add(this.lblPaletteColourStepValue);
            this.tabPageImage.Controls.Add(this.lblPaletteMaxValue);
            this.tabPageImage.Controls.Add(this.lblPaletteThresholdValue);
            this.tabPageImage.Controls.Add(this.chkDrawScale);
            this.tabPageImage.Controls.Add(this.lblTrkBlankingRadius);
            this.tabPageImage.Controls.Add(this.trkBlankingRadius);
            this.tabPageImage.Controls.Add(this.chkPaletteGrey);
            this.tabPageImage.Controls.Add(this.lblTrkPaletteColourStep);
            this.tabPageImage.Controls.Add(this.trkPaletteColourStep);
            this.tabPageImage.Controls.Add(this.lblTrkPaletteMaxValue);
            this.tabPageImage.Controls.Add(this.trkPaletteMaxValue);
            this.tabPageImage.Controls.Add(this.lblTrkPaletteThreshold);
            this.tabPageImage.Controls.Add(this.trkPaletteThreshold);
            this.tabPageImage.Controls.Add(this.picPalette);
            this.tabPageImage.Location = new System.Drawing.Point(4, 22);
            this.tabPageImage.Name = "tabPageImage";
            this.tabPageImage.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageImage.Size = new System.Drawing.Size(480, 358);
            this.tabPageImage.TabIndex = 1;
            this.tabPageImage.Text = "Image";
            // 
            // chkAutoRollCorrection
            // 
            this.chkAutoRollCorrection.AutoSize = true;
            this.chkAutoRollCorrection.Checked = true;
            this.chkAutoRollCorrection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoRollCorrection.Location = new System.Drawing.Point(344, 104);
            this.chkAutoRollCorrection.Name = "chkAutoRollCorrection";
            this.chkAutoRollCorrection.Size = new System.Drawing.Size(120, 17);
            this.chkAutoRollCorrection.TabIndex = 83;
            this.chkAutoRollCorrection.Text = "Auto Roll Correction";
            this.chkAutoRollCorrection.UseVisualStyleBackColor = true;
            this.chkAutoRollCorrection.CheckedChanged += new System.EventHandler(this.chkAutoRollCorrection_CheckedChanged);
            // 
            // btnSetDefaults
            // 
            this.btnSetDefaults.Location = new System.Drawing.Point(360, 320);
            this.btnSetDefaults.Name = "btnSetDefaults";
            this.btnSetDefaults.Size = new System.Drawing.Size(88, 24);
            this.btnSetDefaults.TabIndex = 82;
            this.btnSetDefaults.Text = "Set Defaults";
            this.btnSetDefaults.UseVisualStyleBackColor = true;
            this.btnSetDefaults.Click += new System.EventHandler(this.btnSetDefaults_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(320, 328);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 13);
            this.label4.TabIndex = 81;
            this.label4.Text = "mm";
            // 
            // lblBlankingRadiusValue
            // 
            this.lblBlankingRadiusValue.Location = new System.Drawing.Point(272, 328);
            this.lblBlankingRadiusValue.Name = "lblBlankingRadiusValue";
            this.lblBlankingRadiusValue.Size = new System.Drawing.Size(48, 16);
            this.lblBlankingRadiusValue.TabIndex = 80;
            this.lblBlankingRadiusValue.Text = "----";
            this.lblBlankingRadiusValue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblPaletteColourStepValue
            // 
            this.lblPaletteColourStepValue.Location = new System.Drawing.Point(176, 328);
            this.lblPaletteColourStepValue.Name = "lblPaletteColourStepValue";
            this.lblPaletteColourStepValue.Size = new System.Drawing.Size(48, 16);
            this.lblPaletteColourStepValue.TabIndex = 79;
            this.lblPaletteColourStepValue.Text = "----";
            this.lblPaletteColourStepValue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblPaletteMaxValue
            // 
            this.lblPaletteMaxValue.Location = new System.Drawing.Point(112, 328);
            this.lblPaletteMaxValue.Name = "lblPaletteMaxValue";
            this.lblPaletteMaxValue.Size = new System.Drawing.Size(48, 16);
            this.lblPaletteMaxValue.TabIndex = 78;
            this.lblPaletteMaxValue.Text = "----";
            this.lblPaletteMaxValue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblPaletteThresholdValue
            // 
            this.lblPaletteThresholdValue.Location = new System.Drawing.Point(48, 328);
            this.lblPaletteThresholdValue.Name = "lblPaletteThresholdValue";
            this.lblPaletteThresholdValue.Size = new System.Drawing.Size(48, 16);
            this.lblPaletteThresholdValue.TabIndex = 77;
            this.lblPaletteThresholdValue.Text = "----";
            this.lblPaletteThresholdValue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // chkDrawScale
            // 
            this.chkDrawScale.AutoSize = true;
            this.chkDrawScale.Checked = true;
            this.chkDrawScale.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDrawScale.Location = new System.Drawing.Point(344, 40);
            this.chkDrawScale.Name = "chkDrawScale";
            this.chkDrawScale.Size = new System.Drawing.Size(81, 17);
            this.chkDrawScale.TabIndex = 76;
            this.chkDrawScale.Text = "Draw Scale";
            this.chkDrawScale.UseVisualStyleBackColor = true;
            this.chkDrawScale.CheckedChanged += new System.EventHandler(this.chkDrawScale_CheckedChanged);
            // 
            // lblTrkBlankingRadius
            // 
            this.lblTrkBlankingRadius.AutoSize = true;
            this.lblTrkBlankingRadius.Location = new System.Drawing.Point(264, 8);
            this.lblTrkBlankingRadius.Name = "lblTrkBlankingRadius";
            this.lblTrkBlankingRadius.Size = new System.Drawing.Size(84, 13);
            this.lblTrkBlankingRadius.TabIndex = 75;
            this.lblTrkBlankingRadius.Text = "Blanking Radius";
            // 
            // trkBlankingRadius
            // 
            this.trkBlankingRadius.AutoSize = false;
            this.trkBlankingRadius.Location = new System.Drawing.Point(288, 40);
            this.trkBlankingRadius.Maximum = 600;
            this.trkBlankingRadius.Name = "trkBlankingRadius";
            this.trkBlankingRadius.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trkBlankingRadius.Size = new System.Drawing.Size(32, 280);
            this.trkBlankingRadius.TabIndex = 74;
            this.trkBlankingRadius.TickFrequency = 10;
            this.trkBlankingRadius.Value = 35;
            this.trkBlankingRadius.Scroll += new System.EventHandler(this.trkImageParameter_Scroll);
            this.trkBlankingRadius.ValueChanged += new System.EventHandler(this.trkImageParameter_ValueChanged);
            this.trkBlankingRadius.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trkImageParameter_MouseUp);
            // 
            // chkPaletteGrey
            // 
            this.chkPaletteGrey.AutoSize = true;
            this.chkPaletteGrey.Location = new System.Drawing.Point(344, 72);
            this.chkPaletteGrey.Name = "chkPaletteGrey";
            this.chkPaletteGrey.Size = new System.Drawing.Size(48, 17);
            this.chkPaletteGrey.TabIndex = 73;
            this.chkPaletteGrey.Text = "Grey";
            this.chkPaletteGrey.UseVisualStyleBackColor = true;
            this.chkPaletteGrey.CheckedChanged += new System.EventHandler(this.chkPaletteGrey_CheckedChanged);
            // 
            // lblTrkPaletteColourStep
            // 
            this.lblTrkPaletteColourStep.AutoSize = true;
            this.lblTrkPaletteColourStep.Location = new System.Drawing.Point(176, 8);
            this.lblTrkPaletteColourStep.Name = "lblTrkPaletteColourStep";
            this.lblTrkPaletteColourStep.Size = new System.Drawing.Size(62, 13);
            this.lblTrkPaletteColourStep.TabIndex = 72;
            this.lblTrkPaletteColourStep.Text = "Colour Step";
            // 
            // trkPaletteColourStep
            // 
            this.trkPaletteColourStep.AutoSize = false;
            this.trkPaletteColourStep.Location = new System.Drawing.Point(192, 40);
            this.trkPaletteColourStep.Maximum = 16;
            this.trkPaletteColourStep.Minimum = 1;
            this.trkPaletteColourStep.Name = "trkPaletteColourStep";
            this.trkPaletteColourStep.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trkPaletteColourStep.Size = new System.Drawing.Size(32, 280);
            this.trkPaletteColourStep.TabIndex = 71;
            this.trkPaletteColourStep.Value = 1;
            this.trkPaletteColourStep.Scroll += new System.EventHandler(this.trkImageParameter_Scroll);
            this.trkPaletteColourStep.ValueChanged += new System.EventHandler(this.trkImageParameter_ValueChanged);
            this.trkPaletteColourStep.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trkImageParameter_MouseUp);
            // 
            // lblTrkPaletteMaxValue
            // 
            this.lblTrkPaletteMaxValue.AutoSize = true;
            this.lblTrkPaletteMaxValue.Location = new System.Drawing.Point(128, 8);
            this.lblTrkPaletteMaxValue.Name = "lblTrkPaletteMaxValue";
            this.lblTrkPaletteMaxValue.Size = new System.Drawing.Size(27, 13);
            this.lblTrkPaletteMaxValue.TabIndex = 70;
            this.lblTrkPaletteMaxValue.Text = "Max";
            // 
            // trkPaletteMaxValue
            // 
            this.trkPaletteMaxValue.AutoSize = false;
            this.trkPaletteMaxValue.Location = new System.Drawing.Point(128, 40);
            this.trkPaletteMaxValue.Maximum = 255;
            this.trkPaletteMaxValue.Name = "trkPaletteMaxValue";
            this.trkPaletteMaxValue.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trkPaletteMaxValue.Size = new System.Drawing.Size(32, 280);
            this.trkPaletteMaxValue.TabIndex = 69;
            this.trkPaletteMaxValue.TickFrequency = 5;
            this.trkPaletteMaxValue.Value = 255;
            this.trkPaletteMaxValue.Scroll += new System.EventHandler(this.trkImageParameter_Scroll);
            this.trkPaletteMaxValue.ValueChanged += new System.EventHandler(this.trkImageParameter_ValueChanged);
            this.trkPaletteMaxValue.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trkImageParameter_MouseUp);
            // 
            // lblTrkPaletteThreshold
            // 
            this.lblTrkPaletteThreshold.AutoSize = true;
            this.lblTrkPaletteThreshold.Location = new System.Drawing.Point(56, 8);
            this.lblTrkPaletteThreshold.Name = "lblTrkPaletteThreshold";
            this.lblTrkPaletteThreshold.Size = new System.Drawing.Size(54, 13);
            this.lblTrkPaletteThreshold.TabIndex = 68;
            this.lblTrkPaletteThreshold.Text = "Threshold";
            // 
            // trkPaletteThreshold
            // 
            this.trkPaletteThreshold.AutoSize = false;
            this.trkPaletteThreshold.Location = new System.Drawing.Point(64, 40);
            this.trkPaletteThreshold.Maximum = 255;
            this.trkPaletteThreshold.Name = "trkPaletteThreshold";
            this.trkPaletteThreshold.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trkPaletteThreshold.Size = new System.Drawing.Size(32, 280);
            this.trkPaletteThreshold.TabIndex = 67;
            this.trkPaletteThreshold.TickFrequency = 5;
            this.trkPaletteThreshold.Scroll += new System.EventHandler(this.trkImageParameter_Scroll);
            this.trkPaletteThreshold.ValueChanged += new System.EventHandler(this.trkImageParameter_ValueChanged);
            this.trkPaletteThreshold.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trkImageParameter_MouseUp);
            // 
            // picPalette
            // 
            this.picPalette.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPalette.Location = new System.Drawing.Point(8, 40);
            this.picPalette.Name = "picPalette";
            this.picPalette.Size = new System.Drawing.Size(26, 280);
            this.picPalette.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPalette.TabIndex = 66;
            this.picPalette.TabStop = false;
            // 
            // tabAdvancedSettings
            // 
            this.tabAdvancedSettings.Controls.Add(this.chkMarkFirstScanLine);
            this.tabAdvancedSettings.Controls.Add(this.grpLoggingSettings);
            this.tabAdvancedSettings.Location = new System.Drawing.Point(4, 22);
            this.tabAdvancedSettings.Name = "tabAdvancedSettings";
            this.tabAdvancedSettings.Size = new System.Drawing.Size(480, 358);
            this.tabAdvancedSettings.TabIndex = 2;
            this.tabAdvancedSettings.Text = "Advanced";
            this.tabAdvancedSettings.UseVisualStyleBackColor = true;
            // 
            // chkMarkFirstScanLine
            // 
            this.chkMarkFirstScanLine.AutoSize = true;
            this.chkMarkFirstScanLine.Location = new System.Drawing.Point(16, 128);
            this.chkMarkFirstScanLine.Name = "chkMarkFirstScanLine";
            this.chkMarkFirstScanLine.Size = new System.Drawing.Size(114, 17);
            this.chkMarkFirstScanLine.TabIndex = 24;
            this.chkMarkFirstScanLine.Text = "Mark first scan line";
            this.chkMarkFirstScanLine.UseVisualStyleBackColor = true;
            this.chkMarkFirstScanLine.CheckedChanged += new System.EventHandler(this.chkMarkFirstScanLine_CheckedChanged);
            // 
            // grpLoggingSettings
            // 
            this.grpLoggingSettings.Controls.Add(this.chkLogBackgroundScan);
            this.grpLoggingSettings.Controls.Add(this.chkLogCommandExecution);
            this.grpLoggingSettings.Location = new System.Drawing.Point(8, 8);
            this.grpLoggingSettings.Name = "grpLoggingSettings";
            this.grpLoggingSettings.Size = new System.Drawing.Size(168, 104);
            this.grpLoggingSettings.TabIndex = 20;
            this.grpLoggingSettings.TabStop = false;
            this.grpLoggingSettings.Text = "Logging";
            // 
            // chkLogBackgroundScan
            // 
            this.chkLogBackgroundScan.AutoSize = true;
            this.chkLogBackgroundScan.Location = new System.Drawing.Point(8, 40);
            this.chkLogBackgroundScan.Name = "chkLogBackgroundScan";
            this.chkLogBackgroundScan.Size = new System.Drawing.Size(112, 17);
            this.chkLogBackgroundScan.TabIndex = 23;
            this.chkLogBackgroundScan.Text = "Background Scan";
            this.chkLogBackgroundScan.UseVisualStyleBackColor = true;
            this.chkLogBackgroundScan.CheckedChanged += new System.EventHandler(this.chkLogBackgroundScan_CheckedChanged);
            // 
            // chkLogCommandExecution
            // 
            this.chkLogCommandExecution.AutoSize = true;
            this.chkLogCommandExecution.Location = new System.Drawing.Point(8, 24);
            this.chkLogCommandExecution.Name = "chkLogCommandExecution";
            this.chkLogCommandExecution.Size = new System.Drawing.Size(123, 17);
            this.chkLogCommandExecution.TabIndex = 22;
            this.chkLogCommandExecution.Text = "Command Execution";
            this.chkLogCommandExecution.UseVisualStyleBackColor = true;
            this.chkLogCommandExecution.CheckedChanged += new System.EventHandler(this.chkLogCommandExecution_CheckedChanged);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(488, 24);
            this.menuStrip1.TabIndex = 24;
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
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 136);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(78, 13);
            this.label10.TabIndex = 69;
            this.label10.Text = "Trigger Interval";
            // 
            // dlgSonarControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(488, 409);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgSonarControlPanel";
            this.ShowInTaskbar = false;
            this.Text = "frmSonarControlPanel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.dlgSonarControlPanel_FormClosing);
            this.Load += new System.EventHandler(this.dlgSonarControlPanel_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPageControl.ResumeLayout(false);
            this.tabPageControl.PerformLayout();
            this.grpSectorSettings.ResumeLayout(false);
            this.grpSectorSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCoveredArea)).EndInit();
            this.tabPageImage.ResumeLayout(false);
            this.tabPageImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkBlankingRadius)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkPaletteColourStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkPaletteMaxValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkPaletteThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPalette)).EndInit();
            this.tabAdvancedSettings.ResumeLayout(false);
            this.tabAdvancedSettings.PerformLayout();
            this.grpLoggingSettings.ResumeLayout(false);
            this.grpLoggingSettings.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageControl;
        private System.Windows.Forms.GroupBox grpSectorSettings;
        private System.Windows.Forms.CheckBox chkSectorMode;
        private System.Windows.Forms.PictureBox picCoveredArea;
        private System.Windows.Forms.ComboBox cboSectorAngle;
        private System.Windows.Forms.ComboBox cboCentreAngle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cboSamples;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboScanRange;
        private System.Windows.Forms.TabPage tabPageImage;
        private System.Windows.Forms.CheckBox chkDrawScale;
        private System.Windows.Forms.Label lblTrkBlankingRadius;
        private System.Windows.Forms.TrackBar trkBlankingRadius;
        private System.Windows.Forms.CheckBox chkPaletteGrey;
        private System.Windows.Forms.Label lblTrkPaletteColourStep;
        private System.Windows.Forms.TrackBar trkPaletteColourStep;
        private System.Windows.Forms.Label lblTrkPaletteMaxValue;
        private System.Windows.Forms.TrackBar trkPaletteMaxValue;
        private System.Windows.Forms.Label lblTrkPaletteThreshold;
        private System.Windows.Forms.TrackBar trkPaletteThreshold;
        private System.Windows.Forms.PictureBox picPalette;
        private System.Windows.Forms.Label lblBlankingRadiusValue;
        private System.Windows.Forms.Label lblPaletteColourStepValue;
        private System.Windows.Forms.Label lblPaletteMaxValue;
        private System.Windows.Forms.Label lblPaletteThresholdValue;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cboBkDistanceInterval;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cboBkTimeInterval;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem expertModeToolStripMenuItem;
        private System.Windows.Forms.TabPage tabAdvancedSettings;
        private System.Windows.Forms.GroupBox grpLoggingSettings;
        private System.Windows.Forms.CheckBox chkLogCommandExecution;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cboPulseWidth;
        private System.Windows.Forms.Button btnSetDefaults;
        private System.Windows.Forms.CheckBox chkLogBackgroundScan;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cboTxPower;
        private System.Windows.Forms.CheckBox chkMarkFirstScanLine;
        private System.Windows.Forms.CheckBox chkAutoRollCorrection;
        private System.Windows.Forms.Label label10;
    }
}
