// Stand-in for Infragistics.Win.UltraWinExplorerBar (not served by any registry): an explorer
// bar / navigation pane: a stack of group headers; the selected group shows its container
// control or its items (as a list). Clicking a header selects the group and raises GroupClick;
// clicking an item raises ItemClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// The collections' OnChanged overrides, together with the Text, Enabled and Container setters,
    /// call the bar's RefreshView. RefreshView rebuilds one flat button per visible group, bold for
    /// the selected one, and then shows that group's container docked to fill, or else a list box
    /// of its visible items. The selected group is the one last set, or the first visible group
    /// when none is set; setting a different non-null group first raises ActiveGroupChanging, and a
    /// cancel keeps the old selection. A header click selects its group and raises GroupClick,
    /// while a list click makes the chosen item ActiveItem and raises ItemClick. A flag stops
    /// RefreshView from running again while a rebuild is under way, and Customizer returns null for
    /// an id never set.
    /// </summary>
    public enum UltraExplorerBarStyle { Default, ExplorerBar, Listbar, OutlookNavigationPane, Toolbox, VisualStudio2005Toolbox, Office, Office2007 }

    public enum UltraExplorerBarViewStyle { Default, Standard, XP, Office2000, Office2003, Office2007, VisualStudio2005, Office }

    public enum GroupStyle { Default, LargeImagesWithText, SmallImagesWithText, LargeImages, SmallImages, ControlContainer, ExplorerBarEx, Tasks, ListView }

    public enum ItemStyle { Default, Standard, Button, CheckBox, Label, Separator, StateButton }

    public enum ItemHotTrackStyle { Default, None, HighlightEntireItem, HighlightText, UnderlineCursor }

    public enum ItemDragStyle { Default, None, DragWithinGroupOnly, DragWithinApplicationOnly }

    public enum NavigationPaneExpandedState { Expanded, Collapsed }

    public enum NavigationPaneExpansionMode { Default, OnButtonClick, Divider, OnButtonClickOrSizeChanged }

    public partial class AppearancesHolder
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance HotTrackAppearance { get; set; } = new Appearance();
        public Appearance ActiveAppearance { get; set; } = new Appearance();
        public Appearance HeaderAppearance { get; set; } = new Appearance();
    }

    public partial class GroupSettings
    {
        public GroupStyle Style { get; set; }
        public AppearancesHolder AppearancesSmall { get; } = new AppearancesHolder();
        public AppearancesHolder AppearancesLarge { get; } = new AppearancesHolder();
        public string NavigationPaneCollapsedGroupAreaText { get; set; }
        public DefaultableBoolean UseMnemonics { get; set; }
        public ShowInkButton ShowInkButton { get; set; }
        public UIElementButtonStyle HeaderButtonStyle { get; set; }
        public UIElementBorderStyle BorderStyleItemArea { get; set; }
        public DefaultableBoolean AllowItemDrop { get; set; }
        public DefaultableBoolean AllowEdit { get; set; }
        public DefaultableBoolean AllowItemUncheck { get; set; }
    }

    public partial class ItemSettings
    {
        public ItemStyle Style { get; set; }
        public AppearancesHolder AppearancesSmall { get; } = new AppearancesHolder();
        public AppearancesHolder AppearancesLarge { get; } = new AppearancesHolder();
        public DefaultableBoolean HotTracking { get; set; }
        public ItemHotTrackStyle HotTrackStyle { get; set; }
        public UIElementBorderStyle HotTrackBorderStyle { get; set; }
        public ItemDragStyle AllowDragCopy { get; set; }
        public ItemDragStyle AllowDragMove { get; set; }
        public DefaultableBoolean AllowEdit { get; set; }
        public ItemDragStyle ItemDragStyle { get; set; }
    }

    public partial class UltraExplorerBarItem : Infragistics.Shared.KeyedSubObjectBase
    {
        private string _text;

        public UltraExplorerBarItem() { }

        public UltraExplorerBarItem(string key) { Key = key; }

        public UltraExplorerBarItem(string key, string text) { Key = key; _text = text; }

        public UltraExplorerBarGroup Group { get; internal set; }

        public string Text { get => _text ?? Key; set { _text = value; Group?.ExplorerBar?.RefreshView(); } }

        public bool Visible { get; set; } = true;

        public bool Checked { get; set; }

        public string ToolTipText { get; set; }

        public ItemSettings Settings { get; } = new ItemSettings();

        public int Index => Group?.Items.IndexOf(this) ?? -1;

        public override string ToString() => Text;

        /// <summary>Moves the item to a position of a group.</summary>
        public void Reposition(UltraExplorerBarGroup group, int index = int.MaxValue)
        {
            Group?.Items.Remove(this);
            group.Items.Insert(Math.Min(index, group.Items.Count), this);
        }
    }

    public partial class UltraExplorerBarItemsCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase, IEnumerable<UltraExplorerBarItem>
    {
        private readonly UltraExplorerBarGroup _group;

        internal UltraExplorerBarItemsCollection(UltraExplorerBarGroup group) { _group = group; }

        protected override void OnChanged() => _group.ExplorerBar?.RefreshView();

        public UltraExplorerBarItem this[int index] => (UltraExplorerBarItem)GetItem(index);

        public UltraExplorerBarItem this[string key] => (UltraExplorerBarItem)GetItem(key);

        public UltraExplorerBarItem Add(UltraExplorerBarItem item)
        {
            item.Group = _group;
            InternalAdd(item);
            return item;
        }

        public UltraExplorerBarItem Add(string key) => Add(new UltraExplorerBarItem(key));

        public UltraExplorerBarItem Add(string key, string text) => Add(new UltraExplorerBarItem(key, text));

        public void AddRange(UltraExplorerBarItem[] items)
        {
            foreach (var i in items) { i.Group = _group; InnerList.Add(i); }
            OnChanged();
        }

        public void Insert(int index, UltraExplorerBarItem item)
        {
            item.Group = _group;
            InternalInsert(index, item);
        }

        public void Remove(UltraExplorerBarItem item) => InternalRemove(item);

        public void Clear() => InternalClear();

        public new IEnumerator<UltraExplorerBarItem> GetEnumerator() => InnerList.Cast<UltraExplorerBarItem>().ToList().GetEnumerator();
    }

    public partial class UltraExplorerBarGroup : Infragistics.Shared.KeyedSubObjectBase
    {
        private string _text;
        private UltraExplorerBarContainerControl _container;
        private AccessibleObject _accessibilityObject;

        public UltraExplorerBarGroup() { Items = new UltraExplorerBarItemsCollection(this); }

        public UltraExplorerBarGroup(string key) : this() { Key = key; }

        public UltraExplorerBarGroup(string key, string text) : this(key) { _text = text; }

        public UltraExplorerBar ExplorerBar { get; internal set; }

        public UIElement UIElement => new UIElement(ExplorerBar);

        public string Text { get => _text ?? Key; set { _text = value; ExplorerBar?.RefreshView(); } }

        public bool Visible { get; set; } = true;

        public bool Expanded { get; set; } = true;

        /// <summary>Whether the group's header can be clicked.</summary>
        public bool Enabled
        {
            get => _enabled;
            set { _enabled = value; ExplorerBar?.RefreshView(); }
        }
        private bool _enabled = true;

        public bool Selected
        {
            get => ExplorerBar?.SelectedGroup == this;
            set { if (value && ExplorerBar != null) ExplorerBar.SelectedGroup = this; }
        }

        public UltraExplorerBarItemsCollection Items { get; }

        public GroupSettings Settings { get; } = new GroupSettings();

        public ItemSettings ItemSettings { get; } = new ItemSettings();

        public int Index => ExplorerBar?.Groups.IndexOf(this) ?? -1;

        public UltraExplorerBarContainerControl Container
        {
            get => _container;
            set { _container = value; ExplorerBar?.RefreshView(); }
        }

        public AccessibleObject AccessibilityObject => _accessibilityObject ??= new GroupAccessibleObject(this);

        private sealed class GroupAccessibleObject : AccessibleObject
        {
            private readonly UltraExplorerBarGroup _group;
            private string _name;
            public GroupAccessibleObject(UltraExplorerBarGroup group) { _group = group; }
            public override string Name { get => _name ?? _group.Text; set => _name = value; }
        }
    }

    public partial class UltraExplorerBarGroupsCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase, IEnumerable<UltraExplorerBarGroup>
    {
        private readonly UltraExplorerBar _bar;

        internal UltraExplorerBarGroupsCollection(UltraExplorerBar bar) { _bar = bar; }

        protected override void OnChanged() => _bar.RefreshView();

        public UltraExplorerBarGroup this[int index] => (UltraExplorerBarGroup)GetItem(index);

        public UltraExplorerBarGroup this[string key] => (UltraExplorerBarGroup)GetItem(key);

        public UltraExplorerBarGroup Add(UltraExplorerBarGroup group)
        {
            group.ExplorerBar = _bar;
            InternalAdd(group);
            return group;
        }

        public UltraExplorerBarGroup Add(string key) => Add(new UltraExplorerBarGroup(key));

        public UltraExplorerBarGroup Add(string key, string text) => Add(new UltraExplorerBarGroup(key, text));

        public void AddRange(UltraExplorerBarGroup[] groups)
        {
            foreach (var g in groups) { g.ExplorerBar = _bar; InnerList.Add(g); }
            OnChanged();
        }

        public void Remove(UltraExplorerBarGroup group) => InternalRemove(group);

        public void Clear() => InternalClear();

        public new IEnumerator<UltraExplorerBarGroup> GetEnumerator() => InnerList.Cast<UltraExplorerBarGroup>().ToList().GetEnumerator();
    }

    /// <summary>The control a ControlContainer group shows.</summary>
    public partial class UltraExplorerBarContainerControl : Panel
    {
    }

    public partial class GroupEventArgs : EventArgs
    {
        public GroupEventArgs(UltraExplorerBarGroup group) { Group = group; }
        public UltraExplorerBarGroup Group { get; }
    }
    public delegate void GroupEventHandler(object sender, GroupEventArgs e);
    public delegate void GroupClickEventHandler(object sender, GroupEventArgs e);

    public partial class ItemEventArgs : EventArgs
    {
        public ItemEventArgs(UltraExplorerBarItem item) { Item = item; }
        public UltraExplorerBarItem Item { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemEventArgs e);
    public delegate void ItemEventHandler(object sender, ItemEventArgs e);

    public partial class UltraExplorerBar : UltraControlBase
    {
        private readonly FlowLayoutPanel _headers = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
        private readonly ListBox _items = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, BorderStyle = System.Windows.Forms.BorderStyle.None };
        private UltraExplorerBarGroup _selected;
        private bool _refreshing;

        public UltraExplorerBar()
        {
            Groups = new UltraExplorerBarGroupsCollection(this);
            Controls.Add(_items);
            Controls.Add(_headers);
            ForwardEvents(_items);
            _items.Click += (s, e) =>
            {
                if (_items.SelectedItem is UltraExplorerBarItem item)
                {
                    ActiveItem = item;
                    ItemClick?.Invoke(this, new ItemEventArgs(item));
                }
            };
        }

        public event GroupClickEventHandler GroupClick;
        public event GroupEventHandler SelectedGroupChanged;
        /// <summary>Raised before a group becomes the selected (active) one; a handler may cancel it.</summary>
        public event CancelableGroupEventHandler ActiveGroupChanging;

        /// <summary>The group shown (the stand-in's selected group).</summary>
        public UltraExplorerBarGroup ActiveGroup { get => SelectedGroup; set => SelectedGroup = value; }
        public event ItemClickEventHandler ItemClick;

        public UltraExplorerBarGroupsCollection Groups { get; }

        public GroupSettings GroupSettings { get; } = new GroupSettings();

        public ItemSettings ItemSettings { get; } = new ItemSettings();

        public UltraExplorerBarStyle Style { get; set; }

        public UltraExplorerBarViewStyle ViewStyle { get; set; }

        public NavigationPaneExpandedState NavigationPaneExpandedState { get; set; }

        public NavigationPaneExpansionMode NavigationPaneExpansionMode { get; set; }

        public Appearance NavigationSplitterAppearance { get; set; } = new Appearance();

        public UltraExplorerBarItem ActiveItem { get; set; }

        public UltraExplorerBarGroup SelectedGroup
        {
            get => _selected ?? Groups.FirstOrDefault(g => g.Visible);
            set
            {
                if (_selected == value) return;
                if (value != null && ActiveGroupChanging != null)
                {
                    var args = new CancelableGroupEventArgs(value);
                    ActiveGroupChanging(this, args);
                    if (args.Cancel) return;
                }
                _selected = value;
                RefreshView();
                SelectedGroupChanged?.Invoke(this, new GroupEventArgs(value));
            }
        }

        /// <summary>The group whose header is at the point (bar coordinates), else the selected group (its item list fills the rest).</summary>
        public UltraExplorerBarGroup GroupFromPoint(Point point)
        {
            foreach (Control header in _headers.Controls)
                if (header.Tag is UltraExplorerBarGroup group && header.RectangleToScreen(header.ClientRectangle).Contains(PointToScreen(point)))
                    return group;
            return SelectedGroup;
        }

        public UltraExplorerBarItem ItemFromPoint(Point point)
        {
            int index = _items.IndexFromPoint(_items.PointToClient(PointToScreen(point)));
            return index >= 0 ? _items.Items[index] as UltraExplorerBarItem : null;
        }

        public override void EndInit() => RefreshView();

        /// <summary>Shows the group headers and the selected group's container or items.</summary>
        internal void RefreshView()
        {
            if (_refreshing) return;
            _refreshing = true;
            try
            {
                var selected = SelectedGroup;
                _headers.Controls.Clear();
                foreach (var group in Groups.Where(g => g.Visible))
                {
                    var header = new Button { Text = group.Text, Tag = group, Enabled = group.Enabled, Width = Math.Max(50, ClientSize.Width - 6), FlatStyle = FlatStyle.Flat, TextAlign = ContentAlignment.MiddleLeft };
                    if (group == selected) header.Font = new Font(header.Font, FontStyle.Bold);
                    var g = group;
                    ForwardEvents(header);
                    header.Click += (s, e) =>
                    {
                        SelectedGroup = g;
                        GroupClick?.Invoke(this, new GroupEventArgs(g));
                    };
                    _headers.Controls.Add(header);
                }
                foreach (var group in Groups)
                    if (group.Container != null)
                    {
                        if (group.Container.Parent != this) Controls.Add(group.Container);
                        group.Container.Dock = DockStyle.Fill;
                        group.Container.Visible = group == selected;
                        if (group == selected) group.Container.BringToFront();
                    }
                _items.Visible = selected?.Container == null;
                _items.Items.Clear();
                if (selected != null)
                    _items.Items.AddRange(selected.Items.Where(i => i.Visible).Cast<object>().ToArray());
            }
            finally { _refreshing = false; }
        }
    }
}

namespace Infragistics.Win.UltraWinExplorerBar
{
    public partial class CancelableGroupEventArgs : System.ComponentModel.CancelEventArgs
    {
        public CancelableGroupEventArgs(UltraExplorerBarGroup group) { Group = group; }
        public UltraExplorerBarGroup Group { get; }
    }
    public delegate void CancelableGroupEventHandler(object sender, CancelableGroupEventArgs e);
}

namespace Infragistics.Win.UltraWinExplorerBar.Resources
{
    /// <summary>The explorer bar's own texts a caller may replace.</summary>
    public static partial class Customizer
    {
        private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>();

        public static void SetCustomizedString(string id, string text) => Texts[id] = text;

        public static string GetCustomizedString(string id) => Texts.TryGetValue(id, out var t) ? t : null;
    }
}
