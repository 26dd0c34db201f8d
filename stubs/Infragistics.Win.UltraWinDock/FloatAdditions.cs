// Stand-in for Infragistics.Win.UltraWinDock (not served by any registry): floating a pane. A pane that
// floats is shown in a FloatingWindowContainer of its own (owned by the host form); toggling it back, or
// closing that window, puts the pane's window back where it was docked.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    public partial class DockableControlPane
    {
        private Control _dockedParent;
        private int _dockedIndex = -1;
        private FloatingWindowContainer _floating;

        /// <summary>Shows the pane in a window of its own.</summary>
        public void Float()
        {
            if (DockedState != DockedState.Floating) ToggleDockState();
        }

        private void MoveForDockedState()
        {
            var host = Host;
            if (host == null) return;
            if (DockedState == DockedState.Floating)
            {
                if (_floating != null) return;
                _dockedParent = host.Parent;
                _dockedIndex = _dockedParent?.Controls.GetChildIndex(host) ?? -1;
                var area = new DockAreaPane(DockedLocation.Floating) { FloatingPane = this };
                _floating = new FloatingWindowContainer { Manager = Manager, DockAreaPane = area, Text = Text, ClientSize = host.Size, ShowInTaskbar = false };
                _dockedParent?.Controls.Remove(host);
                host.Dock = DockStyle.Fill;
                host.Visible = true;
                _floating.Controls.Add(host);
                _floating.FormClosing += (s, e) =>
                {
                    if (_floating != null && e.CloseReason == CloseReason.UserClosing)
                    {
                        e.Cancel = true;
                        ToggleDockState();
                    }
                };
                var owner = Manager?.HostControl?.FindForm();
                if (owner != null) _floating.Show(owner);
                else _floating.Show();
            }
            else
            {
                if (_floating == null) return;
                var form = _floating;
                _floating = null;
                form.Controls.Remove(host);
                if (_dockedParent != null)
                {
                    _dockedParent.Controls.Add(host);
                    if (_dockedIndex >= 0) _dockedParent.Controls.SetChildIndex(host, _dockedIndex);
                }
                form.Close();
                form.Dispose();
            }
        }
    }

    public partial class DockAreaPane
    {
        internal DockableControlPane FloatingPane { get; set; }

        /// <summary>Docks the floating pane of this area again (or floats it).</summary>
        public void ToggleDockState() => FloatingPane?.ToggleDockState();
    }

    public partial class FloatingWindowContainer
    {
        /// <summary>The area of the floating pane the window shows.</summary>
        public DockAreaPane DockAreaPane { get; internal set; }
    }
}

namespace Infragistics.Win.UltraWinDock
{
    public partial class UltraDockManager
    {
        /// <summary>Docks the controls in a new dock area at that edge, as panes of one group, and returns the area.</summary>
        public DockAreaPane DockControls(System.Windows.Forms.Control[] controls, DockedLocation location, ChildPaneStyle childPaneStyle)
        {
            var area = new DockAreaPane(location) { ChildPaneStyle = childPaneStyle, Manager = this };
            foreach (var control in controls)
                area.Panes.Add(new DockableControlPane(control));
            DockAreas.Add(area);
            return area;
        }
    }

    public partial class DockAreaPane
    {
        /// <summary>Floats the area's panes, each in a window of its own.</summary>
        public void Float()
        {
            foreach (var pane in System.Linq.Enumerable.OfType<DockableControlPane>(Descendants()))
                pane.Float();
        }
    }

    public partial class DockableControlPane
    {
        /// <summary>The dock area the pane is in.</summary>
        public DockAreaPane DockAreaPane
        {
            get
            {
                DockablePaneBase pane = this;
                while (pane != null && !(pane is DockAreaPane)) pane = pane.Parent;
                return pane as DockAreaPane;
            }
        }

        /// <summary>Whether the pane is closed (not shown); setting it closes or shows the pane.</summary>
        public bool Closed
        {
            get => !IsVisible;
            set { if (value) Close(); else Show(); }
        }

        /// <summary>Whether the pane is shown now.</summary>
        public bool IsInView => IsVisible;
    }
}
