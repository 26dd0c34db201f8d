// TORLATIX.Tech.Multimedia: the hidden parking window of the MiveZa (IBAK SoftControl) grabber, written from its
// calls: the video is parked in it until a real window takes it (GetHandle), and it is shown only when the
// "ShowDummyForm" setting asks for it.
using System;
using System.Windows.Forms;

namespace TORLATIX.Tech.Multimedia
{
    internal class frmDummy : Form
    {
        public frmDummy()
        {
            Text = "MiveZa";
            ShowInTaskbar = false;
        }

        /// <summary>The window handle, created on first use.</summary>
        public IntPtr GetHandle() => Handle;
    }
}
