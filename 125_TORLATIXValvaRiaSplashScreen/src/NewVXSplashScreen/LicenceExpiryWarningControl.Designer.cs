using System.ComponentModel;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.SplashScreen.NewVXSplashScreen
{
    public partial class LicenceExpiryWarningControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private Label warningLabel;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.warningLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // warningLabel
            // 
            this.warningLabel.AutoSize = true;
            this.warningLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.warningLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.warningLabel.Location = new System.Drawing.Point(22, 11);
            this.warningLabel.Name = "warningLabel";
            this.warningLabel.Size = new System.Drawing.Size(508, 17);
            this.warningLabel.TabIndex = 0;
            this.warningLabel.Text = "You have unlicenced version of ValvaRia VX. Go to settings to buy a full version.";
            this.warningLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LicenceExpiryWarningControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.warningLabel);
            this.Name = "LicenceExpiryWarningControl";
            this.Size = new System.Drawing.Size(600, 40);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private static string CLASS_NAME = "TORLATIX.ValvaRia.SplashScreen.NewVXSplashScreen.LicenceExpiryWarningControl";

        private static readonly string m_remarkLicenseExpiring = Core.Translation.Msg(CLASS_NAME, "GetMasterExpiry_LicenseReminder", "License will expire in {0} day(s)");
        #endregion
    }
}
