namespace TORLATIX.MiraRio.DevFt
{
    partial class FtDevice_DecadeXBOB4
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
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
            this.chkHasDistance = new System.Windows.Forms.CheckBox();
            this.chkTimeHasSeconds = new System.Windows.Forms.CheckBox();
            this.txtDivisorForDistance = new System.Windows.Forms.TextBox();
            this.lblDivisorForDistance = new System.Windows.Forms.Label();
            this.cboBaudrate = new System.Windows.Forms.ComboBox();
            this.lblBaudrate = new System.Windows.Forms.Label();
            this.chkEnableLoggingBK = new System.Windows.Forms.CheckBox();
            this.tabOfflineSettings.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabInternalSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabOfflineSettings
            // 
            this.tabOfflineSettings.Controls.Add(this.lblBaudrate);
            this.tabOfflineSettings.Controls.Add(this.cboBaudrate);
            this.tabOfflineSettings.Controls.Add(this.lblDivisorForDistance);
            this.tabOfflineSettings.Controls.Add(this.txtDivisorForDistance);
            this.tabOfflineSettings.Controls.Add(this.chkTimeHasSeconds);
            this.tabOfflineSettings.Controls.Add(this.chkHasDistance);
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
            this.tabInternalSettings.Controls.Add(this.chkEnableLoggingBK);
            this.tabInternalSettings.Size = new System.Drawing.Size(564, 303);
            // 
            // chkHasDistance
            // 
            this.chkHasDistance.AutoSize = true;
            this.chkHasDistance.Location = new System.Drawing.Point(8, 24);
            this.chkHasDistance.Name = "chkHasMainDistance";
            this.chkHasDistance.Size = new System.Drawing.Size(86, 17);
            this.chkHasDistance.TabIndex = 4;
            this.chkHasDistance.Text = "has distance";
            this.chkHasDistance.UseVisualStyleBackColor = true;
            // 
            // chkTimeHasSeconds
            // 
            this.chkTimeHasSeconds.AutoSize = true;
            this.chkTimeHasSeconds.Location = new System.Drawing.Point(8, 8);
            this.chkTimeHasSeconds.Name = "chkTimeHasSeconds";
            this.chkTimeHasSeconds.Size = new System.Drawing.Size(108, 17);
            this.chkTimeHasSeconds.TabIndex = 5;
            this.chkTimeHasSeconds.Text = "time has seconds";
            this.chkTimeHasSeconds.UseVisualStyleBackColor = true;
            // 
            // txtDivisorForDistance
            // 
            this.txtDivisorForDistance.Location = new System.Drawing.Point(8, 48);
            this.txtDivisorForDistance.Name = "txtDivisorForDistance";
            this.txtDivisorForDistance.Size = new System.Drawing.Size(64, 20);
            this.txtDivisorForDistance.TabIndex = 6;
            // 
            // lblDivisorForDistance
            // 
            this.lblDivisorForDistance.AutoSize = true;
            this.lblDivisorForDistance.Location = new System.Drawing.Point(80, 56);
            this.lblDivisorForDistance.Name = "lblDivisorForDistance";
            this.lblDivisorForDistance.Size = new System.Drawing.Size(95, 13);
            this.lblDivisorForDistance.TabIndex = 7;
            this.lblDivisorForDistance.Text = "divisor for distance";
            // 
            // cboBaudrate
            // 
            this.cboBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBaudrate.FormattingEnabled = true;
            this.cboBaudrate.Items.AddRange(new object[] {
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cboBaudrate.Location = new System.Drawing.Point(8, 72);
            this.cboBaudrate.Name = "cboBaudrate";
            this.cboBaudrate.Size = new System.Drawing.Size(64, 21);
            this.cboBaudrate.TabIndex = 8;
            // 
            // lblBaudrate
            // 
            this.lblBaudrate.AutoSize = true;
            this.lblBaudrate.Location = new System.Drawing.Point(80, 80);
            this.lblBaudrate.Name = "lblBaudrate";
            this.lblBaudrate.Size = new System.Drawing.Size(49, 13);
            this.lblBaudrate.TabIndex = 9;
            this.lblBaudrate.Text = "baudrate";
            // 
            // chkEnableLoggingBK
            // 
            this.chkEnableLoggingBK.AutoSize = true;
            this.chkEnableLoggingBK.BackColor = System.Drawing.Color.Transparent;
            this.chkEnableLoggingBK.Location = new System.Drawing.Point(8, 8);
            this.chkEnableLoggingBK.Name = "chkEnableLoggingBK";
            this.chkEnableLoggingBK.Size = new System.Drawing.Size(155, 17);
            this.chkEnableLoggingBK.TabIndex = 6;
            this.chkEnableLoggingBK.Text = "enable background logging";
            this.chkEnableLoggingBK.UseVisualStyleBackColor = false;
            // 
            // FtDevice_DecadeXBOB4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FtDevice_DecadeXBOB4";
            this.Load += new System.EventHandler(this.FtDevice_DecadeXBOB4_Load);
            this.tabOfflineSettings.ResumeLayout(false);
            this.tabOfflineSettings.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabInternalSettings.ResumeLayout(false);
            this.tabInternalSettings.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chkHasDistance;
        private System.Windows.Forms.CheckBox chkTimeHasSeconds;
        private System.Windows.Forms.Label lblBaudrate;
        private System.Windows.Forms.ComboBox cboBaudrate;
        private System.Windows.Forms.Label lblDivisorForDistance;
        private System.Windows.Forms.TextBox txtDivisorForDistance;
        private System.Windows.Forms.CheckBox chkEnableLoggingBK;
    }
}
