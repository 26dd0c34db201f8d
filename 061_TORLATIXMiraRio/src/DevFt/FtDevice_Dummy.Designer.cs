namespace TORLATIX.MiraRio.DevFt
{
    partial class FtDevice_Dummy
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
            this.label1 = new System.Windows.Forms.Label();
            this.tabOfflineSettings.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabOfflineSettings
            // 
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
            this.tabInternalSettings.Size = new System.Drawing.Size(564, 303);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(192, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "This device has no settings";
            // 
            // FtDevice_Dummy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FtDevice_Dummy";
            this.tabOfflineSettings.ResumeLayout(false);
            this.tabOfflineSettings.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
    }
}
