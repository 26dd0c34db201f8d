/*
 * Connects the renaming settings view to the stored pattern configuration. The constructor loads
 * the view model and shows it at once. Save copies the view's selected pattern and custom presets
 * back into that model and persists it. A normal save needs a selected pattern and otherwise only
 * shows a message, while a preset save skips that check.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.CommonBase.MediaRenamingSetup;

namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI
{
    internal class SettingsPanelPresenter
    {
        private const string CLASS_NAME = "PluginProjectMediaFilesRenaming.SettingsPanelControl.SettingsPanelPresenter";

        private readonly ISettingsPanelView m_view;
        private readonly RenamingPatternViewModel m_viewModel;

        public SettingsPanelPresenter(ISettingsPanelView view)
        {
            m_view = view;
            m_viewModel = RenamingConfig.CreatePatternsViewModel();
            m_view.ShowData(m_viewModel);
        }

        public void Save(bool savePreset = false)
        {
            if (!savePreset && m_view.SelectedPattern == null)
            {
                m_view.DisplayMessage(
                    Translation.Txt(CLASS_NAME, "SavePluginDisplayMessageTitle", "Provide all data"),
                    Translation.Txt(CLASS_NAME, "SavePluginDisplayMessageContent", "Please choose pattern also")
                );
                
                return;
            }

            m_viewModel.SelectedPattern = m_view.SelectedPattern;
            m_viewModel.CustomPresets = m_view.CustomPresets;
            RenamingConfig.Save(m_viewModel);
        }
    }
}
