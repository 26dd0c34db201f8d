/*
 * Shows a message as a simple progress notification, passing null and 1 with the text.
 */
using TORLATIX.Core;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    internal class NotificationService
    {
        public void Show(string message)
        {
            ProgressNotification.ProgressSimple(null, 1, message);

        }
    }
}
