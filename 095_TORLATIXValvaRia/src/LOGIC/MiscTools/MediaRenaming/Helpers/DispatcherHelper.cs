/*
 * Runs an action on a WinForms control's UI thread: it is queued without waiting when called from
 * another thread, and run inline otherwise.
 */
using System;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.Helpers
{
    public static class DispatcherHelper
    {
        public static void BeginInvokeIfRequired(this Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                control.BeginInvoke(new MethodInvoker(action.Invoke));
            }
            else
            {
                action.Invoke();
            }
        }
    }
}
