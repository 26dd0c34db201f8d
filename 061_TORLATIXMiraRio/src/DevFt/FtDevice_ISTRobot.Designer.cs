namespace TORLATIX.MiraRio.DevFt
{
    partial class FtDevice_ISTRobot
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
            this.chkSimulate = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabOtherSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabOtherSettings
            // 
            this.tabOtherSettings.Controls.Add(this.chkSimulate);
            // 
            // chkSimulate
            // 
            this.chkSimulate.AutoSize = true;
            this.chkSimulate.BackColor = System.Drawing.Color.Transparent;
            this.chkSimulate.Location = new System.Drawing.Point(8, 8);
            this.chkSimulate.Name = "chkSimulate";
            this.chkSimulate.Size = new System.Drawing.Size(107, 17);
            this.chkSimulate.TabIndex = 10;
            this.chkSimulate.Text = "device simulation";
            this.chkSimulate.UseVisualStyleBackColor = false;
            // 
            // FtDevice_ISTRobot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FtDevice_ISTRobot";
            this.Load += new System.EventHandler(this.FtDevice_ISTRobot_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabOtherSettings.ResumeLayout(false);
            this.tabOtherSettings.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox chkSimulate;
    }
}
