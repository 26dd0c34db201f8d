// TORLATIX.MiraRio.UI: the elements of the camera control panels (ctlCamControlPanel and the device panels of
// Renveno, Pearpoint and KW) that no file holds, written from their callers in the form of their siblings
// ctlCamControlPanelButton and ctlCamControlPanelDataField: an icon that shows active or inactive, and a label,
// up/down pair, direction cross or track bar that raises the actions the panels subscribe to.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.MiraRio.UI
{
    /// <summary>Icon, identifier text and value text of one reading.</summary>
    public class ctlCamControlPanelLabel : UserControl
    {
        readonly PictureBox m_icon = new PictureBox { Dock = DockStyle.Left, Width = 32, SizeMode = PictureBoxSizeMode.Zoom };
        readonly Label m_identifier = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 16 };
        readonly Label m_value = new Label { Dock = DockStyle.Fill, AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
        Image m_imageActive, m_imageInactive;
        /// <summary>
        /// Starts true, so the active image shows until Active is set to false; an icon not yet set
        /// shows as no image.
        /// </summary>
        bool m_active = true;

        /// <summary>
        /// Docking lays out the control added last first, so adding in this order gives the icon
        /// the left edge, the identifier the top of the rest, and the value whatever space remains.
        /// </summary>
        public ctlCamControlPanelLabel()
        {
            Controls.Add(m_value);
            Controls.Add(m_identifier);
            Controls.Add(m_icon);
        }

        public void SetIconActive(Image image) { m_imageActive = image; updateIcons(); }
        public void SetIconInactive(Image image) { m_imageInactive = image; updateIcons(); }
        /// <summary>
        /// Only swaps the icon; the labels stay enabled and keep their text.
        /// </summary>
        public bool Active { get { return m_active; } set { m_active = value; updateIcons(); } }
        public string LabelIdentifierText { get { return m_identifier.Text; } set { m_identifier.Text = value; } }
        public string LabelValueText { get { return m_value.Text; } set { m_value.Text = value; } }

        void updateIcons() { m_icon.Image = m_active ? m_imageActive : m_imageInactive; }
    }

    /// <summary>
    /// Raises the MouseDown/MouseUp actions of a button and, when HoldMouseButton is off, its Clicked action;
    /// with HoldMouseButton on, a press is reported as down and up (the device moves while held).
    /// </summary>
    internal static class CamControlPanelButtons
    {
        /// <summary>
        /// hold is asked again on every event, so a change to HoldMouseButton applies from the next
        /// press: when on, a press gives down then up and the Click that follows is ignored; when
        /// off, only the click is reported.
        /// </summary>
        internal static Button Make(string text, Action<EventArgs> down, Action<EventArgs> up, Action<EventArgs> clicked, Func<bool> hold)
        {
            Button b = new Button { Text = text, FlatStyle = FlatStyle.Flat };
            b.MouseDown += (s, e) => { if (hold()) down(e); };
            b.MouseUp += (s, e) => { if (hold()) up(e); };
            b.Click += (s, e) => { if (!hold()) clicked(e); };
            return b;
        }
    }

    /// <summary>A pair of buttons (left: less, right: more) with an icon and a text between them.</summary>
    public class ctlCamControlPanelUpDownControl : UserControl
    {
        readonly PictureBox m_icon = new PictureBox { Dock = DockStyle.Top, Height = 32, SizeMode = PictureBoxSizeMode.Zoom };
        readonly Label m_text = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        readonly Button m_left, m_right;
        Image m_imageActive, m_imageInactive;

        public event EventHandler OnClickActionBtnLeftMouseDown, OnClickActionBtnLeftMouseUp, OnClickActionBtnLeftClicked;
        public event EventHandler OnClickActionBtnRightMouseDown, OnClickActionBtnRightMouseUp, OnClickActionBtnRightClicked;

        /// <summary>The buttons report down and up while held (true) or a click (false).</summary>
        public bool HoldMouseButton { get; set; } = true;

        /// <summary>
        /// The button lambdas read the event fields when they run, so handlers added after
        /// construction are still reached.
        /// </summary>
        public ctlCamControlPanelUpDownControl()
        {
            m_left = CamControlPanelButtons.Make("-", e => OnClickActionBtnLeftMouseDown?.Invoke(this, e), e => OnClickActionBtnLeftMouseUp?.Invoke(this, e),
                e => OnClickActionBtnLeftClicked?.Invoke(this, e), () => HoldMouseButton);
            m_right = CamControlPanelButtons.Make("+", e => OnClickActionBtnRightMouseDown?.Invoke(this, e), e => OnClickActionBtnRightMouseUp?.Invoke(this, e),
                e => OnClickActionBtnRightClicked?.Invoke(this, e), () => HoldMouseButton);
            m_left.Dock = DockStyle.Left;
            m_right.Dock = DockStyle.Right;
            // Added in reverse of the docking order: the icon docks at the top first, then the
            // right and left buttons, and the text fills the middle.
            Controls.Add(m_text);
            Controls.Add(m_left);
            Controls.Add(m_right);
            Controls.Add(m_icon);
        }

        /// <summary>
        /// Unlike the other panel elements, the icon here follows Enabled, not an Active flag;
        /// OnEnabledChanged switches it again whenever Enabled changes.
        /// </summary>
        public void SetIconActive(Image image) { m_imageActive = image; m_icon.Image = Enabled ? m_imageActive : m_imageInactive; }
        public void SetIconInactive(Image image) { m_imageInactive = image; m_icon.Image = Enabled ? m_imageActive : m_imageInactive; }
        public string TextButtonLeft { get { return m_left.Text; } set { m_left.Text = value; } }
        public string TextButtonRight { get { return m_right.Text; } set { m_right.Text = value; } }
        public override string Text { get { return m_text.Text; } set { m_text.Text = value; } }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            m_icon.Image = Enabled ? m_imageActive : m_imageInactive;
        }
    }

    /// <summary>
    /// A cross of up, down, left and right buttons around a centre button. A click raises the direction's
    /// Trigger action; with HoldMouseButton the MouseDown/MouseUp actions are raised instead, and with
    /// ButtonAutoRepeat a held button repeats its Trigger.
    /// </summary>
    public class ctlCamControlPanelDirectionControl : UserControl
    {
        readonly TableLayoutPanel m_grid = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 3 };
        readonly Button m_center;
        /// <summary>
        /// Drives auto-repeat; it runs only while a direction button is held with HoldMouseButton
        /// off and ButtonAutoRepeat on.
        /// </summary>
        readonly Timer m_repeat = new Timer { Interval = 200 };
        /// <summary>
        /// The trigger of the direction being held; cleared on release so a late tick does nothing.
        /// </summary>
        Action m_repeatAction;
        Image m_imageActive, m_imageInactive;
        bool m_active = true;

        public event EventHandler OnClickActionUpTrigger, OnClickActionDownTrigger, OnClickActionLeftTrigger, OnClickActionRightTrigger, OnClickActionCenterTrigger;
        public event EventHandler OnClickActionUpMouseDown, OnClickActionUpMouseUp, OnClickActionDownMouseDown, OnClickActionDownMouseUp;
        public event EventHandler OnClickActionLeftMouseDown, OnClickActionLeftMouseUp, OnClickActionRightMouseDown, OnClickActionRightMouseUp;

        public bool HoldMouseButton { get; set; }
        public bool ButtonAutoRepeat { get; set; } = true;
        public bool CenterButtonVisible { get { return m_center.Visible; } set { m_center.Visible = value; } }

        public ctlCamControlPanelDirectionControl()
        {
            // Three equal rows and columns place the four directions around the centre cell.
            for (int i = 0; i < 3; i++)
            {
                m_grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3f));
                m_grid.RowStyles.Add(new RowStyle(SizeType.Percent, 33.3f));
            }
            // Each event is passed as a function that reads it when the button is used; passing
            // the event directly would capture its value at construction, when no handler is
            // attached yet.
            m_grid.Controls.Add(Direction("▲", () => OnClickActionUpTrigger, () => OnClickActionUpMouseDown, () => OnClickActionUpMouseUp), 1, 0);
            m_grid.Controls.Add(Direction("▼", () => OnClickActionDownTrigger, () => OnClickActionDownMouseDown, () => OnClickActionDownMouseUp), 1, 2);
            m_grid.Controls.Add(Direction("◀", () => OnClickActionLeftTrigger, () => OnClickActionLeftMouseDown, () => OnClickActionLeftMouseUp), 0, 1);
            m_grid.Controls.Add(Direction("▶", () => OnClickActionRightTrigger, () => OnClickActionRightMouseDown, () => OnClickActionRightMouseUp), 2, 1);
            m_center = new Button { Dock = DockStyle.Fill, FlatStyle = FlatStyle.Flat, ImageAlign = ContentAlignment.MiddleCenter };
            m_center.Click += (s, e) => OnClickActionCenterTrigger?.Invoke(this, e);
            m_grid.Controls.Add(m_center, 1, 1);
            m_repeat.Tick += (s, e) => m_repeatAction?.Invoke();
            Controls.Add(m_grid);
        }

        Button Direction(string text, Func<EventHandler> trigger, Func<EventHandler> down, Func<EventHandler> up)
        {
            Button b = new Button { Text = text, Dock = DockStyle.Fill, FlatStyle = FlatStyle.Flat };
            // Example with auto-repeat and HoldMouseButton off: holding for 650 ms lets the timer
            // fire at 200, 400 and 600 ms, and the click on release adds one more, so the
            // direction triggers four times.
            b.MouseDown += (s, e) =>
            {
                // In hold mode the press is reported once as down and the timer is never started.
                if (HoldMouseButton) { down()?.Invoke(this, e); return; }
                if (!ButtonAutoRepeat) return;
                m_repeatAction = () => trigger()?.Invoke(this, EventArgs.Empty);
                m_repeat.Start();
            };
            b.MouseUp += (s, e) =>
            {
                // Every release stops the timer, whichever mode started it.
                m_repeat.Stop();
                m_repeatAction = null;
                if (HoldMouseButton) up()?.Invoke(this, e);
            };
            // A click comes after MouseUp, so in repeat mode the release always adds one trigger
            // on top of the timed ones.
            b.Click += (s, e) => { if (!HoldMouseButton) trigger()?.Invoke(this, e); };
            return b;
        }

        public void SetIconActive(Image image) { m_imageActive = image; updateIcons(); }
        public void SetIconInactive(Image image) { m_imageInactive = image; updateIcons(); }
        public bool Active { get { return m_active; } set { m_active = value; updateIcons(); } }
        public override string Text { get { return m_center.Text; } set { m_center.Text = value; } }

        /// <summary>
        /// The active state shows only as the centre button's image; the direction buttons are not
        /// disabled.
        /// </summary>
        void updateIcons() { m_center.Image = m_active ? m_imageActive : m_imageInactive; }
    }

    /// <summary>A track bar with an icon, a caption and the value as text; ValueChanged when the user moves it.</summary>
    public class ctlCamControlPanelTrackBar : UserControl
    {
        readonly PictureBox m_icon = new PictureBox { Dock = DockStyle.Left, Width = 32, SizeMode = PictureBoxSizeMode.Zoom };
        readonly Label m_caption = new Label { Dock = DockStyle.Top, Height = 16 };
        readonly Label m_valueText = new Label { Dock = DockStyle.Right, Width = 48, TextAlign = ContentAlignment.MiddleRight };
        readonly TrackBar m_trackBar = new TrackBar { Dock = DockStyle.Fill, TickStyle = TickStyle.None };
        Image m_imageActive, m_imageInactive;
        bool m_active = true;

        public event EventHandler ValueChanged;

        public ctlCamControlPanelTrackBar()
        {
            // Also fires when TrackBarValue is set to a different value in code, not only when the
            // user drags the bar.
            m_trackBar.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e);
            // Added in reverse of the docking order: the icon takes the left, the caption the top,
            // the value text the right, and the bar fills what remains.
            Controls.Add(m_trackBar);
            Controls.Add(m_valueText);
            Controls.Add(m_caption);
            Controls.Add(m_icon);
        }

        public int TrackBarMinValue { get { return m_trackBar.Minimum; } set { m_trackBar.Minimum = value; } }
        public int TrackBarMaxValue { get { return m_trackBar.Maximum; } set { m_trackBar.Maximum = value; } }
        /// <summary>
        /// Clamped because a TrackBar throws on a value outside its range: with 0 to 100, setting
        /// 150 gives 100 and setting -5 gives 0.
        /// </summary>
        public int TrackBarValue { get { return m_trackBar.Value; } set { m_trackBar.Value = Math.Max(m_trackBar.Minimum, Math.Min(m_trackBar.Maximum, value)); } }
        public string ValueText { get { return m_valueText.Text; } set { m_valueText.Text = value; } }
        public override string Text { get { return m_caption.Text; } set { m_caption.Text = value; } }
        public void SetIconActive(Image image) { m_imageActive = image; updateIcons(); }
        public void SetIconInactive(Image image) { m_imageInactive = image; updateIcons(); }
        /// <summary>
        /// Unlike the label, going inactive here also disables the bar, so the user cannot move it.
        /// </summary>
        public bool Active { get { return m_active; } set { m_active = value; updateIcons(); m_trackBar.Enabled = value; } }

        void updateIcons() { m_icon.Image = m_active ? m_imageActive : m_imageInactive; }
    }
}
