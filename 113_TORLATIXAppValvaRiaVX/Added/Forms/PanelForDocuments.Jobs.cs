using System;
using TORLATIX.App.ValvaRia.VX.UI.Documents;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class PanelForDocuments
    {
        /// <summary>
        /// Reloads the job documents after the section list was filtered anew: the job tab, when
        /// it is shown, reads the jobs of the current section (mainObjectId) again.
        /// </summary>
        public void InitJobs(Guid mainObjectId)
        {
            UpdateTabIfActiveAndVisible(DocumentTab.Job);
        }
    }
}
