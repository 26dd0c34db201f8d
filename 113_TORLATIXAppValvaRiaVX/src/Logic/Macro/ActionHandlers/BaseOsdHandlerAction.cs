/*
 * Base for the on-screen-display macro actions: it keeps the main form and turns the type of the
 * active child form into a short subfolder name for the OSD text builder.
 */
using TORLATIX.App.ValvaRia.VX.Videotec;
using TORLATIX.ValvaRia;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers
{
    internal abstract class BaseOsdHandlerAction
    {
        protected readonly MainForm m_mainForm;

        protected BaseOsdHandlerAction(MainForm mainForm)
        {
            m_mainForm = mainForm;
        }


        protected string GetSubFolderNameForPictureAndVideo()
        {
            string subFolderName = string.Empty;

            // Checked in this order; no active child, or any other form type, gives the empty
            // string.
            if (m_mainForm.ActiveMdiChild is SectionForm)
            {
                subFolderName = "Sec";
            }
            else if (m_mainForm.ActiveMdiChild is LSForm)
            {
                subFolderName = "Lat";
            }
            else if (m_mainForm.ActiveMdiChild is NodeForm)
            {
                subFolderName = "Nod";
            }
            return subFolderName;
        }
    }
}
