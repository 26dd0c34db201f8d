// Stand-in for Infragistics.Win.UltraWinStatusBar (not served by any registry): a status bar,
// shown with a WinForms StatusStrip, whose panels show a text, a progress bar or a control and
// raise PanelClick when clicked.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
    public enum PanelStyle { Text, AutoStatusText, Button, StateButton, ControlContainer, Date, Time, ProgressBar, KeyState, MDIList, Marquee, CursorPosition, ZoomSlider }

    public enum PanelSizingMode { Fixed, Automatic, Spring, Adjustable }

    public enum ViewStyle { Standard, Office2007, VisualStudio2005, Office }

    public partial class ProgressBarInfo
    {
        private readonly UltraStatusPanel _panel;
        private int _value;

        internal ProgressBarInfo(UltraStatusPanel panel) { _panel = panel; }

        /// <summary>
        /// Minimum, Maximum, Appearance and Style reach the panel only at its next rebuild, since
        /// only Value refreshes it in this stub, whereas Infragistics shows each change.
        /// </summary>
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public int Value { get => _value; set { _value = value; _panel.Changed(); } }
        public Appearance Appearance { get; set; } = new Appearance();
        public object Style { get; set; }
    }

    public partial class UltraStatusPanel : Infragistics.Shared.KeyedSubObjectBase
    {
        private string _text;
        private bool _visible = true;

        public UltraStatusPanel()
        {
            ProgressBarInfo = new ProgressBarInfo(this);
        }

        public UltraStatusBar UltraStatusBar { get; internal set; }

        public string Text { get => _text; set { _text = value; Changed(); } }

        public string ToolTipText { get; set; }

        public bool Visible { get => _visible; set { _visible = value; Changed(); } }

        /// <summary>
        /// Width, MinWidth, AutoSize, SizingMode, Style and ToolTipText take effect only at the
        /// next rebuild in this stub, because their setters, unlike those of Text and Visible,
        /// refresh nothing.
        /// </summary>
        public int Width { get; set; } = 100;

        public int MinWidth { get; set; }

        public bool AutoSize { get; set; }

        public PanelSizingMode SizingMode { get; set; }

        public PanelStyle Style { get; set; }

        public UIElementBorderStyle BorderStyle { get; set; }

        public Appearance Appearance { get; set; } = new Appearance();

        public ProgressBarInfo ProgressBarInfo { get; }

        /// <summary>The control a ControlContainer panel shows.</summary>
        public Control Control { get; set; }

        public int Index => UltraStatusBar?.Panels.IndexOf(this) ?? -1;

        internal void Changed() => UltraStatusBar?.RefreshPanels();
    }

    public partial class UltraStatusPanelsCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase, IEnumerable<UltraStatusPanel>
    {
        private readonly UltraStatusBar _bar;

        internal UltraStatusPanelsCollection(UltraStatusBar bar) { _bar = bar; }

        protected override void OnChanged() => _bar.RefreshPanels();

        public UltraStatusPanel this[int index] => (UltraStatusPanel)GetItem(index);

        public UltraStatusPanel this[string key] => (UltraStatusPanel)GetItem(key);

        public UltraStatusPanel Add(UltraStatusPanel panel)
        {
            panel.UltraStatusBar = _bar;
            InternalAdd(panel);
            return panel;
        }

        public UltraStatusPanel Add(string key) => Add(new UltraStatusPanel { Key = key });

        public UltraStatusPanel Add(string key, PanelStyle style) => Add(new UltraStatusPanel { Key = key, Style = style });

        public void AddRange(UltraStatusPanel[] panels)
        {
            foreach (var p in panels) { p.UltraStatusBar = _bar; InnerList.Add(p); }
            OnChanged();
        }

        public void Remove(UltraStatusPanel panel) => InternalRemove(panel);

        public void Clear() => InternalClear();

        public new IEnumerator<UltraStatusPanel> GetEnumerator() => InnerList.Cast<UltraStatusPanel>().ToList().GetEnumerator();
    }

    public partial class PanelClickEventArgs : EventArgs
    {
        public PanelClickEventArgs(UltraStatusPanel panel, MouseButtons button) { Panel = panel; Button = button; }
        public UltraStatusPanel Panel { get; }
        public MouseButtons Button { get; }
    }
    public delegate void PanelClickEventHandler(object sender, PanelClickEventArgs e);

    public partial class UltraStatusBar : StatusStrip, ISupportInitialize
    {
        public UltraStatusBar()
        {
            Panels = new UltraStatusPanelsCollection(this);
            Dock = DockStyle.Bottom;
            SizingGrip = false;
            ShowItemToolTips = true;
        }

        public event PanelClickEventHandler PanelClick;

        public UltraStatusPanelsCollection Panels { get; }

        /// <summary>
        /// ViewStyle, Appearance, PanelAppearance, UseOsThemes and BorderStylePanel are only kept
        /// in this stub and not drawn; each text panel gets a plain right-hand border instead.
        /// </summary>
        public ViewStyle ViewStyle { get; set; }

        public Appearance Appearance { get; set; } = new Appearance();

        public Appearance PanelAppearance { get; set; } = new Appearance();

        public DefaultableBoolean UseOsThemes { get; set; }

        public UIElementBorderStyle BorderStylePanel { get; set; }

        public void BeginInit() { }

        public void EndInit() => RefreshPanels();

        /// <summary>Builds the strip's items again from the panels.</summary>
        internal void RefreshPanels()
        {
            if (InvokeRequired) { BeginInvoke(new Action(RefreshPanels)); return; }
            SuspendLayout();
            // The dropped items are disposed here, not left to the finalizer (Mono's fails on a progress bar there);
            // a control container's host stays undisposed, since disposing it disposes the panel's live control.
            var dropped = Items.Cast<ToolStripItem>().Where(i => !(i is ToolStripControlHost) || i is ToolStripProgressBar).ToList();
            Items.Clear();
            foreach (var droppedItem in dropped) droppedItem.Dispose();
            foreach (var panel in Panels.Where(p => p.Visible))
            {
                ToolStripItem item;
                // Only ProgressBar and ControlContainer panels get their own item in this stub;
                // every other style, such as Date, Time or KeyState, shows the panel's Text as a
                // label, whereas Infragistics fills such panels itself.
                if (panel.Style == PanelStyle.ProgressBar)
                {
                    var bar = new ToolStripProgressBar { Minimum = panel.ProgressBarInfo.Minimum, Maximum = Math.Max(panel.ProgressBarInfo.Minimum, panel.ProgressBarInfo.Maximum) };
                    bar.Value = Math.Min(bar.Maximum, Math.Max(bar.Minimum, panel.ProgressBarInfo.Value));
                    item = bar;
                }
                else if (panel.Style == PanelStyle.ControlContainer && panel.Control != null)
                    item = new ToolStripControlHost(panel.Control);
                else
                {
                    var label = new ToolStripStatusLabel(panel.Text ?? string.Empty) { TextAlign = ContentAlignment.MiddleLeft, Spring = panel.SizingMode == PanelSizingMode.Spring };
                    if (!panel.Appearance.ForeColor.IsEmpty) label.ForeColor = panel.Appearance.ForeColor;
                    if (!panel.Appearance.BackColor.IsEmpty) label.BackColor = panel.Appearance.BackColor;
                    if (panel.Appearance.Image is Image img) label.Image = img;
                    label.BorderSides = ToolStripStatusLabelBorderSides.Right;
                    item = label;
                }
                item.Name = panel.Key;
                item.Tag = panel;
                item.ToolTipText = panel.ToolTipText;
                item.AutoSize = panel.SizingMode != PanelSizingMode.Fixed || panel.AutoSize;
                if (!item.AutoSize) item.Width = Math.Max(panel.Width, panel.MinWidth);
                item.MouseUp += (s, e) => PanelClick?.Invoke(this, new PanelClickEventArgs(panel, e.Button) { X = item.Bounds.X + e.X });
                Items.Add(item);
            }
            ResumeLayout();
        }
    }
}
