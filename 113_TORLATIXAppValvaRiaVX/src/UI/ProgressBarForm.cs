/*
 * Borderless, wait-cursor progress dialog: callers push a bar value, optionally with a message
 * that is put on the label before the bar moves.
 */
using TORLATIX.Core;
using Infragistics.Win.UltraWinProgressBar;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI
{
	public partial class ProgressBarForm : Form
    {
		public ProgressBarForm()
		{
			InitializeComponent();
		}

		public void UpdateProgressBarValue(int value)
		{
			this.progressBar.Value = value;
		}

		public void UpdateProgressBarValue(int value, string message)
		{
			lblMessage.Text = message;
			UpdateProgressBarValue(value);
		}
    }
}
