namespace TORLATIX.App.ValvaRia.VX
{
    partial class ProgramInfoControl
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
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "ProgramInfoControl";
            this.Size = new System.Drawing.Size(809, 452);
            this.ResumeLayout(false);
        }
    }
}
