// Stand-in for OpenTK's GLControl (OpenTK.GLControl, not served by the registry here; OpenTK itself is): the
// Windows Forms control the scan explorer's 3D window (028 frm3DGL) renders into with OpenGL. There is no GL context
// here: making it current and swapping its buffers do nothing, so the control shows its background only.
using System.Windows.Forms;

namespace OpenTK
{
    public class GLControl : UserControl
    {
        public bool VSync { get; set; }

        public void MakeCurrent() { }

        public void SwapBuffers() { }
    }
}
