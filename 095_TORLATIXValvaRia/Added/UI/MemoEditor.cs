using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.UI
{
    /// <summary>
    /// The memo field editor of the text editor dialog: a rich text box with a tool strip for bold,
    /// italic and underline (shown for RTF memos), holding plain Text or RichText.
    /// </summary>
    public class MemoEditor : UserControl
    {
        private readonly RichTextBox m_text = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };
        private readonly ToolStrip m_tools = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };

        public MemoEditor()
        {
            m_tools.Items.Add(StyleButton("B", FontStyle.Bold));
            m_tools.Items.Add(StyleButton("I", FontStyle.Italic));
            m_tools.Items.Add(StyleButton("U", FontStyle.Underline));
            Controls.Add(m_text);
            Controls.Add(m_tools);
            Orientation = Orientation.Horizontal;
        }

        private ToolStripButton StyleButton(string text, FontStyle style)
        {
            var button = new ToolStripButton(text) { Font = new Font(Font, style) };
            button.Click += (s, e) =>
            {
                Font current = m_text.SelectionFont ?? m_text.Font;
                m_text.SelectionFont = new Font(current, current.Style ^ style);
                m_text.Focus();
            };
            return button;
        }

        /// <summary>Selection changes of the editor's list (none in this editor; kept for the designer).</summary>
        public EventHandler AdvancedList_SelectedIndexChanged { get; set; }

        /// <summary>Horizontal puts the tool strip above the text, vertical at its left.</summary>
        public Orientation Orientation
        {
            get => m_tools.Dock == DockStyle.Left ? Orientation.Vertical : Orientation.Horizontal;
            set
            {
                m_tools.Dock = value == Orientation.Vertical ? DockStyle.Left : DockStyle.Top;
                m_tools.LayoutStyle = value == Orientation.Vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
            }
        }

        public bool ToolsVisible { get => m_tools.Visible; set => m_tools.Visible = value; }

        public int MaxLength { get => m_text.MaxLength; set => m_text.MaxLength = value; }

        public bool ReadOnly { get => m_text.ReadOnly; set => m_text.ReadOnly = value; }

        public int SelectionStart { get => m_text.SelectionStart; set => m_text.SelectionStart = value; }

        public string RichText { get => m_text.Rtf; set => m_text.Rtf = value; }

        public override string Text { get => m_text.Text; set => m_text.Text = value; }

        public new bool Focus() => m_text.Focus();
    }
}
