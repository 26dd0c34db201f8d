namespace TORLATIX.ValvaRia.AI.UI
{
    partial class Settings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.CheckBox chkDebugMode;
        private System.Windows.Forms.NumericUpDown waterLevelThreshold;
        private System.Windows.Forms.Label waterLevelLabel;
        private System.Windows.Forms.CheckBox waterLevelChk;
        private System.Windows.Forms.Label lblWaterLevelDistanceThreshold;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.NumericUpDown waterLevelDistanceThreshold;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox unitCombo;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblWaterLevelUnit;
        private System.Windows.Forms.Label label_engine;
        private System.Windows.Forms.ComboBox comboAIEngines;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Settings));
            this.btnClose = new System.Windows.Forms.Button();
            this.chkDebugMode = new System.Windows.Forms.CheckBox();
            this.waterLevelThreshold = new System.Windows.Forms.NumericUpDown();
            this.waterLevelLabel = new System.Windows.Forms.Label();
            this.waterLevelChk = new System.Windows.Forms.CheckBox();
            this.lblWaterLevelDistanceThreshold = new System.Windows.Forms.Label();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.waterLevelDistanceThreshold = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.unitCombo = new System.Windows.Forms.ComboBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblWaterLevelUnit = new System.Windows.Forms.Label();
            this.label_engine = new System.Windows.Forms.Label();
            this.comboAIEngines = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.waterLevelThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.waterLevelDistanceThreshold)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(310, 142);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(46, 41);
            this.btnClose.TabIndex = 2;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // chkDebugMode
            // 
            this.chkDebugMode.AutoSize = true;
            this.chkDebugMode.Location = new System.Drawing.Point(12, 155);
            this.chkDebugMode.Name = "chkDebugMode";
            this.chkDebugMode.Size = new System.Drawing.Size(87, 17);
            this.chkDebugMode.TabIndex = 21;
            this.chkDebugMode.Text = "Debug mode";
            this.chkDebugMode.UseVisualStyleBackColor = true;
            this.chkDebugMode.CheckedChanged += new System.EventHandler(this.chkDebugMode_CheckedChanged);
            // 
            // waterLevelThreshold
            // 
            this.waterLevelThreshold.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.waterLevelThreshold.Location = new System.Drawing.Point(193, 78);
            this.waterLevelThreshold.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.waterLevelThreshold.Name = "waterLevelThreshold";
            this.waterLevelThreshold.Size = new System.Drawing.Size(76, 20);
            this.waterLevelThreshold.TabIndex = 23;
            this.waterLevelThreshold.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.waterLevelThreshold.ValueChanged += new System.EventHandler(this.waterLevelThreshold_ValueChanged);
            // 
            // waterLevelLabel
            // 
            this.waterLevelLabel.AutoSize = true;
            this.waterLevelLabel.Location = new System.Drawing.Point(16, 80);
            this.waterLevelLabel.Name = "waterLevelLabel";
            this.waterLevelLabel.Size = new System.Drawing.Size(111, 13);
            this.waterLevelLabel.TabIndex = 22;
            this.waterLevelLabel.Text = "Water Level threshold";
            // 
            // waterLevelChk
            // 
            this.waterLevelChk.AutoSize = true;
            this.waterLevelChk.Location = new System.Drawing.Point(12, 55);
            this.waterLevelChk.Name = "waterLevelChk";
            this.waterLevelChk.Size = new System.Drawing.Size(185, 17);
            this.waterLevelChk.TabIndex = 24;
            this.waterLevelChk.Text = "Automatic water level observation";
            this.waterLevelChk.UseVisualStyleBackColor = true;
            this.waterLevelChk.CheckedChanged += new System.EventHandler(this.waterLevelChk_CheckedChanged);
            // 
            // lblWaterLevelDistanceThreshold
            // 
            this.lblWaterLevelDistanceThreshold.AutoSize = true;
            this.lblWaterLevelDistanceThreshold.Location = new System.Drawing.Point(16, 104);
            this.lblWaterLevelDistanceThreshold.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.lblWaterLevelDistanceThreshold.Name = "lblWaterLevelDistanceThreshold";
            this.lblWaterLevelDistanceThreshold.Size = new System.Drawing.Size(150, 13);
            this.lblWaterLevelDistanceThreshold.TabIndex = 25;
            this.lblWaterLevelDistanceThreshold.Text = "Water level distance threshold";
            // 
            // waterLevelDistanceThreshold
            // 
            this.waterLevelDistanceThreshold.DecimalPlaces = 2;
            this.waterLevelDistanceThreshold.Increment = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            this.waterLevelDistanceThreshold.Location = new System.Drawing.Point(193, 102);
            this.waterLevelDistanceThreshold.Margin = new System.Windows.Forms.Padding(1);
            this.waterLevelDistanceThreshold.Name = "waterLevelDistanceThreshold";
            this.waterLevelDistanceThreshold.Size = new System.Drawing.Size(76, 20);
            this.waterLevelDistanceThreshold.TabIndex = 26;
            this.waterLevelDistanceThreshold.ValueChanged += new System.EventHandler(this.waterLevelDistanceThreshold_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(275, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 13);
            this.label1.TabIndex = 27;
            this.label1.Text = "%";
            // 
            // unitCombo
            // 
            this.unitCombo.FormattingEnabled = true;
            this.unitCombo.Items.AddRange(new object[] {
            "m",
            "ft"});
            this.unitCombo.Location = new System.Drawing.Point(193, 28);
            this.unitCombo.Name = "unitCombo";
            this.unitCombo.Size = new System.Drawing.Size(36, 21);
            this.unitCombo.TabIndex = 28;
            this.unitCombo.SelectedIndexChanged += new System.EventHandler(this.unitCombo_SelectedIndexChanged);
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(12, 28);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(26, 13);
            this.lblUnit.TabIndex = 29;
            this.lblUnit.Text = "Unit";
            // 
            // lblWaterLevelUnit
            // 
            this.lblWaterLevelUnit.AutoSize = true;
            this.lblWaterLevelUnit.Location = new System.Drawing.Point(279, 104);
            this.lblWaterLevelUnit.Name = "lblWaterLevelUnit";
            this.lblWaterLevelUnit.Size = new System.Drawing.Size(0, 13);
            this.lblWaterLevelUnit.TabIndex = 33;
            // 
            // label_engine
            // 
            this.label_engine.AutoSize = true;
            this.label_engine.Location = new System.Drawing.Point(12, 9);
            this.label_engine.Name = "label_engine";
            this.label_engine.Size = new System.Drawing.Size(53, 13);
            this.label_engine.TabIndex = 34;
            this.label_engine.Text = "AI Engine";
            // 
            // comboAIEngines
            // 
            this.comboAIEngines.FormattingEnabled = true;
            this.comboAIEngines.Items.AddRange(new object[] {
            "ValvaRia",
            "VAPAR"});
            this.comboAIEngines.Location = new System.Drawing.Point(193, 6);
            this.comboAIEngines.Name = "comboAIEngines";
            this.comboAIEngines.Size = new System.Drawing.Size(121, 21);
            this.comboAIEngines.TabIndex = 35;
            this.comboAIEngines.SelectedIndexChanged += new System.EventHandler(this.comboAIEngines_SelectedIndexChanged);
            // 
            // Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(357, 184);
            this.ControlBox = false;
            this.Controls.Add(this.comboAIEngines);
            this.Controls.Add(this.label_engine);
            this.Controls.Add(this.lblWaterLevelUnit);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.unitCombo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.waterLevelDistanceThreshold);
            this.Controls.Add(this.lblWaterLevelDistanceThreshold);
            this.Controls.Add(this.waterLevelChk);
            this.Controls.Add(this.waterLevelThreshold);
            this.Controls.Add(this.waterLevelLabel);
            this.Controls.Add(this.chkDebugMode);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Settings";
            this.Text = "Automatic Detection Settings";
            this.Load += new System.EventHandler(this.Settings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.waterLevelThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.waterLevelDistanceThreshold)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
