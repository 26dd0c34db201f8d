// Stand-in for Infragistics.Win.UltraWinExplorerBar (not served by any registry): the settings VX's main window
// gives its modules bar (kept, not drawn) and a group made the active one.
using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public partial class AppearancesHolder
    {
        public Appearance ActiveHeaderAppearance { get; set; } = new Appearance();
        public Appearance CheckedAppearance { get; set; } = new Appearance();
        public Appearance NavigationPaneHeaderAppearance { get; set; } = new Appearance();
        public Appearance NavigationPaneCollapsedGroupAreaAppearance { get; set; } = new Appearance();
        public Appearance NavigationPaneCollapsedGroupAreaHotTrackAppearance { get; set; } = new Appearance();
    }

    public partial class GroupSettings
    {
        public DefaultableBoolean AllowDrag { get; set; }
    }

    public partial class UltraExplorerBar
    {
        public bool NavigationOverflowButtonAreaVisible { get; set; } = true;
        public Size NavigationPaneFlyoutSize { get; set; }
        public bool ShowDefaultContextMenu { get; set; } = true;
    }

    public partial class UltraExplorerBarGroup
    {
        /// <summary>Whether the group is the active (shown) one; setting it makes it so.</summary>
        public bool Active
        {
            get => Selected;
            set => Selected = value;
        }
    }
}
