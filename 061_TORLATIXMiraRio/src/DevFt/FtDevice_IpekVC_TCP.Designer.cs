namespace TORLATIX.MiraRio.DevFt
{
  using System.Drawing;

  partial class FtDevice_IpekVC_TCP
  {
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.Button btnDefaultPort;
    private System.Windows.Forms.Label lblNetworkPort;
    private System.Windows.Forms.TextBox txtNetworkPort;
    private System.Windows.Forms.Button btnDefaultIP;
    private System.Windows.Forms.Label lblIPAddress;
    private System.Windows.Forms.TextBox txtIPAddress;
    private System.Windows.Forms.CheckBox chkEnableLoggingBK;
    private System.Windows.Forms.CheckBox chkEnableLogging;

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
      this.btnDefaultPort = new System.Windows.Forms.Button();
      this.lblNetworkPort = new System.Windows.Forms.Label();
      this.txtNetworkPort = new System.Windows.Forms.TextBox();
      this.btnDefaultIP = new System.Windows.Forms.Button();
      this.lblIPAddress = new System.Windows.Forms.Label();
      this.txtIPAddress = new System.Windows.Forms.TextBox();
      this.chkEnableLoggingBK = new System.Windows.Forms.CheckBox();
      this.chkEnableLogging = new System.Windows.Forms.CheckBox();
      this.tabOfflineSettings.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.tabOtherSettings.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabOfflineSettings
      // 
      this.tabOfflineSettings.Controls.Add(this.btnDefaultPort);
      this.tabOfflineSettings.Controls.Add(this.lblNetworkPort);
      this.tabOfflineSettings.Controls.Add(this.txtNetworkPort);
      this.tabOfflineSettings.Controls.Add(this.btnDefaultIP);
      this.tabOfflineSettings.Controls.Add(this.lblIPAddress);
      this.tabOfflineSettings.Controls.Add(this.txtIPAddress);
      // 
      // tabOnlineSettings
      // 
      this.tabOnlineSettings.Size = new System.Drawing.Size(564, 303);
      // 
      // tabOtherSettings
      // 
      this.tabOtherSettings.Controls.Add(this.chkEnableLoggingBK);
      this.tabOtherSettings.Controls.Add(this.chkEnableLogging);
      this.tabOtherSettings.Size = new System.Drawing.Size(564, 303);
      // 
      // tabInternalSettings
      // 
      this.tabInternalSettings.Size = new System.Drawing.Size(564, 303);
      // 
      // btnDefaultPort
      // 
      this.btnDefaultPort.Location = new System.Drawing.Point(207, 40);
      this.btnDefaultPort.Name = "btnDefaultPort";
      this.btnDefaultPort.Size = new System.Drawing.Size(72, 20);
      this.btnDefaultPort.TabIndex = 25;
      this.btnDefaultPort.Text = "Default Port";
      this.btnDefaultPort.UseVisualStyleBackColor = true;
      this.btnDefaultPort.Visible = false;
      this.btnDefaultPort.Click += new System.EventHandler(this.btnDefaultPort_Click);
      // 
      // lblNetworkPort
      // 
      this.lblNetworkPort.AutoSize = true;
      this.lblNetworkPort.Location = new System.Drawing.Point(16, 40);
      this.lblNetworkPort.Name = "lblNetworkPort";
      this.lblNetworkPort.Size = new System.Drawing.Size(26, 13);
      this.lblNetworkPort.TabIndex = 24;
      this.lblNetworkPort.Text = "Port";
      // 
      // txtNetworkPort
      // 
      this.txtNetworkPort.Location = new System.Drawing.Point(104, 40);
      this.txtNetworkPort.Name = "txtNetworkPort";
      this.txtNetworkPort.Size = new System.Drawing.Size(95, 20);
      this.txtNetworkPort.TabIndex = 23;
      // 
      // btnDefaultIP
      // 
      this.btnDefaultIP.Location = new System.Drawing.Point(207, 16);
      this.btnDefaultIP.Name = "btnDefaultIP";
      this.btnDefaultIP.Size = new System.Drawing.Size(72, 20);
      this.btnDefaultIP.TabIndex = 22;
      this.btnDefaultIP.Text = "Default IP";
      this.btnDefaultIP.UseVisualStyleBackColor = true;
      this.btnDefaultIP.Visible = false;
      this.btnDefaultIP.Click += new System.EventHandler(this.btnDefaultIP_Click);
      // 
      // lblIPAddress
      // 
      this.lblIPAddress.AutoSize = true;
      this.lblIPAddress.Location = new System.Drawing.Point(16, 16);
      this.lblIPAddress.Name = "lblIPAddress";
      this.lblIPAddress.Size = new System.Drawing.Size(57, 13);
      this.lblIPAddress.TabIndex = 21;
      this.lblIPAddress.Text = "IP address";
      // 
      // txtIPAddress
      // 
      this.txtIPAddress.Location = new System.Drawing.Point(104, 16);
      this.txtIPAddress.Name = "txtIPAddress";
      this.txtIPAddress.Size = new System.Drawing.Size(95, 20);
      this.txtIPAddress.TabIndex = 20;
      // 
      // chkEnableLoggingBK
      // 
      this.chkEnableLoggingBK.AutoSize = true;
      this.chkEnableLoggingBK.BackColor = System.Drawing.Color.Transparent;
      this.chkEnableLoggingBK.Location = new System.Drawing.Point(16, 32);
      this.chkEnableLoggingBK.Name = "chkEnableLoggingBK";
      this.chkEnableLoggingBK.Size = new System.Drawing.Size(155, 17);
      this.chkEnableLoggingBK.TabIndex = 12;
      this.chkEnableLoggingBK.Text = "enable background logging";
      this.chkEnableLoggingBK.UseVisualStyleBackColor = false;
      // 
      // chkEnableLogging
      // 
      this.chkEnableLogging.AutoSize = true;
      this.chkEnableLogging.BackColor = System.Drawing.Color.Transparent;
      this.chkEnableLogging.Location = new System.Drawing.Point(16, 16);
      this.chkEnableLogging.Name = "chkEnableLogging";
      this.chkEnableLogging.Size = new System.Drawing.Size(95, 17);
      this.chkEnableLogging.TabIndex = 11;
      this.chkEnableLogging.Text = "enable logging";
      this.chkEnableLogging.UseVisualStyleBackColor = false;
      // 
      // FtDevice_IpekVC_TCP
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "FtDevice_IpekVC_TCP";
      this.Load += new System.EventHandler(this.FtDevice_IpekVC_TCP_Load);
      this.tabOfflineSettings.ResumeLayout(false);
      this.tabOfflineSettings.PerformLayout();
      this.tabControl1.ResumeLayout(false);
      this.tabOtherSettings.ResumeLayout(false);
      this.tabOtherSettings.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

  }
}
