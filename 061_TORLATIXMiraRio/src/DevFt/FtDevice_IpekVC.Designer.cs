namespace TORLATIX.MiraRio.DevFt
{
  using System.Drawing;

  partial class FtDevice_IpekVC
  {
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.Label lblDetectedVersion;
    private System.Windows.Forms.Label lblDetectedDevice;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lblEncoding;
    private System.Windows.Forms.ComboBox cboEncoding;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.CheckBox chkUseUnicode;
    private System.Windows.Forms.CheckBox chkUseUTF16;
    private System.Windows.Forms.CheckBox chkOverwriteFeatures;
    private System.Windows.Forms.CheckBox chkUseTextWriteCommand;
    private System.Windows.Forms.Label lblDistanceUnit;
    private System.Windows.Forms.ComboBox cboDistanceUnit;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.ComboBox cboBaudrate;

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

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.lblDetectedDevice = new System.Windows.Forms.Label();
      this.lblDetectedVersion = new System.Windows.Forms.Label();
      this.lblEncoding = new System.Windows.Forms.Label();
      this.cboEncoding = new System.Windows.Forms.ComboBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.chkUseUnicode = new System.Windows.Forms.CheckBox();
      this.chkUseUTF16 = new System.Windows.Forms.CheckBox();
      this.chkOverwriteFeatures = new System.Windows.Forms.CheckBox();
      this.chkUseTextWriteCommand = new System.Windows.Forms.CheckBox();
      this.lblDistanceUnit = new System.Windows.Forms.Label();
      this.cboDistanceUnit = new System.Windows.Forms.ComboBox();
      this.cboBaudrate = new System.Windows.Forms.ComboBox();
      this.label3 = new System.Windows.Forms.Label();
      this.tabOfflineSettings.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.tabInternalSettings.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabOfflineSettings
      // 
      this.tabOfflineSettings.Controls.Add(this.lblDistanceUnit);
      this.tabOfflineSettings.Controls.Add(this.cboDistanceUnit);
      this.tabOfflineSettings.Controls.Add(this.lblEncoding);
      this.tabOfflineSettings.Controls.Add(this.cboEncoding);
      this.tabOfflineSettings.Controls.Add(this.lblDetectedVersion);
      this.tabOfflineSettings.Controls.Add(this.lblDetectedDevice);
      this.tabOfflineSettings.Controls.Add(this.label2);
      this.tabOfflineSettings.Controls.Add(this.label1);
      // 
      // tabOnlineSettings
      // 
      this.tabOnlineSettings.Size = new System.Drawing.Size(564, 303);
      // 
      // tabOtherSettings
      // 
      this.tabOtherSettings.Size = new System.Drawing.Size(564, 303);
      // 
      // tabInternalSettings
      // 
      this.tabInternalSettings.Controls.Add(this.label3);
      this.tabInternalSettings.Controls.Add(this.cboBaudrate);
      this.tabInternalSettings.Controls.Add(this.groupBox1);
      this.tabInternalSettings.Size = new System.Drawing.Size(564, 303);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(376, 8);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(87, 13);
      this.label1.TabIndex = 7;
      this.label1.Text = "detected device:";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(376, 24);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(89, 13);
      this.label2.TabIndex = 8;
      this.label2.Text = "detected version:";
      // 
      // lblDetectedDevice
      // 
      this.lblDetectedDevice.AutoSize = true;
      this.lblDetectedDevice.Location = new System.Drawing.Point(464, 8);
      this.lblDetectedDevice.Name = "lblDetectedDevice";
      this.lblDetectedDevice.Size = new System.Drawing.Size(19, 13);
      this.lblDetectedDevice.TabIndex = 9;
      this.lblDetectedDevice.Text = "----";
      // 
      // lblDetectedVersion
      // 
      this.lblDetectedVersion.AutoSize = true;
      this.lblDetectedVersion.Location = new System.Drawing.Point(464, 24);
      this.lblDetectedVersion.Name = "lblDetectedVersion";
      this.lblDetectedVersion.Size = new System.Drawing.Size(19, 13);
      this.lblDetectedVersion.TabIndex = 10;
      this.lblDetectedVersion.Text = "----";
      // 
      // lblEncoding
      // 
      this.lblEncoding.AutoSize = true;
      this.lblEncoding.Location = new System.Drawing.Point(8, 8);
      this.lblEncoding.Name = "lblEncoding";
      this.lblEncoding.Size = new System.Drawing.Size(69, 13);
      this.lblEncoding.TabIndex = 19;
      this.lblEncoding.Text = "character set";
      // 
      // cboEncoding
      // 
      this.cboEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboEncoding.FormattingEnabled = true;
      this.cboEncoding.Items.AddRange(new object[] {
            "West Europe (iso-8859-15)",
            "South East Europe (iso-8859-16)",
            "Central Europe (iso-8859-2)",
            "Cyrillic (iso-8859-5)",
            "--------"});
      this.cboEncoding.Location = new System.Drawing.Point(8, 24);
      this.cboEncoding.Name = "cboEncoding";
      this.cboEncoding.Size = new System.Drawing.Size(184, 21);
      this.cboEncoding.TabIndex = 18;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.chkUseUnicode);
      this.groupBox1.Controls.Add(this.chkUseUTF16);
      this.groupBox1.Controls.Add(this.chkOverwriteFeatures);
      this.groupBox1.Controls.Add(this.chkUseTextWriteCommand);
      this.groupBox1.Location = new System.Drawing.Point(8, 8);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(216, 96);
      this.groupBox1.TabIndex = 16;
      this.groupBox1.TabStop = false;
      // 
      // chkUseUnicode
      // 
      this.chkUseUnicode.AutoSize = true;
      this.chkUseUnicode.Location = new System.Drawing.Point(24, 32);
      this.chkUseUnicode.Name = "chkUseUnicode";
      this.chkUseUnicode.Size = new System.Drawing.Size(115, 17);
      this.chkUseUnicode.TabIndex = 5;
      this.chkUseUnicode.Text = "use unicode (DCX)";
      this.chkUseUnicode.UseVisualStyleBackColor = true;
      // 
      // chkUseUTF16
      // 
      this.chkUseUTF16.AutoSize = true;
      this.chkUseUTF16.Location = new System.Drawing.Point(40, 48);
      this.chkUseUTF16.Name = "chkUseUTF16";
      this.chkUseUTF16.Size = new System.Drawing.Size(93, 17);
      this.chkUseUTF16.TabIndex = 13;
      this.chkUseUTF16.Text = "UTF-16 (DCX)";
      this.chkUseUTF16.UseVisualStyleBackColor = true;
      // 
      // chkOverwriteFeatures
      // 
      this.chkOverwriteFeatures.AutoSize = true;
      this.chkOverwriteFeatures.Location = new System.Drawing.Point(8, 16);
      this.chkOverwriteFeatures.Name = "chkOverwriteFeatures";
      this.chkOverwriteFeatures.Size = new System.Drawing.Size(155, 17);
      this.chkOverwriteFeatures.TabIndex = 4;
      this.chkOverwriteFeatures.Text = "overwrite detected features";
      this.chkOverwriteFeatures.UseVisualStyleBackColor = true;
      // 
      // chkUseTextWriteCommand
      // 
      this.chkUseTextWriteCommand.AutoSize = true;
      this.chkUseTextWriteCommand.Location = new System.Drawing.Point(24, 64);
      this.chkUseTextWriteCommand.Name = "chkUseTextWriteCommand";
      this.chkUseTextWriteCommand.Size = new System.Drawing.Size(137, 17);
      this.chkUseTextWriteCommand.TabIndex = 6;
      this.chkUseTextWriteCommand.Text = "use text write command";
      this.chkUseTextWriteCommand.UseVisualStyleBackColor = true;
      // 
      // lblDistanceUnit
      // 
      this.lblDistanceUnit.AutoSize = true;
      this.lblDistanceUnit.Location = new System.Drawing.Point(48, 56);
      this.lblDistanceUnit.Name = "lblDistanceUnit";
      this.lblDistanceUnit.Size = new System.Drawing.Size(67, 13);
      this.lblDistanceUnit.TabIndex = 21;
      this.lblDistanceUnit.Text = "distance unit";
      // 
      // cboDistanceUnit
      // 
      this.cboDistanceUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboDistanceUnit.FormattingEnabled = true;
      this.cboDistanceUnit.Items.AddRange(new object[] {
            "----",
            "m",
            "ft"});
      this.cboDistanceUnit.Location = new System.Drawing.Point(8, 52);
      this.cboDistanceUnit.Name = "cboDistanceUnit";
      this.cboDistanceUnit.Size = new System.Drawing.Size(32, 21);
      this.cboDistanceUnit.TabIndex = 20;
      // 
      // cboBaudrate
      // 
      this.cboBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboBaudrate.FormattingEnabled = true;
      this.cboBaudrate.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
      this.cboBaudrate.Location = new System.Drawing.Point(80, 112);
      this.cboBaudrate.Name = "cboBaudrate";
      this.cboBaudrate.Size = new System.Drawing.Size(96, 21);
      this.cboBaudrate.TabIndex = 23;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(8, 112);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(49, 13);
      this.label3.TabIndex = 24;
      this.label3.Text = "baudrate";
      // 
      // FtDevice_IpekVC
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "FtDevice_IpekVC";
      this.Load += new System.EventHandler(this.FtDevice_IpekVC_Load);
      this.tabOfflineSettings.ResumeLayout(false);
      this.tabOfflineSettings.PerformLayout();
      this.tabControl1.ResumeLayout(false);
      this.tabInternalSettings.ResumeLayout(false);
      this.tabInternalSettings.PerformLayout();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

  }
}
