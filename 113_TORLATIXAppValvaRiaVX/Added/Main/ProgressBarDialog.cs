using System;
using System.Threading;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.Interfaces;
using TORLATIX.Core;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    /// <summary>
    /// Modal progress window for an IProgressBarDialogUser: once shown it runs PerformProcess on a
    /// worker thread, the work reports its percentage through SetProgressThreadSafe, then
    /// PerformPostProcess runs on the window's thread, the result popup follows when the user asks
    /// for it, and the window closes with OK (Abort when the work threw).
    /// </summary>
    public class ProgressBarDialog : Form
    {
        const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.ProgressBarDialog";

        private readonly IProgressBarDialogUser _user;
        private readonly Label _label;
        private readonly ProgressBar _progressBar;
        private Exception _error;

        public ProgressBarDialog(IProgressBarDialogUser user)
        {
            _user = user;
            Text = user.GetDialogTitle();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            ShowInTaskbar = false;
            Width = 420;
            Height = 130;
            _label = new Label { Text = user.GetLabelText(), Left = 12, Top = 12, Width = 380, Height = 32 };
            _progressBar = new ProgressBar { Left = 12, Top = 50, Width = 380, Height = 22, Minimum = 0, Maximum = 100 };
            Controls.Add(_label);
            Controls.Add(_progressBar);
            Shown += (s, e) => new Thread(Run) { IsBackground = true }.Start();
        }

        /// <summary>Sets the bar to percent (0..100) from any thread; a text given replaces the label's.</summary>
        public void SetProgressThreadSafe(int percent, string text = null)
        {
            int value = Math.Max(0, Math.Min(100, percent));
            Action update = () =>
            {
                _progressBar.Value = value;
                if (text != null)
                    _label.Text = text;
            };
            if (IsHandleCreated && InvokeRequired)
                BeginInvoke(update);
            else
                update();
        }

        private void Run()
        {
            try
            {
                _user.PerformProcess();
            }
            catch (Exception ex)
            {
                _error = ex;
            }
            BeginInvoke(new Action(Finish));
        }

        private void Finish()
        {
            if (_error != null)
            {
                MessageBox.Show(this, _error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Abort;
                return;
            }
            _user.PerformPostProcess();
            if (_user.ShowResultPopup)
                MessageBox.Show(this, Translation.Txt(CLASS_NAME, "ProgressBarDialog_Finished", "The process has finished."), Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            DialogResult = DialogResult.OK;
        }
    }
}
