/*
 * View contract for the lateral auto-creation settings: it receives an
 * AutoCreateConnectionsViewModel through ShowData, exposes its option flags and selected
 * NamingPatternModel for reading and writing, and shows titled messages.
 */
using TORLATIX.App.ValvaRia.Logic.AutoCreateLateral.Infrastructure;

namespace TORLATIX.ValvaRia.LOGIC.AutoCreateLateral
{
    public interface ISettingsPanelView
    {
        void ShowData(AutoCreateConnectionsViewModel viewModel);
        bool TriggerAfterLateralAutocreation { get; set; }
        bool UseConnectionType { get; set; }
        bool Length2D { get; set; }
        bool Length3D { get; set; }
        bool Downstream { get; set; }
        bool Upstream { get; set; }

        NamingPatternModel SelectedPattern { get; set; }
        void DisplayMessage(string title, string content);
    }
}
