using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    /// <summary>
    /// Asks one line of text: the prompt above a text box, an optional hint below it, OK and Cancel, and a special
    /// button (hidden unless a caller shows it) at the left; Input is the text entered.
    /// </summary>
    public class BaseInputBox : Form
    {
        private readonly Label _prompt = new Label { Dock = DockStyle.Top, Height = 36, Padding = new Padding(8, 8, 8, 0) };
        private readonly TextBox _input = new TextBox { Dock = DockStyle.Top };
        private readonly Label _tip = new Label { Dock = DockStyle.Top, Height = 24, ForeColor = SystemColors.GrayText, Padding = new Padding(8, 4, 8, 0) };

        public BaseInputBox()
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttonSpecial = new Button { Name = "buttonSpecial", AutoSize = true, Visible = false, Dock = DockStyle.Left };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            var bar = new Panel { Dock = DockStyle.Bottom, Height = 40, Padding = new Padding(4) };
            bar.Controls.Add(buttons);
            bar.Controls.Add(buttonSpecial);
            buttons.Dock = DockStyle.Fill;
            Controls.Add(_tip);
            Controls.Add(_input);
            Controls.Add(_prompt);
            Controls.Add(bar);
            AcceptButton = ok;
            CancelButton = cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 140);
        }

        /// <summary>A button of the caller's at the left of the button bar (hidden until the caller shows it).</summary>
        public readonly Button buttonSpecial;

        /// <summary>The special button's caption.</summary>
        public string ButtonSpecialText { get => buttonSpecial.Text; set => buttonSpecial.Text = value; }

        /// <summary>The text entered.</summary>
        public string Input => _input.Text;

        /// <summary>Hides the characters entered.</summary>
        public void SetPasswordInput()
        {
            _input.UseSystemPasswordChar = true;
        }

        public DialogResult ShowDialog(string prompt, string title, string tip = "", string defaultText = "")
        {
            _prompt.Text = prompt;
            Text = title;
            _tip.Text = tip;
            _tip.Visible = !string.IsNullOrEmpty(tip);
            _input.Text = defaultText ?? string.Empty;
            return ShowDialog();
        }
    }
}
