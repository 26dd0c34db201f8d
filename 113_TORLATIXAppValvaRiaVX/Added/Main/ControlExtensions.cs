using System;
using System.Windows.Forms;
using TORLATIX.ValvaRia.SplashScreen;

namespace TORLATIX.App.ValvaRia.VX
{
    public static class ControlExtensions
    {
        /// <summary>Runs a lengthy action with the loading box showing the text over the control's window.</summary>
        public static void LongAction(this Control control, Action action, string text)
        {
            LoadingBoxGateway.Show(control.FindForm(), text);
            try
            {
                action();
            }
            finally
            {
                LoadingBoxGateway.Close(true);
            }
        }
    }
}
