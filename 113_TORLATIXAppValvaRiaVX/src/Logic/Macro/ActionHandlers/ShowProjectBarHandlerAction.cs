/*
 * Draws the project bar text, built from the OSD overlay settings for the active form's object and
 * inspection, through the OSD panel's COMM server.
 */
using TORLATIX.ValvaRia;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers
{
    internal class ShowProjectBarHandlerAction: BaseOsdHandlerAction, IMacroAction
    {
        public ShowProjectBarHandlerAction(MainForm mainForm): base(mainForm)
        {
        }

        public HandlerActionResult HandleAction()
        {
            // Checks the panel and its COMM server, not the Super.ValvaRiaCOMM object that
            // ShowObjectDataHandlerAction uses.
            if (Super.CurrentOSDPanel == null || Super.CurrentOSDPanel.COMMServer == null)
                return HandlerActionResult.Error;

            // The text is drawn even when empty, for example when there is no project or no
            // settings file.
            Super.CurrentOSDPanel.COMMServer.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.isDrawText_VX, 1, 0, 0, GetProjectBarText());
            return HandlerActionResult.Done;
        }

        private string GetProjectBarText()
        {
            // Stays empty unless there is a FormBase child, a current project and an overlay
            // settings file.
            string result = string.Empty;
            var baseForm = m_mainForm.ActiveMdiChild as FormBase;
            if (baseForm != null && WCProject.CurrentProject != null)
            {
                if (SettingsDialog.CurrentOSDOverlaySettingFile != null)
                {
                    string subFolderName = GetSubFolderNameForPictureAndVideo();
                    var builder = new OsdTextBuilder(SettingsDialog.CurrentOSDOverlaySettingFile);
                    // Only the subfolder name, the main object and the inspection are passed; the
                    // last three arguments are null.
                    result = builder.GetProjectBarText(subFolderName, baseForm.CurrentMainObject, baseForm.CurrentInspection, null, null, null);
                }
            }
            return result;
        }

        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
