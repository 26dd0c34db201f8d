// Stand-in for Infragistics' scroll bar (not served by any registry), as the scan explorer's main window (028) sets
// it up: the scroll bar settings it keeps.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinScrollBar
{
    public partial class ScrollBarInfo
    {
        public bool Enabled { get; set; } = true;
        public Orientation Orientation { get; set; }
        public bool SetFocusOnClick { get; set; }
    }
}
