using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.ScanEx.Base.VB
{
    /// <summary>The interface monitor: the messages coming in (txtIn) and going out (txtOut).</summary>
    public class frmMsg : Form
    {
        public TextBox txtIn;
        public TextBox txtOut;

        public frmMsg()
        {
            Text = "Messages";
            ClientSize = new Size(500, 400);
            txtIn = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
            txtOut = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(txtIn);
            split.Panel2.Controls.Add(txtOut);
            Controls.Add(split);
        }
    }

    /// <summary>A wait window shown while the scan explorer works; it closes itself once its worker is cancelled.</summary>
    public class frmWait : Form
    {
        private readonly BackgroundWorker m_worker;
        private readonly Timer m_timer = new Timer { Interval = 100 };

        public frmWait(BackgroundWorker worker)
        {
            m_worker = worker;
            Text = "Please wait";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ClientSize = new Size(240, 60);
            Controls.Add(new Label { Text = "Please wait ...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            m_timer.Tick += (s, e) => { if (m_worker == null || m_worker.CancellationPending) Close(); };
            m_timer.Start();
        }

        /// <summary>Disposed from another thread than its own (the scan explorer stops it from its main thread), it closes on its own thread.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(new System.Action(Close));
                return;
            }
            if (disposing) m_timer.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>The scan explorer's help window: how to reach the manual.</summary>
    public class dlgHelp : Form
    {
        public Label lblHelp;

        public dlgHelp()
        {
            Text = "Help";
            ClientSize = new Size(360, 120);
            lblHelp = new Label { Name = "lblHelp", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "The manual opens from the Help menu (F1)." };
            Controls.Add(lblHelp);
        }
    }

    /// <summary>The state a scan explorer window keeps of itself.</summary>
    public class clsFormState
    {
    }

    /// <summary>
    /// A cell of a printed page's header: a label and a value in their fonts, inside its rectangle (1/100 inch), moved
    /// right by an indent; with lines = 1 the value stands on a line of its own under the label, with 0 beside it; a
    /// right border closes it where rightLine is set.
    /// </summary>
    public class clsPrintCell
    {
        private readonly string m_label;
        private readonly string m_value;
        private readonly Font m_labelFont;
        private readonly Font m_valueFont;
        private readonly Rectangle m_rc;
        private readonly int m_indent;
        private readonly int m_lines;
        private readonly bool m_rightLine;

        public clsPrintCell(string label, string value, ref Font labelFont, ref Font valueFont, Rectangle rc, int indent, int lines, bool rightLine)
        {
            m_label = label;
            m_value = value;
            m_labelFont = labelFont;
            m_valueFont = valueFont;
            m_rc = rc;
            m_indent = indent;
            m_lines = lines;
            m_rightLine = rightLine;
        }

        public void Draw(ref Graphics g)
        {
            var text = new RectangleF(m_rc.X + m_indent, m_rc.Y, m_rc.Width - m_indent, m_rc.Height);
            g.DrawString(m_label, m_labelFont, Brushes.Black, text);
            if (m_value.Length > 0)
            {
                if (m_lines > 0)
                {
                    float h = m_labelFont.GetHeight(g);
                    g.DrawString(m_value, m_valueFont, Brushes.Black, new RectangleF(text.X, text.Y + h, text.Width, text.Height - h));
                }
                else
                {
                    float w = g.MeasureString(m_label + " ", m_labelFont).Width;
                    g.DrawString(m_value, m_valueFont, Brushes.Black, new RectangleF(text.X + w, text.Y, text.Width - w, text.Height));
                }
            }
            if (m_rightLine)
                g.DrawLine(Pens.Black, m_rc.Right, m_rc.Top, m_rc.Right, m_rc.Bottom);
        }
    }
}
