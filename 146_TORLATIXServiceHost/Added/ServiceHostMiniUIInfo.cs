using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.ServiceHost
{
    /// <summary>
    /// Small always-on-top window in which the service host's mini UI tells that a job's status
    /// has changed; the mini UI sets the text of labelMiniUIInfo and shows it again for each signal.
    /// </summary>
    public class ServiceHostMiniUIInfo : Form
    {
        public Label labelMiniUIInfo;

        public ServiceHostMiniUIInfo()
        {
            labelMiniUIInfo = new Label { Name = "labelMiniUIInfo", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            SuspendLayout();
            ClientSize = new Size(320, 80);
            Controls.Add(labelMiniUIInfo);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "ServiceHostMiniUIInfo";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(Screen.PrimaryScreen.WorkingArea.Right - 330, Screen.PrimaryScreen.WorkingArea.Bottom - 110);
            TopMost = true;
            Text = "Service Host";
            ResumeLayout(false);
        }
    }
}
