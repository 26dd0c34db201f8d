/*
 * Internal view contract for renaming settings: shows a RenamingPatternViewModel, holds the
 * selected Pattern and custom presets, and displays titled messages.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.CommonBase.MediaRenamingSetup;
using TORLATIX.ValvaRia.MediaRenaming;

namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI
{
  internal interface ISettingsPanelView
  {
    void ShowData(RenamingPatternViewModel viewModel);

    Pattern SelectedPattern { get; set; }
    void DisplayMessage(string title, string content);
    List<CustomPresetModel> CustomPresets { get; set; }
  }
}
