// Stand-in for Infragistics.Win.UltraWinScrollBar (not served by any registry): a scroll bar,
// horizontal or vertical, built on the WinForms scroll bars; it raises Scroll and ValueChanged.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinScrollBar
{
    public enum ScrollBarViewStyle { Default, Standard, Office2007, Office2010, Office2013, WindowsVista, Office }

    public partial class ScrollBarInfo
    {
        /// <summary>
        /// ViewStyle is only kept in this stub: the bar is always a plain WinForms scroll bar,
        /// whereas Infragistics draws the chosen style.
        /// </summary>
        public ScrollBarViewStyle ViewStyle { get; set; }
    }

    public partial class UltraScrollBar : UltraControlBase
    {
        private ScrollBar _bar;
        private Orientation _orientation = Orientation.Vertical;

        public UltraScrollBar()
        {
            Build();
        }

        public event ScrollEventHandler Scroll;

        public event EventHandler ValueChanged;

        public Orientation Orientation
        {
            get => _orientation;
            set { _orientation = value; Build(); }
        }

        public int Minimum { get => _bar.Minimum; set => _bar.Minimum = value; }
        public int Maximum { get => _bar.Maximum; set => _bar.Maximum = value; }
        public int Value { get => _bar.Value; set => _bar.Value = Math.Max(_bar.Minimum, Math.Min(_bar.Maximum, value)); }
        public int LargeChange { get => _bar.LargeChange; set => _bar.LargeChange = value; }
        public int SmallChange { get => _bar.SmallChange; set => _bar.SmallChange = value; }
        public System.Drawing.Size NonAutoSize { get; set; }

        public ScrollBarInfo ScrollBarInfo { get; } = new ScrollBarInfo();

        private void Build()
        {
            var old = _bar;
            _bar = _orientation == Orientation.Horizontal ? (ScrollBar)new HScrollBar() : new VScrollBar();
            _bar.Dock = DockStyle.Fill;
            if (old != null)
            {
                _bar.Minimum = old.Minimum; _bar.Maximum = old.Maximum; _bar.Value = old.Value;
                _bar.LargeChange = old.LargeChange; _bar.SmallChange = old.SmallChange;
                Controls.Remove(old);
                old.Dispose();
            }
            _bar.Scroll += (s, e) => Scroll?.Invoke(this, e);
            _bar.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e);
            Controls.Add(_bar);
        }
    }
}
