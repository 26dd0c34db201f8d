using System.Drawing;
using System.Windows.Forms;


namespace TORLATIX.ValvaRia.Inclination.UI
{
    /// <summary>
    /// Extension helpers for Windows Forms placement.
    /// </summary>
    public static class WinFormExtensions
    {
        /// <summary>
        /// Centers the form on the parent's client area, or on the working area of the screen under
        /// the form's current location when no parent is given. A form larger than the target gets
        /// a negative offset and overhangs both sides equally.
        /// </summary>
        public static void CenterForm(
            this Form form,
            Form parent = null
        )
        {
            // If an explicit parent is provided, center on its rectangle
            Rectangle targetBounds;
            if (parent != null)
            {
                targetBounds = parent.RectangleToScreen(parent.ClientRectangle);
            }
            else
            {
                // Otherwise use the work‐area of the screen under the form’s location
                targetBounds = Screen.FromPoint(form.Location).WorkingArea;
            }
            // Compute top‐left so that form is perfectly centered
            int x = targetBounds.Left + (targetBounds.Width - form.Width) / 2;
            int y = targetBounds.Top + (targetBounds.Height - form.Height) / 2;
            form.Location = new Point(x, y);
        }
    }
}
