// Stand-in for Infragistics.Win.UltraWinTabControl (not served by any registry): the tab actions VX performs
// (moving the selection to the last shown tab and its neighbours), the settings its designers give (kept,
// not drawn), and the header element's tab manager and child elements a creation filter reads and fills.
using System.Collections.Generic;
using System.Linq;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
    public enum UltraTabControlAction { FirstTab, LastTab, NextTab, PreviousTab }

    public partial class UltraTabControlBase
    {
        public Appearance HotTrackAppearance { get; set; } = new Appearance();

        public int TabsPerRow { get; set; }

        public bool UseAppStyling { get; set; } = true;

        /// <summary>Selects the first, last, next or previous shown tab.</summary>
        public bool PerformAction(UltraTabControlAction action)
        {
            var shown = Tabs.Where(t => t.Visible).ToList();
            if (shown.Count == 0) return false;
            int current = shown.IndexOf(SelectedTab);
            UltraTab target;
            switch (action)
            {
                case UltraTabControlAction.FirstTab: target = shown[0]; break;
                case UltraTabControlAction.LastTab: target = shown[shown.Count - 1]; break;
                case UltraTabControlAction.NextTab: target = current + 1 < shown.Count ? shown[current + 1] : null; break;
                default: target = current > 0 ? shown[current - 1] : null; break;
            }
            if (target == null) return false;
            SelectedTab = target;
            return SelectedTab == target;
        }
    }

    public partial class UltraTabControlBase
    {
        private readonly List<System.Windows.Forms.Control> _headerButtons = new List<System.Windows.Forms.Control>();
        private bool _filtering;

        /// <summary>Hands the header element to the creation filter and shows the buttons it puts there: a click on
        /// one raises the control's Click with that button as the element holding the mouse capture.</summary>
        private void ApplyCreationFilter()
        {
            if (_filtering) return;
            _filtering = true;
            try
            {
                foreach (var old in _headerButtons) { Controls.Remove(old); old.Dispose(); }
                _headerButtons.Clear();
                if (CreationFilter == null) return;
                var header = new TabHeaderAreaUIElement(this);
                CreationFilter.BeforeCreateChildElements(header);
                CreationFilter.AfterCreateChildElements(header);
                foreach (var element in header.ChildElements.OfType<ButtonUIElement>())
                {
                    var shown = new System.Windows.Forms.CheckBox
                    {
                        Appearance = System.Windows.Forms.Appearance.Button, Text = element.Text, Checked = element.IsChecked,
                        Bounds = element.Rect, TextAlign = System.Drawing.ContentAlignment.MiddleCenter
                    };
                    var clicked = element;
                    shown.Click += (s, e) =>
                    {
                        UIElement.SetMouseCapture(this, clicked);
                        try { OnClick(e); }
                        finally { UIElement.SetMouseCapture(this, null); }
                        shown.Checked = clicked.IsChecked;
                    };
                    Controls.Add(shown);
                    shown.BringToFront();
                    _headerButtons.Add(shown);
                }
            }
            finally { _filtering = false; }
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            ApplyCreationFilter();
        }

        internal int HeaderHeight => _header.Height;
    }

    public partial class TabHeaderAreaUIElement
    {
        /// <summary>The header band at the top of the control.</summary>
        public new System.Drawing.Rectangle Rect => new System.Drawing.Rectangle(0, 0, Control?.ClientSize.Width ?? 0, (Control as UltraTabControlBase)?.HeaderHeight ?? 0);

        private TabManager _tabManager;

        /// <summary>The manager of the control's tabs (its selected tab).</summary>
        public TabManager TabManager => _tabManager ??= new TabManager(Control as UltraTabControlBase);

        /// <summary>The elements shown in the header (what a creation filter adds).</summary>
        public List<UIElement> ChildElements { get; } = new List<UIElement>();
    }

    public partial class TabManager
    {
        private readonly UltraTabControlBase _control;

        internal TabManager(UltraTabControlBase control) { _control = control; }

        public ITabItem SelectedTabItem => _control?.SelectedTab;
    }
}
