using System;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI
{
    /// <summary>
    /// The media renaming's progress window (declared nowhere else): RenamingWorkflowsHandler sets the
    /// number of media (ResetProgress), counts each one renamed (IncrementProgress), marks the end
    /// (ProgressCompleted) and closes it.
    /// </summary>
    public class ProgressBarDialog : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI.ProgressBarDialog";
        private readonly Label _label;
        private readonly ProgressBar _progressBar;

        public ProgressBarDialog()
        {
            Text = Translation.Txt(CLASS_NAME, "TxtTitle", "Media renaming");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            Width = 420;
            Height = 130;
            _label = new Label { Left = 12, Top = 12, Width = 380, Height = 32 };
            _progressBar = new ProgressBar { Left = 12, Top = 50, Width = 380, Height = 22, Minimum = 0 };
            Controls.Add(_label);
            Controls.Add(_progressBar);
        }

        /// <summary>Starts over at 0 of <paramref name="max"/>.</summary>
        public void ResetProgress(int max)
        {
            _progressBar.Maximum = Math.Max(0, max);
            _progressBar.Value = 0;
            ShowCount();
        }

        public void IncrementProgress()
        {
            if (_progressBar.Value < _progressBar.Maximum)
                _progressBar.Value++;
            ShowCount();
        }

        /// <summary>Fills the bar and says that the run (or the simulation) has ended.</summary>
        public void ProgressCompleted(bool isSimulation)
        {
            _progressBar.Value = _progressBar.Maximum;
            _label.Text = isSimulation
                ? Translation.Txt(CLASS_NAME, "TxtSimulationCompleted", "Simulation completed")
                : Translation.Txt(CLASS_NAME, "TxtCompleted", "Renaming completed");
        }

        private void ShowCount()
        {
            _label.Text = string.Format(Translation.Txt(CLASS_NAME, "TxtProgress", "{0} of {1}"), _progressBar.Value, _progressBar.Maximum);
        }
    }
}
