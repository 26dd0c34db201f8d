using System;
using System.Windows.Forms;

namespace TORLATIX.Core
{
    /// <summary>
    /// The progress box's running (marquee) mode for work of unknown length, and the end of such work:
    /// a failure is logged and shown with the operation's name, a success is told to the user.
    /// </summary>
    public partial class frmProgressBox
    {
        private const string CLASS_NAME = "TORLATIX.Core.frmProgressBox";

        /// <summary>Speed of the running bar (milliseconds per step).</summary>
        public int Speed
        {
            set { progressBar1.MarqueeAnimationSpeed = value; }
        }

        /// <summary>The bar runs without a percentage until the box closes.</summary>
        public void EnableMarquee()
        {
            progressBar1.Style = ProgressBarStyle.Marquee;
            lblProgress.Visible = false;
        }

        public void HandleOperationFailed(Exception exception, string operationName)
        {
            Exception error = exception is AggregateException aggregate && aggregate.InnerExceptions.Count == 1 ? aggregate.InnerException : exception;
            Logs.Logger.Get(CLASS_NAME).Exception(error, operationName);
            MessageBox.Show(this,
                Translation.Msg(CLASS_NAME, "OperationFailed", "The operation '{0}' failed:\r\n{1}", operationName, error?.Message),
                Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void HandleOperationSuccessful()
        {
            progressBar1.Style = ProgressBarStyle.Blocks;
            progressBar1.Value = progressBar1.Maximum;
            MessageBox.Show(this,
                Translation.Msg(CLASS_NAME, "OperationSuccessful", "The operation has been completed successfully."),
                Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
