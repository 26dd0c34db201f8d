// Stand-in for Infragistics.Win.UltraWinToolbars.UltraToolbarsManager (not served by any
// registry): holds the tools, the ribbon and the toolbars of a form and shows them in the form
// it docks within: a MenuStrip with one menu per ribbon tab (its groups and tools below it),
// plus a ToolStrip per visible toolbar. Clicking a tool raises ToolClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public partial class ToolClickEventArgs : EventArgs
    {
        public ToolClickEventArgs(ToolBase tool, ListToolItem listToolItem) { Tool = tool; ListToolItem = listToolItem; }
        public ToolBase Tool { get; }
        public ListToolItem ListToolItem { get; }
    }
    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

    public partial class ToolEventArgs : EventArgs
    {
        public ToolEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; }
    }
    public delegate void ToolEventHandler(object sender, ToolEventArgs e);

    public partial class CancelableToolEventArgs : CancelEventArgs
    {
        public CancelableToolEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; }
    }
    public delegate void CancelableToolEventHandler(object sender, CancelableToolEventArgs e);

    public partial class ToolDropdownEventArgs : EventArgs
    {
        public ToolDropdownEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; }
    }
    public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);

    public partial class BeforeToolDropdownEventArgs : CancelableToolEventArgs
    {
        public BeforeToolDropdownEventArgs(ToolBase tool) : base(tool) { }
    }
    public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);

    public partial class ToolKeyPressEventArgs : KeyPressEventArgs
    {
        public ToolKeyPressEventArgs(ToolBase tool, char keyChar) : base(keyChar) { Tool = tool; }
        public ToolBase Tool { get; }
    }
    public delegate void ToolKeyPressEventHandler(object sender, ToolKeyPressEventArgs e);

    public partial class BeforeShortcutKeyProcessedEventArgs : CancelEventArgs
    {
        public BeforeShortcutKeyProcessedEventArgs(ToolBase tool, Shortcut shortcut) { Tool = tool; Shortcut = shortcut; }
        public ToolBase Tool { get; }
        public Shortcut Shortcut { get; }
    }
    public delegate void BeforeShortcutKeyProcessedEventHandler(object sender, BeforeShortcutKeyProcessedEventArgs e);

    public partial class BeforeApplicationMenu2010DisplayedEventArgs : CancelEventArgs
    {
        public BeforeApplicationMenu2010DisplayedEventArgs(ApplicationMenu2010 menu) { ApplicationMenu2010 = menu; }
        public ApplicationMenu2010 ApplicationMenu2010 { get; }
    }
    public delegate void BeforeApplicationMenu2010DisplayedEventHandler(object sender, BeforeApplicationMenu2010DisplayedEventArgs e);

    public partial class RibbonTabEventArgs : EventArgs
    {
        public RibbonTabEventArgs(RibbonTab tab) { Tab = tab; }
        public RibbonTab Tab { get; }
    }
    public delegate void RibbonTabEventHandler(object sender, RibbonTabEventArgs e);

    public partial class RibbonGroupEventArgs : EventArgs
    {
        public RibbonGroupEventArgs(RibbonGroup group) { Group = group; }
        public RibbonGroup Group { get; }
    }
    public delegate void RibbonGroupEventHandler(object sender, RibbonGroupEventArgs e);

    public partial class ToolbarModifiedEventArgs : EventArgs
    {
        public ToolbarModifiedEventArgs(UltraToolbar toolbar) { Toolbar = toolbar; }
        public UltraToolbar Toolbar { get; }
    }
    public delegate void ToolbarModifiedEventHandler(object sender, ToolbarModifiedEventArgs e);

    [ToolboxItem(true)]
    public partial class UltraToolbarsManager : Component, ISupportInitialize
    {
        private Control _container;
        private MenuStrip _menu;
        private readonly List<ToolStrip> _strips = new List<ToolStrip>();
        private bool _changed = true;
        private int _updating;

        public UltraToolbarsManager()
        {
            Tools = new RootToolsCollection(this);
            Ribbon = new Ribbon(this);
            Toolbars = new UltraToolbarsCollection(this);
        }

        public UltraToolbarsManager(IContainer container) : this() { container?.Add(this); }

        public event ToolClickEventHandler ToolClick;
        public event ToolEventHandler ToolValueChanged;
        public event BeforeToolDropdownEventHandler BeforeToolDropdown;
        public event ToolDropdownEventHandler AfterToolCloseup;
        public event ToolKeyPressEventHandler ToolKeyPress;
        /// <summary>
        /// This event is never raised in this stub, so shortcuts go straight to the menu items'
        /// ShortcutKeys; Infragistics raises it before a tool's shortcut is processed and skips the
        /// shortcut when it is cancelled.
        /// </summary>
        public event BeforeShortcutKeyProcessedEventHandler BeforeShortcutKeyProcessed;
        public event BeforeApplicationMenu2010DisplayedEventHandler BeforeApplicationMenu2010Displayed;
        public event RibbonTabEventHandler AfterRibbonTabSelected;
        public event RibbonTabEventHandler AfterRibbonTabDropDown;
        /// <summary>
        /// This event is never raised in this stub; Infragistics raises it when a collapsed ribbon
        /// group's drop-down opens.
        /// </summary>
        public event RibbonGroupEventHandler AfterRibbonGroupDropDown;
        public event ToolbarModifiedEventHandler ToolbarModified;

        public RootToolsCollection Tools { get; }

        public Ribbon Ribbon { get; }

        public UltraToolbarsCollection Toolbars { get; }

        public AppearancesCollection Appearances { get; } = new AppearancesCollection();

        /// <summary>
        /// Style is kept but not applied, so the strips look the same for every style, unlike
        /// Infragistics, which draws its toolbars and ribbon in the chosen style.
        /// </summary>
        public ToolbarStyle Style { get; set; }

        public int ShowFullMenusDelay { get; set; }

        public int DesignerFlags { get; set; }

        public bool Office2007UICompatibility { get; set; }

        public bool ShowShortcutsInToolTips { get; set; }

        /// <summary>
        /// The animation style is kept but not used, so menus open as plain ToolStrip drop-downs,
        /// unlike Infragistics, which animates them in this style.
        /// </summary>
        public MenuAnimationStyle MenuAnimationStyle { get; set; }

        public object ImageListSmall { get; set; }

        public object ImageListLarge { get; set; }

        public Type DockWithinContainerBaseType { get; set; }

        /// <summary>The form or control the tools are shown in.</summary>
        public Control DockWithinContainer
        {
            get => _container;
            set
            {
                if (_container != null) _container.HandleCreated -= OnContainerHandleCreated;
                _container = value;
                if (_container != null)
                {
                    _container.HandleCreated += OnContainerHandleCreated;
                    Application.Idle -= OnIdle;
                    Application.Idle += OnIdle;
                }
            }
        }

        public void BeginUpdate() => _updating++;

        public void EndUpdate()
        {
            if (_updating > 0) _updating--;
            if (_updating == 0) RefreshView();
        }

        public void BeginInit() => BeginUpdate();

        public void EndInit()
        {
            foreach (var tool in Tools) (tool as PopupMenuTool)?.Tools.AddGiven();
            foreach (var toolbar in Toolbars) toolbar.Tools.AddGiven();
            EndUpdate();
        }

        internal void MarkChanged() => _changed = true;

        private void OnContainerHandleCreated(object sender, EventArgs e) => RefreshView();

        private void OnIdle(object sender, EventArgs e)
        {
            // Idle comes on every thread with a message loop (the splash screen's too): the container's own thread refreshes it.
            if (_changed && _container != null && _container.IsHandleCreated && !_container.InvokeRequired) RefreshView();
        }

        internal void OnToolClick(ToolBase tool, ListToolItem item) => ToolClick?.Invoke(this, new ToolClickEventArgs(tool, item));

        internal void OnToolKeyPress(ToolKeyPressEventArgs e) => ToolKeyPress?.Invoke(this, e);

        internal void OnToolValueChanged(ToolBase tool) => ToolValueChanged?.Invoke(this, new ToolEventArgs(tool));

        /// <summary>Writes the tools, tabs and groups (keys, captions, visibility, instances) to a file.</summary>
        public void SaveAsBinary(string fileName)
        {
            using (var stream = File.Create(fileName))
                new BinaryFormatter().Serialize(stream, ToLayout());
        }

        /// <summary>Reads a file written by SaveAsBinary and rebuilds the tools, tabs and groups from it.</summary>
        public void LoadFromBinary(string fileName)
        {
            Layout layout;
            using (var stream = File.OpenRead(fileName))
                layout = (Layout)new BinaryFormatter().Deserialize(stream);
            FromLayout(layout);
        }

        [Serializable]
        private sealed class Layout
        {
            public List<string[]> Tools = new List<string[]>();
            public List<string[]> Tabs = new List<string[]>();
            public List<string> QuickAccess = new List<string>();
        }

        /// <summary>
        /// Toolbars, appearances and the tools' other settings are not written, whereas
        /// Infragistics saves the manager's whole configuration.
        /// </summary>
        private Layout ToLayout()
        {
            var layout = new Layout();
            foreach (var t in Tools)
                layout.Tools.Add(new[] { t.GetType().Name, t.Key, t.SharedProps.Caption, t.SharedProps.Visible.ToString() });
            foreach (var tab in Ribbon.Tabs)
                foreach (var group in tab.Groups)
                    layout.Tabs.Add(new[] { tab.Key, tab.Caption, tab.Visible.ToString(), group.Key, group.Caption, group.Visible.ToString() }
                        .Concat(group.Tools.Select(x => x.Key)).ToArray());
            layout.QuickAccess.AddRange(Ribbon.QuickAccessToolbar.Tools.Select(t => t.Key));
            return layout;
        }

        private void FromLayout(Layout layout)
        {
            BeginUpdate();
            foreach (var t in layout.Tools)
            {
                if (Tools.Exists(t[1])) continue;
                // A saved tool of any type other than the five named here comes back as a
                // ButtonTool, so a gallery, font list or container tool is rebuilt as a plain
                // button.
                ToolBase tool = t[0] switch
                {
                    nameof(StateButtonTool) => new StateButtonTool(t[1]),
                    nameof(PopupMenuTool) => new PopupMenuTool(t[1]),
                    nameof(LabelTool) => new LabelTool(t[1]),
                    nameof(ComboBoxTool) => new ComboBoxTool(t[1]),
                    nameof(TextBoxTool) => new TextBoxTool(t[1]),
                    _ => new ButtonTool(t[1]),
                };
                tool.SharedProps.Caption = t[2];
                tool.SharedProps.Visible = bool.Parse(t[3]);
                Tools.Add(tool);
            }
            foreach (var g in layout.Tabs)
            {
                var tab = Ribbon.Tabs.Exists(g[0]) ? Ribbon.Tabs[g[0]] : Ribbon.Tabs.Add(g[0], g[1]);
                tab.Visible = bool.Parse(g[2]);
                var group = tab.Groups.Exists(g[3]) ? tab.Groups[g[3]] : tab.Groups.Add(g[3], g[4]);
                group.Visible = bool.Parse(g[5]);
                foreach (var key in g.Skip(6))
                    if (!group.Tools.Exists(key) && Tools.Exists(key)) group.Tools.AddTool(key);
            }
            foreach (var key in layout.QuickAccess)
                if (!Ribbon.QuickAccessToolbar.Tools.Exists(key) && Tools.Exists(key)) Ribbon.QuickAccessToolbar.Tools.AddTool(key);
            EndUpdate();
        }

        /// <summary>Builds the menu and tool strips again from the ribbon and toolbars.</summary>
        public void RefreshView()
        {
            if (_updating > 0 || _container == null || _container.IsDisposed) return;
            _changed = false;
            _container.SuspendLayout();
            try
            {
                if (_menu == null)
                {
                    _menu = new MenuStrip { Dock = DockStyle.Top, Name = "ribbon" };
                    _container.Controls.Add(_menu);
                    if (_container is Form form && form.MainMenuStrip == null) form.MainMenuStrip = _menu;
                }
                // Mono's Items.Clear() takes items out while it walks them ('Collection was modified').
                while (_menu.Items.Count > 0) _menu.Items.RemoveAt(_menu.Items.Count - 1);
                _menu.Visible = Ribbon.Visible;
                if (Ribbon.Visible)
                {
                    var fileTools = Ribbon.ApplicationMenu2010.NavigationMenu.Tools.Concat(Ribbon.ApplicationMenu.ToolAreaLeft.Tools)
                        .Concat(Ribbon.ApplicationMenu.ToolAreaRight.Tools).ToList();
                    if (fileTools.Count > 0)
                    {
                        var file = new ToolStripMenuItem(string.IsNullOrEmpty(Ribbon.FileMenuButtonCaption) ? "File" : Ribbon.FileMenuButtonCaption);
                        // Cancel on the event args is never read, so this menu opens anyway, while
                        // in Infragistics cancelling the event keeps the application menu closed.
                        file.DropDownOpening += (s, e) =>
                            BeforeApplicationMenu2010Displayed?.Invoke(this, new BeforeApplicationMenu2010DisplayedEventArgs(Ribbon.ApplicationMenu2010));
                        AddTools(file.DropDownItems, fileTools);
                        _menu.Items.Add(file);
                    }
                    foreach (var tab in Ribbon.Tabs.Where(t => t.Visible))
                    {
                        var tabItem = new ToolStripMenuItem(tab.Caption) { Name = tab.Key, Tag = tab, Enabled = tab.Enabled };
                        var selectedTab = tab;
                        tabItem.DropDownOpened += (s, e) =>
                        {
                            Ribbon.SelectedTab = selectedTab;
                            AfterRibbonTabSelected?.Invoke(this, new RibbonTabEventArgs(selectedTab));
                            AfterRibbonTabDropDown?.Invoke(this, new RibbonTabEventArgs(selectedTab));
                        };
                        foreach (var group in tab.Groups.Where(g => g.Visible))
                        {
                            // Each visible group becomes a disabled item bearing its caption,
                            // preceded by a separator unless it is first, and followed by its
                            // tools; Infragistics draws groups as framed areas of the ribbon tab
                            // instead.
                            if (tabItem.DropDownItems.Count > 0) tabItem.DropDownItems.Add(new ToolStripSeparator());
                            tabItem.DropDownItems.Add(new ToolStripMenuItem(group.Caption) { Name = group.Key, Enabled = false, Tag = group });
                            AddTools(tabItem.DropDownItems, group.Tools);
                        }
                        _menu.Items.Add(tabItem);
                    }
                    AddTools(_menu.Items, Ribbon.QuickAccessToolbar.Tools);
                }
                foreach (var strip in _strips) { _container.Controls.Remove(strip); strip.Dispose(); }
                _strips.Clear();
                foreach (var bar in Toolbars.Where(b => b.Visible))
                {
                    var strip = new ToolStrip { Name = bar.Key, Text = bar.Text, Dock = Dock(bar.DockedPosition) };
                    AddTools(strip.Items, bar.Tools);
                    _strips.Add(strip);
                    _container.Controls.Add(strip);
                }
            }
            finally { _container.ResumeLayout(); }
        }

        private static DockStyle Dock(DockedPosition position) =>
            position == DockedPosition.Bottom ? DockStyle.Bottom : position == DockedPosition.Left ? DockStyle.Left
            : position == DockedPosition.Right ? DockStyle.Right : DockStyle.Top;

        private void AddTools(ToolStripItemCollection items, IEnumerable<ToolBase> tools)
        {
            foreach (var tool in tools)
            {
                if (!tool.VisibleResolved) continue;
                if (tool.InstanceProps.IsFirstInGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                items.Add(CreateItem(tool));
            }
        }

        private ToolStripItem CreateItem(ToolBase tool)
        {
            ToolStripItem item;
            switch (tool)
            {
                case ComboBoxTool combo:
                    var box = new ToolStripComboBox { DropDownStyle = combo.DropDownStyle == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown };
                    box.Items.AddRange(combo.ValueList.ValueListItems.Cast<object>().ToArray());
                    box.SelectedItem = combo.SelectedItem;
                    box.SelectedIndexChanged += (s, e) => combo.Value = (box.SelectedItem as ValueListItem)?.DataValue;
                    if (combo.Text != box.Text) box.Text = combo.Text;
                    box.Enter += (s, e) => combo.IsInEditMode = true;
                    box.Leave += (s, e) => combo.IsInEditMode = false;
                    box.KeyPress += (s, e) =>
                    {
                        // The tool sees the box's text and selection; what its handlers leave there goes back into the box.
                        combo.Text = box.Text;
                        combo.SelectionStart = box.SelectionStart;
                        combo.SelectionLength = box.SelectionLength;
                        var args = new ToolKeyPressEventArgs(combo, e.KeyChar);
                        combo.OnToolKeyPress(args);
                        if (!args.Handled) return;
                        e.Handled = true;
                        box.Text = combo.Text;
                        box.SelectionStart = Math.Min(combo.SelectionStart, box.Text.Length);
                        box.SelectionLength = Math.Max(0, Math.Min(combo.SelectionLength, box.Text.Length - box.SelectionStart));
                    };
                    item = box;
                    break;
                case TextBoxTool text:
                    var tb = new ToolStripTextBox { Text = text.Text };
                    tb.TextChanged += (s, e) => { text.Text = tb.Text; OnToolValueChanged(text); };
                    item = tb;
                    break;
                case PopupGalleryTool gallery:
                    var list = new ToolStripMenuItem(tool.CaptionResolved);
                    foreach (var galleryItem in gallery.Items.Items)
                    {
                        var entry = new ToolStripMenuItem(galleryItem.Title ?? galleryItem.Key, galleryItem.Settings.Appearance.Image as System.Drawing.Image) { ToolTipText = galleryItem.ToolTipText };
                        var clicked = galleryItem;
                        entry.Click += (s, e) => gallery.PerformItemClick(clicked);
                        list.DropDownItems.Add(entry);
                    }
                    item = list;
                    break;
                case PopupControlContainerTool container when container.Control != null:
                    var holder = new ToolStripDropDownButton(tool.CaptionResolved);
                    holder.DropDown = new ToolStripDropDown();
                    holder.DropDownOpening += (s, e) =>
                    {
                        // The control is hosted when the drop-down opens, so a control the tool gets later is shown.
                        holder.DropDown.Items.Clear();
                        holder.DropDown.Items.Add(new ToolStripControlHost(container.Control) { AutoSize = false, Size = container.Control.Size });
                    };
                    holder.DropDownOpened += (s, e) => container.OnAfterToolDropdown();
                    item = holder;
                    break;
                case LabelTool _:
                    item = new ToolStripLabel(tool.CaptionResolved);
                    break;
                case PopupMenuTool popup:
                    var sub = new ToolStripMenuItem(tool.CaptionResolved);
                    AddTools(sub.DropDownItems, popup.Tools);
                    // Cancel is not read here, so the drop-down opens even when a handler cancels
                    // it, unlike Infragistics.
                    sub.DropDownOpening += (s, e) => BeforeToolDropdown?.Invoke(this, new BeforeToolDropdownEventArgs(tool));
                    sub.DropDownClosed += (s, e) => AfterToolCloseup?.Invoke(this, new ToolDropdownEventArgs(tool));
                    item = sub;
                    break;
                default:
                    // Tools of any type not matched above, such as ControlContainerTool, show as a
                    // clickable menu item with their caption, where Infragistics shows their own
                    // kind of control.
                    var button = new ToolStripMenuItem(tool.CaptionResolved);
                    if (tool is StateButtonTool state) button.Checked = state.Checked;
                    if (tool.SharedProps.Shortcut != Shortcut.None) button.ShortcutKeys = (Keys)tool.SharedProps.Shortcut;
                    button.Click += (s, e) => tool.Click();
                    item = button;
                    break;
            }
            item.Name = tool.Key;
            item.Tag = tool;
            item.Enabled = tool.EnabledResolved;
            item.Image = tool.ImageResolved;
            item.ToolTipText = tool.SharedProps.ToolTipText;
            return item;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Application.Idle -= OnIdle;
                if (_container != null) _container.HandleCreated -= OnContainerHandleCreated;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>The dock area the designer places at each edge of the form; the stand-in shows its tools in a menu strip instead.</summary>
    public partial class UltraToolbarsDockArea : Control
    {
        // the stand-in docks its tools elsewhere (menu strip, tool strips): the areas stay hidden, else they cover the ribbon
        public UltraToolbarsDockArea() { Visible = false; }

        public UltraToolbarsDockArea(UltraToolbarsManager manager, DockedPosition position)
        {
            Visible = false;
            ToolbarsManager = manager;
            DockedPosition = position;
        }

        public UltraToolbarsManager ToolbarsManager { get; set; }

        public DockedPosition DockedPosition { get; set; }
    }
}
