/*
 * A checkbox that draws a violet border around itself while it holds keyboard focus.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TORLATIX.App.ValvaRia.VX.OBS_CONTROLS
{
    class CheckBoxFocus : CheckBox
    {
        private bool m_hasFocus = false;

        protected override void OnGotFocus(EventArgs e)
        {
            m_hasFocus = true;
            base.OnGotFocus(e);
            // Repainting on every focus change makes the border appear or vanish at once.
            this.Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            m_hasFocus = false;
            base.OnLostFocus(e);
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            if (m_hasFocus)
            {
                // Width - 1 and Height - 1 keep the right and bottom edges inside the control,
                // because DrawRectangle covers one pixel more than the given size.
                g.DrawRectangle(Pens.Violet, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
