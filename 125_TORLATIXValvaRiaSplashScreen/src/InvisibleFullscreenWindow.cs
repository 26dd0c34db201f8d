/*
 * Builds a borderless form with no controls that opens maximized and stays off the taskbar; the
 * constructor applies these settings once through InitializeComponent.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.SplashScreen
{
    public class InvisibleFullscreenWindow : Form
    {
        private IContainer components = null;

        public InvisibleFullscreenWindow()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// ClientSize only takes effect if the window is restored, because the Maximized state
        /// fills the screen.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // InvisibleFullscreenWindow
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(284, 261);
            FormBorderStyle = FormBorderStyle.None;
            Name = "InvisibleFullscreenWindow";
            ShowInTaskbar = false;
            Text = "EmptyFullscreenWindow";
            WindowState = FormWindowState.Maximized;
            ResumeLayout(false);
        }
    }
}
