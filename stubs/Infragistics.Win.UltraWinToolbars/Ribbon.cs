// Stand-in for Infragistics.Win.UltraWinToolbars (not served by any registry): tool
// collections, the ribbon (tabs, groups, quick access toolbar, application menu) and toolbars.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public abstract partial class ToolsCollectionBase : Infragistics.Shared.KeyedSubObjectsCollectionBase, IEnumerable<ToolBase>
    {
        public ToolBase this[int index] => (ToolBase)GetItem(index);

        public ToolBase this[string key] => (ToolBase)GetItem(key);

        /// <summary>The manager whose root tools the instances are made from.</summary>
        internal abstract UltraToolbarsManager Manager { get; }

        protected override void OnChanged() => Manager?.MarkChanged();

        /// <summary>Adds an instance of the manager's root tool with this key.</summary>
        public ToolBase AddTool(string key)
        {
            var manager = Manager ?? throw new InvalidOperationException("The collection belongs to no toolbars manager yet.");
            var instance = manager.Tools[key].CreateInstance();
            instance.Owner = this;
            InternalAdd(instance);
            return instance;
        }

        public void AddTools(string[] keys)
        {
            foreach (var key in keys) AddTool(key);
        }

        public ToolBase InsertTool(int index, string key)
        {
            var manager = Manager ?? throw new InvalidOperationException("The collection belongs to no toolbars manager yet.");
            var instance = manager.Tools[key].CreateInstance();
            instance.Owner = this;
            InternalInsert(index, instance);
            return instance;
        }

        public void Remove(ToolBase tool) => InternalRemove(tool);

        public void RemoveAt(int index) => InternalRemoveAt(index);

        public void Clear() => InternalClear();

        public new ToolEnumerator GetEnumerator() => new ToolEnumerator(InnerList.Cast<ToolBase>().ToList());

        IEnumerator<ToolBase> IEnumerable<ToolBase>.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The manager's own tools: each is the root of its instances.</summary>
    public partial class RootToolsCollection : ToolsCollectionBase
    {
        private readonly UltraToolbarsManager _manager;

        internal RootToolsCollection(UltraToolbarsManager manager) { _manager = manager; }

        internal override UltraToolbarsManager Manager => _manager;

        public void Add(ToolBase tool)
        {
            tool.ToolbarsManager = _manager;
            InternalAdd(tool);
        }

        public void AddRange(ToolBase[] tools)
        {
            foreach (var tool in tools) Add(tool);
        }
    }

    /// <summary>Tool instances of a group, menu, toolbar or application menu area.</summary>
    public partial class ToolsCollection : ToolsCollectionBase
    {
        private readonly object _owner;

        internal ToolsCollection(object owner) { _owner = owner; }

        internal object Owner => _owner;

        internal override UltraToolbarsManager Manager =>
            _owner switch
            {
                ToolBase t => t.ToolbarsManager,
                RibbonGroup g => g.Tab?.Ribbon?.ToolbarsManager,
                UltraToolbar b => b.ToolbarsManager,
                ApplicationMenuAreaBase a => a.Ribbon?.ToolbarsManager,
                QuickAccessToolbar q => q.Ribbon.ToolbarsManager,
                _ => null
            };

        private List<ToolBase> _given;

        public void AddRange(ToolBase[] tools)
        {
            // a designer may fill a menu's or toolbar's tools before it joins the manager: the tools given are kept
            // and made instances of the manager's root tools when the manager ends its initialization
            if (Manager == null) (_given ??= new List<ToolBase>()).AddRange(tools);
            else foreach (var tool in tools) AddTool(tool.Key);
        }

        internal void AddGiven()
        {
            var given = _given;
            _given = null;
            if (given != null && Manager != null) AddRange(given.ToArray());
        }
    }

    public partial class RibbonGroup : Infragistics.Shared.KeyedSubObjectBase
    {
        private string _caption;
        private bool _visible = true;

        public RibbonGroup(string key) : this(key, key) { }

        public RibbonGroup(string key, string caption)
        {
            Key = key;
            _caption = caption;
            Tools = new ToolsCollection(this);
        }

        public RibbonTab Tab { get; internal set; }

        public string Caption { get => _caption; set { _caption = value; Tab?.Ribbon?.ToolbarsManager?.MarkChanged(); } }

        public bool Visible { get => _visible; set { _visible = value; Tab?.Ribbon?.ToolbarsManager?.MarkChanged(); } }

        public ToolsCollection Tools { get; }

        public RibbonGroupSettings Settings { get; } = new RibbonGroupSettings();

        public RibbonToolSize PreferredToolSize { get; set; }

        public RibbonGroupToolLayoutDirection LayoutDirection { get; set; }
    }

    public enum RibbonGroupToolLayoutDirection { Default, Horizontal, Vertical }

    public partial class RibbonGroupSettings
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance CaptionAppearance { get; set; } = new Appearance();
        public DefaultableBoolean ShowCaption { get; set; }
        public DefaultableBoolean CanCollapse { get; set; }
        public DefaultableBoolean ShowToolTips { get; set; }
    }

    public partial class RibbonGroupCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase, IEnumerable<RibbonGroup>
    {
        private readonly RibbonTab _tab;

        internal RibbonGroupCollection(RibbonTab tab) { _tab = tab; }

        protected override void OnChanged() => _tab.Ribbon?.ToolbarsManager?.MarkChanged();

        public RibbonGroup this[int index] => (RibbonGroup)GetItem(index);

        public RibbonGroup this[string key] => (RibbonGroup)GetItem(key);

        public RibbonGroup Add(string key) => Add(new RibbonGroup(key));

        public RibbonGroup Add(string key, string caption) => Add(new RibbonGroup(key, caption));

        public RibbonGroup Add(RibbonGroup group)
        {
            group.Tab = _tab;
            InternalAdd(group);
            return group;
        }

        public void AddRange(RibbonGroup[] groups)
        {
            foreach (var g in groups) Add(g);
        }

        public void Insert(int index, RibbonGroup group)
        {
            group.Tab = _tab;
            InternalInsert(index, group);
        }

        public void Remove(RibbonGroup group) => InternalRemove(group);

        public void Clear() => InternalClear();

        public new IEnumerator<RibbonGroup> GetEnumerator() => InnerList.Cast<RibbonGroup>().ToList().GetEnumerator();
    }

    public partial class RibbonTab : Infragistics.Shared.KeyedSubObjectBase, Infragistics.Win.UltraWinTabs.ITabItem
    {
        private string _caption;
        private bool _visible = true;
        private AccessibleObject _accessibilityObject;

        public RibbonTab(string key) : this(key, key) { }

        public RibbonTab(string key, string caption)
        {
            Key = key;
            _caption = caption;
            Groups = new RibbonGroupCollection(this);
        }

        public Ribbon Ribbon { get; internal set; }

        public string Caption { get => _caption; set { _caption = value; Ribbon?.ToolbarsManager?.MarkChanged(); } }

        public bool Visible { get => _visible; set { _visible = value; Ribbon?.ToolbarsManager?.MarkChanged(); } }

        public RibbonGroupCollection Groups { get; }

        public RibbonTabSettings Settings { get; } = new RibbonTabSettings();

        public RibbonGroupSettings GroupSettings { get; } = new RibbonGroupSettings();

        public ContextualTabGroup ContextualTabGroup { get; set; }

        public int Index => Ribbon?.Tabs.IndexOf(this) ?? -1;

        public AccessibleObject AccessibilityObject => _accessibilityObject ??= new TabAccessibleObject(this);

        string Infragistics.Win.UltraWinTabs.ITabItem.Text => Caption;

        private sealed class TabAccessibleObject : AccessibleObject
        {
            private readonly RibbonTab _tab;
            private string _name;
            public TabAccessibleObject(RibbonTab tab) { _tab = tab; }
            public override string Name { get => _name ?? _tab.Caption; set => _name = value; }
        }
    }

    public partial class RibbonTabSettings
    {
        public Appearance TabItemAppearance { get; set; } = new Appearance();
        public Appearance Appearance { get; set; } = new Appearance();
    }

    public partial class ContextualTabGroup : Infragistics.Shared.KeyedSubObjectBase
    {
        public ContextualTabGroup(string key) { Key = key; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
    }

    public partial class RibbonTabCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase, IEnumerable<RibbonTab>
    {
        private readonly Ribbon _ribbon;

        internal RibbonTabCollection(Ribbon ribbon) { _ribbon = ribbon; }

        protected override void OnChanged() => _ribbon.ToolbarsManager?.MarkChanged();

        public RibbonTab this[int index] => (RibbonTab)GetItem(index);

        public RibbonTab this[string key] => (RibbonTab)GetItem(key);

        public RibbonTab Add(string key) => Add(new RibbonTab(key));

        public RibbonTab Add(string key, string caption) => Add(new RibbonTab(key, caption));

        public RibbonTab Add(RibbonTab tab)
        {
            tab.Ribbon = _ribbon;
            InternalAdd(tab);
            return tab;
        }

        public void AddRange(RibbonTab[] tabs)
        {
            foreach (var t in tabs) Add(t);
        }

        public void Insert(int index, RibbonTab tab)
        {
            tab.Ribbon = _ribbon;
            InternalInsert(index, tab);
        }

        public void Remove(RibbonTab tab) => InternalRemove(tab);

        public void Clear() => InternalClear();

        public new IEnumerator<RibbonTab> GetEnumerator() => InnerList.Cast<RibbonTab>().ToList().GetEnumerator();
    }

    public partial class QuickAccessToolbar
    {
        internal QuickAccessToolbar(Ribbon ribbon)
        {
            Ribbon = ribbon;
            Tools = new ToolsCollection(this);
        }

        public Ribbon Ribbon { get; }

        public ToolsCollection Tools { get; }

        public QuickAccessToolbarLocation Location { get; set; }

        public QuickAccessToolbarSettings Settings { get; } = new QuickAccessToolbarSettings();

        public bool Visible { get; set; } = true;
    }

    public partial class QuickAccessToolbarSettings
    {
        public DefaultableBoolean UseLargeImages { get; set; }
    }

    public abstract partial class ApplicationMenuAreaBase
    {
        protected ApplicationMenuAreaBase(Ribbon ribbon)
        {
            Ribbon = ribbon;
            Tools = new ToolsCollection(this);
        }

        public Ribbon Ribbon { get; }

        public ToolsCollection Tools { get; }

        public ApplicationMenuAreaSettings Settings { get; } = new ApplicationMenuAreaSettings();
    }

    public partial class ApplicationMenuAreaSettings
    {
        public DefaultableBoolean ShowToolTips { get; set; }
    }

    public partial class ApplicationMenuArea : ApplicationMenuAreaBase
    {
        internal ApplicationMenuArea(Ribbon ribbon) : base(ribbon) { }
    }

    public partial class NavigationMenu : ApplicationMenuAreaBase
    {
        internal NavigationMenu(Ribbon ribbon) : base(ribbon) { }
    }

    public partial class ApplicationMenu
    {
        internal ApplicationMenu(Ribbon ribbon)
        {
            ToolAreaLeft = new ApplicationMenuArea(ribbon);
            ToolAreaRight = new ApplicationMenuArea(ribbon);
            FooterToolbar = new ApplicationMenuArea(ribbon);
        }

        public ApplicationMenuArea ToolAreaLeft { get; }
        public ApplicationMenuArea ToolAreaRight { get; }
        public ApplicationMenuArea FooterToolbar { get; }
    }

    public partial class ApplicationMenu2010
    {
        internal ApplicationMenu2010(Ribbon ribbon) { NavigationMenu = new NavigationMenu(ribbon); }

        public NavigationMenu NavigationMenu { get; }
    }

    public partial class Ribbon
    {
        private bool _visible;

        internal Ribbon(UltraToolbarsManager manager)
        {
            ToolbarsManager = manager;
            Tabs = new RibbonTabCollection(this);
            QuickAccessToolbar = new QuickAccessToolbar(this);
            ApplicationMenu = new ApplicationMenu(this);
            ApplicationMenu2010 = new ApplicationMenu2010(this);
        }

        public UltraToolbarsManager ToolbarsManager { get; }

        public RibbonTabCollection Tabs { get; }

        public QuickAccessToolbar QuickAccessToolbar { get; }

        public ApplicationMenu ApplicationMenu { get; }

        public ApplicationMenu2010 ApplicationMenu2010 { get; }

        public RibbonGroupSettings GroupSettings { get; } = new RibbonGroupSettings();

        public RibbonTabSettings TabSettings { get; } = new RibbonTabSettings();

        public string FileMenuButtonCaption { get; set; }

        public FileMenuStyle FileMenuStyle { get; set; }

        public string Caption { get; set; }

        public bool Visible { get => _visible; set { _visible = value; ToolbarsManager.MarkChanged(); } }

        private bool _isMinimized;

        public bool IsMinimized
        {
            get => _isMinimized;
            set
            {
                if (_isMinimized == value) return;
                _isMinimized = value;
                SubObjectPropChanged?.Invoke(new Infragistics.Shared.PropChangeInfo(this, "IsMinimized"));
            }
        }

        public RibbonTab SelectedTab { get; set; }

        /// <summary>The component that lets a user customize the ribbon (an UltraRibbonCustomizationProvider).</summary>
        public object RibbonCustomizationProvider { get; set; }
    }

    public enum DockedPosition { Top, Bottom, Left, Right, Floating }

    public partial class UltraToolbar : Infragistics.Shared.KeyedSubObjectBase
    {
        public UltraToolbar(string key)
        {
            Key = key;
            Text = key;
            Tools = new ToolsCollection(this);
        }

        public UltraToolbarsManager ToolbarsManager { get; internal set; }

        public string Text { get; set; }

        public ToolsCollection Tools { get; }

        public DockedPosition DockedPosition { get; set; }

        public bool Visible { get; set; } = true;

        public bool IsMainMenuBar { get; set; }

        public ToolbarSettings Settings { get; } = new ToolbarSettings();

        public int DockedRow { get; set; }

        public int DockedColumn { get; set; }
    }

    public partial class ToolbarSettings
    {
        public DefaultableBoolean AllowCustomize { get; set; }
        public DefaultableBoolean AllowDockBottom { get; set; }
        public DefaultableBoolean AllowDockTop { get; set; }
        public DefaultableBoolean AllowDockLeft { get; set; }
        public DefaultableBoolean AllowDockRight { get; set; }
        public DefaultableBoolean AllowFloating { get; set; }
        public DefaultableBoolean AllowHiding { get; set; }
        public int ToolSpacing { get; set; }
        public DefaultableBoolean UseLargeImages { get; set; }
    }

    public partial class UltraToolbarsCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase, IEnumerable<UltraToolbar>
    {
        private readonly UltraToolbarsManager _manager;

        internal UltraToolbarsCollection(UltraToolbarsManager manager) { _manager = manager; }

        protected override void OnChanged() => _manager.MarkChanged();

        public UltraToolbar this[int index] => (UltraToolbar)GetItem(index);

        public UltraToolbar this[string key] => (UltraToolbar)GetItem(key);

        public UltraToolbar Add(UltraToolbar toolbar)
        {
            toolbar.ToolbarsManager = _manager;
            InternalAdd(toolbar);
            return toolbar;
        }

        public UltraToolbar Add(string key) => Add(new UltraToolbar(key));

        public void AddRange(UltraToolbar[] toolbars)
        {
            foreach (var t in toolbars) Add(t);
        }

        public void Remove(UltraToolbar toolbar) => InternalRemove(toolbar);

        public new IEnumerator<UltraToolbar> GetEnumerator() => InnerList.Cast<UltraToolbar>().ToList().GetEnumerator();
    }
}
