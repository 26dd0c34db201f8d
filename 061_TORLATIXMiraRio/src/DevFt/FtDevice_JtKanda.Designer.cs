namespace TORLATIX.MiraRio.DevFt
{
    partial class FtDevice_JtKanda
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cboLateralDistanceCounterType = new System.Windows.Forms.ComboBox();
            this.lblLateralDistanceCounterType = new System.Windows.Forms.Label();
            this.lblBaudrate = new System.Windows.Forms.Label();
            this.cboBaudrate = new System.Windows.Forms.ComboBox();
            this.tabOfflineSettings.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabOfflineSettings
            // 
            this.tabOfflineSettings.Controls.Add(this.lblBaudrate);
            this.tabOfflineSettings.Controls.Add(this.cboBaudrate);
            this.tabOfflineSettings.Controls.Add(this.cboLateralDistanceCounterType);
            this.tabOfflineSettings.Controls.Add(this.lblLateralDistanceCounterType);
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
            this.tabInternalSettings.Size = new System.Drawing.Size(564, 303);
            // 
            // cboLateralDistanceCounterType
            // 
            this.cboLateralDistanceCounterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLateralDistanceCounterType.FormattingEnabled = true;
            this.cboLateralDistanceCounterType.Location = new System.Drawing.Point(136, 16);
            this.cboLateralDistanceCounterType.Name = "cboLateralDistanceCounterType";
            this.cboLateralDistanceCounterType.Size = new System.Drawing.Size(156, 21);
            this.cboLateralDistanceCounterType.TabIndex = 3;
            // 
            // lblLateralDistanceCounterType
            // 
            this.lblLateralDistanceCounterType.AutoSize = true;
            this.lblLateralDistanceCounterType.Location = new System.Drawing.Point(8, 16);
            this.lblLateralDistanceCounterType.Name = "lblLateralDistanceCounterType";
            this.lblLateralDistanceCounterType.Size = new System.Drawing.Size(124, 13);
            this.lblLateralDistanceCounterType.TabIndex = 2;
            this.lblLateralDistanceCounterType.Text = "Lateral distance dounter:";
            // 
            // lblBaudrate
            // 
            this.lblBaudrate.AutoSize = true;
            this.lblBaudrate.Location = new System.Drawing.Point(8, 40);
            this.lblBaudrate.Name = "lblBaudrate";
            this.lblBaudrate.Size = new System.Drawing.Size(50, 13);
            this.lblBaudrate.TabIndex = 26;
            this.lblBaudrate.Text = "Baudrate";
            // 
            // cboBaudrate
            // 
            this.cboBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBaudrate.FormattingEnabled = true;
            this.cboBaudrate.Location = new System.Drawing.Point(136, 40);
            this.cboBaudrate.Name = "cboBaudrate";
            this.cboBaudrate.Size = new System.Drawing.Size(104, 21);
            this.cboBaudrate.TabIndex = 25;
            // 
            // FtDevice_JtKanda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FtDevice_JtKanda";
            this.Load += new System.EventHandler(this.FtDevice_JtKanda_Load);
            this.tabOfflineSettings.ResumeLayout(false);
            this.tabOfflineSettings.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox cboLateralDistanceCounterType;
        private System.Windows.Forms.Label lblLateralDistanceCounterType;
        private System.Windows.Forms.Label lblBaudrate;
        private System.Windows.Forms.ComboBox cboBaudrate;
    }
}
