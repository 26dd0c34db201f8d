// Stand-in for Infragistics.Win.UltraWinExplorerBar (not served by any registry): the explorer
// bar's context menus. A right click on an item raises ContextMenuInitializing (ClickArea.Item),
// on a group header or the empty list NavigationContextMenuInitializing (Caption / GroupItem);
// the menu a handler leaves (not cancelled, with items) is shown there. Mouse and drag events
// of the bar's parts are handed on to the bar, in the bar's coordinates.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// A right mouse-up on a part of the bar picks a menu by where it landed. A header button,
    /// whose Tag holds a group, raises NavigationContextMenuInitializing with Caption. An item in
    /// the list raises ContextMenuInitializing with the item and its group. Empty list space raises
    /// NavigationContextMenuInitializing with GroupItem and the selected group. A cancelled event
    /// or an empty menu shows nothing. Mouse events are moved into the bar's client coordinates
    /// through screen points, and drag events pass on unchanged.
    /// </summary>
    public enum ClickArea { None, Item, Group }

    public enum NavigationPaneClickArea { None, Caption, GroupItem }

    public class CancelableContextMenuInitializingEventArgs : CancelEventArgs
    {
        public CancelableContextMenuInitializingEventArgs(ClickArea clickArea, UltraExplorerBarItem item, UltraExplorerBarGroup group)
        {
            ClickArea = clickArea;
            Item = item;
            Group = group;
            ContextMenu = new ContextMenu();
        }

        public ClickArea ClickArea { get; }
        public UltraExplorerBarItem Item { get; }
        public UltraExplorerBarGroup Group { get; }
        public ContextMenu ContextMenu { get; private set; }

        /// <summary>Starts the menu over, empty.</summary>
        public void ResetMenu()
        {
            ContextMenu = new ContextMenu();
        }
    }
    public delegate void CancelableContextMenuInitializingEventHandler(object sender, CancelableContextMenuInitializingEventArgs e);

    public class CancelableNavigationContextMenuInitializingEventArgs : CancelEventArgs
    {
        public CancelableNavigationContextMenuInitializingEventArgs(NavigationPaneClickArea clickArea, UltraExplorerBarGroup group)
        {
            ClickArea = clickArea;
            Group = group;
            NavigationContextMenu = new ContextMenu();
        }

        public NavigationPaneClickArea ClickArea { get; }
        public UltraExplorerBarGroup Group { get; }
        public ContextMenu NavigationContextMenu { get; }
    }
    public delegate void CancelableNavigationContextMenuInitializingEventHandler(object sender, CancelableNavigationContextMenuInitializingEventArgs e);

    public partial class UltraExplorerBar
    {
        public event CancelableContextMenuInitializingEventHandler ContextMenuInitializing;
        public event CancelableNavigationContextMenuInitializingEventHandler NavigationContextMenuInitializing;

        /// <summary>Hands the mouse and drag events of a part of the bar (the item list, a header) on to the bar.</summary>
        private void ForwardEvents(Control part)
        {
            part.AllowDrop = true;
            part.MouseDown += (s, e) => OnMouseDown(InBar(part, e));
            part.MouseMove += (s, e) => OnMouseMove(InBar(part, e));
            part.MouseUp += (s, e) =>
            {
                OnMouseUp(InBar(part, e));
                if (e.Button == MouseButtons.Right)
                    ShowContextMenu(part, e.Location);
            };
            part.DragOver += (s, e) => OnDragOver(e);
            part.DragDrop += (s, e) => OnDragDrop(e);
            part.GiveFeedback += (s, e) => OnGiveFeedback(e);
            part.QueryContinueDrag += (s, e) => OnQueryContinueDrag(e);
        }

        private MouseEventArgs InBar(Control part, MouseEventArgs e)
        {
            Point p = PointToClient(part.PointToScreen(e.Location));
            return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
        }

        private void ShowContextMenu(Control part, Point location)
        {
            ContextMenu menu;
            if (part.Tag is UltraExplorerBarGroup header)
            {
                var args = new CancelableNavigationContextMenuInitializingEventArgs(NavigationPaneClickArea.Caption, header);
                NavigationContextMenuInitializing?.Invoke(this, args);
                if (args.Cancel) return;
                menu = args.NavigationContextMenu;
            }
            else
            {
                int index = _items.IndexFromPoint(location);
                var item = index >= 0 ? _items.Items[index] as UltraExplorerBarItem : null;
                if (item != null)
                {
                    var args = new CancelableContextMenuInitializingEventArgs(ClickArea.Item, item, item.Group);
                    ContextMenuInitializing?.Invoke(this, args);
                    if (args.Cancel) return;
                    menu = args.ContextMenu;
                }
                else
                {
                    var args = new CancelableNavigationContextMenuInitializingEventArgs(NavigationPaneClickArea.GroupItem, SelectedGroup);
                    NavigationContextMenuInitializing?.Invoke(this, args);
                    if (args.Cancel) return;
                    menu = args.NavigationContextMenu;
                }
            }
            if (menu.MenuItems.Count > 0)
                menu.Show(part, location);
        }
    }
}
