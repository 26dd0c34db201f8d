/*
 * Handles mouse input in the 3D viewport vpp for whichever tool button is checked, and the menu
 * toggles for screen layout and layer visibility. A drag tool works in three steps that share form
 * fields. MouseDown stores the start point and sets m_dragging. MouseMove redraws preview entities
 * on the "w3d_Temp" layer. MouseUp removes the previews and commits the change as a clsUndoStep
 * through DoTransform. Click tools (plan scale, circle) finish their work in MouseDown through a
 * modal frmScale dialog, and labels finish in MouseUp through frmLabel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using Point = devDept.Geometry.Point2D;

namespace TORLATIX.AlnoLor
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Left-button handling picks the first checked tool button in this order, so only one tool
        /// acts on a click even if several were checked; the right button only opens the context
        /// menu.
        /// </summary>
        private void vpp_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Plan scale takes two clicks: the first only stores m_firstClick, the second
                // measures and applies. The scale is the entered distance divided by the clicked
                // distance, e.g. clicks 4 units apart with 10 entered gives 2.5, used for both X
                // and Y.
                if (btnPlanScaleXY.Checked)
                {
                    if (m_firstClick == null)
                        m_firstClick = GetPointOnMinZPlane(e.Location);
                    else
                    {
                        var curpt = GetPointOnMinZPlane(e.Location);
                        var frmScale = new frmScale();
                        clsW3D.translator.Translate(frmScale);
                        // TopMost is turned off while the modal dialog is open and afterwards
                        // restored from the menu setting, so the dialog is not kept behind the
                        // main form.
                        TopMost = false;
                        // Both points must land on the plane; GetPointOnMinZPlane can yield null,
                        // which this code guards against.
                        if (m_firstClick != null & curpt != null)
                        {
                            if (frmScale.ShowDialog() == DialogResult.OK)
                            {
                                // The zero-length check stops a division by zero when both clicks
                                // hit the same point; a zero or negative entered distance is
                                // ignored.
                                if (frmScale.Dist > 0 && Vector3D.Subtract(m_firstClick, curpt).Length != 0)
                                {
                                    double scale = frmScale.Dist / Vector3D.Subtract(m_firstClick, curpt).Length;
                                    DoTransform(new clsUndoStep(m_currentPipe, m_currentDistM, enmUndoType.PlanScaleXY, scale, scale), true);
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("Invalid click points");
                        }

                        TopMost = mnuTopmost.Checked;
                        frmScale.Dispose();
                        Statusbar.Text = HowToControlEyeshot.Text;
                        // Resetting m_firstClick here, whether the dialog was accepted, cancelled
                        // or the points were invalid, makes the next click start a new
                        // measurement.
                        m_firstClick = null;
                    }
                }
                else if (btnDrawCircle.Checked)
                {
                    // A circle needs one click for the centre; the distance entered in the dialog
                    // becomes the radius.
                    m_centerCircle = GetPointOnMinZPlane(e.Location);
                    var frmScale = new frmScale();
                    clsW3D.translator.Translate(frmScale);
                    TopMost = false;
                    if (frmScale.ShowDialog() == DialogResult.OK)
                    {
                        if (frmScale.Dist > 0 && m_centerCircle != null)
                        {
                            double radius = frmScale.Dist;
                            var circle = new Circle(m_centerCircle, radius);
                            circle.LineWeight = 1f;
                            vpp.Entities.Add(circle, "w3d_Drawing");
                            // The circle is pushed with a null Label, unlike entries in
                            // m_LabelStack, which pair a label with its leader line.
                            var cLabel = new clsLabelText();
                            cLabel.Label = null;
                            cLabel.Entity = circle;
                            m_CircleStack.Push(cLabel);
                        }
                    }

                    TopMost = mnuTopmost.Checked;
                    frmScale.Dispose();
                    Statusbar.Text = HowToControlEyeshot.Text;
                    m_centerCircle = null;
                }
                else if (btnEnterLabel.Checked)
                {
                    // Label mode only records the screen position here; MouseUp uses it as the
                    // anchor on the picked object and the release point as the text position.
                    m_point = e.Location;
                    m_dragging = true;
                    TopMost = mnuTopmost.Checked;
                    Statusbar.Text = HowToControlEyeshot.Text;
                }
                else if (btnPlanMoveXY.Checked)
                {
                    m_dragging = true;
                    // If the start is off the plane, m_dragging stays set but m_dragStart is null,
                    // so MouseMove and MouseUp leave early and no move is committed.
                    m_dragStart = GetPointOnMinZPlane(e.Location);
                    if (m_dragStart == null)
                        return;
                    m_dragIncrementStart = GetPointOnMinZPlane(e.Location);
                    // This zero-length line is not added to the viewport; MouseMove replaces it
                    // with the visible preview.
                    m_dragLine = new Line(m_dragStart, m_dragStart);
                    m_dragLine.LineWeightMethod = colorMethodType.byLayer;
                    m_dragLine.LineWeight = 4f;
                    m_dragLine.Regen(1d);
                }
                else if (btnMainRotateZ.Checked)
                {
                    m_dragging = true;
                    m_dragStart = GetPointOnMinZPlane(e.Location);
                    if (m_dragStart == null)
                        return;
                    // The pivot defaults to the crawler position. Snapping applies only when
                    // m_currentDistM equals exactly 0 or LengthM. At the start the pivot becomes
                    // the lower MH line end and the drag start snaps to the upper end's XY. At the
                    // end this is reversed. The arc then begins at the opposite pipe end.
                    m_rotZPoint = m_crawler.Point;
                    if (m_currentDistM == 0.0)
                    {
                        if (m_currentPipe.m_lowerMHLine != null)
                            m_rotZPoint = m_currentPipe.m_lowerMHLine.EndPoint;
                        if (m_currentPipe.m_upperMHLine != null)
                        {
                            // Only X and Y are overwritten, so m_dragStart keeps the Z it got from
                            // the plane.
                            m_dragStart.X = m_currentPipe.m_upperMHLine.EndPoint.X;
                            m_dragStart.Y = m_currentPipe.m_upperMHLine.EndPoint.Y;
                        }
                        else if (m_currentPipe.m_upperPoint != null)
                        {
                            m_dragStart.X = m_currentPipe.m_upperPoint.X;
                            m_dragStart.Y = m_currentPipe.m_upperPoint.Y;
                        }
                    }
                    else if (m_currentDistM == m_currentPipe.LengthM)
                    {
                        if (m_currentPipe.m_upperMHLine != null)
                            m_rotZPoint = m_currentPipe.m_upperMHLine.EndPoint;
                        if (m_currentPipe.m_lowerMHLine != null)
                        {
                            m_dragStart.X = m_currentPipe.m_lowerMHLine.EndPoint.X;
                            m_dragStart.Y = m_currentPipe.m_lowerMHLine.EndPoint.Y;
                        }
                        else if (m_currentPipe.m_lowerPoint != null)
                        {
                            m_dragStart.X = m_currentPipe.m_lowerPoint.X;
                            m_dragStart.Y = m_currentPipe.m_lowerPoint.Y;
                        }
                    }
                }
                else if (btnRootMoveXY.Checked)
                {
                    // No null check here; MouseMove and MouseUp both return early when m_dragStart
                    // is null.
                    m_dragging = true;
                    m_dragStart = GetPointOnMinZPlane(e.Location);
                    m_dragIncrementStart = GetPointOnMinZPlane(e.Location);
                }
            }
            else if (e.Button == MouseButtons.Right)
                mnuContext.Show(vpp, e.X, e.Y);
        }

        private void vpp_MouseMove(object sender, MouseEventArgs e)
        {
            // Work is done only between a MouseDown that set m_dragging and the next MouseUp. Each
            // move removes the previous preview before adding a new one, so one set of preview
            // entities exists at a time.
            if (m_dragging)
            {
                var curpt = GetPointOnMinZPlane(e.Location);
                if (curpt == null || m_dragStart == null)
                    return;
                if (btnPlanMoveXY.Checked)
                {
                    if (vpp.Entities.Contains(m_dragLine))
                        vpp.Entities.Remove(m_dragLine);
                    // The preview runs from the fixed drag start to the current cursor point on
                    // the plane.
                    m_dragLine = new Line(modAlnoLor.VectorFromPoint(m_dragStart), modAlnoLor.VectorFromPoint(curpt));
                    m_dragLine.LineWeightMethod = colorMethodType.byLayer;
                    m_dragLine.LineWeight = 1f;
                    vpp.Entities.Add(m_dragLine, "w3d_Temp");
                    vpp.Invalidate();
                }
                else if (btnMainRotateZ.Checked)
                {
                    // All three rotation previews are removed first, even if the arc is not
                    // recreated below.
                    if (vpp.Entities.Contains(m_rotArc))
                        vpp.Entities.Remove(m_rotArc);
                    if (vpp.Entities.Contains(m_rotLineEnd))
                        vpp.Entities.Remove(m_rotLineEnd);
                    if (vpp.Entities.Contains(m_rotLineStart))
                        vpp.Entities.Remove(m_rotLineStart);
                    // This is a null check on m_crawler; without a crawler, no rotation preview is
                    // drawn.
                    if (m_crawler is object)
                    {
                        // The arc and spokes are drawn at the current plan height plus
                        // LINESOVERPLANOFFSET, so they sit above the plan.
                        double Z = m_planCurZ + LINESOVERPLANOFFSET;
                        var arcCenter = new Point3D(m_rotZPoint.X, m_rotZPoint.Y, Z);
                        // The radius comes from the start point, and both angles are measured from
                        // the +X axis. The arc is therefore drawn on the start radius even when
                        // the cursor is nearer or farther from the pivot.
                        double radius = Point.Distance(m_rotZPoint, m_dragStart);
                        double startAngle = Vector2D.SignedAngleBetween(new Vector2D(1, 0d), modAlnoLor.VectorFromPoint(m_dragStart - m_rotZPoint));
                        double endAngle = Vector2D.SignedAngleBetween(new Vector2D(1, 0d), modAlnoLor.VectorFromPoint(curpt - m_rotZPoint));
                        // When the two angles are closer than this threshold, no arc is drawn,
                        // which avoids a degenerate arc; the two spokes are still shown.
                        if (Math.Abs(startAngle - endAngle) > 0.0017453292519943296)
                        {
                            m_rotArc = new Arc(arcCenter, radius, startAngle, endAngle);
                            m_rotArc.LineWeightMethod = colorMethodType.byLayer;
                            m_rotArc.LineWeight = 3f;
                            vpp.Entities.Add(m_rotArc, "w3d_Temp");
                        }

                        m_rotLineStart = new Line(arcCenter, modAlnoLor.VectorFromPoint(m_dragStart));
                        m_rotLineStart.LineWeightMethod = colorMethodType.byLayer;
                        m_rotLineStart.LineWeight = 1f;
                        vpp.Entities.Add(m_rotLineStart, "w3d_Temp");
                        m_rotLineEnd = new Line(arcCenter, modAlnoLor.VectorFromPoint(curpt));
                        m_rotLineEnd.LineWeightMethod = colorMethodType.byLayer;
                        m_rotLineEnd.LineWeight = 1f;
                        vpp.Entities.Add(m_rotLineEnd, "w3d_Temp");
                        vpp.Invalidate();
                    }
                }
                else if (btnRootMoveXY.Checked)
                {
                    if (vpp.Entities.Contains(m_dragLine))
                        vpp.Entities.Remove(m_dragLine);
                    m_dragLine = new Line(modAlnoLor.VectorFromPoint(m_dragStart), modAlnoLor.VectorFromPoint(curpt));
                    m_dragLine.LineWeightMethod = colorMethodType.byLayer;
                    m_dragLine.LineWeight = 1f;
                    vpp.Entities.Add(m_dragLine, "w3d_Temp");
                    vpp.Invalidate();
                }

                // Records the last plane point seen during the drag.
                m_dragIncrementStart = curpt;
            }
        }

        private void vpp_MouseUp(object sender, MouseEventArgs e)
        {
            // Every preview entity is removed and its field nulled before any commit, so nothing
            // from the drag stays in the viewport even if the commit below returns early.
            if (m_dragging)
            {
                m_dragging = false;
                if (vpp.Entities.Contains(m_rotArc))
                    vpp.Entities.Remove(m_rotArc);
                m_rotArc = null;
                if (vpp.Entities.Contains(m_dragLine))
                    vpp.Entities.Remove(m_dragLine);
                m_dragLine = null;
                if (vpp.Entities.Contains(m_rotLineStart))
                    vpp.Entities.Remove(m_rotLineStart);
                m_rotLineStart = null;
                if (vpp.Entities.Contains(m_rotLineEnd))
                    vpp.Entities.Remove(m_rotLineEnd);
                m_rotLineEnd = null;
                var curpt = GetPointOnMinZPlane(e.Location);
                // The early return covers only the three drag tools; label mode continues to its
                // own null checks.
                if ((btnPlanMoveXY.Checked || btnMainRotateZ.Checked || btnRootMoveXY.Checked) && (curpt == null || m_dragStart == null))
                    return;
                if (btnPlanMoveXY.Checked)
                {
                    // The move is the XY difference between release and press, e.g. press (1,2)
                    // and release (4,6) give a move of (3,4); Z is not changed.
                    var MoveXY = new Vector3D(curpt.X - m_dragStart.X, curpt.Y - m_dragStart.Y, 0d);
                    DoTransform(new clsUndoStep(m_currentPipe, m_currentDistM, enmUndoType.PlanMoveXY, MoveXY.X, MoveXY.Y), true);
                }
                else if (btnMainRotateZ.Checked)
                {
                    // This branch handles the current pipe being the main and the position being
                    // exactly at one of its ends. The rotation pivots on m_rotZPoint chosen in
                    // MouseDown. The step receives the start vector, the angle in degrees, whether
                    // this is the far end, and whether Control alone is held.
                    if (m_currentPipe.ID == m_currentMain.ID && (m_currentDistM == 0d | m_currentDistM == m_currentPipe.LengthM))
                    {
                        var originToStart = new Vector2D(m_dragStart.X - m_rotZPoint.X, m_dragStart.Y - m_rotZPoint.Y);
                        var originToEnd = new Vector2D(curpt.X - m_rotZPoint.X, curpt.Y - m_rotZPoint.Y);
                        // The signed angle between the two pivot vectors is converted to degrees;
                        // a quarter turn gives an angle of magnitude 90.
                        double angle = Utility.RadToDeg(Vector2D.SignedAngleBetween(originToStart, originToEnd));
                        DoTransform(new clsUndoStep(m_currentPipe, m_currentDistM, originToStart.X, originToStart.Y, angle, m_currentDistM == m_currentPipe.LengthM, ModifierKeys == Keys.Control), true);
                    }
                    else if (clsW3D.COMInterface != null)
                    {
                        var originToStart = new Vector2D(m_dragStart.X - m_crawler.X, m_dragStart.Y - m_crawler.Y);
                        var originToEnd = new Vector2D(curpt.X - m_crawler.X, curpt.Y - m_crawler.Y);
                        double angle = Utility.RadToDeg(Vector2D.SignedAngleBetween(originToStart, originToEnd));
                        DoTransform(new clsUndoStep(m_currentPipe, m_currentDistM, enmUndoType.AngleChangeZ, angle), true);
                    }
                }
                else if (btnRootMoveXY.Checked)
                {
                    // The root move uses the same release-minus-press XY difference as the plan
                    // move, but as a RootMoveXY step.
                    var MoveXY = new Vector2D(curpt.X - m_dragStart.X, curpt.Y - m_dragStart.Y);
                    DoTransform(new clsUndoStep(m_currentPipe, m_currentDistM, enmUndoType.RootMoveXY, MoveXY.X, MoveXY.Y), true);
                }
                else if (btnEnterLabel.Checked)
                {
                    m_dragging = false;
                    // lblStart is the release point on the plane, where the text goes; lblPlus is
                    // the point on the object under the original press, where the leader starts.
                    // Both must exist.
                    var lblStart = GetPointOnMinZPlane(e.Location);
                    var lblPlus = GetPointOnObject(m_point);
                    if (lblStart != null & lblPlus != null)
                    {
                        // The entity is looked up at the press position, not the release position;
                        // pressing on a line creates no label.
                        var searchEntity = vpp.Entities[vpp.GetEntityUnderMouseCursor(m_point)];
                        if (searchEntity is Line)
                        { // no label required
                            return;
                        }

                        var frmLabel = new frmLabel();
                        clsW3D.translator.Translate(frmLabel);
                        TopMost = false;
                        // The dialog starts with the last used font and colour, and accepted
                        // choices are kept for the next label.
                        frmLabel.LabelFont = m_LabelFont;
                        frmLabel.LabelFontColor = m_LabelFontColor;
                        if (frmLabel.ShowDialog() == DialogResult.OK)
                        {
                            // The leader line runs from the object point to the text position on
                            // the "w3d_Labels" layer, separate from the text label added to
                            // vpp.Labels.
                            var lnLabel = new Line(lblPlus, lblStart);
                            lnLabel.LineWeightMethod = colorMethodType.byLayer;
                            lnLabel.LineWeight = 1f;
                            vpp.Entities.Add(lnLabel, "w3d_Labels");
                            m_LabelFont = frmLabel.LabelFont;
                            m_LabelFontColor = frmLabel.LabelFontColor;
                            var Label = new LeaderAndText(lblStart, frmLabel.LabelText, m_LabelFont, m_LabelFontColor, 0);
                            Label.HorizontalLeader = true;
                            Label.Fill = true;
                            // The text background is white with alpha 170 of 255, so the model
                            // shows faintly through it.
                            Label.FillColor = Color.FromArgb(170, 255, 255, 255);
                            vpp.Labels.Add(Label);
                            var cLabel = new clsLabelText();
                            cLabel.Label = Label;
                            cLabel.Entity = lnLabel;
                            // The label and its leader line are pushed together so both can be
                            // handled as one entry of m_LabelStack.
                            m_LabelStack.Push(cLabel);
                        }

                        TopMost = mnuTopmost.Checked;
                        vpp.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Showing the tool strip moves the viewport down and shrinks it by the strip height, and
        /// moves the navigation buttons down. Hiding reverses each step. Offsets are added on every
        /// event, so the layout stays correct only if Checked alternates between calls.
        /// </summary>
        private void mnuShowStrip_CheckedChanged(object sender, EventArgs e)
        {
            clsVPP add;
            if (mnuShowStrip.Checked)
            {
                ToolStrip1.Visible = true;
                if (vpp is object)
                {
                    add = vpp;
                    // vpp is assigned to add before each change, and the property is changed
                    // through that variable.
                    add.Top += ToolStrip1.Height;
                    add = vpp;
                    add.Height -= ToolStrip1.Height;
                }

                btnIncDist.Top += ToolStrip1.Height;
                btnDecDist.Top += ToolStrip1.Height;
                btnSat.Top += ToolStrip1.Height;
            }
            else
            {
                if (vpp is object)
                {
                    add = vpp;
                    add.Height += ToolStrip1.Height;
                    add = vpp;
                    add.Top -= ToolStrip1.Height;
                }

                btnIncDist.Top -= ToolStrip1.Height;
                btnDecDist.Top -= ToolStrip1.Height;
                btnSat.Top -= ToolStrip1.Height;
                // The strip is hidden after the controls are moved back, just as it is made
                // visible before they move down when shown.
                ToolStrip1.Visible = false;
            }
        }

        /// <summary>
        /// The status bar sits at the bottom, so only the viewport height changes, not its Top. The
        /// view and camera buttons near the bottom edge move up by the bar height when it is shown
        /// and back down when hidden.
        /// </summary>
        private void mnuShowBar_CheckedChanged(object sender, EventArgs e)
        {
            clsVPP add;
            if (mnuShowBar.Checked)
            {
                StatusStrip1.Visible = true;
                if (vpp is object)
                {
                    add = vpp;
                    add.Height -= StatusStrip1.Height;
                }

                btnViewOrthoFront.Top -= StatusStrip1.Height;
                btnViewOrthoTop.Top -= StatusStrip1.Height;
                btnViewOrthoSide.Top -= StatusStrip1.Height;
                btnViewPersp.Top -= StatusStrip1.Height;
                btnRotateUp.Top -= StatusStrip1.Height;
                btnRotateDown.Top -= StatusStrip1.Height;
                btnRotateLeft.Top -= StatusStrip1.Height;
                btnRotateRight.Top -= StatusStrip1.Height;
                btnMoveUp.Top -= StatusStrip1.Height;
                btnMoveDown.Top -= StatusStrip1.Height;
                btnMoveLeft.Top -= StatusStrip1.Height;
                btnMoveRight.Top -= StatusStrip1.Height;
                btnMoveForward.Top -= StatusStrip1.Height;
                btnMoveBack.Top -= StatusStrip1.Height;
                btnReset.Top -= StatusStrip1.Height;
            }
            else
            {
                if (vpp is object)
                {
                    add = vpp;
                    add.Height += StatusStrip1.Height;
                }

                btnViewOrthoFront.Top += StatusStrip1.Height;
                btnViewOrthoTop.Top += StatusStrip1.Height;
                btnViewOrthoSide.Top += StatusStrip1.Height;
                btnViewPersp.Top += StatusStrip1.Height;
                btnRotateUp.Top += StatusStrip1.Height;
                btnRotateDown.Top += StatusStrip1.Height;
                btnRotateLeft.Top += StatusStrip1.Height;
                btnRotateRight.Top += StatusStrip1.Height;
                btnMoveUp.Top += StatusStrip1.Height;
                btnMoveDown.Top += StatusStrip1.Height;
                btnMoveLeft.Top += StatusStrip1.Height;
                btnMoveRight.Top += StatusStrip1.Height;
                btnMoveForward.Top += StatusStrip1.Height;
                btnMoveBack.Top += StatusStrip1.Height;
                btnReset.Top += StatusStrip1.Height;
                StatusStrip1.Visible = false;
            }
        }

        /// <summary>
        /// Shows or hides the view-direction buttons; their positions are not touched.
        /// </summary>
        private void mnuShowViewButtons_CheckedChanged(object sender, EventArgs e)
        {
            btnViewPersp.Visible = mnuShowViewButtons.Checked;
            btnViewOrthoTop.Visible = mnuShowViewButtons.Checked;
            btnViewOrthoSide.Visible = mnuShowViewButtons.Checked;
            btnViewOrthoFront.Visible = mnuShowViewButtons.Checked;
        }

        /// <summary>
        /// The move, rotate and reset buttons share one visibility setting.
        /// </summary>
        private void mnuShowMoveButtons_CheckedChanged(object sender, EventArgs e)
        {
            btnMoveUp.Visible = mnuShowMoveButtons.Checked;
            btnMoveDown.Visible = mnuShowMoveButtons.Checked;
            btnMoveLeft.Visible = mnuShowMoveButtons.Checked;
            btnMoveRight.Visible = mnuShowMoveButtons.Checked;
            btnMoveForward.Visible = mnuShowMoveButtons.Checked;
            btnReset.Visible = mnuShowMoveButtons.Checked;
            btnMoveBack.Visible = mnuShowMoveButtons.Checked;
            btnRotateUp.Visible = mnuShowMoveButtons.Checked;
            btnRotateDown.Visible = mnuShowMoveButtons.Checked;
            btnRotateLeft.Visible = mnuShowMoveButtons.Checked;
            btnRotateRight.Visible = mnuShowMoveButtons.Checked;
        }

        /// <summary>
        /// The same navigation buttons that the tool strip toggle moves are shown or hidden here.
        /// </summary>
        private void mnuShowNavigationButtons_CheckedChanged(object sender, EventArgs e)
        {
            btnIncDist.Visible = mnuShowNavigationButtons.Checked;
            btnDecDist.Visible = mnuShowNavigationButtons.Checked;
            btnSat.Visible = mnuShowNavigationButtons.Checked;
        }

        /// <summary>
        /// The plan height slider is shown or hidden by making its panel visible or invisible.
        /// </summary>
        private void mnuShowPlanSlider_CheckedChanged(object sender, EventArgs e)
        {
            TrackBarPanel.Visible = mnuShowPlanSlider.Checked;
        }

        /// <summary>
        /// Each layer menu item turns a named viewport layer on or off from its checked state, then
        /// redraws.
        /// </summary>
        private void mnuLayerPipes_Click(object sender, EventArgs e)
        {
            if (mnuLayerPipes.Checked)
                vpp.Layers.TurnOn("w3d_Pipe3D");
            else
            {
                vpp.Layers.TurnOff("w3d_Pipe3D");
            }

            vpp.Invalidate();
        }

        private void mnuLayerLines_Click(object sender, EventArgs e)
        {
            if (mnuLayerLines.Checked)
                vpp.Layers.TurnOn("w3d_Lines3D");
            else
            {
                vpp.Layers.TurnOff("w3d_Lines3D");
            }

            vpp.Invalidate();
        }

        /// <summary>
        /// The shadow item controls three layers together: horizontal and vertical 2D lines and 2D
        /// manholes.
        /// </summary>
        private void mnuLayerShadows_Click(object sender, EventArgs e)
        {
            if (mnuLayerShadows.Checked)
            {
                vpp.Layers.TurnOn("w3d_Lines2DH");
                vpp.Layers.TurnOn("w3d_Lines2DV");
                vpp.Layers.TurnOn("w3d_MH2D");
            }
            else
            {
                vpp.Layers.TurnOff("w3d_Lines2DH");
                vpp.Layers.TurnOff("w3d_Lines2DV");
                vpp.Layers.TurnOff("w3d_MH2D");
            }

            vpp.Invalidate();
        }

        private void mnuLayerMH_Click(object sender, EventArgs e)
        {
            if (mnuLayerMH.Checked)
                vpp.Layers.TurnOn("w3d_MH3D");
            else
            {
                vpp.Layers.TurnOff("w3d_MH3D");
            }

            // For the manhole layer, the entity bounding box is recalculated after the visibility
            // change, then the view is redrawn.
            vpp.Entities.UpdateBoundingBox();
            vpp.Invalidate();
        }

        private void mnuLayerCamera_Click(object sender, EventArgs e)
        {
            if (mnuLayerCamera.Checked)
                vpp.Layers.TurnOn("w3d_Camera");
            else
            {
                vpp.Layers.TurnOff("w3d_Camera");
            }

            // The camera layer also recalculates the entity bounding box after its visibility
            // change.
            vpp.Entities.UpdateBoundingBox();
            vpp.Invalidate();
        }

        private void mnuLayerPlan_Click(object sender, EventArgs e)
        {
            if (mnuLayerPlan.Checked)
                vpp.Layers.TurnOn("w3d_Plan");
            else
            {
                vpp.Layers.TurnOff("w3d_Plan");
            }

            vpp.Invalidate();
        }

        /// <summary>
        /// The flow item toggles the "w3d_Arrows" layer.
        /// </summary>
        private void mnuLayerFlow_Click(object sender, EventArgs e)
        {
            if (mnuLayerFlow.Checked)
                vpp.Layers.TurnOn("w3d_Arrows");
            else
            {
                vpp.Layers.TurnOff("w3d_Arrows");
            }

            vpp.Invalidate();
        }
    }
}
