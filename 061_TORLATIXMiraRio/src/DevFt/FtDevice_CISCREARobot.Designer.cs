namespace TORLATIX.MiraRio.DevFt
{
	partial class FtDevice_CISCREARobot
	{
		/// <summary>
		///  Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		///  Clean up any resources being used.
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

		/// <summary>
		///  Required method for Designer support - do not modify
		///  the contents of this method with the code editor.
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
			this.btnDefaultPort.Location = new System.Drawing.Point(248, 46);
			this.btnDefaultPort.Name = "btnDefaultPort";
			this.btnDefaultPort.Size = new System.Drawing.Size(72, 20);
			this.btnDefaultPort.TabIndex = 19;
			this.btnDefaultPort.Text = "Default Port";
			this.btnDefaultPort.UseVisualStyleBackColor = true;
			this.btnDefaultPort.Click += new System.EventHandler(this.btnDefaultPort_Click);
			// 
			// lblNetworkPort
			// 
			this.lblNetworkPort.AutoSize = true;
			this.lblNetworkPort.Location = new System.Drawing.Point(8, 48);
			this.lblNetworkPort.Name = "lblNetworkPort";
			this.lblNetworkPort.Size = new System.Drawing.Size(26, 13);
			this.lblNetworkPort.TabIndex = 18;
			this.lblNetworkPort.Text = "Port";
			// 
			// txtNetworkPort
			// 
			this.txtNetworkPort.Location = new System.Drawing.Point(145, 46);
			this.txtNetworkPort.Name = "txtNetworkPort";
			this.txtNetworkPort.Size = new System.Drawing.Size(95, 20);
			this.txtNetworkPort.TabIndex = 17;
			// 
			// btnDefaultIP
			// 
			this.btnDefaultIP.Location = new System.Drawing.Point(248, 22);
			this.btnDefaultIP.Name = "btnDefaultIP";
			this.btnDefaultIP.Size = new System.Drawing.Size(72, 20);
			this.btnDefaultIP.TabIndex = 16;
			this.btnDefaultIP.Text = "Default IP";
			this.btnDefaultIP.UseVisualStyleBackColor = true;
			this.btnDefaultIP.Click += new System.EventHandler(this.btnDefaultIP_Click);
			// 
			// lblIPAddress
			// 
			this.lblIPAddress.AutoSize = true;
			this.lblIPAddress.Location = new System.Drawing.Point(8, 24);
			this.lblIPAddress.Name = "lblIPAddress";
			this.lblIPAddress.Size = new System.Drawing.Size(57, 13);
			this.lblIPAddress.TabIndex = 15;
			this.lblIPAddress.Text = "IP address";
			// 
			// txtIPAddress
			// 
			this.txtIPAddress.Location = new System.Drawing.Point(145, 22);
			this.txtIPAddress.Name = "txtIPAddress";
			this.txtIPAddress.Size = new System.Drawing.Size(95, 20);
			this.txtIPAddress.TabIndex = 14;
			// 
			// chkEnableLoggingBK
			// 
			this.chkEnableLoggingBK.AutoSize = true;
			this.chkEnableLoggingBK.BackColor = System.Drawing.Color.Transparent;
			this.chkEnableLoggingBK.Location = new System.Drawing.Point(8, 40);
			this.chkEnableLoggingBK.Name = "chkEnableLoggingBK";
			this.chkEnableLoggingBK.Size = new System.Drawing.Size(155, 17);
			this.chkEnableLoggingBK.TabIndex = 10;
			this.chkEnableLoggingBK.Text = "enable background logging";
			this.chkEnableLoggingBK.UseVisualStyleBackColor = false;
			// 
			// chkEnableLogging
			// 
			this.chkEnableLogging.AutoSize = true;
			this.chkEnableLogging.BackColor = System.Drawing.Color.Transparent;
			this.chkEnableLogging.Location = new System.Drawing.Point(8, 24);
			this.chkEnableLogging.Name = "chkEnableLogging";
			this.chkEnableLogging.Size = new System.Drawing.Size(95, 17);
			this.chkEnableLogging.TabIndex = 9;
			this.chkEnableLogging.Text = "enable logging";
			this.chkEnableLogging.UseVisualStyleBackColor = false;
			// 
			// FtDevice_CISCREARobot
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "FtDevice_CISCREARobot";
			this.Load += new System.EventHandler(this.FtDevice_CISCREARobot_Load);
			this.tabOfflineSettings.ResumeLayout(false);
			this.tabOfflineSettings.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabOtherSettings.ResumeLayout(false);
			this.tabOtherSettings.PerformLayout();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.Button btnDefaultPort;
		private System.Windows.Forms.Label lblNetworkPort;
		private System.Windows.Forms.TextBox txtNetworkPort;
		private System.Windows.Forms.Button btnDefaultIP;
		private System.Windows.Forms.Label lblIPAddress;
		private System.Windows.Forms.TextBox txtIPAddress;
		private System.Windows.Forms.CheckBox chkEnableLoggingBK;
		private System.Windows.Forms.CheckBox chkEnableLogging;
	}
}
