/*
 * Pauses a macro for a number of seconds parsed once from its value, while keeping the window
 * message loop running.
 */
using System;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers
{
    internal class WaitHandlerAction: IMacroAction
    {
        const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers.WaitHandlerAction";
        private readonly int m_timeToWait;

        public WaitHandlerAction(string value)
        {
            // A value that cannot be parsed is reported and leaves 0, so the wait ends at once.
            if (!int.TryParse(value, out m_timeToWait))
            {
                ProgressNotification.ProgressSimple(this, 1, Translation.Msg(CLASS_NAME, "WaitHandlerAction_TryParse", "Unable read time to wait"));
            }
        }

        public HandlerActionResult HandleAction()
        {
            WaitGivenTimePerioid();
            return HandlerActionResult.Done;
        }

        private void WaitGivenTimePerioid()
        {
            // A negative or zero count skips the loop; a value of "3" loops for about three
            // seconds.
            var timeToStop = DateTime.Now.AddSeconds(m_timeToWait);
            while (timeToStop>DateTime.Now)
            {
                // DoEvents keeps the UI processing messages during this busy wait on the UI
                // thread.
                Application.DoEvents();
            }
        }

        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
