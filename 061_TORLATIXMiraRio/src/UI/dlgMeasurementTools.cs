/*
 * Turns slider moves and button clicks into OnValueChanged notifications, each carrying a Values
 * identifier and a number, and holds no measurement logic of its own. Two fields, m_currentType
 * and m_currentMode, remember the last chosen element type and measurement mode. Each type or mode
 * click first raises the event, then updates its field, then calls SetControls, which shows the
 * group boxes for that pair and highlights the selected buttons. The Load handler swaps button
 * captions for icons with tooltips, moves four extra group boxes onto the main tab so they stack
 * over existing ones, and applies the starting type and mode. Preferences come in through the
 * constructor and are edited in a nested dialog.
 */
using TORLATIX.PhotoAssistant.Core;
using System.Windows.Forms;

namespace TORLATIX.MiraRio.UI
{
    using My = TORLATIX.PhotoAssistant.Core.My;

    internal partial class dlgMeasurementTools
    {
        /// <summary>
        /// Identifiers sent as the first event argument. Slider identifiers come with a reading,
        /// and command identifiers such as styles, modes, types, directions, ClearPoints and
        /// CalibrateCrackLength come with 0. The same enum also types m_currentType and
        /// m_currentMode.
        /// </summary>
        internal enum Values 
        {    
            none,
            CameraHeight, WaterLevel, CrossSectionDistance, Hour, LateralDiameter, JointDistance, LateralAngle, BendAngle,
            StyleNone, StyleMinimal, StyleMaximal,
            TypePipe, TypeLateral, TypeBend, TypeJoint,
            ModeMeasureWaterlevel, ModeMeasurePipeSurface, ModeMeasureDeformation, ModeMeasureCrossSection,
            ModeMeasureCrackLength, CalibrateCrackLength, ClearPoints,
            Downstream, Upstream,
            OffsetHor, OffsetVert, Scale,
            ConfigChanged,
            BackOpacity
        }
        /// <summary>
        /// The value is the slider reading. It is divided by 10 for Hour and by 100 for Scale,
        /// negated for OffsetVert, and 0 for command identifiers.
        /// </summary>
        internal delegate void ValueChangedHandler(Values valueId, double value);
        /// <summary>
        /// Every raise uses the null-conditional call, so with no subscriber a click or scroll only
        /// updates this dialog. Subscribers run synchronously inside the control's event handler.
        /// </summary>
        public event ValueChangedHandler OnValueChanged;

        /// <summary>
        /// One tooltip component per dialog instance. Its delays and texts are set in the Load
        /// handler.
        /// </summary>
        private ToolTip m_ToolTips = new ToolTip();
        /// <summary>
        /// The starting type and mode are applied by SetControls in the Load handler, so the dialog
        /// opens with the Pipe type and the water-level slider showing.
        /// </summary>
        private Values m_currentType = Values.TypePipe;
        private Values m_currentMode = Values.ModeMeasureWaterlevel;
        /// <summary>
        /// Passed by ref to dlgPrefs in btnConfig_Click, so that dialog can reassign this field.
        /// The constructor takes the prefs by value, so the caller's own variable is never
        /// reassigned.
        /// </summary>
        private clsPrefs m_Prefs;

        internal dlgMeasurementTools(clsPrefs oldPrefs)
        {
            // Must run before anything touches a control, because it creates every control the
            // handlers use.
            InitializeComponent();
            this.m_Prefs = oldPrefs;
        }

        private void dlgMeasurementTools_Load(object sender, System.EventArgs e)
        {
            // Keeps this fixed tool window above the other windows while the user works in them.
            this.TopMost = true;

            // In WinForms, setting AutomaticDelay also resets the other delays, so it must come
            // first. The next two lines then override the initial delay and reshow delay. The
            // popup stays for ten times this value, 50000 ms.
            m_ToolTips.AutomaticDelay = 5000;
            m_ToolTips.InitialDelay = 1000;
            m_ToolTips.ReshowDelay = 500;
            m_ToolTips.Active = true;
            m_ToolTips.ShowAlways = true;

            // Each button gets an icon and loses its designer caption so only the image shows. The
            // caption moves into a tooltip.
            btnStyleNothing.Image = My.Resources.Resources.ViewStyle0;
            btnStyleNothing.Text = "";
            m_ToolTips.SetToolTip(btnStyleNothing, "Style: Nothing");

            btnStyleMinimal.Image = My.Resources.Resources.ViewStyle1;
            btnStyleMinimal.Text = "";
            m_ToolTips.SetToolTip(btnStyleMinimal, "Style: Minimal");

            btnStyleMaximal.Image = My.Resources.Resources.ViewStyle2;
            btnStyleMaximal.Text = "";
            m_ToolTips.SetToolTip(btnStyleMaximal, "Style: Maximal");

            btnModeWaterlevel.Image = My.Resources.Resources.RulerWater;
            btnModeWaterlevel.Text = "";
            m_ToolTips.SetToolTip(btnModeWaterlevel, "Waterlevel");

            btnModeCrackLength.Image = My.Resources.Resources.RulerCrack;
            btnModeCrackLength.Text = "";
            m_ToolTips.SetToolTip(btnModeCrackLength, "Cracklength");

            btnModeTwoPointMeasure.Image = My.Resources.Resources.Ruler;
            btnModeTwoPointMeasure.Text = "";
            m_ToolTips.SetToolTip(btnModeTwoPointMeasure, "Pipe surface");

            btnModeDeformation.Image = My.Resources.Resources.RulerDeform;
            btnModeDeformation.Text = "";
            m_ToolTips.SetToolTip(btnModeDeformation, "Deformation");

            btnModeCrossSection.Image = My.Resources.Resources.RulerCrosssection;
            btnModeCrossSection.Text = "";
            m_ToolTips.SetToolTip(btnModeCrossSection, "Cross section");

            btnClearPoints.Image = My.Resources.Resources.RulerDel;
            btnClearPoints.Text = "";
            m_ToolTips.SetToolTip(btnClearPoints, "Clear measure points");

            btnCalibrate.Image = My.Resources.Resources.CrackCalibrate;
            btnCalibrate.Text = "";
            m_ToolTips.SetToolTip(btnCalibrate, "Calibrate cracklength");

            // The direction buttons get icons but no tooltips.
            btnDownstream.Image = My.Resources.Resources.BendD;
            btnDownstream.Text = "";
            btnUpstream.Image = My.Resources.Resources.BendU;
            btnUpstream.Text = "";
        
            btnTypePipe.Image = My.Resources.Resources.pipe;
            btnTypePipe.Text = "";
            m_ToolTips.SetToolTip(btnTypePipe, "Pipe");

            btnTypeLateral.Image = My.Resources.Resources.Lateral;
            btnTypeLateral.Text = "";
            m_ToolTips.SetToolTip(btnTypeLateral, "Lateral");

            btnTypeBend.Image = My.Resources.Resources.Bend;
            btnTypeBend.Text = "";
            m_ToolTips.SetToolTip(btnTypeBend, "Bend");

            btnTypeJoint.Image = My.Resources.Resources.jointDisplacement;
            btnTypeJoint.Text = "";
            m_ToolTips.SetToolTip(btnTypeJoint, "Joint displacement");

            // Put extra controls on main tab
            tabPage1.Controls.Add(grpLateralDiameter);
            // In the designer these boxes sit on the form to the right of the tab control, at x of
            // 376 and beyond. Here they move into tabPage1 at the water-level box's position, so
            // three boxes share one slot. SetControls never shows more than one of them for any
            // type and mode.
            grpLateralDiameter.Left = grpWaterLevel.Left;
            grpLateralDiameter.Top = grpWaterLevel.Top;
            tabPage1.Controls.Add(grpJointDistance);
            grpJointDistance.Left = grpWaterLevel.Left;
            grpJointDistance.Top = grpWaterLevel.Top;

            // Lateral angle and bend angle are stacked the same way over the cross-section
            // distance box. SetControls shows at most one of these three.
            tabPage1.Controls.Add(grpLateralAngle);
            grpLateralAngle.Left = grpCrossSectionDistance.Left;
            grpLateralAngle.Top = grpCrossSectionDistance.Top;
            tabPage1.Controls.Add(grpBendAngle);
            grpBendAngle.Left = grpCrossSectionDistance.Left;
            grpBendAngle.Top = grpCrossSectionDistance.Top;

            // This runs after the relocation so the moved boxes get their visibility set. It
            // raises no event, so subscribers are not told the starting type, mode or direction.
            SetControls(m_currentType, m_currentMode);
            SetControlsDirection(false);

            // The designed client width of 668 covered the boxes that were moved onto the tab. The
            // form now shrinks to the tab control's width plus 10 pixels.
            this.Width = tabControl1.Width + 10;
        }

        /// <summary>
        /// The slider range is 0 to 100 with a designer start of 50. The raw integer is sent, so a
        /// value of 37 shows "37%" and sends WaterLevel 37.0. Scroll fires only on user moves, not
        /// when code assigns Value.
        /// </summary>
        private void trkWaterLevel_Scroll(object sender, System.EventArgs e)
        {
            lblWaterLevelValue.Text = trkWaterLevel.Value.ToString() + "%";
            OnValueChanged?.Invoke(Values.WaterLevel, trkWaterLevel.Value);
        }

        /// <summary>
        /// Same 0 to 100 percent handling as water level. The box is shown only for the Lateral
        /// type.
        /// </summary>
        private void trkLateralDiameter_Scroll(object sender, System.EventArgs e)
        {
            lblLateralDiameterValue.Text = trkLateralDiameter.Value.ToString() + "%";
            OnValueChanged?.Invoke(Values.LateralDiameter, trkLateralDiameter.Value);
        }

        /// <summary>
        /// Same 0 to 100 percent handling. The box is shown only for the Joint type.
        /// </summary>
        private void trkJointDistance_Scroll(object sender, System.EventArgs e)
        {
            lblJointDistanceValue.Text = trkJointDistance.Value.ToString() + "%";
            OnValueChanged?.Invoke(Values.JointDistance, trkJointDistance.Value);
        }

        /// <summary>
        /// The range is 30 to 150 and the label has no percent sign. The designer starts it at 50.
        /// </summary>
        private void trkLateralAngle_Scroll(object sender, System.EventArgs e)
        {
            lblLateralAngleValue.Text = trkLateralAngle.Value.ToString();
            OnValueChanged?.Invoke(Values.LateralAngle, trkLateralAngle.Value);
        }

        /// <summary>
        /// The range is 0 to 90 and the raw integer is sent.
        /// </summary>
        private void trkBendAngle_Scroll(object sender, System.EventArgs e)
        {
            lblBendAngleValue.Text = trkBendAngle.Value.ToString();
            OnValueChanged?.Invoke(Values.BendAngle, trkBendAngle.Value);
        }

        /// <summary>
        /// The range is 0 to 100. The label keeps its "-----" placeholder until the first user
        /// scroll.
        /// </summary>
        private void trkCameraHeight_Scroll(object sender, System.EventArgs e)
        {
            lblCameraHeightValue.Text = trkCameraHeight.Value.ToString() + "%";
            OnValueChanged?.Invoke(Values.CameraHeight, trkCameraHeight.Value);
        }

        /// <summary>
        /// The range is 0 to 100. The box is visible only in the Pipe type's deformation and
        /// cross-section modes.
        /// </summary>
        private void trkCrossSectionDistance_Scroll(object sender, System.EventArgs e)
        {
            lblCrossSectionDistance.Text = trkCrossSectionDistance.Value.ToString() + "%";
            OnValueChanged?.Invoke(Values.CrossSectionDistance, trkCrossSectionDistance.Value);
        }

        /// <summary>
        /// The slider counts tenths from 0 to 120. A value of 35 shows "3.50" and sends Hour 3.5.
        /// The format prints two decimals even though each step is 0.1.
        /// </summary>
        private void trkHour_Scroll(object sender, System.EventArgs e)
        {
            lblHour.Text = (trkHour.Value / 10d).ToString("0.00");
            OnValueChanged?.Invoke(Values.Hour, (double)trkHour.Value / 10d);
        }

        /// <summary>
        /// The style buttons are pure commands. This dialog keeps no style state and highlights no
        /// style button.
        /// </summary>
        private void btnStyleNothing_Click(object sender, System.EventArgs e)
        {
            OnValueChanged?.Invoke(Values.StyleNone, 0d);
        }

        private void btnStyleMinimal_Click(object sender, System.EventArgs e)
        {
            OnValueChanged?.Invoke(Values.StyleMinimal, 0d);
        }

        private void btnStyleMaximal_Click(object sender, System.EventArgs e)
        {
            OnValueChanged?.Invoke(Values.StyleMaximal, 0d);
        }

        /// <summary>
        /// Mode changes raise the event before the field and highlight change. The mode survives
        /// type switches, so going back to Pipe restores this mode's controls.
        /// </summary>
        private void btnModeWaterlevel_Click(object sender, System.EventArgs e)
        {
            OnValueChanged?.Invoke(Values.ModeMeasureWaterlevel, 0d);
            m_currentMode = Values.ModeMeasureWaterlevel;
            SetControls(m_currentType, m_currentMode);
        }

        /// <summary>
        /// This two-point measure button raises ModeMeasurePipeSurface, and its tooltip reads "Pipe
        /// surface".
        /// </summary>
        private void btnModeTwoPointMeasure_Click(object sender, System.EventArgs e)
        {
            OnValueChanged?.Invoke(Values.ModeMeasurePipeSurface, 0d);
            m_currentMode = Values.ModeMeasurePipeSurface;
            SetControls(m_currentType, m_currentMode);
        }

        private void btnModeDeformation_Click(object sender, System.EventArgs e)
        {
            OnValueChanged?.Invoke(Values.ModeMeasureDeformation, 0d);
            m_currentMode = Values.ModeMeasureDeformation;
            SetControls(m_currentType, m_currentMode);
        }

        private void btnModeCrossSection_Click(object sender, System.EventArgs e)
        {
            OnValueChanged?.Invoke(Values.ModeMeasureCrossSection, 0d);
            m_currentMode = Values.ModeMeasureCrossSection;
            SetControls(m_currentType, m_currentMode);
        }

        private void btnModeCrackLength_Click(object sender, System.EventArgs e)
        {
            OnValueChanged?.Invoke(Values.ModeMeasureCrackLength, 0d);
            m_currentMode = Values.ModeMeasureCrackLength;
            SetControls(m_currentType, m_currentMode);
        }

        /// <summary>
        /// The button is visible only in crack-length mode, so this fires only from that mode.
        /// </summary>
        private void btnCalibrate_Click(object sender, System.EventArgs e)
        {
            OnValueChanged?.Invoke(Values.CalibrateCrackLength, 0d);
        }

        /// <summary>
        /// Visible in pipe-surface, crack-length and cross-section modes.
        /// </summary>
        private void btnClearPoints_Click(object sender, System.EventArgs e)
        {
            OnValueChanged?.Invoke(Values.ClearPoints, 0d);
        }
        
        /// <summary>
        /// Direction is not stored in a field. Only the button colours record which one was last
        /// chosen.
        /// </summary>
        private void btnDownstream_Click(object sender, System.EventArgs e)
        {
            OnValueChanged?.Invoke(Values.Downstream, 0d);
            SetControlsDirection(false);
        }

        private void btnUpstream_Click(object sender, System.EventArgs e)
        {
            OnValueChanged?.Invoke(Values.Upstream, 0d);
            SetControlsDirection(true);
        }

		/// <summary>
		/// Assigning Value does not raise Scroll, so each handler is called directly to refresh its
		/// label and notify subscribers. The handlers ignore their arguments, which allows passing
		/// nulls. Three separate events follow: Scale 1.0, OffsetHor 0 and OffsetVert 0. Back
		/// opacity is left unchanged.
		/// </summary>
		private void btnResetOffsetsAndScale_Click(object sender, System.EventArgs e)
		{
            trkScale.Value = 100;
            trkOffsetHor.Value = 0;
            trkOffsetVert.Value = 0;
            trkScale_Scroll(null, null);
            trkOffsetHor_Scroll(null, null);
            trkOffsetVert_Scroll(null, null);
        }

        private void trkOffsetVert_Scroll(object sender, System.EventArgs e)
        {
            // The range is -250 to 250, and the reading is negated for both label and event. With
            // the thumb at the top, where a vertical trackbar puts its maximum, 250 shows "-250"
            // and sends -250.
            lblYOffsetValue.Text = (-trkOffsetVert.Value).ToString();
            OnValueChanged?.Invoke(Values.OffsetVert, -trkOffsetVert.Value);
        }

        private void trkOffsetHor_Scroll(object sender, System.EventArgs e)
        {
            // The range is -350 to 350, and the raw reading is sent unchanged.
            lblXOffsetValue.Text = trkOffsetHor.Value.ToString();
            OnValueChanged?.Invoke(Values.OffsetHor, trkOffsetHor.Value);
        }

        private void trkScale_Scroll(object sender, System.EventArgs e)
        {
            // The slider counts hundredths from 30 to 200. A value of 100 shows "1.00" and sends
            // 1.0, and 30 sends 0.3.
            lblScaleValue.Text = (trkScale.Value / 100d).ToString("0.00");
            OnValueChanged?.Invoke(Values.Scale, trkScale.Value / 100d);
        }

        private void trkBackOpacity_Scroll(object sender, System.EventArgs e)
        {
            // The range is 0 to 255, and the raw value is sent. No value label exists for this
            // slider, so nothing is updated on screen.
            OnValueChanged?.Invoke(Values.BackOpacity, trkBackOpacity.Value);
        }

        private void btnConfig_Click(object sender, System.EventArgs e)
        {
            // Modal with this form as owner. The using block disposes the dialog after it closes,
            // whatever the result.
            using (dlgPrefs dlg = new dlgPrefs(ref m_Prefs))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Only OK raises ConfigChanged, and the int 0 is converted to 0.0. Cancel
                    // leaves subscribers unaware of the change, though with ref passing dlgPrefs
                    // may still have replaced m_Prefs.
                    OnValueChanged?.Invoke(Values.ConfigChanged, 0);
                }
            }
        }

        /// <summary>
        /// Type changes follow the same raise, store, refresh order as mode changes. The stored
        /// mode matters only when the type is Pipe.
        /// </summary>
        private void btnTypePipe_Click(object sender, System.EventArgs e)
        {
            OnValueChanged?.Invoke(Values.TypePipe, 0d);
            m_currentType = Values.TypePipe;
            SetControls(m_currentType, m_currentMode);
        }

        private void btnTypeLateral_Click(object sender, System.EventArgs e)
        {
            OnValueChanged?.Invoke(Values.TypeLateral, 0d);
            m_currentType = Values.TypeLateral;
            SetControls(m_currentType, m_currentMode);
        }

        private void btnTypeBend_Click(object sender, System.EventArgs e)
        {
            OnValueChanged?.Invoke(Values.TypeBend, 0d);
            m_currentType = Values.TypeBend;
            SetControls(m_currentType, m_currentMode);
        }

        private void btnTypeJoint_Click(object sender, System.EventArgs e)
        {
            OnValueChanged?.Invoke(Values.TypeJoint, 0d);
            m_currentType = Values.TypeJoint;
            SetControls(m_currentType, m_currentMode);
        }

        /// <summary>
        /// Selected buttons get LightBlue and the others the system control colour. The mode
        /// argument is read only for the Pipe type. For other types the mode group is hidden and
        /// its button colours are left as they were. Any other identifier, including none, falls to
        /// default and changes nothing.
        /// </summary>
        private void SetControls(Values type, Values mode)
        {
            System.Drawing.Color selectedColor = System.Drawing.Color.LightBlue;
            switch (type)
            {
                case Values.TypePipe:
                    grpMode.Visible = true;
                    grpDirection.Visible = false;
                    grpLateralDiameter.Visible = false;
                    grpJointDistance.Visible = false;
                    grpLateralAngle.Visible = false;
                    grpBendAngle.Visible = false;

                    btnTypePipe.BackColor = selectedColor;
                    btnTypeLateral.BackColor = System.Drawing.SystemColors.Control;
                    btnTypeBend.BackColor = System.Drawing.SystemColors.Control;
                    btnTypeJoint.BackColor = System.Drawing.SystemColors.Control;

                    // Only water-level mode shows the water-level slider. Deformation and
                    // cross-section show the cross-section distance slider. Clear points appears
                    // in pipe-surface, crack-length and cross-section modes, and Calibrate only in
                    // crack-length mode. The hour box is hidden in every Pipe mode.
                    switch (mode)
                    {
                        case Values.ModeMeasurePipeSurface:
                            grpHour.Visible = false;
                            grpWaterLevel.Visible = false;
                            grpCrossSectionDistance.Visible = false;

                            btnClearPoints.Visible = true;
                            btnCalibrate.Visible = false;

                            btnModeTwoPointMeasure.BackColor = selectedColor;
                            btnModeCrackLength.BackColor = System.Drawing.SystemColors.Control;
                            btnModeDeformation.BackColor = System.Drawing.SystemColors.Control;
                            btnModeCrossSection.BackColor = System.Drawing.SystemColors.Control;
                            btnModeWaterlevel.BackColor = System.Drawing.SystemColors.Control;
                            break;

                        case Values.ModeMeasureCrackLength:
                            grpHour.Visible = false;
                            grpWaterLevel.Visible = false;
                            grpCrossSectionDistance.Visible = false;

                            btnClearPoints.Visible = true;
                            btnCalibrate.Visible = true;

                            btnModeTwoPointMeasure.BackColor = System.Drawing.SystemColors.Control;
                            btnModeCrackLength.BackColor = selectedColor;
                            btnModeDeformation.BackColor = System.Drawing.SystemColors.Control;
                            btnModeCrossSection.BackColor = System.Drawing.SystemColors.Control;
                            btnModeWaterlevel.BackColor = System.Drawing.SystemColors.Control;
                            break;

                        case Values.ModeMeasureDeformation:
                            grpHour.Visible = false;
                            grpWaterLevel.Visible = false;
                            grpCrossSectionDistance.Visible = true;

                            btnClearPoints.Visible = false;
                            btnCalibrate.Visible = false;

                            btnModeTwoPointMeasure.BackColor = System.Drawing.SystemColors.Control;
                            btnModeCrackLength.BackColor = System.Drawing.SystemColors.Control;
                            btnModeDeformation.BackColor = selectedColor;
                            btnModeCrossSection.BackColor = System.Drawing.SystemColors.Control;
                            btnModeWaterlevel.BackColor = System.Drawing.SystemColors.Control;
                            break;

                        case Values.ModeMeasureCrossSection:
                            grpHour.Visible = false;
                            grpWaterLevel.Visible = false;
                            grpCrossSectionDistance.Visible = true;

                            btnClearPoints.Visible = true;
                            btnCalibrate.Visible = false;

                            btnModeTwoPointMeasure.BackColor = System.Drawing.SystemColors.Control;
                            btnModeCrackLength.BackColor = System.Drawing.SystemColors.Control;
                            btnModeDeformation.BackColor = System.Drawing.SystemColors.Control;
                            btnModeCrossSection.BackColor = selectedColor;
                            btnModeWaterlevel.BackColor = System.Drawing.SystemColors.Control;
                            break;

                        case Values.ModeMeasureWaterlevel:
                            grpHour.Visible = false;
                            grpWaterLevel.Visible = true;
                            grpCrossSectionDistance.Visible = false;

                            btnClearPoints.Visible = false;
                            btnCalibrate.Visible = false;

                            btnModeTwoPointMeasure.BackColor = System.Drawing.SystemColors.Control;
                            btnModeCrackLength.BackColor = System.Drawing.SystemColors.Control;
                            btnModeDeformation.BackColor = System.Drawing.SystemColors.Control;
                            btnModeCrossSection.BackColor = System.Drawing.SystemColors.Control;
                            btnModeWaterlevel.BackColor = selectedColor;
                            break;
                    }
                    break;

                // Lateral shows the hour, lateral diameter and lateral angle boxes, and hides both
                // mode and direction.
                case Values.TypeLateral:
                    grpHour.Visible = true;
                    grpWaterLevel.Visible = false;
                    grpLateralDiameter.Visible = true;
                    grpJointDistance.Visible = false;
                    grpLateralAngle.Visible = true;
                    grpCrossSectionDistance.Visible = false;
                    grpBendAngle.Visible = false;

                    grpMode.Visible = false;
                    grpDirection.Visible = false;

                    btnTypePipe.BackColor = System.Drawing.SystemColors.Control;
                    btnTypeLateral.BackColor = selectedColor;
                    btnTypeBend.BackColor = System.Drawing.SystemColors.Control;
                    btnTypeJoint.BackColor = System.Drawing.SystemColors.Control;
                    break;

                // Bend is the only type that shows the direction box. It also shows hour and bend
                // angle.
                case Values.TypeBend:
                    grpHour.Visible = true;
                    grpWaterLevel.Visible = false;
                    grpLateralDiameter.Visible = false;
                    grpJointDistance.Visible = false;
                    grpLateralAngle.Visible = false;
                    grpBendAngle.Visible = true;
                    grpCrossSectionDistance.Visible = false;

                    grpMode.Visible = false;
                    grpDirection.Visible = true;

                    btnTypePipe.BackColor = System.Drawing.SystemColors.Control;
                    btnTypeLateral.BackColor = System.Drawing.SystemColors.Control;
                    btnTypeBend.BackColor = selectedColor;
                    btnTypeJoint.BackColor = System.Drawing.SystemColors.Control;
                    break;

                // Joint shows hour, joint distance and the bend-angle slider, and hides mode and
                // direction.
                case Values.TypeJoint:
                    grpHour.Visible = true;
                    grpWaterLevel.Visible = false;
                    grpLateralDiameter.Visible = false;
                    grpJointDistance.Visible = true;
                    grpCrossSectionDistance.Visible = false;
                    grpLateralAngle.Visible = false;
                    grpBendAngle.Visible = true;

                    grpMode.Visible = false;
                    grpDirection.Visible = false;

                    btnTypePipe.BackColor = System.Drawing.SystemColors.Control;
                    btnTypeLateral.BackColor = System.Drawing.SystemColors.Control;
                    btnTypeBend.BackColor = System.Drawing.SystemColors.Control;
                    btnTypeJoint.BackColor = selectedColor;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Exactly one of the two buttons is highlighted. Passing false, as Load does, marks
        /// Downstream.
        /// </summary>
        private void SetControlsDirection(bool IsUpstream)
        {
            btnDownstream.BackColor = IsUpstream ? System.Drawing.SystemColors.Control : System.Drawing.Color.LightBlue;
            btnUpstream.BackColor   = !IsUpstream ? System.Drawing.SystemColors.Control : System.Drawing.Color.LightBlue;
        }
    }
}
