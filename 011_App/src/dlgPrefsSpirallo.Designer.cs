partial class dlgPrefsSpirallo {
    private System.ComponentModel.IContainer components;

    internal System.Windows.Forms.GroupBox grpCamerSettings;
    private System.Windows.Forms.Label lblSelectCamera;
    private System.Windows.Forms.ComboBox cmbSelectCamera;
    private System.Windows.Forms.NumericUpDown CalibrationSlopeNum;
    private System.Windows.Forms.NumericUpDown CalibrationInterceptNum;
    private System.Windows.Forms.Label calibrationInterceptLbl;
    private System.Windows.Forms.Label calibrationSlopeLbl;
    private System.Windows.Forms.CheckBox useCameraCalibrationChk;

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        this.grpCamerSettings = new System.Windows.Forms.GroupBox();
        this.useCameraCalibrationChk = new System.Windows.Forms.CheckBox();
        this.CalibrationSlopeNum = new System.Windows.Forms.NumericUpDown();
        this.CalibrationInterceptNum = new System.Windows.Forms.NumericUpDown();
        this.calibrationInterceptLbl = new System.Windows.Forms.Label();
        this.calibrationSlopeLbl = new System.Windows.Forms.Label();
        this.lblSelectCamera = new System.Windows.Forms.Label();
        this.cmbSelectCamera = new System.Windows.Forms.ComboBox();
        this.grpCamerSettings.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.CalibrationSlopeNum)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.CalibrationInterceptNum)).BeginInit();
        this.SuspendLayout();
        // 
        // grpCamerSettings
        // 
        this.grpCamerSettings.Controls.Add(this.useCameraCalibrationChk);
        this.grpCamerSettings.Controls.Add(this.CalibrationSlopeNum);
        this.grpCamerSettings.Controls.Add(this.CalibrationInterceptNum);
        this.grpCamerSettings.Controls.Add(this.calibrationInterceptLbl);
        this.grpCamerSettings.Controls.Add(this.calibrationSlopeLbl);
        this.grpCamerSettings.Controls.Add(this.lblSelectCamera);
        this.grpCamerSettings.Controls.Add(this.cmbSelectCamera);
        this.grpCamerSettings.Location = new System.Drawing.Point(12, 12);
        this.grpCamerSettings.Name = "grpCamerSettings";
        this.grpCamerSettings.Size = new System.Drawing.Size(496, 143);
        this.grpCamerSettings.TabIndex = 130;
        this.grpCamerSettings.TabStop = false;
        this.grpCamerSettings.Text = "Camera Settings";
        // 
        // useCameraCalibrationChk
        // 
        this.useCameraCalibrationChk.AutoSize = true;
        this.useCameraCalibrationChk.Location = new System.Drawing.Point(6, 53);
        this.useCameraCalibrationChk.Name = "useCameraCalibrationChk";
        this.useCameraCalibrationChk.Size = new System.Drawing.Size(146, 19);
        this.useCameraCalibrationChk.TabIndex = 8;
        this.useCameraCalibrationChk.Text = "Use camera calibration";
        this.useCameraCalibrationChk.UseVisualStyleBackColor = true;
        this.useCameraCalibrationChk.CheckedChanged += new System.EventHandler(this.useCameraCalibrationChk_CheckedChanged);
        // 
        // CalibrationSlopeNum
        // 
        this.CalibrationSlopeNum.DecimalPlaces = 5;
        this.CalibrationSlopeNum.Enabled = false;
        this.CalibrationSlopeNum.Location = new System.Drawing.Point(341, 52);
        this.CalibrationSlopeNum.Maximum = new decimal(new int[] {
        int.MaxValue,
        0,
        0,
        0});
        this.CalibrationSlopeNum.Minimum = new decimal(new int[] {
        int.MinValue,
        0,
        0,
        -2147483648});
        this.CalibrationSlopeNum.Name = "CalibrationSlopeNum";
        this.CalibrationSlopeNum.Size = new System.Drawing.Size(149, 23);
        this.CalibrationSlopeNum.TabIndex = 7;
        this.CalibrationSlopeNum.ValueChanged += new System.EventHandler(this.CalibrationSlopeNum_ValueChanged);
        // 
        // CalibrationInterceptNum
        // 
        this.CalibrationInterceptNum.DecimalPlaces = 5;
        this.CalibrationInterceptNum.Enabled = false;
        this.CalibrationInterceptNum.Location = new System.Drawing.Point(341, 81);
        this.CalibrationInterceptNum.Maximum = new decimal(new int[] {
        int.MaxValue,
        0,
        0,
        0});
        this.CalibrationInterceptNum.Minimum = new decimal(new int[] {
        int.MinValue,
        0,
        0,
        -2147483648});
        this.CalibrationInterceptNum.Name = "CalibrationInterceptNum";
        this.CalibrationInterceptNum.Size = new System.Drawing.Size(149, 23);
        this.CalibrationInterceptNum.TabIndex = 6;
        this.CalibrationInterceptNum.ValueChanged += new System.EventHandler(this.CalibrationInterceptNum_ValueChanged);
        // 
        // calibrationInterceptLbl
        // 
        this.calibrationInterceptLbl.AutoSize = true;
        this.calibrationInterceptLbl.Location = new System.Drawing.Point(217, 83);
        this.calibrationInterceptLbl.Name = "calibrationInterceptLbl";
        this.calibrationInterceptLbl.Size = new System.Drawing.Size(118, 15);
        this.calibrationInterceptLbl.TabIndex = 5;
        this.calibrationInterceptLbl.Text = "Calibration intercept:";
        // 
        // calibrationSlopeLbl
        // 
        this.calibrationSlopeLbl.AutoSize = true;
        this.calibrationSlopeLbl.Location = new System.Drawing.Point(236, 54);
        this.calibrationSlopeLbl.Name = "calibrationSlopeLbl";
        this.calibrationSlopeLbl.Size = new System.Drawing.Size(99, 15);
        this.calibrationSlopeLbl.TabIndex = 4;
        this.calibrationSlopeLbl.Text = "Calibration slope:";
        // 
        // lblSelectCamera
        // 
        this.lblSelectCamera.AutoSize = true;
        this.lblSelectCamera.Location = new System.Drawing.Point(6, 28);
        this.lblSelectCamera.Name = "lblSelectCamera";
        this.lblSelectCamera.Size = new System.Drawing.Size(83, 15);
        this.lblSelectCamera.TabIndex = 1;
        this.lblSelectCamera.Text = "Select camera:";
        // 
        // cmbSelectCamera
        // 
        this.cmbSelectCamera.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbSelectCamera.FormattingEnabled = true;
        this.cmbSelectCamera.Location = new System.Drawing.Point(155, 25);
        this.cmbSelectCamera.Name = "cmbSelectCamera";
        this.cmbSelectCamera.Size = new System.Drawing.Size(335, 23);
        this.cmbSelectCamera.TabIndex = 3;
        this.cmbSelectCamera.SelectedIndexChanged += new System.EventHandler(this.cmbSelectCamera_SelectedIndexChanged);
        // 
        // dlgPrefsSpirallo
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(520, 167);
        this.Controls.Add(this.grpCamerSettings);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "dlgPrefsSpirallo";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.Text = "Spirallo Properties";
        this.TopMost = true;
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.dlgPrefs_FormClosing);
        this.Load += new System.EventHandler(this.dlgPrefs_Load);
        this.grpCamerSettings.ResumeLayout(false);
        this.grpCamerSettings.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.CalibrationSlopeNum)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.CalibrationInterceptNum)).EndInit();
        this.ResumeLayout(false);
    }
}
