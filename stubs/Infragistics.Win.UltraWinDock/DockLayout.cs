// Stand-in for Infragistics.Win.UltraWinDock (not served by any registry): the layout of a docked area's panes.
// A docking area places the windows of its dock area's open panes as the pane tree says: a horizontal split
// stacks its children top to bottom, a vertical split puts them side by side (each by its share of the panes'
// sizes), a tab group shows one child (the one in view, else the first open one) over its whole room and moves
// the others off the form (x -10000), with a strip of tabs at its bottom when more than one of its panes is open
// (a click on a tab shows that pane). Closed panes take no room; a pane's control fills its window.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    public partial class WindowDockingArea
    {
        private bool _arranging;

        private readonly Dictionary<DockableGroupPane, TabStrip> _tabStrips = new Dictionary<DockableGroupPane, TabStrip>();

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            var area = Owner?.DockAreas.FirstOrDefault(a => a.Descendants().OfType<DockableControlPane>().Any(p => p.Host?.Parent == this));
            if (area == null || _arranging) return;
            _arranging = true;
            // (a tab group not arranged now, all of its panes closed, shows no tabs)
            foreach (var strip in _tabStrips.Values) strip.Visible = false;
            try { Arrange(area, DisplayRectangle); }
            finally { _arranging = false; }
        }

        private void Arrange(DockablePaneBase pane, Rectangle room)
        {
            if (pane is DockableControlPane control)
            {
                if (control.Host?.Parent != this || control.Host.Dock != DockStyle.None) return;
                control.Host.Bounds = room;
                // the pane's control fills its window
                if (control.Control.Dock == DockStyle.None) control.Control.Dock = DockStyle.Fill;
                return;
            }
            var group = (DockableGroupPane)pane;
            var open = group.Panes.Where(p => p.IsVisible).ToList();
            if (group.ChildPaneStyle == ChildPaneStyle.TabGroup)
            {
                var shown = open.FirstOrDefault(InView) ?? open.FirstOrDefault();
                foreach (var host in open.Where(p => p != shown).SelectMany(p => p.Descendants()).OfType<DockableControlPane>().Select(p => p.Host))
                    if (host?.Parent == this && host.Dock == DockStyle.None) host.Left = -10000;
                if (open.Count > 1)
                {
                    if (!_tabStrips.TryGetValue(group, out var strip))
                        Controls.Add(_tabStrips[group] = strip = new TabStrip());
                    strip.Update(open, shown, new Rectangle(room.X, room.Bottom - TabStrip.TabHeight, room.Width, TabStrip.TabHeight));
                    room.Height -= TabStrip.TabHeight;
                }
                if (shown != null) Arrange(shown, room);
                return;
            }
            bool sideBySide = group.ChildPaneStyle == ChildPaneStyle.VerticalSplit;
            int total = open.Sum(Share), done = 0, at = 0;
            foreach (var child in open)
            {
                done += Share(child);
                int end = (sideBySide ? room.Width : room.Height) * done / total;
                Arrange(child, sideBySide ? new Rectangle(room.X + at, room.Y, end - at, room.Height) : new Rectangle(room.X, room.Y + at, room.Width, end - at));
                at = end;
            }

            int Share(DockablePaneBase p) => Math.Max(1, sideBySide ? p.Size.Width : p.Size.Height);
        }

        private bool InView(DockablePaneBase pane) =>
            pane.Descendants().OfType<DockableControlPane>().Any(p => p.Host != null && p.Host.Visible && p.Host.Left > -10000);

        /// <summary>A tab group's tabs: one per open pane, named as the pane; a click on one shows its pane.</summary>
        private sealed class TabStrip : FlowLayoutPanel
        {
            internal const int TabHeight = 24;

            internal void Update(List<DockablePaneBase> panes, DockablePaneBase shown, Rectangle bounds)
            {
                if (!panes.SequenceEqual(Controls.Cast<Control>().Select(c => c.Tag)))
                {
                    Controls.Clear();
                    foreach (var pane in panes)
                    {
                        var tab = new Button { Text = TabText(pane), Tag = pane, AutoSize = true, FlatStyle = FlatStyle.Flat, Margin = Padding.Empty };
                        tab.Click += (s, e) => Choose((DockablePaneBase)((Control)s).Tag);
                        Controls.Add(tab);
                    }
                }
                foreach (Control tab in Controls) tab.BackColor = tab.Tag == shown ? SystemColors.Window : SystemColors.Control;
                Bounds = bounds;
                Visible = true;
                BringToFront();
            }

            private static string TabText(DockablePaneBase pane) =>
                !string.IsNullOrEmpty(pane.Text) ? pane.Text : pane.Descendants().OfType<DockableControlPane>().Select(p => p.Text).FirstOrDefault();

            private static void Choose(DockablePaneBase pane)
            {
                if (pane is DockableControlPane control) control.Activate();
                else pane.Show();
            }
        }
    }
}
