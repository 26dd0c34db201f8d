/*
 * Wraps a raw native window handle as a Windows Forms IWin32Window and returns it unchanged from
 * Handle.
 */
using System;
using System.Windows.Forms;

namespace TORLATIX.Core
{
    public class IWin32WindowHandle : IWin32Window
    {
        private IntPtr _hwnd;

        public IWin32WindowHandle(IntPtr handle)
        {
            _hwnd = handle;
        }
        public IntPtr Handle
        {
            get { return _hwnd; }
        }
    }
}
