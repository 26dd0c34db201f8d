/*
 * Extends the Eyeshot professional viewport so keyboard and mouse-wheel input drive the main form.
 * Arrow keys and Tab call the form's navigation methods, and wheel turns with certain modifier
 * keys rescale the plan. The frmM field must be assigned before any such input arrives, because
 * each handler calls it directly. Each handled action invalidates the control so it redraws.
 */
using System.Windows.Forms;
using devDept.Eyeshot;

namespace TORLATIX.AlnoLor
{
    internal class clsVPP : ViewportProfessional
    {
        internal frmMain frmM;

        /// <summary>
        /// Returning true marks the key as input for this control, so Tab and the arrows are not
        /// used to move focus. Any other key falls back to the base check.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Up)
            {
                frmM.Forward();
                Invalidate();
                return true;
            }
            if (keyData == Keys.Down)
            {
                frmM.Backward();
                Invalidate();
                return true;
            }
            if (keyData == Keys.Left)
            {
                frmM.EnterSat(false);
                Invalidate();
                return true;
            }
            if (keyData == Keys.Right)
            {
                frmM.EnterSat(true);
                Invalidate();
                return true;
            }
            if (keyData == Keys.Tab)
            {
                frmM.Forward();
                Invalidate();
                return true;
            }

            return base.IsInputKey(keyData);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Modifiers must match exactly. Ctrl+Shift scales by 1 % per wheel event and Alt+Shift
            // by 0.05 %, growing or shrinking by wheel direction. Any other combination leaves the
            // wheel to the base viewport.
            if (ModifierKeys == (Keys.Control | Keys.Shift))
            {
                if (e.Delta > 0)
                {
                    frmM.ScalePlan(1.01, 1.01);
                }
                else
                {
                    frmM.ScalePlan(0.99, 0.99);
                }
                Invalidate();
            }
            else if (ModifierKeys == (Keys.Alt | Keys.Shift))
            {
                if (e.Delta > 0)
                {
                    frmM.ScalePlan(1.0005, 1.0005);
                }
                else
                {
                    frmM.ScalePlan(0.9995, 0.9995);
                }
                Invalidate();
            }
            else
            {
                base.OnMouseWheel(e);
            }
        }
    }
}
