/*
 * Shows live video, starts recording on the main video container, and then, if the user may edit
 * data, marks the start of the inspection on the active form.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Permissions;
using TORLATIX.ValvaRia.UI;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers
{
    internal class StartVideoRecordingHandlerAction : IMacroAction
    {
        private readonly MainForm m_mainForm;
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers.StartVideoRecordingHandlerAction";
        public StartVideoRecordingHandlerAction(MainForm mainForm)
        {
            m_mainForm = mainForm;
        }

        public HandlerActionResult HandleAction()
        {
            FormBase activeMdiChild = m_mainForm.ActiveMdiChild as FormBase;

            // Without the video container or a FormBase child the action returns Error.
            if (Super.MainVideoContainer == null || activeMdiChild == null)
                return HandlerActionResult.Error;

            // Live video is shown before the recording starts.
            Super.MainVideoContainer.ShowLiveVideo();
            bool recordingStatus = Super.MainVideoContainer.Record("", "", false);
            // A false result from Record returns UserCanceled, which stops the rest of the macro.
            if (!recordingStatus)
            {
                return HandlerActionResult.UserCanceled;
            }

            // The inspection start runs only with the EditData permission; without it a message is
            // posted, recording goes on, and Done is still returned.
            if (!TORLATIXCommon.Application.CurrentUser.ExecuteIfHasPermission(PermissionType.EditData, () =>
            {
                activeMdiChild.StartOfInspectionForRecording();
            }, true))
            {
                ProgressNotification.ProgressSimple(this, 1, Translation.Msg(CLASS_NAME, "MainVideoContainer.ExecuteIfHasPermission", "You don't have sufficient privileges to edit data"));
            }
            
            return HandlerActionResult.Done;
        }

        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
