// Stand-in for Infragistics.Win.UltraWinProgressBar (not served by any registry): the border
// style a dialog sets (kept, not drawn).
namespace Infragistics.Win.UltraWinProgressBar
{
    public partial class UltraProgressBar
    {
        public UIElementBorderStyle BorderStyle { get; set; }
    }
}
