/*
 * Stops recording on the main video container, and reports an uninitialized container before
 * returning Error.
 */
using TORLATIX.Core;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers
{
    internal class StopVideoRecordingHandlerAction: IMacroAction
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers.StopVideoRecordingHandlerAction";
        public HandlerActionResult HandleAction()
        {
            if (Super.MainVideoContainer == null)
            {
                ProgressNotification.ProgressSimple(this, 1,Translation.Msg(CLASS_NAME,"MainVideoContainerIsNull","Video container is not initialized"));
                return HandlerActionResult.Error;
            }

            // Unlike the start action, stopping checks neither the active form nor permissions.
            Super.MainVideoContainer.Stop();
            return HandlerActionResult.Done;
        }

        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
