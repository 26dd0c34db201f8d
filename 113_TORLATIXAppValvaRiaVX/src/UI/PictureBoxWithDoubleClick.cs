using System;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI
{
    /// <summary>
    /// PictureBox with double click event made out of single click event.
    /// Problem: DoubleClick event doesn't work for PictureBox.
    /// </summary>
    public class PictureBoxWithDoubleClick : PictureBox
    {

        /// <summary>
        /// Double click event.
        /// </summary>
        public event EventHandler DoubleClick;

        private DateTime _previousClick;

        /// <summary>
        /// A mouse down within the system double-click time of the previous one raises DoubleClick;
        /// every press becomes the new reference, so three fast presses raise it twice.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            DateTime currentClick = DateTime.Now;
            if ((currentClick - this._previousClick).TotalMilliseconds <= SystemInformation.DoubleClickTime)
            {
                this.DoubleClick?.Invoke(this, EventArgs.Empty);
            }

            this._previousClick = currentClick;

            base.OnMouseDown(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
        }

        /// <summary>
        /// Raises the same event directly, without the timing check.
        /// </summary>
        protected virtual void OnDoubleClick(EventArgs e)
        {
            this.DoubleClick?.Invoke(this, e);
        }
    }
}
