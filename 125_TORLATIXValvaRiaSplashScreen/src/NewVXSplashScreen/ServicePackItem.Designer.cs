using System.ComponentModel;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.SplashScreen.NewVXSplashScreen
{
    public partial class ServicePackItem
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private Label spName;

        private Panel spDot;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.spName = new System.Windows.Forms.Label();
            this.spDot = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // spName
            // 
            this.spName.AutoSize = true;
            this.spName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.spName.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.spName.Location = new System.Drawing.Point(21, 4);
            this.spName.Name = "spName";
            this.spName.Size = new System.Drawing.Size(126, 17);
            this.spName.TabIndex = 0;
            this.spName.Text = "Servcie Pack 2000";
            // 
            // spDot
            // 
            this.spDot.Location = new System.Drawing.Point(3, 2);
            this.spDot.Name = "spDot";
            this.spDot.Size = new System.Drawing.Size(20, 20);
            this.spDot.TabIndex = 1;
            this.spDot.Paint += new System.Windows.Forms.PaintEventHandler(this.servicePackDot_Paint);
            // 
            // ServicePackItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.spDot);
            this.Controls.Add(this.spName);
            this.Name = "ServicePackItem";
            this.Size = new System.Drawing.Size(166, 25);
            this.Load += new System.EventHandler(this.ServicePackItem_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
