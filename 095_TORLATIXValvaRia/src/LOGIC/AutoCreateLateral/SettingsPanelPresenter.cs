/*
 * Connects the settings view to the stored settings. The constructor loads a view model through
 * SettingsPanelService.Load and shows it. SavePluginSettings copies the view's values back into
 * that same instance and saves it.
 */
using TORLATIX.App.ValvaRia.Logic.AutoCreateLateral.Infrastructure;

namespace TORLATIX.ValvaRia.LOGIC.AutoCreateLateral
{
    public class SettingsPanelPresenter
    {
        private const string CLASS_NAME = "PluginAutoCreateConnections.SettingsPanelControl.SettingsPanelPresenter";

        private readonly AutoCreateConnectionsViewModel m_viewModel;
        private readonly ISettingsPanelView m_view;

        public SettingsPanelPresenter(ISettingsPanelView view)
        {
            m_view = view;
            m_viewModel = SettingsPanelService.Load();
            m_view.ShowData(m_viewModel);
        }

        public void SavePluginSettings()
        {
            // SettingsPanelService.Save reads SelectedPattern.Name, so saving without a pattern is
            // refused with a message and nothing is changed.
            if (m_view.SelectedPattern == null)
            {
                m_view.DisplayMessage(
                    Core.Translation.Txt(CLASS_NAME, "SavePluginDisplayMessageTitle", "Provide all data"),
                    Core.Translation.Txt(CLASS_NAME, "SavePluginDisplayMessageContent",
                        "Please select naming pattern."));
                return;
            }

            // Every view value overwrites the loaded view model, so fields not shown here keep
            // their loaded values.
            m_viewModel.SelectedPattern = m_view.SelectedPattern;
            m_viewModel.TriggerAfterLateralAutocreation = m_view.TriggerAfterLateralAutocreation;
            m_viewModel.UseConnectionType = m_view.UseConnectionType;
            m_viewModel.Length2D = m_view.Length2D;
            m_viewModel.Length3D = m_view.Length3D;
            m_viewModel.Downstream = m_view.Downstream;
            m_viewModel.Upstream = m_view.Upstream;
            SettingsPanelService.Save(m_viewModel);
        }
    }
}
