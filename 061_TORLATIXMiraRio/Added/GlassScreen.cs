// TORLATIX.MiraRio: the "glass screen" OSD window of Device_GlassScreen, written from its calls: a borderless,
// top-most, see-through window that the device opens at Init, ticks from its background task and closes at
// Shutdown. A tick repaints it.
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.MiraRio
{
    internal class GlassScreen : Form
    {
        public GlassScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            TopMost = true;
            ShowInTaskbar = false;
            BackColor = Color.Magenta;
            TransparencyKey = Color.Magenta;
            StartPosition = FormStartPosition.Manual;
            Bounds = Screen.PrimaryScreen.WorkingArea;
        }

        public void Tick()
        {
            Invalidate();
        }
    }
}
