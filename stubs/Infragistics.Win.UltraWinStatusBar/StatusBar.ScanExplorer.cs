// Stand-in for Infragistics' status bar (not served by any registry), as the scan explorer's main window (028) uses
// it: where a panel was clicked.
namespace Infragistics.Win.UltraWinStatusBar
{
    public partial class PanelClickEventArgs
    {
        /// <summary>The mouse position of the click, from the status bar's left edge.</summary>
        public int X { get; set; }
    }
}
