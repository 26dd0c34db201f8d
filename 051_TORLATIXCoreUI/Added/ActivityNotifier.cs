using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    /// <summary>
    /// Look of an ActivityNotifier: a bold message, or a message followed by dots that grow while waiting.
    /// </summary>
    public enum ActivityNotifierType
    {
        Bold,
        AnimatedDots_Window,
    }

    /// <summary>
    /// Small topmost window telling that the program is busy: a text that the caller extends (bold or regular lines, dots),
    /// a progress bar, one button that closes it, and a timer that closes it after a given time.
    /// </summary>
    public class ActivityNotifier : Form
    {
        private readonly RichTextBox _text = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, BorderStyle = BorderStyle.None };
        private readonly ProgressBar _progress = new ProgressBar { Dock = DockStyle.Bottom, Height = 12 };
        private readonly Button _button = new Button { Dock = DockStyle.Bottom, Height = 28, Text = "OK" };
        private readonly Timer _timer = new Timer();

        public ActivityNotifier()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(360, 140);
            Controls.Add(_text);
            Controls.Add(_progress);
            Controls.Add(_button);
            _button.Click += (s, e) => Hide();
            _timer.Tick += (s, e) => { _timer.Stop(); Hide(); };
        }

        public string ButtonText { get { return _button.Text; } set { _button.Text = value; } }

        public bool EnableButton { get { return _button.Enabled; } set { _button.Enabled = value; } }

        /// <summary>
        /// Shows the window with the text (bold for ActivityNotifierType.Bold), the progress in percent and the button enabled or not.
        /// </summary>
        public void Show(ActivityNotifierType type, string text, int percent, bool buttonEnabled)
        {
            _timer.Stop();
            _text.Clear();
            if (type == ActivityNotifierType.Bold)
                SetBoldText(text, Color.Black);
            else
                SetRegularText(text, Color.Black);
            _progress.Value = Math.Max(_progress.Minimum, Math.Min(_progress.Maximum, percent));
            _button.Enabled = buttonEnabled;
            Show();
            DoEvents();
        }

        public void SetBoldText(string text, Color color)
        {
            Append(text, color, FontStyle.Bold);
        }

        public void SetRegularText(string text, Color color)
        {
            Append(text, color, FontStyle.Regular);
        }

        public void SetDot()
        {
            Append(".", _text.ForeColor, FontStyle.Regular);
        }

        public void NewLine()
        {
            _text.AppendText(Environment.NewLine);
        }

        /// <summary>
        /// Closes the window after the given time.
        /// </summary>
        public void StartTimer(int milliseconds)
        {
            _timer.Interval = milliseconds;
            _timer.Start();
        }

        public void DoEvents()
        {
            Refresh();
            Application.DoEvents();
        }

        private void Append(string text, Color color, FontStyle style)
        {
            _text.SelectionStart = _text.TextLength;
            _text.SelectionLength = 0;
            _text.SelectionColor = color;
            _text.SelectionFont = new Font(_text.Font, style);
            _text.AppendText(text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
