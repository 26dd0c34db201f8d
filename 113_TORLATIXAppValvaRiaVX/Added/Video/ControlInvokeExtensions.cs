using System;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX
{
    public static class ControlInvokeExtensions
    {
        /// <summary>Runs the action on the control's UI thread: through Invoke (waiting) off that thread, else directly.</summary>
        public static void InvokeIf(this Control control, Action action)
        {
            if (control.InvokeRequired)
                control.Invoke(action);
            else
                action();
        }
    }
}
