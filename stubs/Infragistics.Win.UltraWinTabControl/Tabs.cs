// Stand-in for Infragistics.Win.UltraWinTabControl (not served by any registry): a tab control
// whose tabs each show a page control (the designer adds the pages to the control and names
// each tab's TabPage). A header of tab buttons selects the tab; the selected tab's page fills
// the rest of the control, and the shared-controls page sits under every tab.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
    public enum UltraTabControlStyle { Default, Office, VisualStudio, Flat, Excel, Wizard, StateButtons, PropertyPage, Office2007Ribbon, VisualStudio2005, Office2013, PropertyPage2003 }

    public enum ViewStyle { Default, Standard, Office2003, Office2007, VisualStudio, VisualStudio2005, Office, Office2007Ribbon }

    /// <summary>The element of a tab control's header area.</summary>
    public partial class TabHeaderAreaUIElement : UIElement
    {
        public TabHeaderAreaUIElement(Control control) : base(control) { }
    }

    public partial class UltraTabPageControl : Panel
    {
        public UltraTab Tab { get; internal set; }
    }

    public partial class UltraTabSharedControlsPage : Panel
    {
    }

    public partial class UltraTab : Infragistics.Shared.KeyedSubObjectBase, ITabItem
    {
        private string _text;
        private bool _visible = true;
        private UltraTabPageControl _page;
        private AccessibleObject _accessibilityObject;

        public UltraTab() { }

        public UltraTab(string key) { Key = key; }

        public UltraTab(string key, string text) { Key = key; _text = text; }

        public UltraTabControlBase TabControl { get; internal set; }

        public string Text { get => _text ?? Key ?? string.Empty; set { _text = value; TabControl?.RefreshTabs(); } }

        public bool Visible { get => _visible; set { _visible = value; TabControl?.RefreshTabs(); } }

        /// <summary>
        /// Enabled and Appearance are only kept in this stub: a disabled tab looks and clicks like
        /// any other, whereas Infragistics shows it as disabled.
        /// </summary>
        public bool Enabled { get; set; } = true;

        public string ToolTipText { get; set; }

        public Appearance Appearance { get; set; } = new Appearance();

        public int Index => TabControl?.Tabs.IndexOf(this) ?? -1;

        public int VisibleIndex => TabControl?.Tabs.Where(t => t.Visible).ToList().IndexOf(this) ?? -1;

        public UltraTabPageControl TabPage
        {
            get => _page;
            set
            {
                _page = value;
                if (value != null) value.Tab = this;
                TabControl?.RefreshTabs();
            }
        }

        public bool Selected
        {
            get => TabControl?.SelectedTab == this;
            set { if (value && TabControl != null) TabControl.SelectedTab = this; }
        }

        /// <summary>Whether the tab is the active one; setting it makes it the active and shown tab.</summary>
        public bool Active
        {
            get => TabControl?.ActiveTab == this;
            set
            {
                if (!value || TabControl == null) return;
                TabControl.ActiveTab = this;
                TabControl.SelectedTab = this;
            }
        }

        public AccessibleObject AccessibilityObject => _accessibilityObject ??= new TabAccessibleObject(this);

        private sealed class TabAccessibleObject : AccessibleObject
        {
            private readonly UltraTab _tab;
            private string _name;
            public TabAccessibleObject(UltraTab tab) { _tab = tab; }
            public override string Name { get => _name ?? _tab.Text; set => _name = value; }
        }
    }

    public partial class UltraTabsCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase, IEnumerable<UltraTab>
    {
        private readonly UltraTabControlBase _owner;

        internal UltraTabsCollection(UltraTabControlBase owner) { _owner = owner; }

        protected override void OnChanged() => _owner.RefreshTabs();

        public UltraTab this[int index] => (UltraTab)GetItem(index);

        public UltraTab this[string key] => (UltraTab)GetItem(key);

        public UltraTab Add(UltraTab tab)
        {
            tab.TabControl = _owner;
            InternalAdd(tab);
            return tab;
        }

        public UltraTab Add() => Add(new UltraTab());

        public UltraTab Add(string key) => Add(new UltraTab(key));

        public UltraTab Add(string key, string text) => Add(new UltraTab(key, text));

        public void AddRange(UltraTab[] tabs)
        {
            foreach (var t in tabs) { t.TabControl = _owner; InnerList.Add(t); }
            OnChanged();
        }

        public UltraTab Insert(int index, string key, string text)
        {
            var tab = new UltraTab(key, text) { TabControl = _owner };
            InternalInsert(index, tab);
            return tab;
        }

        public void Remove(UltraTab tab) => InternalRemove(tab);

        public void RemoveAt(int index) => InternalRemoveAt(index);

        public void Clear() => InternalClear();

        public UltraTab[] ToArray() => InnerList.Cast<UltraTab>().ToArray();

        public new IEnumerator<UltraTab> GetEnumerator() => InnerList.Cast<UltraTab>().ToList().GetEnumerator();
    }

    public partial class SelectedTabChangedEventArgs : EventArgs
    {
        public SelectedTabChangedEventArgs(UltraTab previousSelectedTab, UltraTab tab) { PreviousSelectedTab = previousSelectedTab; Tab = tab; }
        public UltraTab PreviousSelectedTab { get; }
        public UltraTab Tab { get; }
    }
    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

    public partial class SelectedTabChangingEventArgs : CancelEventArgs
    {
        public SelectedTabChangingEventArgs(UltraTab tab) { Tab = tab; }
        public UltraTab Tab { get; }
    }
    public delegate void SelectedTabChangingEventHandler(object sender, SelectedTabChangingEventArgs e);

    public partial class ActiveTabChangedEventArgs : EventArgs
    {
        public ActiveTabChangedEventArgs(UltraTab previousActiveTab, UltraTab tab) { PreviousActiveTab = previousActiveTab; Tab = tab; }
        public UltraTab PreviousActiveTab { get; }
        public UltraTab Tab { get; }
    }
    public delegate void ActiveTabChangedEventHandler(object sender, ActiveTabChangedEventArgs e);

    /// <summary>Raised before a tab becomes the active one; a handler may cancel the change.</summary>
    public partial class ActiveTabChangingEventArgs : CancelEventArgs
    {
        public ActiveTabChangingEventArgs(UltraTab tab) { Tab = tab; }
        public UltraTab Tab { get; }
    }
    public delegate void ActiveTabChangingEventHandler(object sender, ActiveTabChangingEventArgs e);

    /// <summary>Tabs with a header of tab buttons; the derived controls show the selected tab's page.</summary>
    public abstract partial class UltraTabControlBase : UltraControlBase
    {
        private readonly TabControl _header = new TabControl { Height = 24 };
        private UltraTab _selected;
        private UltraTab _active;
        private int _updating;
        private bool _syncing;

        protected UltraTabControlBase()
        {
            Tabs = new UltraTabsCollection(this);
            _header.SelectedIndexChanged += (s, e) =>
            {
                if (_syncing) return;
                var tab = _header.SelectedTab?.Tag as UltraTab;
                if (tab != null) SelectedTab = tab;
            };
            Controls.Add(_header);
        }

        public event SelectedTabChangedEventHandler SelectedTabChanged;
        public event SelectedTabChangingEventHandler SelectedTabChanging;
        public event ActiveTabChangedEventHandler ActiveTabChanged;
        public event ActiveTabChangingEventHandler ActiveTabChanging;

        public UltraTabsCollection Tabs { get; }

        public UIElement UIElement => new UIElement(this);

        /// <summary>
        /// Style, ViewStyle, TabOrientation, the four appearances, MinTabWidth, TabPadding,
        /// ShowPartialTabs and ShowTabListButton are only kept in this stub; the header is always a
        /// plain WinForms tab strip 24 pixels high along the top, whereas Infragistics draws these
        /// settings.
        /// </summary>
        public UltraTabControlStyle Style { get; set; }

        public ViewStyle ViewStyle { get; set; }

        public TabOrientation TabOrientation { get; set; }

        public Appearance ActiveTabAppearance { get; set; } = new Appearance();

        public Appearance SelectedTabAppearance { get; set; } = new Appearance();

        public Appearance TabHeaderAreaAppearance { get; set; } = new Appearance();

        public Appearance ClientAreaAppearance { get; set; } = new Appearance();

        public int MinTabWidth { get; set; }

        public Size TabPadding { get; set; }

        public DefaultableBoolean ShowPartialTabs { get; set; }

        public DefaultableBoolean ShowTabListButton { get; set; }

        /// <summary>
        /// ShowToolTips is only kept in this stub: the inner header's own ShowToolTips keeps the
        /// WinForms default of false, so a tab's ToolTipText is not shown even when this is true.
        /// </summary>
        public bool ShowToolTips { get; set; } = true;

        public UltraTab SelectedTab
        {
            get => _selected;
            set
            {
                if (_selected == value) return;
                if (value != null && SelectedTabChanging != null)
                {
                    var args = new SelectedTabChangingEventArgs(value);
                    SelectedTabChanging(this, args);
                    if (args.Cancel) { RefreshTabs(); return; }
                }
                if (!ActiveTabMayChange(value)) { RefreshTabs(); return; }
                var previous = _selected;
                _selected = value;
                SetActiveTab(value);
                RefreshTabs();
                SelectedTabChanged?.Invoke(this, new SelectedTabChangedEventArgs(previous, value));
            }
        }

        public UltraTab ActiveTab
        {
            get => _active;
            set { if (ActiveTabMayChange(value)) SetActiveTab(value); }
        }

        /// <summary>Raises ActiveTabChanging for a tab about to become active; false when a handler cancels.</summary>
        private bool ActiveTabMayChange(UltraTab tab)
        {
            if (_active == tab || tab == null || ActiveTabChanging == null) return true;
            var args = new ActiveTabChangingEventArgs(tab);
            ActiveTabChanging(this, args);
            return !args.Cancel;
        }

        private void SetActiveTab(UltraTab value)
        {
            {
                if (_active == value) return;
                var previous = _active;
                _active = value;
                ActiveTabChanged?.Invoke(this, new ActiveTabChangedEventArgs(previous, value));
            }
        }

        public void BeginUpdate() => _updating++;

        public void EndUpdate()
        {
            if (_updating > 0 && --_updating == 0) RefreshTabs();
        }

        public override void EndInit() => RefreshTabs();

        /// <summary>Builds the tab buttons again and shows the selected tab's page.</summary>
        internal void RefreshTabs()
        {
            if (_updating > 0) return;
            var hidden = _selected != null && Tabs.Contains(_selected) && !_selected.Visible ? _selected : null;
            if (_selected != null && (!Tabs.Contains(_selected) || !_selected.Visible)) _selected = null;
            if (_selected == null) _selected = Tabs.FirstOrDefault(t => t.Visible);
            _syncing = true;
            try
            {
                _header.TabPages.Clear();
                foreach (var tab in Tabs.Where(t => t.Visible))
                    _header.TabPages.Add(new TabPage(tab.Text) { Tag = tab, ToolTipText = tab.ToolTipText ?? string.Empty });
                var index = Tabs.Where(t => t.Visible).ToList().IndexOf(_selected);
                if (index >= 0) _header.SelectedIndex = index;
            }
            finally { _syncing = false; }
            ShowPages();
            PerformLayout();
            ApplyCreationFilter();
            // a selected tab made hidden hands the selection on to the first visible one
            if (hidden != null && _selected != null)
                SelectedTabChanged?.Invoke(this, new SelectedTabChangedEventArgs(hidden, _selected));
        }

        protected virtual void ShowPages() { }

        protected Rectangle PageBounds => new Rectangle(0, _header.Height, ClientSize.Width, Math.Max(0, ClientSize.Height - _header.Height));

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            _header.SetBounds(0, 0, ClientSize.Width, _header.Height);
            LayoutPages();
        }

        protected virtual void LayoutPages() { }
    }

    public partial class UltraTabControl : UltraTabControlBase
    {
        public UltraTabSharedControlsPage SharedControlsPage { get; set; }

        protected override void ShowPages()
        {
            foreach (var page in Controls.OfType<UltraTabPageControl>())
                page.Visible = SelectedTab != null && page == SelectedTab.TabPage;
            if (SharedControlsPage != null) SharedControlsPage.Visible = true;
        }

        protected override void LayoutPages()
        {
            foreach (var page in Controls.OfType<Control>().Where(c => c is UltraTabPageControl || c is UltraTabSharedControlsPage))
                page.Bounds = PageBounds;
            SharedControlsPage?.SendToBack();
        }
    }

    /// <summary>A strip of tabs over a set of shared controls (the same controls under every tab).</summary>
    public partial class UltraTabStripControl : UltraTabControlBase
    {
        public UltraTabSharedControlsPage SharedControlsPage { get; set; }

        public List<Control> SharedControls { get; } = new List<Control>();

        protected override void LayoutPages()
        {
            if (SharedControlsPage != null) SharedControlsPage.Bounds = PageBounds;
        }
    }
}

namespace Infragistics.Win.UltraWinTabControl.StyleProvider { internal static class NamespaceMarker { } }
