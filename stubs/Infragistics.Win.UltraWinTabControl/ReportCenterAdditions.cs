// Stand-in for Infragistics.Win.UltraWinTabControl (not served by any registry): the tab constructor and
// the tab-closing setting the report center's designer uses (kept, not drawn; its pages are assigned after).
namespace Infragistics.Win.UltraWinTabControl
{
    public partial class UltraTab
    {
        public UltraTab(bool designerCreated) { }
    }

    public partial class UltraTabControlBase
    {
        public bool AllowTabClosing { get; set; }
    }
}
