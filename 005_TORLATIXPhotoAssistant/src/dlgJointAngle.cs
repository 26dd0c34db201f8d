/*
 * Computes a joint angle in degrees from a previous and a current distance and a pipe diameter,
 * all in millimetres, as atan(|previous − current| / diameter). The constructor stores the three
 * values. The Shown handler writes them into the text boxes and runs the first calculation. After
 * that, every edit of txtPrevious or txtCurrent reaches CalculateAngle through txt_Changed. The
 * caller reads the result from AngleDeg once the dialog returns OK.
 */
using TORLATIX.Core;

namespace TORLATIX.PhotoAssistant
{
    internal partial class dlgJointAngle
    {
        private int m_pipeDiameterMM;
        private string m_previousDistanceMM;
        private string m_currentDistanceMM;
        private frmMain m_frmMain;

        /// <summary>
        /// Load and Shown are hooked before InitializeComponent, so centring and filling the fields
        /// happen only once the form is actually displayed.
        /// </summary>
        public dlgJointAngle(frmMain frmMain, int pipeDiameterMM, string previousDistanceMM, string currentDistanceMM)
        {
            Load += dlgJointAngle_Load;
            Shown += dlgJointAngle_Shown;
            InitializeComponent();
            InitTranslations();
            Icon = My.Resources.Resources.ValvaRiaPA;
            m_frmMain = frmMain;
            m_pipeDiameterMM = pipeDiameterMM;
            m_previousDistanceMM = previousDistanceMM;
            m_currentDistanceMM = currentDistanceMM;
        }

        /// <summary>
        /// Every translation key in InitTranslations is looked up under this class name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.PhotoAssistantVX.dlgFOV";
        private float _AngleDeg;

        internal float AngleDeg
        {
            get
            {
                return _AngleDeg;
            }

            set
            {
                _AngleDeg = value;
            }
        }

        private void dlgJointAngle_Load(object sender, System.EventArgs e)
        {
            CenterForm(this, m_frmMain);
        }

        /// <summary>
        /// With a parent, the form is centred over the parent's client area in screen coordinates;
        /// without one, over the working area of the screen holding the form's current location.
        /// The checked arithmetic throws OverflowException instead of wrapping.
        /// </summary>
        public static void CenterForm(System.Windows.Forms.Form frm, System.Windows.Forms.Form parent = null)
        {
            System.Drawing.Rectangle pFrmRec;
            if (parent is object)
            {
                pFrmRec = parent.RectangleToScreen(parent.ClientRectangle);
            }
            else
            {
                pFrmRec = System.Windows.Forms.Screen.FromPoint(frm.Location).WorkingArea;
            }

            // Get form coordinates
            int frmX = checked(pFrmRec.Left + (pFrmRec.Width - frm.Width) / 2);
            int frmY = checked(pFrmRec.Top + (pFrmRec.Height - frm.Height) / 2);

            // Center form
            frm.Location = new System.Drawing.Point(frmX, frmY);
        }

        private void dlgJointAngle_Shown(object sender, System.EventArgs e)
        {
            // Each Text assignment raises TextChanged, which runs CalculateAngle, so partial input
            // can be calculated before both boxes are filled.
            txtPrevious.Text = m_previousDistanceMM;
            txtCurrent.Text = m_currentDistanceMM;
            txtDiameter.Text = m_pipeDiameterMM.ToString();
            // This explicit call still calculates when an assigned text equals the box's current
            // text and so raises no TextChanged.
            CalculateAngle();
            txtPrevious.Focus();
        }

        private void CalculateAngle()
        {
            // OK starts disabled and is re-enabled only when both texts parse; on a parse failure,
            // AngleDeg and txtAngleDegrees keep their last valid values.
            btnOK.Enabled = false;
            double previous;
            double current;
            if (double.TryParse(Core.clsGbz.ReplaceDecSep(txtPrevious.Text), out previous) && double.TryParse(Core.clsGbz.ReplaceDecSep(txtCurrent.Text), out current))
            {
                // For example, previous 30 and current 10 with diameter 200 gives atan2(20, 200) ≈
                // 0.0997 rad ≈ 5.71°. A diameter of 0 gives 90°, and equal distances give 0°.
                AngleDeg = (float)(System.Math.Atan2(System.Math.Abs(previous - current), (double)m_pipeDiameterMM) * 180.0d / System.Math.PI);
                txtAngleDegrees.Text = AngleDeg.ToString("0.00");
                btnOK.Enabled = true;
            }
        }

        private void txt_Changed(object sender, System.EventArgs e)
        {
            CalculateAngle();
        }

        private void txt_Enter(object sender, System.EventArgs e)
        {
            // The cast holds because the designer attaches this handler only to txtPrevious and
            // txtCurrent.
            var txt = (System.Windows.Forms.TextBox)sender;
            txt.SelectAll();
        }

        private void InitTranslations()
        {
            Text = Translation.Txt(CLASS_NAME, "dlgJointAngle", "Joint Angle");
            grpInput.Text = Translation.Txt(CLASS_NAME, "grpInput", "Input");
            lblPrevious.Text = Translation.Txt(CLASS_NAME, "lblPrevious", "Previous");
            lblCurrent.Text = Translation.Txt(CLASS_NAME, "lblCurrent", "Current");
            lblDiameter.Text = Translation.Txt(CLASS_NAME, "lblDiameter", "Diameter");
            lblAngle.Text = Translation.Txt(CLASS_NAME, "lblAngle", "Angle");
            lblDegrees.Text = Translation.Txt(CLASS_NAME, "lblDegrees", "Degrees");
        }
    }
}
