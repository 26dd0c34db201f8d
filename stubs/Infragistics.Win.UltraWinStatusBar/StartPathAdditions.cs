// Stand-in for Infragistics.Win.UltraWinStatusBar (not served by any registry): the element of a
// status bar panel, which the program uses to put a tooltip on the status bar.
namespace Infragistics.Win.UltraWinStatusBar
{
    public partial class UltraStatusPanel
    {
        /// <summary>The panel's element on its status bar; null while the panel is on none.</summary>
        public UIElement UIElement => UltraStatusBar == null ? null : new UIElement(UltraStatusBar);
    }
}
