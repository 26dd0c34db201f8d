using System;

namespace TORLATIX.Core.UI
{
    /// <summary>
    /// Helper to use dialogs(UI Elements) with WPF aplication
    /// </summary>
    public class WindowWrapper : System.Windows.Forms.IWin32Window
    {
        private IntPtr _hwnd;

        /// <summary>
        /// Lets a raw window handle act as owner for dialogs that take an IWin32Window. The handle
        /// is stored as given.
        /// </summary>
        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }

        public IntPtr Handle
        {
            get { return _hwnd; }
        }
    }
}
