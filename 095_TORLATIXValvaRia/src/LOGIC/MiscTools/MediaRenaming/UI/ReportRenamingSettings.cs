using System;
using System.Windows.Forms;

using TORLATIX.ValvaRia.CommonBase.MediaRenamingSetup;
using TORLATIX.ValvaRia.MediaRenaming;

namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI
{
    /// <summary>
    /// Allows to set and edit a media renaming pattern on a GUI
    /// </summary>
    public partial class ReportRenamingSettings
    {
        /// <summary>
        /// Writes straight into CurrentModel, which the constructor's null assignment ensures
        /// exists before any text change.
        /// </summary>
        private void TxtPresetName_TextChanged(object sender, EventArgs e)
        {
            this.CurrentModel.Name = this.txtPresetName.Text;
        }
    }
}
