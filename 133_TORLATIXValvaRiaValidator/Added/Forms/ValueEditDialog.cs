using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Validator.Forms
{
    /// <summary>
    /// The rule editor's dialog for a condition's value: a text of one value a line (several lines
    /// become a list of values), confirmed with OK.
    /// </summary>
    public class ValueEditDialog : Form
    {
        private readonly TextBox m_Text = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true, Dock = DockStyle.Fill };

        public ValueEditDialog()
        {
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            Controls.Add(m_Text);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            StartPosition = FormStartPosition.CenterParent;
            Width = 360;
            Height = 260;
        }

        public string ValueText
        {
            get => m_Text.Text;
            set => m_Text.Text = value;
        }
    }
}
