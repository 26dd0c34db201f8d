namespace TORLATIX.MiraRio.UI
{
    partial class dlgObjectControlPanel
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
            this.tabGraObjects = new System.Windows.Forms.TabControl();
            this.tabArrows = new System.Windows.Forms.TabPage();
            this.chkArrowOutline = new System.Windows.Forms.CheckBox();
            this.chkArrowSolidHead = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.trkArrowSize = new System.Windows.Forms.TrackBar();
            this.lblArrowNo = new System.Windows.Forms.Label();
            this.numArrowNo = new System.Windows.Forms.NumericUpDown();
            this.btnArrowOnOff = new System.Windows.Forms.Button();
            this.tabCrosshair = new System.Windows.Forms.TabPage();
            this.chkCrosshairOutline = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboCrosshairCamera = new System.Windows.Forms.ComboBox();
            this.btnCrosshairSetPipeDiameter = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cboCrosshairPipeDiameter = new System.Windows.Forms.ComboBox();
            this.trkCrosshairSizeX = new System.Windows.Forms.TrackBar();
            this.trkCrosshairSizeY = new System.Windows.Forms.TrackBar();
            this.btnCrosshairOnOff = new System.Windows.Forms.Button();
            this.tabViewDirection = new System.Windows.Forms.TabPage();
            this.chkBottomOfPipeMarker = new System.Windows.Forms.CheckBox();
            this.chkViewDirectionOutline = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.trkViewDirectionSize = new System.Windows.Forms.TrackBar();
            this.label5 = new System.Windows.Forms.Label();
            this.cboViewDirectionTextPosition = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cboViewDirectionFontSize = new System.Windows.Forms.ComboBox();
            this.chkViewDirectionBackColor = new System.Windows.Forms.CheckBox();
            this.chkViewDirectionShowValues = new System.Windows.Forms.CheckBox();
            this.chkViewDirectionSymbol = new System.Windows.Forms.CheckBox();
            this.btnViewDirectionOnOff = new System.Windows.Forms.Button();
            this.tabLogo = new System.Windows.Forms.TabPage();
            this.btnClearLogoFileName = new System.Windows.Forms.Button();
            this.btnSetLogoFileName = new System.Windows.Forms.Button();
            this.lblLogoFileNameTxt = new System.Windows.Forms.Label();
            this.lblLogoFileName = new System.Windows.Forms.Label();
            this.btnLogoOnOff = new System.Windows.Forms.Button();
            this.btnRefreshScreen = new System.Windows.Forms.Button();
            this.chkStayOnTop = new System.Windows.Forms.CheckBox();
            this.tabGraObjects.SuspendLayout();
            this.tabArrows.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkArrowSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numArrowNo)).BeginInit();
            this.tabCrosshair.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkCrosshairSizeX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkCrosshairSizeY)).BeginInit();
            this.tabViewDirection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkViewDirectionSize)).BeginInit();
            this.tabLogo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabGraObjects
            // 
            this.tabGraObjects.Controls.Add(this.tabArrows);
            this.tabGraObjects.Controls.Add(this.tabCrosshair);
            this.tabGraObjects.Controls.Add(this.tabViewDirection);
            this.tabGraObjects.Controls.Add(this.tabLogo);
            this.tabGraObjects.Location = new System.Drawing.Point(0, 16);
            this.tabGraObjects.Name = "tabGraObjects";
            this.tabGraObjects.SelectedIndex = 0;
            this.tabGraObjects.Size = new System.Drawing.Size(352, 304);
            this.tabGraObjects.TabIndex = 0;
            this.tabGraObjects.SelectedIndexChanged += new System.EventHandler(this.tabGraObjects_SelectedIndexChanged);
            // 
            // tabArrows
            // 
            this.tabArrows.Controls.Add(this.chkArrowOutline);
            this.tabArrows.Controls.Add(this.chkArrowSolidHead);
            this.tabArrows.Controls.Add(this.label3);
            this.tabArrows.Controls.Add(this.trkArrowSize);
            this.tabArrows.Controls.Add(this.lblArrowNo);
            this.tabArrows.Controls.Add(this.numArrowNo);
            this.tabArrows.Controls.Add(this.btnArrowOnOff);
            this.tabArrows.Location = new System.Drawing.Point(4, 22);
            this.tabArrows.Name = "tabArrows";
            this.tabArrows.Padding = new System.Windows.Forms.Padding(3);
            this.tabArrows.Size = new System.Drawing.Size(344, 278);
            this.tabArrows.TabIndex = 0;
            this.tabArrows.Text = "Arrows";
            this.tabArrows.UseVisualStyleBackColor = true;
            // 
            // chkArrowOutline
            // 
            this.chkArrowOutline.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkArrowOutline.Location = new System.Drawing.Point(8, 112);
            this.chkArrowOutline.Name = "chkArrowOutline";
            this.chkArrowOutline.Size = new System.Drawing.Size(144, 17);
            this.chkArrowOutline.TabIndex = 6;
            this.chkArrowOutline.Text = "Outline";
            this.chkArrowOutline.UseVisualStyleBackColor = true;
            this.chkArrowOutline.CheckedChanged += new System.EventHandler(this.chkArrowOutline_CheckedChanged);
            // 
            // chkArrowSolidHead
            // 
            this.chkArrowSolidHead.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkArrowSolidHead.Location = new System.Drawing.Point(8, 96);
            this.chkArrowSolidHead.Name = "chkArrowSolidHead";
            this.chkArrowSolidHead.Size = new System.Drawing.Size(144, 17);
            this.chkArrowSolidHead.TabIndex = 5;
            this.chkArrowSolidHead.Text = "Solid arrow head";
            this.chkArrowSolidHead.UseVisualStyleBackColor = true;
            this.chkArrowSolidHead.CheckedChanged += new System.EventHandler(this.chkArrowSolidHead_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Size";
            // 
            // trkArrowSize
            // 
            this.trkArrowSize.AutoSize = false;
            this.trkArrowSize.Location = new System.Drawing.Point(72, 72);
            this.trkArrowSize.Maximum = 150;
            this.trkArrowSize.Minimum = 20;
            this.trkArrowSize.Name = "trkArrowSize";
            this.trkArrowSize.Size = new System.Drawing.Size(200, 23);
            this.trkArrowSize.TabIndex = 3;
            this.trkArrowSize.TickFrequency = 5;
            this.trkArrowSize.Value = 20;
            this.trkArrowSize.Scroll += new System.EventHandler(this.trkArrowSize_Scroll);
            // 
            // lblArrowNo
            // 
            this.lblArrowNo.AutoSize = true;
            this.lblArrowNo.Location = new System.Drawing.Point(8, 40);
            this.lblArrowNo.Name = "lblArrowNo";
            this.lblArrowNo.Size = new System.Drawing.Size(52, 13);
            this.lblArrowNo.TabIndex = 2;
            this.lblArrowNo.Text = "Arrow no.";
            // 
            // numArrowNo
            // 
            this.numArrowNo.Location = new System.Drawing.Point(72, 40);
            this.numArrowNo.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numArrowNo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numArrowNo.Name = "numArrowNo";
            this.numArrowNo.Size = new System.Drawing.Size(40, 20);
            this.numArrowNo.TabIndex = 1;
            this.numArrowNo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numArrowNo.ValueChanged += new System.EventHandler(this.numArrowNo_ValueChanged);
            // 
            // btnArrowOnOff
            // 
            this.btnArrowOnOff.Location = new System.Drawing.Point(8, 8);
            this.btnArrowOnOff.Name = "btnArrowOnOff";
            this.btnArrowOnOff.Size = new System.Drawing.Size(96, 24);
            this.btnArrowOnOff.TabIndex = 0;
            this.btnArrowOnOff.Text = "On/Off";
            this.btnArrowOnOff.UseVisualStyleBackColor = true;
            this.btnArrowOnOff.Click += new System.EventHandler(this.btnObjectOnOff_Click);
            // 
            // tabCrosshair
            // 
            this.tabCrosshair.Controls.Add(this.chkCrosshairOutline);
            this.tabCrosshair.Controls.Add(this.label8);
            this.tabCrosshair.Controls.Add(this.label6);
            this.tabCrosshair.Controls.Add(this.label2);
            this.tabCrosshair.Controls.Add(this.cboCrosshairCamera);
            this.tabCrosshair.Controls.Add(this.btnCrosshairSetPipeDiameter);
            this.tabCrosshair.Controls.Add(this.label1);
            this.tabCrosshair.Controls.Add(this.cboCrosshairPipeDiameter);
            this.tabCrosshair.Controls.Add(this.trkCrosshairSizeX);
            this.tabCrosshair.Controls.Add(this.trkCrosshairSizeY);
            this.tabCrosshair.Controls.Add(this.btnCrosshairOnOff);
            this.tabCrosshair.Location = new System.Drawing.Point(4, 22);
            this.tabCrosshair.Name = "tabCrosshair";
            this.tabCrosshair.Padding = new System.Windows.Forms.Padding(3);
            this.tabCrosshair.Size = new System.Drawing.Size(344, 278);
            this.tabCrosshair.TabIndex = 1;
            this.tabCrosshair.Text = "Crosshair";
            this.tabCrosshair.UseVisualStyleBackColor = true;
            // 
            // chkCrosshairOutline
            // 
            this.chkCrosshairOutline.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkCrosshairOutline.Location = new System.Drawing.Point(8, 144);
            this.chkCrosshairOutline.Name = "chkCrosshairOutline";
            this.chkCrosshairOutline.Size = new System.Drawing.Size(176, 17);
            this.chkCrosshairOutline.TabIndex = 13;
            this.chkCrosshairOutline.Text = "Outline";
            this.chkCrosshairOutline.UseVisualStyleBackColor = true;
            this.chkCrosshairOutline.CheckedChanged += new System.EventHandler(this.chkCrosshairOutline_CheckedChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(272, 256);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(38, 13);
            this.label8.TabIndex = 12;
            this.label8.Text = "Height";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Width";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 120);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Camera:";
            // 
            // cboCrosshairCamera
            // 
            this.cboCrosshairCamera.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCrosshairCamera.FormattingEnabled = true;
            this.cboCrosshairCamera.Location = new System.Drawing.Point(88, 120);
            this.cboCrosshairCamera.Name = "cboCrosshairCamera";
            this.cboCrosshairCamera.Size = new System.Drawing.Size(96, 21);
            this.cboCrosshairCamera.TabIndex = 9;
            this.cboCrosshairCamera.SelectedIndexChanged += new System.EventHandler(this.cboCrosshairCamera_SelectedIndexChanged);
            // 
            // btnCrosshairSetPipeDiameter
            // 
            this.btnCrosshairSetPipeDiameter.Location = new System.Drawing.Point(192, 88);
            this.btnCrosshairSetPipeDiameter.Name = "btnCrosshairSetPipeDiameter";
            this.btnCrosshairSetPipeDiameter.Size = new System.Drawing.Size(40, 24);
            this.btnCrosshairSetPipeDiameter.TabIndex = 8;
            this.btnCrosshairSetPipeDiameter.Text = "set";
            this.btnCrosshairSetPipeDiameter.UseVisualStyleBackColor = true;
            this.btnCrosshairSetPipeDiameter.Click += new System.EventHandler(this.btnCrosshairSetPipeDiameter_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 88);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Pipe diameter:";
            // 
            // cboCrosshairPipeDiameter
            // 
            this.cboCrosshairPipeDiameter.FormattingEnabled = true;
            this.cboCrosshairPipeDiameter.Items.AddRange(new object[] {
            "100",
            "150",
            "200",
            "250",
            "300",
            "400",
            "500",
            "600"});
            this.cboCrosshairPipeDiameter.Location = new System.Drawing.Point(88, 88);
            this.cboCrosshairPipeDiameter.Name = "cboCrosshairPipeDiameter";
            this.cboCrosshairPipeDiameter.Size = new System.Drawing.Size(96, 21);
            this.cboCrosshairPipeDiameter.TabIndex = 6;
            // 
            // trkCrosshairSizeX
            // 
            this.trkCrosshairSizeX.AutoSize = false;
            this.trkCrosshairSizeX.Location = new System.Drawing.Point(72, 48);
            this.trkCrosshairSizeX.Maximum = 150;
            this.trkCrosshairSizeX.Minimum = 20;
            this.trkCrosshairSizeX.Name = "trkCrosshairSizeX";
            this.trkCrosshairSizeX.Size = new System.Drawing.Size(200, 23);
            this.trkCrosshairSizeX.TabIndex = 5;
            this.trkCrosshairSizeX.TickFrequency = 5;
            this.trkCrosshairSizeX.Value = 20;
            this.trkCrosshairSizeX.Scroll += new System.EventHandler(this.trkCrosshairSizeX_Scroll);
            // 
            // trkCrosshairSizeY
            // 
            this.trkCrosshairSizeY.AutoSize = false;
            this.trkCrosshairSizeY.Location = new System.Drawing.Point(280, 48);
            this.trkCrosshairSizeY.Maximum = 150;
            this.trkCrosshairSizeY.Minimum = 20;
            this.trkCrosshairSizeY.Name = "trkCrosshairSizeY";
            this.trkCrosshairSizeY.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trkCrosshairSizeY.Size = new System.Drawing.Size(23, 200);
            this.trkCrosshairSizeY.TabIndex = 4;
            this.trkCrosshairSizeY.TickFrequency = 5;
            this.trkCrosshairSizeY.Value = 20;
            this.trkCrosshairSizeY.Scroll += new System.EventHandler(this.trkCrosshairSizeY_Scroll);
            // 
            // btnCrosshairOnOff
            // 
            this.btnCrosshairOnOff.Location = new System.Drawing.Point(8, 8);
            this.btnCrosshairOnOff.Name = "btnCrosshairOnOff";
            this.btnCrosshairOnOff.Size = new System.Drawing.Size(96, 24);
            this.btnCrosshairOnOff.TabIndex = 1;
            this.btnCrosshairOnOff.Text = "On/Off";
            this.btnCrosshairOnOff.UseVisualStyleBackColor = true;
            this.btnCrosshairOnOff.Click += new System.EventHandler(this.btnObjectOnOff_Click);
            // 
            // tabViewDirection
            // 
            this.tabViewDirection.Controls.Add(this.chkBottomOfPipeMarker);
            this.tabViewDirection.Controls.Add(this.chkViewDirectionOutline);
            this.tabViewDirection.Controls.Add(this.label7);
            this.tabViewDirection.Controls.Add(this.trkViewDirectionSize);
            this.tabViewDirection.Controls.Add(this.label5);
            this.tabViewDirection.Controls.Add(this.cboViewDirectionTextPosition);
            this.tabViewDirection.Controls.Add(this.label4);
            this.tabViewDirection.Controls.Add(this.cboViewDirectionFontSize);
            this.tabViewDirection.Controls.Add(this.chkViewDirectionBackColor);
            this.tabViewDirection.Controls.Add(this.chkViewDirectionShowValues);
            this.tabViewDirection.Controls.Add(this.chkViewDirectionSymbol);
            this.tabViewDirection.Controls.Add(this.btnViewDirectionOnOff);
            this.tabViewDirection.Location = new System.Drawing.Point(4, 22);
            this.tabViewDirection.Name = "tabViewDirection";
            this.tabViewDirection.Size = new System.Drawing.Size(344, 278);
            this.tabViewDirection.TabIndex = 2;
            this.tabViewDirection.Text = "View direction";
            this.tabViewDirection.UseVisualStyleBackColor = true;
            // 
            // chkBottomOfPipeMarker
            // 
            this.chkBottomOfPipeMarker.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkBottomOfPipeMarker.Location = new System.Drawing.Point(8, 192);
            this.chkBottomOfPipeMarker.Name = "chkBottomOfPipeMarker";
            this.chkBottomOfPipeMarker.Size = new System.Drawing.Size(144, 17);
            this.chkBottomOfPipeMarker.TabIndex = 18;
            this.chkBottomOfPipeMarker.Text = "Bottom of pipe marker";
            this.chkBottomOfPipeMarker.UseVisualStyleBackColor = true;
            this.chkBottomOfPipeMarker.CheckedChanged += new System.EventHandler(this.chkBottomOfPipeMarker_CheckedChanged);
            // 
            // chkViewDirectionOutline
            // 
            this.chkViewDirectionOutline.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkViewDirectionOutline.Location = new System.Drawing.Point(8, 176);
            this.chkViewDirectionOutline.Name = "chkViewDirectionOutline";
            this.chkViewDirectionOutline.Size = new System.Drawing.Size(144, 17);
            this.chkViewDirectionOutline.TabIndex = 17;
            this.chkViewDirectionOutline.Text = "Outline";
            this.chkViewDirectionOutline.UseVisualStyleBackColor = true;
            this.chkViewDirectionOutline.CheckedChanged += new System.EventHandler(this.chkViewDirectionOutline_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 152);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(27, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "Size";
            // 
            // trkViewDirectionSize
            // 
            this.trkViewDirectionSize.AutoSize = false;
            this.trkViewDirectionSize.Location = new System.Drawing.Point(88, 152);
            this.trkViewDirectionSize.Maximum = 150;
            this.trkViewDirectionSize.Minimum = 20;
            this.trkViewDirectionSize.Name = "trkViewDirectionSize";
            this.trkViewDirectionSize.Size = new System.Drawing.Size(200, 23);
            this.trkViewDirectionSize.TabIndex = 15;
            this.trkViewDirectionSize.TickFrequency = 5;
            this.trkViewDirectionSize.Value = 20;
            this.trkViewDirectionSize.Scroll += new System.EventHandler(this.trkViewDirectionSize_Scroll);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 128);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Text position";
            // 
            // cboViewDirectionTextPosition
            // 
            this.cboViewDirectionTextPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboViewDirectionTextPosition.FormattingEnabled = true;
            this.cboViewDirectionTextPosition.Items.AddRange(new object[] {
            "left",
            "top",
            "right",
            "bottom"});
            this.cboViewDirectionTextPosition.Location = new System.Drawing.Point(88, 128);
            this.cboViewDirectionTextPosition.Name = "cboViewDirectionTextPosition";
            this.cboViewDirectionTextPosition.Size = new System.Drawing.Size(64, 21);
            this.cboViewDirectionTextPosition.TabIndex = 13;
            this.cboViewDirectionTextPosition.SelectedIndexChanged += new System.EventHandler(this.cboViewDirectionTextPosition_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Font size";
            // 
            // cboViewDirectionFontSize
            // 
            this.cboViewDirectionFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboViewDirectionFontSize.FormattingEnabled = true;
            this.cboViewDirectionFontSize.Items.AddRange(new object[] {
            "8",
            "10",
            "12",
            "14",
            "16",
            "18",
            "20",
            "24"});
            this.cboViewDirectionFontSize.Location = new System.Drawing.Point(88, 104);
            this.cboViewDirectionFontSize.Name = "cboViewDirectionFontSize";
            this.cboViewDirectionFontSize.Size = new System.Drawing.Size(64, 21);
            this.cboViewDirectionFontSize.TabIndex = 11;
            this.cboViewDirectionFontSize.SelectedIndexChanged += new System.EventHandler(this.cboViewDirectionFontSize_SelectedIndexChanged);
            // 
            // chkViewDirectionBackColor
            // 
            this.chkViewDirectionBackColor.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkViewDirectionBackColor.Location = new System.Drawing.Point(8, 64);
            this.chkViewDirectionBackColor.Name = "chkViewDirectionBackColor";
            this.chkViewDirectionBackColor.Size = new System.Drawing.Size(144, 17);
            this.chkViewDirectionBackColor.TabIndex = 4;
            this.chkViewDirectionBackColor.Text = "Back color";
            this.chkViewDirectionBackColor.UseVisualStyleBackColor = true;
            this.chkViewDirectionBackColor.CheckedChanged += new System.EventHandler(this.chkViewDirectionBackColor_CheckedChanged);
            // 
            // chkViewDirectionShowValues
            // 
            this.chkViewDirectionShowValues.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkViewDirectionShowValues.Location = new System.Drawing.Point(8, 80);
            this.chkViewDirectionShowValues.Name = "chkViewDirectionShowValues";
            this.chkViewDirectionShowValues.Size = new System.Drawing.Size(144, 17);
            this.chkViewDirectionShowValues.TabIndex = 3;
            this.chkViewDirectionShowValues.Text = "Show pan and tilt values";
            this.chkViewDirectionShowValues.UseVisualStyleBackColor = true;
            this.chkViewDirectionShowValues.CheckedChanged += new System.EventHandler(this.chkViewDirectionShowValues_CheckedChanged);
            // 
            // chkViewDirectionSymbol
            // 
            this.chkViewDirectionSymbol.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkViewDirectionSymbol.Location = new System.Drawing.Point(8, 48);
            this.chkViewDirectionSymbol.Name = "chkViewDirectionSymbol";
            this.chkViewDirectionSymbol.Size = new System.Drawing.Size(144, 17);
            this.chkViewDirectionSymbol.TabIndex = 2;
            this.chkViewDirectionSymbol.Text = "Alternate symbol";
            this.chkViewDirectionSymbol.UseVisualStyleBackColor = true;
            this.chkViewDirectionSymbol.CheckedChanged += new System.EventHandler(this.chkViewDirectionSymbol_CheckedChanged);
            // 
            // btnViewDirectionOnOff
            // 
            this.btnViewDirectionOnOff.Location = new System.Drawing.Point(8, 8);
            this.btnViewDirectionOnOff.Name = "btnViewDirectionOnOff";
            this.btnViewDirectionOnOff.Size = new System.Drawing.Size(96, 24);
            this.btnViewDirectionOnOff.TabIndex = 1;
            this.btnViewDirectionOnOff.Text = "On/Off";
            this.btnViewDirectionOnOff.UseVisualStyleBackColor = true;
            this.btnViewDirectionOnOff.Click += new System.EventHandler(this.btnObjectOnOff_Click);
            // 
            // tabLogo
            // 
            this.tabLogo.Controls.Add(this.btnClearLogoFileName);
            this.tabLogo.Controls.Add(this.btnSetLogoFileName);
            this.tabLogo.Controls.Add(this.lblLogoFileNameTxt);
            this.tabLogo.Controls.Add(this.lblLogoFileName);
            this.tabLogo.Controls.Add(this.btnLogoOnOff);
            this.tabLogo.Location = new System.Drawing.Point(4, 22);
            this.tabLogo.Name = "tabLogo";
            this.tabLogo.Size = new System.Drawing.Size(344, 278);
            this.tabLogo.TabIndex = 3;
            this.tabLogo.Text = "Logo";
            this.tabLogo.UseVisualStyleBackColor = true;
            // 
            // btnClearLogoFileName
            // 
            this.btnClearLogoFileName.Location = new System.Drawing.Point(72, 72);
            this.btnClearLogoFileName.Name = "btnClearLogoFileName";
            this.btnClearLogoFileName.Size = new System.Drawing.Size(64, 24);
            this.btnClearLogoFileName.TabIndex = 14;
            this.btnClearLogoFileName.Text = "clear";
            this.btnClearLogoFileName.UseVisualStyleBackColor = true;
            this.btnClearLogoFileName.Click += new System.EventHandler(this.btnClearLogoFileName_Click);
            // 
            // btnSetLogoFileName
            // 
            this.btnSetLogoFileName.Location = new System.Drawing.Point(8, 72);
            this.btnSetLogoFileName.Name = "btnSetLogoFileName";
            this.btnSetLogoFileName.Size = new System.Drawing.Size(64, 24);
            this.btnSetLogoFileName.TabIndex = 13;
            this.btnSetLogoFileName.Text = "set";
            this.btnSetLogoFileName.UseVisualStyleBackColor = true;
            this.btnSetLogoFileName.Click += new System.EventHandler(this.btnSetLogoFileName_Click);
            // 
            // lblLogoFileNameTxt
            // 
            this.lblLogoFileNameTxt.AutoSize = true;
            this.lblLogoFileNameTxt.Location = new System.Drawing.Point(8, 40);
            this.lblLogoFileNameTxt.Name = "lblLogoFileNameTxt";
            this.lblLogoFileNameTxt.Size = new System.Drawing.Size(72, 13);
            this.lblLogoFileNameTxt.TabIndex = 12;
            this.lblLogoFileNameTxt.Text = "logo file name";
            // 
            // lblLogoFileName
            // 
            this.lblLogoFileName.AutoEllipsis = true;
            this.lblLogoFileName.Location = new System.Drawing.Point(8, 56);
            this.lblLogoFileName.Name = "lblLogoFileName";
            this.lblLogoFileName.Size = new System.Drawing.Size(312, 13);
            this.lblLogoFileName.TabIndex = 11;
            this.lblLogoFileName.Text = "----";
            // 
            // btnLogoOnOff
            // 
            this.btnLogoOnOff.Location = new System.Drawing.Point(8, 8);
            this.btnLogoOnOff.Name = "btnLogoOnOff";
            this.btnLogoOnOff.Size = new System.Drawing.Size(96, 24);
            this.btnLogoOnOff.TabIndex = 1;
            this.btnLogoOnOff.Text = "On/Off";
            this.btnLogoOnOff.UseVisualStyleBackColor = true;
            this.btnLogoOnOff.Click += new System.EventHandler(this.btnObjectOnOff_Click);
            // 
            // btnRefreshScreen
            // 
            this.btnRefreshScreen.Location = new System.Drawing.Point(232, 8);
            this.btnRefreshScreen.Name = "btnRefreshScreen";
            this.btnRefreshScreen.Size = new System.Drawing.Size(120, 24);
            this.btnRefreshScreen.TabIndex = 1;
            this.btnRefreshScreen.Text = "Refresh Screen";
            this.btnRefreshScreen.UseVisualStyleBackColor = true;
            this.btnRefreshScreen.Click += new System.EventHandler(this.btnRefreshScreen_Click);
            // 
            // chkStayOnTop
            // 
            this.chkStayOnTop.AutoSize = true;
            this.chkStayOnTop.Location = new System.Drawing.Point(4, -2);
            this.chkStayOnTop.Name = "chkStayOnTop";
            this.chkStayOnTop.Size = new System.Drawing.Size(78, 17);
            this.chkStayOnTop.TabIndex = 2;
            this.chkStayOnTop.Text = "stay on top";
            this.chkStayOnTop.UseVisualStyleBackColor = true;
            this.chkStayOnTop.CheckedChanged += new System.EventHandler(this.chkStayOnTop_CheckedChanged);
            // 
            // dlgObjectControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(353, 324);
            this.Controls.Add(this.chkStayOnTop);
            this.Controls.Add(this.btnRefreshScreen);
            this.Controls.Add(this.tabGraObjects);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgObjectControlPanel";
            this.ShowInTaskbar = false;
            this.Text = "dlgObjectControlPanel";
            this.Load += new System.EventHandler(this.dlgObjectControlPanel_Load);
            this.tabGraObjects.ResumeLayout(false);
            this.tabArrows.ResumeLayout(false);
            this.tabArrows.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkArrowSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numArrowNo)).EndInit();
            this.tabCrosshair.ResumeLayout(false);
            this.tabCrosshair.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkCrosshairSizeX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkCrosshairSizeY)).EndInit();
            this.tabViewDirection.ResumeLayout(false);
            this.tabViewDirection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkViewDirectionSize)).EndInit();
            this.tabLogo.ResumeLayout(false);
            this.tabLogo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabGraObjects;
        private System.Windows.Forms.TabPage tabArrows;
        private System.Windows.Forms.TabPage tabCrosshair;
        private System.Windows.Forms.TabPage tabViewDirection;
        private System.Windows.Forms.Button btnArrowOnOff;
        private System.Windows.Forms.Button btnCrosshairOnOff;
        private System.Windows.Forms.Button btnViewDirectionOnOff;
        private System.Windows.Forms.TabPage tabLogo;
        private System.Windows.Forms.Button btnLogoOnOff;
        private System.Windows.Forms.Label lblArrowNo;
        private System.Windows.Forms.NumericUpDown numArrowNo;
        private System.Windows.Forms.TrackBar trkArrowSize;
        private System.Windows.Forms.TrackBar trkCrosshairSizeX;
        private System.Windows.Forms.TrackBar trkCrosshairSizeY;
        private System.Windows.Forms.Button btnRefreshScreen;
        private System.Windows.Forms.ComboBox cboCrosshairPipeDiameter;
        private System.Windows.Forms.Button btnCrosshairSetPipeDiameter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboCrosshairCamera;
        private System.Windows.Forms.CheckBox chkViewDirectionSymbol;
        private System.Windows.Forms.CheckBox chkViewDirectionShowValues;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkViewDirectionBackColor;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cboViewDirectionFontSize;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cboViewDirectionTextPosition;
        private System.Windows.Forms.CheckBox chkArrowSolidHead;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TrackBar trkViewDirectionSize;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnClearLogoFileName;
        private System.Windows.Forms.Button btnSetLogoFileName;
        private System.Windows.Forms.Label lblLogoFileNameTxt;
        private System.Windows.Forms.Label lblLogoFileName;
        private System.Windows.Forms.CheckBox chkArrowOutline;
        private System.Windows.Forms.CheckBox chkCrosshairOutline;
        private System.Windows.Forms.CheckBox chkViewDirectionOutline;
        private System.Windows.Forms.CheckBox chkBottomOfPipeMarker;
        private System.Windows.Forms.CheckBox chkStayOnTop;
    }
}
