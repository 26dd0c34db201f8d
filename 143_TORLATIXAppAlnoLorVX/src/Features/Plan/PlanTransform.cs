/*
 * Lets the user edit the translation, scale and rotation values of a bound PlanTransformParameters
 * object, by typing in bound text boxes or by key presses that the host forwards to keyDown and
 * keyUp. setDatasource must run before show, because show snapshots the values through
 * SaveCurrent, and Cancel or Escape later calls RestorePrevious on them. OK, Cancel, Return and
 * Escape all end in NotifyTransformClose, which hides the control and raises TransformClose. A
 * separate mouse mode starts with btnRotScaleByMouse, is steered by the host through
 * RotScaleByMouseMode, reports through RotScaleByMouseOk or RotScaleByMouseCancel, and is left
 * only when the host calls RotScaleByMouseEnd.
 */
using TORLATIX.Core;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.App.AlnoLor.VX.Features.Plan
{
	public partial class PlanTransform : UserControl
	{
        private const string CLASS_NAME = "TORLATIX.App.AlnoLor.VX.PlanTransform";
		/// <summary>
		/// NotifyTransformClose sets this before it raises TransformClose, so handlers can read
		/// whether OK or Cancel closed the control.
		/// </summary>
		public DialogResult dialogResult;
        /// <summary>
        /// True while one of the six value text boxes has focus; GuiUpdateForKey then paints all of
        /// them white, whatever modifiers are held.
        /// </summary>
        private bool m_gotFocus;
        /// <summary>
        /// True from btnRotScaleByMouse_Click until RotScaleByMouseEnd. While it is set,
        /// GuiUpdateForKey returns false, so keyDown changes nothing and OK and Cancel stay
        /// disabled.
        /// </summary>
        private bool m_RotScaleByMouse;
        /// <summary>
        /// Captured in the constructor before chkScaleLinked_CheckedChanged can recolour the box,
        /// and restored when the box is unchecked.
        /// </summary>
        private Color m_DefaultBackColor;

        /// <summary>
        /// Set by show and read only by keyDown, which skips a whole key group when its flag is
        /// false.
        /// </summary>
        private bool m_allowScale = true;
        private bool m_allowRotate = true;
        private bool m_allowTranslate = true;
		private PlanTransformParameters m_datasource;
        /// <summary>
        /// Each predicate receives the raw modifier keys with Shift already stripped by allow.
        /// keyDown uses them to choose which values a key changes, and GuiUpdateForKey uses the
        /// same ones to choose the highlight.
        /// </summary>
        private Func<Keys, bool> m_allowTranslateX;
        private Func<Keys, bool> m_allowTranslateY;
        private Func<Keys, bool> m_allowTranslateZ;
        private Func<Keys, bool> m_allowScaleX;
        private Func<Keys, bool> m_allowScaleY;
        private Func<Keys, bool> m_allowRotateZ;

        private RotScaleByMouseMode m_RotScaleByMouseMode;
        public RotScaleByMouseMode RotScaleByMouseMode
        {
            get { return m_RotScaleByMouseMode; }
            // Setting the mode repaints the gold highlight on the affected text boxes through
            // UpdateUI.
            set
            {
                m_RotScaleByMouseMode = value;
                UpdateUI();
            }
        }

        public event EventHandler TransformClose;
        public event EventHandler RotScaleByMouseStart;
        public event EventHandler RotScaleByMouseCancel;
        public event RotScaleByMouseEventHandler RotScaleByMouseOk;

		public PlanTransform()
		{
			InitializeComponent();

            m_allowTranslateX     = allow(            modNoShift => modNoShift == Keys.Control                 );
            m_allowTranslateY     = allow(            modNoShift => modNoShift == Keys.Alt                     );
            m_allowTranslateZ     = allow(            modNoShift => modNoShift == (Keys.Control | Keys.Alt)    );
 
            // Plain J or K scales X and Y together, Ctrl limits it to X and Alt to Y, so Ctrl+Alt
            // scales neither.
            m_allowScaleX         = allow(            modNoShift => modNoShift == Keys.None || modNoShift == Keys.Control);
            m_allowScaleY         = allow(            modNoShift => modNoShift == Keys.None || modNoShift == Keys.Alt    );

            // Rotation reacts only when no modifier other than Shift is held.
            m_allowRotateZ        = allow(            modNoShift => modNoShift == Keys.None                    );

            if (!this.DesignMode)
            {
                InitializeTranslation();

                m_DefaultBackColor = chkScaleLinked.BackColor;
                UpdateUI();
            }
        }
        private void InitializeTranslation()
        {
            grpTranslate.Text = Translation.Txt(CLASS_NAME, "Translate", "Translate (FG)");

            // The X and Y labels are shared by the translate and scale groups, so each is looked
            // up once.
            string lblX = Translation.Txt(CLASS_NAME, "X_Ctrl_Key", "X\r\nctrl");
            string lblY = Translation.Txt(CLASS_NAME, "Y_Alt_Key", "Y\r\nalt");

            lblX_t.Text                     = lblX;
            lblY_t.Text                     = lblY;
            lblZ_t.Text                     = Translation.Txt(CLASS_NAME, "Z_Ctrl_Alt_Key", "Z\r\nctrl-alt");

            grpScale.Text                   = Translation.Txt(CLASS_NAME, "Scale", "Scale (JK)");
            lblX_s.Text                     = lblX;
            lblY_s.Text                     = lblY;

            grpRotate.Text                  = Translation.Txt(CLASS_NAME, "Rotate", "Rotate (RT)");

            lblShiftKey.Text                = Translation.Txt(CLASS_NAME, "ShiftLargerSteps", "Use Shift key for larger steps");

            grpRSbyMouse.Text               = Translation.Txt(CLASS_NAME, "RotateScaleByMouse", "RS by Mouse");
        }

        /// <summary>
        /// Example: Alt|Shift masked with ~Shift gives Alt, so Alt+Shift+G moves Y exactly as Alt+G
        /// does, only with the larger step.
        /// </summary>
        private Func<Keys, bool> allow(Func<Keys, bool> allowByModifier )
        {
            return   modifier => 
                        // the Shift key only selects the step size, so it is ignored here
                        allowByModifier(modifier & ~Keys.Shift);
        }


		public void setDatasource(PlanTransformParameters datasource)
		{
			m_datasource = datasource;

			// Clearing first lets this method run again with a new source; a second binding on the
			// same Text property would otherwise throw.
			txtTranslateX.DataBindings.Clear();						
            txtTranslateX.DataBindings.Add("Text", m_datasource,"TranslateX");

			txtTranslateY.DataBindings.Clear();
            txtTranslateY.DataBindings.Add("Text", m_datasource,"TranslateY");

			txtTranslateZ.DataBindings.Clear();
            txtTranslateZ.DataBindings.Add("Text", m_datasource,"TranslateZ");
			
            txtScaleX.DataBindings.Clear();
            txtScaleX.DataBindings.Add("Text", m_datasource,"ScaleX");

            txtScaleY.DataBindings.Clear();
            txtScaleY.DataBindings.Add("Text", m_datasource,"ScaleY");


            txtRotateZ.DataBindings.Clear();
            txtRotateZ.DataBindings.Add("Text", m_datasource, "RotateZ");
		}

		public void show(bool allowScale = true, bool allowRotate = true, bool allowTranslate = true)
		{
			this.Visible = true;
            this.BringToFront();

            m_allowScale = allowScale;
            m_allowRotate = allowRotate;
            m_allowTranslate = allowTranslate;

			// Takes the snapshot that btnCancel_Click returns to, so the datasource must already
			// be set here.
			m_datasource.SaveCurrent();

			grpScale.Visible = allowScale;
            // Mouse mode only makes sense when scaling is allowed, so its group follows
            // allowScale.
            grpRSbyMouse.Visible = allowScale;
            grpRotate.Visible = allowRotate;
            grpTranslate.Visible = allowTranslate;
            lblShiftKey.Visible = allowScale || allowRotate || allowTranslate;
		}
		private void btnOK_Click(object sender, EventArgs e)
		{            
			NotifyTransformClose(DialogResult.OK);
		}


		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Restores the values before the close notification, so TransformClose handlers
			// already see the original values.
			m_datasource.RestorePrevious();
            
			NotifyTransformClose(DialogResult.Cancel);
		}

		
		private void NotifyTransformClose(DialogResult result)
		{
            dialogResult = result;

			this.Visible = false;
			if (TransformClose != null) TransformClose(this, EventArgs.Empty);
		}


        public void keyDown(KeyEventArgs e)
        {
            // GuiUpdateForKey recolours the boxes and marks every key as handled; it returns false
            // in mouse mode, so keys then change nothing and stay unhandled.
            if (GuiUpdateForKey(e) == false)
                return;

            switch (e.KeyCode)
            {
                case Keys.K:
                case Keys.J:
                    if (m_allowScale == false) break;

                    // Steps multiply the current value: two Shift+K presses take 1.0 to 1.0201,
                    // and a plain J takes 2.0 to 1.999.
                    double scaleStep = 1;
                    
                    if (e.KeyCode == Keys.K) // enlarge
                        scaleStep  = e.Shift ? 1.01   : 1.0005  ; // large step for enlarge with shift
 
                    if (e.KeyCode == Keys.J) // compress
                        scaleStep  = e.Shift ? 0.99   : 0.9995  ; // large step for compress with shift

                    if (m_allowScaleX(e.Modifiers)) m_datasource.ScaleX *= scaleStep;
                    if (m_allowScaleY(e.Modifiers)) m_datasource.ScaleY *= scaleStep;

                    break;

                case Keys.T:
                case Keys.R:
                    if (m_allowRotate == false) break;
                    
                    // R adds and T subtracts 0.01, or 1 with Shift.
                    double rotStep = e.Shift ? 1d : 0.01;
                    if (e.KeyCode == Keys.T) rotStep *= -1;

                    if (m_allowRotateZ(e.Modifiers)) { m_datasource.RotateZ += rotStep; } 

                    break;

                case Keys.F:
                case Keys.G:
                    if (m_allowTranslate == false) break;

                    // G adds and F subtracts 0.001, or 0.1 with Shift. Plain F or G matches none
                    // of the translate predicates and does nothing; Ctrl+Shift+F lowers TranslateX
                    // by 0.1.
                    double tranStep = e.Shift ? 0.1 : 0.001; // large step with shift
                    if (e.KeyCode == Keys.F) tranStep *= -1; // reverse translation with F

                    if (m_allowTranslateX(e.Modifiers)) m_datasource.TranslateX += tranStep;
                    if (m_allowTranslateY(e.Modifiers)) m_datasource.TranslateY += tranStep;
                    if (m_allowTranslateZ(e.Modifiers)) m_datasource.TranslateZ += tranStep;

                    break;

                // Return and Escape reuse the button handlers, so Escape also restores the
                // snapshot.
                case Keys.Return:
                   btnOK_Click(this, EventArgs.Empty);
                   break;
                
                case Keys.Escape:
                   btnCancel_Click(this, EventArgs.Empty);
                   break;
            }
        }

        public void keyUp(KeyEventArgs e)
        {
            // Releasing a modifier repaints the highlight without changing any value.
            GuiUpdateForKey(e);
        }

        public void GuiUpdateForKey() // updates the GUI without a KeyEventArgs as param
        {
            // Keys.Back carries no modifiers, so the unfocused result is white for both scale
            // boxes and rotation, and light gray for the three translate boxes.
            GuiUpdateForKey(new KeyEventArgs(Keys.Back));
        }

        private bool GuiUpdateForKey(KeyEventArgs e)
        {
            if (m_RotScaleByMouse) return false;

            e.Handled = true;
            e.SuppressKeyPress = true;

            // White marks a value the current modifiers would change; light gray marks one they
            // would leave alone.
            Func<bool, Color> ColorFromBool = b => b ? Color.White : Color.LightGray;

            updateBackground(txtTranslateX, ColorFromBool(m_gotFocus || m_allowTranslateX(e.Modifiers)   ));
            updateBackground(txtTranslateY, ColorFromBool(m_gotFocus || m_allowTranslateY(e.Modifiers)   ));
            updateBackground(txtTranslateZ, ColorFromBool(m_gotFocus || m_allowTranslateZ(e.Modifiers)   ));

            updateBackground(txtScaleX    , ColorFromBool(m_gotFocus || m_allowScaleX(    e.Modifiers)   ));
            updateBackground(txtScaleY    , ColorFromBool(m_gotFocus || m_allowScaleY(    e.Modifiers)   ));

            updateBackground(txtRotateZ   , ColorFromBool(m_gotFocus || m_allowRotateZ(   e.Modifiers)   ));

            return true;
        }

        private void updateBackground(TextBox tb, Color c)
        {
            if (tb.BackColor != c)
                tb.BackColor = c;
        }

        private void txt_Enter(object sender, EventArgs e)
        {
            m_gotFocus = true;
            GuiUpdateForKey();
        }

        private void txt_Leave(object sender, EventArgs e)
        {
            m_gotFocus = false;
            GuiUpdateForKey();
        }

        private void UpdateUI()
        {
            // This gold colouring and the white and gray from GuiUpdateForKey paint the same
            // boxes, and whichever runs last wins; in mouse mode GuiUpdateForKey exits early, so
            // gold stays.
            btnOK.Enabled                           = !m_RotScaleByMouse;
            btnCancel.Enabled                       = !m_RotScaleByMouse;

            btnRotScaleByMouse.Visible              = !m_RotScaleByMouse;

            btnOK_RotScaleByMouse.Visible           = m_RotScaleByMouse;
            btnCancel_RotScaleByMouse.Visible       = m_RotScaleByMouse;

            chkScaleLinked.Visible                  = m_RotScaleByMouse;

            Func<bool, Color> ColorFromBool              = b => b ? Color.Gold : Color.White;

            updateBackground(txtScaleX , ColorFromBool( m_RotScaleByMouseMode == RotScaleByMouseMode.ScaleX  || m_RotScaleByMouseMode == RotScaleByMouseMode.ScaleXY                       ));
            // Under ScaleXY, Y is highlighted only when scaling is linked.
            updateBackground(txtScaleY , ColorFromBool( m_RotScaleByMouseMode == RotScaleByMouseMode.ScaleY  || (m_RotScaleByMouseMode == RotScaleByMouseMode.ScaleXY && chkScaleLinked.Checked)   ));
            updateBackground(txtRotateZ, ColorFromBool( m_RotScaleByMouseMode == RotScaleByMouseMode.Rotate                                                                    ));
        }

        private void btnRotScaleByMouse_Click(object sender, EventArgs e)
        {
            m_RotScaleByMouse = true;
            // Setting Checked raises CheckedChanged when it changes the value, which also
            // recolours the box and calls UpdateUI.
            chkScaleLinked.Checked = true; // initial value is definitively true
            UpdateUI();

            if (RotScaleByMouseStart != null) RotScaleByMouseStart(this, EventArgs.Empty);
        }

        private void btnOK_RotScaleByMouse_Click(object sender, EventArgs e)
        {
            // Nothing is reported until the host has set a mode other than Unknown.
            if (m_RotScaleByMouseMode == RotScaleByMouseMode.Unknown) return; // sanity check

            double distance = 0;
            // Rotation needs no distance, so it is sent with 0; the other modes ask for one, and
            // an unparsable or cancelled entry is handled like the mouse-mode Cancel.
            if (m_RotScaleByMouseMode != RotScaleByMouseMode.Rotate)
            {
                string promt;                promt = Translation.Txt (CLASS_NAME, "EnterKnownDistance", "Enter known distance");
                string title = Translation.Txt (CLASS_NAME, "DistanceOfLine"   , "Distance of line");

                if (Double.TryParse(Prompt.ShowDialog(promt, title), out distance) ==  false)
                { // cancel all
                    btnCancel_RotScaleByMouse_Click(sender, e);
                    return;
                }
            }

            if (RotScaleByMouseOk != null) RotScaleByMouseOk(this, new RotScaleByMouseEventArgs(m_RotScaleByMouseMode, chkScaleLinked.Checked, distance)); // make available all at User Control
            // transform event happens there - not here
        }

        private void btnCancel_RotScaleByMouse_Click(object sender, EventArgs e)
        {
            // Only raises the event; m_RotScaleByMouse stays true until the host calls
            // RotScaleByMouseEnd.
            if (RotScaleByMouseCancel != null) RotScaleByMouseCancel(this, EventArgs.Empty);
        }

        public void RotScaleByMouseEnd()
        {
            // Writes the field rather than the property, so a single UpdateUI call repaints the
            // buttons and highlights for both changes.
            m_RotScaleByMouseMode = RotScaleByMouseMode.Unknown;
            m_RotScaleByMouse = false;
            UpdateUI();
        }

        private void chkScaleLinked_CheckedChanged(object sender, EventArgs e)
        {
            // White while scaling is linked, otherwise the colour captured in the constructor.
            chkScaleLinked.BackColor = (sender as CheckBox).Checked ? Color.White : m_DefaultBackColor;
            UpdateUI();
        }       
	}
}
