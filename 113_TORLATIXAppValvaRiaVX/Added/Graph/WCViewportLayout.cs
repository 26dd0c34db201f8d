using System.Windows.Forms;
using devDept.Eyeshot;

namespace TORLATIX.App.ValvaRia.VX.ManholeControls
{
    /// <summary>
    /// The 3D viewport of VX's manhole view (and the one the main window creates once at start to
    /// set up the 3D environment).
    /// </summary>
    public class WCViewportLayout : Model
    {
    }

    /// <summary>
    /// Puts a 3D viewport into the panel that hosts it.
    /// </summary>
    public static class PanelFor3D
    {
        /// <summary>
        /// Fills the panel with the viewport (replacing what the panel held) and returns it.
        /// </summary>
        public static T CreateViewportLayout<T>(T viewport, Panel panel) where T : Model
        {
            panel.Controls.Clear();
            viewport.Dock = DockStyle.Fill;
            panel.Controls.Add(viewport);
            return viewport;
        }
    }
}
