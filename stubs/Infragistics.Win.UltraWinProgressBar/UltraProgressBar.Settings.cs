// Stand-in for Infragistics.Win.UltraWinProgressBar (not served by any registry): the border
// style a dialog sets (kept, not drawn).
namespace Infragistics.Win.UltraWinProgressBar
{
    public partial class UltraProgressBar
    {
        public UIElementBorderStyle BorderStyle { get; set; }
    }
}

namespace Infragistics.Win.UltraWinProgressBar
{
    public partial class UltraProgressBar
    {
        /// <summary>Whether the percentage is written on the bar (the WinForms bar writes none).</summary>
        public bool TextVisible { get; set; } = true;

        public DefaultableBoolean UseFlatMode { get; set; }
    }
}
