// Stand-in for Infragistics.Win.UltraWinDock (not served by any registry): the dock manager,
// its dock areas and panes, and the docking-area and window controls the designer places on a
// form. The designer code lays the controls out itself (a docking area docked to an edge holds
// the windows that hold the pane controls); the manager finds panes by key or control, shows,
// hides and activates them, and hosts panes added at run time in a docking area of its own.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    public enum DockedLocation { Floating, DockedLeft, DockedRight, DockedTop, DockedBottom }

    public enum DockedState { Docked, Floating }

    public enum ChildPaneStyle { TabGroup, VerticalSplit, HorizontalSplit, SlidingGroup }

    public enum DockAreaLayoutStyle { Standard, FillContainer }

    public enum WindowStyle { Standard, VisualStudio, Office2003, VisualStudio2005, Office2007, WindowsVista, VS2005Pro, VisualStudio2008 }

    public enum AnimationSpeed { Default, Slow, Medium, Fast, None }

    public enum CaptionGrabHandleStyle { Default, None, ResizingGrip, Bars }

    public enum DragWindowStyle { Standard, Layered, LayeredWindowWithIndicators, OutlineWithIndicators, VisualStudio, LayeredIfSupported }

    public enum DragIndicatorStyle { Default, VisualStudio, VisualStudio2008, VisualStudio2010 }

    public enum PaneButton { Close, Pin, Maximize, Minimize, Menu }

    public enum PaneDoubleClickAction { Default, None, Maximize, ToggleDockState, MaximizeRestoreToggle }

    public partial class PaneSettings
    {
        public DefaultableBoolean AllowClose { get; set; }
        public DefaultableBoolean AllowPin { get; set; }
        public DefaultableBoolean AllowDockAsTab { get; set; }
        public DefaultableBoolean AllowDockLeft { get; set; }
        public DefaultableBoolean AllowDockRight { get; set; }
        public DefaultableBoolean AllowDockTop { get; set; }
        public DefaultableBoolean AllowDockBottom { get; set; }
        public DefaultableBoolean AllowDragging { get; set; }
        public DefaultableBoolean AllowFloating { get; set; }
        public DefaultableBoolean AllowMaximize { get; set; }
        public DefaultableBoolean AllowMinimize { get; set; }
        public DefaultableBoolean AllowResize { get; set; }
        public DefaultableBoolean ShowCaption { get; set; }
        public PaneDoubleClickAction DoubleClickAction { get; set; }
        public CaptionGrabHandleStyle GrabHandleStyle { get; set; }
        public UIElementBorderStyle BorderStyleCaption { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int PaddingTop { get; set; }
        public int PaddingBottom { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance CaptionAppearance { get; set; } = new Appearance();
        public Appearance ActiveCaptionAppearance { get; set; } = new Appearance();
        public Appearance PaneAppearance { get; set; } = new Appearance();
        public Appearance TabAreaAppearance { get; set; } = new Appearance();
    }

    public abstract partial class DockablePaneBase : Infragistics.Shared.KeyedSubObjectBase
    {
        private string _text;

        protected DockablePaneBase(Guid id) { Id = id; }

        public Guid Id { get; }

        public UltraDockManager Manager { get; internal set; }

        public DockableGroupPane Parent { get; internal set; }

        public virtual string Text { get => _text; set => _text = value; }

        public Size Size { get; set; }

        public PaneSettings Settings { get; } = new PaneSettings();

        public virtual bool IsVisible => true;

        public virtual void Close() { }

        public virtual void Show() { }

        public virtual void Activate() { }

        /// <summary>This pane and every pane below it.</summary>
        internal virtual IEnumerable<DockablePaneBase> Descendants() { yield return this; }
    }

    public partial class DockableControlPane : DockablePaneBase
    {
        private Control _control;

        public DockableControlPane() : base(Guid.NewGuid()) { }

        public DockableControlPane(Control control) : this() { Control = control; }

        public DockableControlPane(string key, string text, Control control) : this(control)
        {
            Key = key;
            Text = text;
        }

        /// <summary>
        /// In this stub the floating and docked parent ids and both indexes are ignored, so the
        /// pane keeps only its own id; in Infragistics these arguments tie a designer-made pane to
        /// the groups it sits in when floating and when docked.
        /// </summary>
        public DockableControlPane(Guid id, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex) : base(id) { }

        public Control Control
        {
            get => _control;
            set
            {
                _control = value;
                if (value != null && string.IsNullOrEmpty(Text)) Text = value.Text;
            }
        }

        public Rectangle OriginalControlBounds { get; set; }

        public Size MinimumSize { get; set; }

        public Size FlyoutSize { get; set; }

        public DockedState DockedState { get; private set; }

        /// <summary>The control that shows the pane: the window holding the control, else the control.</summary>
        internal Control Host => _control?.Parent is DockableWindow w ? (Control)w : _control;

        public override string Text
        {
            get => base.Text;
            set
            {
                base.Text = value;
                if (_control?.Parent is DockableWindow w) w.Text = value;
            }
        }

        public override bool IsVisible => Host != null && Host.Visible;

        public override void Close()
        {
            if (Host == null) return;
            Host.Visible = false;
            Host.Parent?.PerformLayout();
            // a docking area whose windows are all hidden takes no room (Show makes it visible again)
            if (Host.Parent is WindowDockingArea area && area.Controls.Cast<Control>().All(c => !c.Visible)) area.Visible = false;
            Manager?.OnPaneHidden(this);
        }

        public override void Show()
        {
            if (Host == null) return;
            bool wasVisible = IsVisible;
            Host.Visible = true;
            // a tab of a designer's tab group that is not shown lies off the form (x -10000): it takes the shown tab's place
            if (Host.Left <= -10000 && Parent != null && Parent.ChildPaneStyle == ChildPaneStyle.TabGroup)
            {
                var shown = Parent.Panes.OfType<DockableControlPane>().Select(p => p.Host).FirstOrDefault(h => h != null && h != Host && h.Left > -10000);
                if (shown != null)
                {
                    Host.Bounds = shown.Bounds;
                    shown.Left = -10000;
                }
            }
            if (Host.Parent is WindowDockingArea tabArea && tabArea.IsTabGroup)
                foreach (Control other in tabArea.Controls)
                    if (other != Host) other.Visible = false;
            if (Host.Parent != null) Host.Parent.Visible = true;
            Host.Parent?.PerformLayout();
            if (!wasVisible) Manager?.OnPaneDisplayed(this);
        }

        public override void Activate()
        {
            Show();
            _control?.Focus();
            Manager?.OnPaneActivated(this);
        }

        public void ToggleDockState()
        {
            DockedState = DockedState == DockedState.Docked ? DockedState.Floating : DockedState.Docked;
            MoveForDockedState();
            Manager?.OnToggleDockState(this);
        }
    }

    public partial class DockablePanesCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase, IEnumerable<DockablePaneBase>
    {
        private readonly DockableGroupPane _owner;

        internal DockablePanesCollection(DockableGroupPane owner) { _owner = owner; }

        public DockablePaneBase this[int index] => (DockablePaneBase)GetItem(index);

        public DockablePaneBase this[string key] => (DockablePaneBase)GetItem(key);

        public void Add(DockablePaneBase pane)
        {
            pane.Parent = _owner;
            InternalAdd(pane);
            _owner.Manager?.Attach(pane);
        }

        public void AddRange(DockablePaneBase[] panes)
        {
            foreach (var p in panes) Add(p);
        }

        public new IEnumerator<DockablePaneBase> GetEnumerator() => InnerList.Cast<DockablePaneBase>().ToList().GetEnumerator();
    }

    public partial class DockableGroupPane : DockablePaneBase
    {
        public DockableGroupPane() : this(Guid.NewGuid()) { }

        protected DockableGroupPane(Guid id) : base(id) { Panes = new DockablePanesCollection(this); }

        /// <summary>
        /// As with the control pane, this stub drops the floating and docked parent ids and indexes
        /// and keeps only the group's own id, where Infragistics uses them to link the group to its
        /// floating and docked parents.
        /// </summary>
        public DockableGroupPane(Guid id, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex) : this(id) { }

        public DockablePanesCollection Panes { get; }

        /// <summary>How the children are placed; a group not told otherwise stacks them top to bottom.</summary>
        public ChildPaneStyle ChildPaneStyle { get; set; } = ChildPaneStyle.HorizontalSplit;

        public int SelectedTabIndex { get; set; }

        public override bool IsVisible => Panes.Any(p => p.IsVisible);

        public override void Close()
        {
            foreach (var p in Panes) p.Close();
        }

        public override void Show()
        {
            foreach (var p in Panes) p.Show();
        }

        internal override IEnumerable<DockablePaneBase> Descendants() => new[] { this }.Concat(Panes.SelectMany(p => p.Descendants()));
    }

    public partial class DockAreaPane : DockableGroupPane
    {
        public DockAreaPane(DockedLocation location) : this(location, Guid.NewGuid()) { }

        public DockAreaPane(DockedLocation location, Guid id) : base(id) { DockedLocation = location; }

        public DockedLocation DockedLocation { get; set; }

        public Point FloatingLocation { get; set; }

        public Size UnfilledSize { get; set; }

        /// <summary>Id of the dock area this one is docked before.</summary>
        public Guid DockedBefore { get; set; }

        public bool Maximized { get; set; }
    }

    public partial class DockAreasCollection : Infragistics.Shared.SubObjectsCollectionBase, IEnumerable<DockAreaPane>
    {
        private readonly UltraDockManager _manager;

        internal DockAreasCollection(UltraDockManager manager) { _manager = manager; }

        public DockAreaPane this[int index] => (DockAreaPane)GetItem(index);

        public void Add(DockAreaPane area)
        {
            InternalAdd(area);
            _manager.Attach(area);
        }

        public void AddRange(DockAreaPane[] areas)
        {
            foreach (var a in areas) Add(a);
        }

        public new DockAreaPaneEnumerator GetEnumerator() => new DockAreaPaneEnumerator(InnerList.Cast<DockAreaPane>().ToList());

        IEnumerator<DockAreaPane> IEnumerable<DockAreaPane>.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The control panes of all dock areas, found by key.</summary>
    public partial class DockableControlPanesCollection : IEnumerable<DockableControlPane>
    {
        private readonly UltraDockManager _manager;

        internal DockableControlPanesCollection(UltraDockManager manager) { _manager = manager; }

        private readonly List<DockableControlPane> _added = new List<DockableControlPane>();

        private List<DockableControlPane> All
        {
            get
            {
                var placed = _manager.DockAreas.SelectMany(a => a.Descendants()).OfType<DockableControlPane>().ToList();
                _added.RemoveAll(placed.Contains);
                return placed.Concat(_added).ToList();
            }
        }

        /// <summary>The pane of the control, or null.</summary>
        public DockableControlPane this[Control control] => All.FirstOrDefault(p => p.Control == control);

        /// <summary>Makes a pane the manager's before it is placed in a group.</summary>
        public void Add(DockableControlPane pane)
        {
            pane.Manager = _manager;
            if (!All.Contains(pane)) _added.Add(pane);
        }

        public int Count => All.Count;

        public DockableControlPane this[int index] => All[index];

        public DockableControlPane this[string key] => All.First(p => string.Equals(p.Key, key, StringComparison.OrdinalIgnoreCase));

        public bool Exists(string key) => All.Any(p => string.Equals(p.Key, key, StringComparison.OrdinalIgnoreCase));

        public void Remove(string key)
        {
            var pane = this[key];
            pane.Close();
            pane.Parent?.Panes.Remove(pane);
        }

        public DockableControlPaneEnumerator GetEnumerator() => new DockableControlPaneEnumerator(All);

        IEnumerator<DockableControlPane> IEnumerable<DockableControlPane>.GetEnumerator() => GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class DockablePanesCollection
    {
        internal void Remove(DockablePaneBase pane) => InternalRemove(pane);
    }

    public partial class ControlPaneEventArgs : EventArgs
    {
        public ControlPaneEventArgs(DockableControlPane pane) { Pane = pane; }
        public DockableControlPane Pane { get; }
    }

    public delegate void ControlPaneEventHandler(object sender, ControlPaneEventArgs e);

    public partial class PaneEventArgs : EventArgs
    {
        public PaneEventArgs(DockablePaneBase pane) { Pane = pane; }
        public DockablePaneBase Pane { get; }
    }
    public delegate void PaneEventHandler(object sender, PaneEventArgs e);

    public partial class PaneHiddenEventArgs : PaneEventArgs
    {
        public PaneHiddenEventArgs(DockablePaneBase pane) : base(pane) { }
    }
    public delegate void PaneHiddenEventHandler(object sender, PaneHiddenEventArgs e);

    public partial class PaneDisplayedEventArgs : PaneEventArgs
    {
        public PaneDisplayedEventArgs(DockablePaneBase pane) : base(pane) { }
    }
    public delegate void PaneDisplayedEventHandler(object sender, PaneDisplayedEventArgs e);

    public partial class PanesEventArgs : EventArgs
    {
        public PanesEventArgs(DockablePaneBase[] panes) { Panes = panes; }
        public DockablePaneBase[] Panes { get; }
    }
    public delegate void PanesEventHandler(object sender, PanesEventArgs e);

    public partial class CancelablePaneButtonEventArgs : CancelEventArgs
    {
        public CancelablePaneButtonEventArgs(DockablePaneBase pane, PaneButton button) { Pane = pane; Button = button; }
        public DockablePaneBase Pane { get; }
        public PaneButton Button { get; }
    }

    public delegate void CancelablePaneButtonEventHandler(object sender, CancelablePaneButtonEventArgs e);

    public partial class UltraDockManager : Component, ISupportInitialize
    {
        private DockableControlPane _active;

        public UltraDockManager()
        {
            DockAreas = new DockAreasCollection(this);
            ControlPanes = new DockableControlPanesCollection(this);
        }

        public UltraDockManager(IContainer container) : this() { container?.Add(this); }

        public event ControlPaneEventHandler PaneActivate;
        public event ControlPaneEventHandler PaneDeactivate;
        public event PaneHiddenEventHandler PaneHidden;
        public event PaneDisplayedEventHandler PaneDisplayed;
        public event PaneEventHandler AfterDockChange;
        public event PaneEventHandler AfterToggleDockState;
        public event PanesEventHandler AfterSplitterDrag;
        public event CancelablePaneButtonEventHandler BeforePaneButtonClick;

        public DockAreasCollection DockAreas { get; }

        public DockableControlPanesCollection ControlPanes { get; }

        public PaneSettings DefaultPaneSettings { get; } = new PaneSettings();

        public PaneSettings DefaultGroupSettings { get; } = new PaneSettings();

        public ContainerControl HostControl { get; set; }

        public bool Visible { get; set; } = true;

        public bool CompressUnpinnedTabs { get; set; }

        public DockAreaLayoutStyle LayoutStyle { get; set; }

        public WindowStyle WindowStyle { get; set; }

        public DragWindowStyle DragWindowStyle { get; set; }

        public DragIndicatorStyle DragIndicatorStyle { get; set; }

        public AnimationSpeed AnimationSpeed { get; set; }

        public DockableControlPane ActivePane => _active;

        public void BeginInit() { }

        public void EndInit() { }

        public DockableControlPane PaneFromControl(Control control) => ControlPanes.FirstOrDefault(p => p.Control == control);

        public DockableControlPane PaneFromKey(string key) => ControlPanes.Exists(key) ? ControlPanes[key] : null;

        public void HideAll()
        {
            foreach (var p in ControlPanes) p.Close();
        }

        public void ShowAll()
        {
            foreach (var p in ControlPanes) p.Show();
        }

        /// <summary>A pane added at run time whose control is on no form gets a docking area in the host.</summary>
        internal void Attach(DockablePaneBase pane)
        {
            foreach (var p in pane.Descendants()) p.Manager = this;
            if (HostControl == null) return;
            var area = pane as DockAreaPane ?? (pane.Parent as DockAreaPane);
            var panes = pane.Descendants().OfType<DockableControlPane>().Where(c => c.Control != null && c.Control.Parent == null).ToList();
            // a tab group's panes share one docking area of the group's size, one shown at a time
            bool tabbed = area != null && area.ChildPaneStyle == ChildPaneStyle.TabGroup && panes.Count > 1;
            WindowDockingArea shared = null;
            foreach (var cp in panes)
            {
                var window = new DockableWindow { Owner = this, Dock = DockStyle.Fill, Text = cp.Text, Pane = cp };
                window.Controls.Add(cp.Control);
                cp.Control.Dock = DockStyle.Fill;
                WindowDockingArea dockingArea = tabbed ? shared : null;
                if (dockingArea == null)
                {
                    Size size = tabbed && area.Size.Width > 0 && area.Size.Height > 0 ? area.Size : new Size(250, 200);
                    dockingArea = new WindowDockingArea { Owner = this, Dock = ToDock(area?.DockedLocation ?? DockedLocation.DockedRight), Size = size };
                    HostControl.Controls.Add(dockingArea);
                    dockingArea.BringToFront();
                    if (tabbed) { shared = dockingArea; shared.IsTabGroup = true; }
                }
                else
                    window.Visible = false;
                dockingArea.Controls.Add(window);
            }
        }

        /// <summary>
        /// A Floating location falls through to DockStyle.Right, so a run-time pane meant to float
        /// is docked to the right edge in this stub, where Infragistics would show it in a floating
        /// window.
        /// </summary>
        private static DockStyle ToDock(DockedLocation location) =>
            location == DockedLocation.DockedLeft ? DockStyle.Left : location == DockedLocation.DockedTop ? DockStyle.Top
            : location == DockedLocation.DockedBottom ? DockStyle.Bottom : DockStyle.Right;

        internal void OnPaneActivated(DockableControlPane pane)
        {
            if (_active == pane) return;
            var old = _active;
            _active = pane;
            if (old != null) PaneDeactivate?.Invoke(this, new ControlPaneEventArgs(old));
            PaneActivate?.Invoke(this, new ControlPaneEventArgs(pane));
        }

        internal void OnPaneHidden(DockableControlPane pane) => PaneHidden?.Invoke(this, new PaneHiddenEventArgs(pane));

        internal void OnPaneDisplayed(DockableControlPane pane) => PaneDisplayed?.Invoke(this, new PaneDisplayedEventArgs(pane));

        internal void OnToggleDockState(DockableControlPane pane) => AfterToggleDockState?.Invoke(this, new PaneEventArgs(pane));

        /// <summary>A click on a pane's caption button, as the user gives it.</summary>
        public void PerformPaneButtonClick(DockablePaneBase pane, PaneButton button)
        {
            var args = new CancelablePaneButtonEventArgs(pane, button);
            BeforePaneButtonClick?.Invoke(this, args);
            // Only the Close button has an effect in this stub: a Pin, Maximize, Minimize or Menu
            // click that is not canceled raises BeforePaneButtonClick and then does nothing, where
            // a user's click in Infragistics carries out that button's action.
            if (!args.Cancel && button == PaneButton.Close) pane.Close();
        }
    }

    /// <summary>A panel docked to a form edge that holds dockable windows.</summary>
    public partial class WindowDockingArea : Panel
    {
        public UltraDockManager Owner { get; set; }
    }

    /// <summary>A panel holding one pane's control.</summary>
    public partial class DockableWindow : Panel
    {
        public UltraDockManager Owner { get; set; }

        private DockableControlPane _pane;

        /// <summary>The pane whose control the window holds.</summary>
        public DockableControlPane Pane
        {
            get => _pane ?? Owner?.ControlPanes.FirstOrDefault(p => p.Control != null && p.Control.Parent == this);
            internal set => _pane = value;
        }
    }

    /// <summary>The strip of tabs of unpinned panes; the stand-in keeps every pane pinned, so it stays empty.</summary>
    public partial class UnpinnedTabArea : Control
    {
        public UltraDockManager Owner { get; set; }
    }

    /// <summary>The fly-out host of unpinned panes; empty in the stand-in.</summary>
    public partial class AutoHideControl : Control
    {
        public UltraDockManager Owner { get; set; }
    }

    /// <summary>The form a floating pane is shown in (the stand-in keeps panes docked and makes none).</summary>
    public partial class FloatingWindowContainer : Form
    {
        /// <summary>The dock manager the floating panes belong to.</summary>
        public UltraDockManager Manager { get; internal set; }
    }
}

namespace Infragistics.Win.UltraWinDock.Internal { internal static class NamespaceMarker { } }
