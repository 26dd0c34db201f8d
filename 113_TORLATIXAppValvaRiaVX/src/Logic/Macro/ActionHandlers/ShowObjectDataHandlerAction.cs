/*
 * Draws the section text, built from the current OSD overlay settings for the active form's object
 * and inspection, as a text overlay through the video communication object.
 */
using TORLATIX.ValvaRia;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers
{
    internal class ShowObjectDataHandlerAction : BaseOsdHandlerAction, IMacroAction
    {
        public ShowObjectDataHandlerAction(MainForm mainForm) : base(mainForm) { }

        public HandlerActionResult HandleAction()
        {
            var activeMdiChild = m_mainForm.ActiveMdiChild as FormBase;
            // Both the communication object and a FormBase child are needed; otherwise the action
            // returns Error.
            if (Super.ValvaRiaCOMM == null || activeMdiChild == null)
                return HandlerActionResult.Error;

            string textToShow = SectionText(activeMdiChild);
            // The text is sent even when it is empty.
            Super.ValvaRiaCOMM.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.isDrawText_VX, 3, 0, 0, textToShow);

            return HandlerActionResult.Done;
        }

        private string SectionText(FormBase activeMdiChild)
        {
            // The result stays empty unless there is an active child, a current project and an
            // overlay settings file; the subfolder name depends on the form type.
            var builder = new OsdTextBuilder(SettingsDialog.CurrentOSDOverlaySettingFile);
            var ret = string.Empty;
            if (activeMdiChild != null && WCProject.CurrentProject != null)
            {
                if (SettingsDialog.CurrentOSDOverlaySettingFile != null)
                    ret = builder.GetSectionText(GetSubFolderNameForPictureAndVideo(), activeMdiChild.CurrentMainObject, activeMdiChild.CurrentInspection);
            }
            return ret;
        }

        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
