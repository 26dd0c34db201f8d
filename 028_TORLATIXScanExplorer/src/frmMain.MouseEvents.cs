/*
 * Handles mouse, wheel, keyboard and lifecycle events for the main scan view: each mouse event
 * turns window pixels into a scan-space position (m_oMousePosSS) and into orientation-adjusted
 * coordinates (m_oMouseSSDir). MouseDown decides what a click means from the active tool and where
 * it lands, then records that choice in shared state: the cursor shape, the shifting flags with
 * their start values, and the selected graphic and point. MouseMove reads that state to drag a
 * graphic or point, shift the image, or scrub the position, and MouseUp clears it again. Most
 * paths end with SE.SyncForms so the other open views redraw.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ScanEx.Base;
using TORLATIX.ScanEx.Base.VB;

namespace TORLATIX.ScanExplorer
{
    internal partial class frmMain : frmBase
    {
        /// <summary>
        /// Steps the position by m_iAutoSpeedMM on each call, and a value of 0 turns the stepping
        /// off. If the next step would leave the range MinDistMM to MaxDistMM, the sign flips
        /// before stepping. Example: at 995 with speed 10 and a maximum of 1000, the test gives
        /// 1005 &gt; 1000, so the speed becomes -10 and the position moves to 985. The checked
        /// arithmetic throws OverflowException on int overflow instead of wrapping.
        /// </summary>
        public void OnAutoSpeed()
        {
            if (m_iAutoSpeedMM != 0)
            {
                if (checked(m_oInsp.Pos.DistMM + m_iAutoSpeedMM) > m_oInsp.MaxDistMM |
                    checked(m_oInsp.Pos.DistMM + m_iAutoSpeedMM) < m_oInsp.MinDistMM)
                {
                    m_iAutoSpeedMM *= -1;
                }

                checked
                {
                    m_oInsp.PosDistMM = m_oInsp.PosDistMM + m_iAutoSpeedMM;
                }

                SE.SyncForms(this, bImmediateUpdate: true, bUpdateMe: false);
            }
        }

        private void frmMain_MouseDown(object sender, MouseEventArgs e)
        {
            // Takes keyboard focus onto the hidden textbox before any click handling, including
            // when no scan is loaded.
            txtDummyFocus.Focus();
            if (m_oInsp.IsLoaded)
            {
                // Stored before the observation check, so MouseMove's next delta starts from this
                // click even when the click is refused.
                m_oMousePosSS = WndPosToSSPos(e.X, e.Y);
                if (SE.ObservationIsOpen)
                {
                    SE.Msg(this, strCloseObservation.Text);
                    // Returning here skips the SyncForms call at the end of the handler.
                    return;
                }
                else
                {
                    // Rotates the window point into one frame, so the ruler tests below work the
                    // same in all four orientations. Example with a client width of 800 and
                    // ssdAxUF_AxD: a click at (100, 50) gives X = 50 and Y = 800 - 100 = 700. Any
                    // other enum value leaves the coordinates from the previous event.
                    switch (m_oInsp.SSDir)
                    {
                        case enmSSDir.ssdAxD_AxS:
                            {
                                m_oMouseSSDir.X = e.X;
                                m_oMouseSSDir.Y = e.Y;
                                break;
                            }

                        case enmSSDir.ssdAxUF_AxD:
                            {
                                m_oMouseSSDir.X = e.Y;
                                m_oMouseSSDir.Y = this.ClientRectangle.Width - e.X;
                                break;
                            }

                        case enmSSDir.ssdAxUF_AxS:
                            {
                                m_oMouseSSDir.X = this.ClientRectangle.Height - e.Y;
                                m_oMouseSSDir.Y = e.X;
                                break;
                            }

                        case enmSSDir.ssdAxS_AxUF:
                            {
                                m_oMouseSSDir.X = this.ClientRectangle.Width - e.X;
                                m_oMouseSSDir.Y = this.ClientRectangle.Height - e.Y;
                                break;
                            }
                    }

                    if (e.Button == MouseButtons.Left)
                    {
                        // Any left click stops the stepping done by OnAutoSpeed.
                        m_iAutoSpeedMM = 0;
                        if (m_eTool == enmGraphicTool.gtSelect)
                        {
                            if (m_oInsp.SelectedGraphic != null)
                            {
                                // Graphics can only be edited when the starter is not asReM and
                                // this form is SE.FrmM1.
                                if (SE.AppStarter != enmAppStarter.asReM & this.MyMain == SE.FrmM1)
                                {
                                    // SelectedPoint is copied to a local because it is passed by
                                    // ref; PointIsHitInSS may change the index, and the result is
                                    // written back.
                                    int selectedPoint = m_oInsp.SelectedPoint;
                                    bool pointIsHit = m_oInsp.SelectedGraphic.PointIsHitInSS(m_oMouseSSDir.X, m_oMouseSSDir.Y, ref selectedPoint);
                                    m_oInsp.SelectedPoint = selectedPoint;
                                    // The cursor shape is the drag mode for MouseMove: Hand drags
                                    // one point, SizeAll moves the whole graphic. If neither is
                                    // hit, the cursor stays as it was.
                                    if (pointIsHit)
                                    {
                                        this.Cursor = Cursors.Hand;
                                    }
                                    else if (m_oInsp.SelectedGraphic.IsHitInSS(m_oMousePosSS))
                                    {
                                        this.Cursor = Cursors.SizeAll;
                                    }
                                }
                            }
                            else if (m_oMouseSSDir.X < m_iRulerH)
                            {
                                // A double-click here also resets the unfold shift, and the reset
                                // button is disabled because nothing is left to reset.
                                if (e.Clicks == 2)
                                {
                                    VSBarMM.Value = 0;
                                    m_oInsp.UnfoldShiftMM = 0;
                                    UltraToolbarsManager1.Tools[RESET_CLOCK_SHIFT_SCROLL_KEY_BTN].SharedProps.Enabled = false;
                                }

                                m_oInsp.PosUnfoldMM = m_oMousePosSS.UnfoldMM;
                                this.Cursor = Cursors.Arrow;
                                SaveEnabled = true;
                            }
                            else if (m_oMouseSSDir.Y > m_oRc.Y + m_iRulerH)
                            {
                                if (m_oMouseSSDir.X > m_oRc.X + m_iRulerH)
                                {
                                    if (m_oInsp.ScanApp == enmScanApp.saPanorama)
                                    {
                                        // The panorama viewer takes whole degrees, so the angle is
                                        // rounded; the checked cast throws if it is out of int
                                        // range.
                                        m_oFrmPanoramo.SetPanoViewerPhi(checked((int)Math.Round(m_oMousePosSS.GetDegrees())));
                                    }

                                    m_oInsp.Pos = m_oMousePosSS;
                                    this.Cursor = Cursors.Arrow;
                                }
                                else if (SE.AppStarter != enmAppStarter.asReM &
                                         (m_oInsp.SSDir == enmSSDir.ssdAxUF_AxD | m_oInsp.SSDir == enmSSDir.ssdAxUF_AxS))
                                {
                                    SaveEnabled = true;
                                    // Starts a clock-shift drag, but only for the two unfold-first
                                    // orientations. MouseMove applies deltas measured from
                                    // m_iShiftingStartClockMM.
                                    m_bShiftingOffsetClockMM = true;
                                    m_iShiftingStartClockMM = m_oMousePosSS.UnfoldMM;
                                    this.Cursor = Cursors.VSplit;
                                }
                            }
                            else
                            {
                                // The remaining band starts a distance-shift drag. The split
                                // cursor follows the orientation: VSplit where distance runs
                                // horizontally (the same orientations that scroll with HSBarMM in
                                // MouseWheel), and HSplit where it runs vertically.
                                if (SE.AppStarter != enmAppStarter.asReM)
                                {
                                    SaveEnabled = true;
                                    m_bShiftingOffsetDistMM = true;
                                    m_iShiftingStartDistMM = m_oMousePosSS.DistMM;
                                    if (m_oInsp.SSDir == enmSSDir.ssdAxD_AxS | m_oInsp.SSDir == enmSSDir.ssdAxS_AxUF)
                                    {
                                        this.Cursor = Cursors.VSplit;
                                    }
                                    else if (m_oInsp.SSDir == enmSSDir.ssdAxUF_AxD | m_oInsp.SSDir == enmSSDir.ssdAxUF_AxS)
                                    {
                                        this.Cursor = Cursors.HSplit;
                                    }
                                }
                            }
                        }
                        else if (m_eTool == enmGraphicTool.gtMeasureDist)
                        {
                            // A Cross cursor marks a measurement in progress, so a second press
                            // while measuring does not move the start point. MouseUp restores
                            // Arrow.
                            if (this.Cursor == Cursors.Arrow)
                            {
                                this.Cursor = Cursors.Cross;
                                m_oMeasureStartPosSS = m_oMousePosSS;
                            }
                        }
                        else if (m_eTool != enmGraphicTool.gtSelect)
                        {
                            // SelectedPoint -1 means no graphic is being drawn, so this press
                            // starts a new one, adds it to the list and selects its last point as
                            // the one that follows the mouse.
                            if (m_oInsp.SelectedPoint == -1)
                            {
                                if (m_oInsp.SelectedGraphic != null)
                                {
                                    m_oInsp.SelectedGraphic = null;
                                }

                                m_oInsp.SelectedGraphic = new clsGraphic(m_oInsp, m_eTool, SE.PenGraphics, m_oMousePosSS, m_dMMScrPX, m_enmDrawingMode, "Standard", SE.FrameSize);
                                m_oInsp.GraphicList.Add(m_oInsp.SelectedGraphic);
                                m_oInsp.SelectedPoint = (int)(m_oInsp.SelectedGraphic.P.Length - 1);
                                // The press point is remembered so that a later press at the same
                                // spot adds no duplicate vertex.
                                m_oMousePoint.X = m_oMouseSSDir.X;
                                m_oMousePoint.Y = m_oMouseSSDir.Y;
                                // A simple rectangle is complete after one press: its corners are
                                // set, the views sync, and it is finished at once.
                                if (m_eTool == enmGraphicTool.gtSimpleRect)
                                {
                                    m_oInsp.SelectedGraphic.SetCorners();
                                    SE.SyncForms(this, bImmediateUpdate: true, bUpdateMe: true);
                                    FinishGraphic(this);
                                }
                            }
                            else if (m_eTool == enmGraphicTool.gtLine | m_eTool == enmGraphicTool.gtPolyLine)
                            {
                                // In dmDistClock mode the vertex keeps the current position's
                                // distance, so only the clock coordinate comes from the mouse.
                                if (m_enmDrawingMode == enmDrawingMode.dmDistClock)
                                {
                                    m_oMousePosSS.DistMM = m_oInsp.Pos.DistMM;
                                }

                                // A press at the same adjusted coordinates as the last vertex,
                                // such as the second press of a double-click without moving, adds
                                // no point.
                                if (!(m_oMousePoint.X == m_oMouseSSDir.X & m_oMousePoint.Y == m_oMouseSSDir.Y))
                                {
                                    m_oInsp.SelectedGraphic.PointAppend(m_oMousePosSS);
                                    m_oInsp.SelectedPoint = (int)(m_oInsp.SelectedGraphic.P.Length - 1L);
                                    m_oMousePoint.X = m_oMouseSSDir.X;
                                    m_oMousePoint.Y = m_oMouseSSDir.Y;
                                }
                            }
                            else if (m_eTool == enmGraphicTool.gtSimpleEllipse | m_eTool == enmGraphicTool.gtRect |
                                     m_eTool == enmGraphicTool.gtSimpleParallelogram | m_eTool == enmGraphicTool.gtSimpleArc | m_eTool == enmGraphicTool.gtEllipse)
                            {
                                // For these shapes, a second press while the shape is being drawn
                                // finishes it.
                                FinishGraphic(this);
                            }
                        }
                    }
                    else if (e.Button == MouseButtons.Right && !m_zoomBtn.Checked)
                    {
                        var mousePositionSS = WndPosToSSPos(e.X, e.Y);
                        bool contextMenuHandled = false;
                        if (!m_bGraphicsAreHidden)
                        {
                            // While drawing or measuring, the context menu opens only if a graphic
                            // is selected.
                            if (this.Cursor == Cursors.Cross)
                            {
                                if (m_oInsp.SelectedGraphic != null)
                                {
                                    ContextMenu1.Show(this, new Point(e.X, e.Y));
                                    contextMenuHandled = true;
                                }
                            }
                            else if (m_oInsp.SelectedGraphic == null)
                            {
                                // With nothing selected, the first graphic whose body is hit
                                // becomes selected and no menu opens. The break stops the scan at
                                // that graphic. Each graphic checked also updates SelectedPoint
                                // through PointIsHitInSS.
                                foreach (clsGraphic graphic in m_oInsp.GraphicList)
                                {
                                    bool isHit = graphic.IsHitInSS(mousePositionSS);
                                    bool isSelected = graphic == m_oInsp.SelectedGraphic;
                                    int selectedPoint = m_oInsp.SelectedPoint;
                                    bool pointIsHit = graphic.PointIsHitInSS(m_oMouseSSDir.X, m_oMouseSSDir.Y, ref selectedPoint);
                                    m_oInsp.SelectedPoint = selectedPoint;
                                    if (isHit | isSelected & pointIsHit)
                                    {
                                        if (graphic == m_oInsp.SelectedGraphic)
                                        {
                                            ContextMenu1.Show(this, new Point(e.X, e.Y));
                                        }
                                        else
                                        {
                                            m_oInsp.SelectedGraphic = graphic;
                                            if (m_oInsp.ScanApp == enmScanApp.saPanorama)
                                            {
                                                m_oFrmPanoramo.SetPanoViewerPhi(checked((int)Math.Round(m_oInsp.SelectedGraphic.Position.GetDegrees())));
                                            }
                                        }

                                        contextMenuHandled = true;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // With a graphic selected, the menu opens only when its body or
                                // one of its points is hit.
                                bool isHit = m_oInsp.SelectedGraphic.IsHitInSS(mousePositionSS);
                                int selectedPoint = m_oInsp.SelectedPoint;
                                bool pointIsHit = m_oInsp.SelectedGraphic.PointIsHitInSS(m_oMouseSSDir.X, m_oMouseSSDir.Y, ref selectedPoint);
                                m_oInsp.SelectedPoint = selectedPoint;
                                if (isHit | pointIsHit)
                                {
                                    ContextMenu1.Show(this, new Point(e.X, e.Y));
                                    contextMenuHandled = true;
                                }
                            }
                        }

                        // When nothing was hit: with no selection the general menu opens, and with
                        // a selection the right click only clears it.
                        if (!contextMenuHandled)
                        {
                            if (m_oInsp.SelectedGraphic == null)
                            {
                                ContextMenu1.Show(this, new Point(e.X, e.Y));
                            }
                            else
                            {
                                m_oInsp.SelectedGraphic = null;
                            }
                        }
                    }
                }

                // Runs for every press that gets past the observation check, including
                // middle-button and zoom-mode presses.
                SE.SyncForms(this, bImmediateUpdate: true, bUpdateMe: true);
            }
        }
        private void frmMain_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_oInsp.IsLoaded)
            {
                // m_oMousePosSS still holds the previous position until the end of this handler,
                // so the drag branches move by the difference between the two positions.
                sSSPos oMousePosSSNew = WndPosToSSPos(e.X, e.Y);
                enmSSDir eSSDir = m_oInsp.SSDir;
                // Same rotation as in MouseDown, so a press and the moves that follow it use one
                // frame.
                switch (eSSDir)
                {
                    case enmSSDir.ssdAxD_AxS:
                        {
                            m_oMouseSSDir.X = e.X;
                            m_oMouseSSDir.Y = e.Y;
                            break;
                        }

                    case enmSSDir.ssdAxUF_AxD:
                        {
                            m_oMouseSSDir.X = e.Y;
                            m_oMouseSSDir.Y = this.ClientRectangle.Width - e.X;
                            break;
                        }

                    case enmSSDir.ssdAxUF_AxS:
                        {
                            m_oMouseSSDir.X = this.ClientRectangle.Height - e.Y;
                            m_oMouseSSDir.Y = e.X;
                            break;
                        }

                    case enmSSDir.ssdAxS_AxUF:
                        {
                            m_oMouseSSDir.X = this.ClientRectangle.Width - e.X;
                            m_oMouseSSDir.Y = this.ClientRectangle.Height - e.Y;
                            break;
                        }
                }

                // In zoom mode the raw window point and its MM position feed the magnifier, which
                // is redrawn through Invalidate; all drag handling is skipped.
                if (m_zoomBtn.Checked)
                {
                    m_oMousePoint.X = e.X;
                    m_oMousePoint.Y = e.Y;
                    m_oZoomPointMM = WndPosToMMPos(e.X, e.Y);
                    this.Invalidate();
                }
                else if (this.Cursor == Cursors.SizeAll)
                {
                    if (SE.AppStarter != enmAppStarter.asReM & this.MyMain == SE.FrmM1)
                    {
                        {
                            SaveEnabled = true;
                            // Moves the whole graphic by the offset from the last position. The
                            // moved flag tells MouseUp to send the CHANGED message.
                            m_oInsp.SelectedGraphic.MoveInSS(oMousePosSSNew, m_oMousePosSS);
                            if (m_oInsp.ScanApp == enmScanApp.saPanorama)
                            {
                                m_oMain.FrmPanoramo.SetPanoViewerPhi(checked((int)Math.Round(m_oInsp.SelectedGraphic.Position.GetDegrees())));
                            }

                            m_bGraphicHasMoved = true;
                            SE.SyncForms(this, bImmediateUpdate: true, bUpdateMe: true);
                        }
                    }
                }
                else if (this.Cursor == Cursors.Hand)
                {
                    if (SE.AppStarter != enmAppStarter.asReM & this.MyMain == SE.FrmM1)
                    {
                        if (m_oInsp.SelectedPoint >= 0)
                        {
                            SaveEnabled = true;
                            // A simple rectangle is moved as a whole, even when one of its points
                            // is grabbed.
                            if (m_oInsp.SelectedGraphic.Type == enmGraphicTool.gtSimpleRect)
                            {
                                m_oInsp.SelectedGraphic.MoveInSS(oMousePosSSNew, m_oMousePosSS);
                            }
                            else
                            {
                                m_oInsp.SelectedGraphic.PointMoveInSS(oMousePosSSNew, m_oMousePosSS, m_oInsp.SelectedPoint);
                            }

                            // Only point indices of 6 and above set the moved flag, so dragging a
                            // lower-index point sends no CHANGED message on release.
                            if (m_oInsp.SelectedPoint >= 6)
                            {
                                m_bGraphicHasMoved = true;
                            }

                            SE.SyncForms(this, bImmediateUpdate: true, bUpdateMe: true);
                        }
                    }
                }
                else if (this.Cursor == Cursors.Cross)
                {
                    // During drawing the selected vertex follows the mouse. The sync still runs
                    // when no point is selected, so an active measurement redraws too.
                    if (m_oInsp.SelectedPoint >= 0)
                    {
                        m_oInsp.SelectedGraphic.PointMoveInSS(oMousePosSSNew, m_oMousePosSS, m_oInsp.SelectedPoint);
                    }

                    SE.SyncForms(this, bImmediateUpdate: true, bUpdateMe: true);
                }
                else if (m_bShiftingOffsetDistMM)
                {
                    if (SE.AppStarter != enmAppStarter.asReM)
                    {
                        // The shift is added in steps, and the start value is reset after each
                        // step. Example: start 100, mouse at 112 adds 12 and the start becomes
                        // 112; a move to 115 then adds only 3.
                        int iDeltaMM = checked(oMousePosSSNew.DistMM - m_iShiftingStartDistMM);
                        {
                            m_oInsp.IncrementDistanceShift(iDeltaMM);
                            UltraToolbarsManager1.Tools[RESET_DISTANCE_SCALE_SHIFT_KEY_BTN].SharedProps.Enabled = true;
                            m_iShiftingStartDistMM = oMousePosSSNew.DistMM;
                            SE.SyncForms(this, bImmediateUpdate: true, bUpdateMe: true);
                        }
                    }
                }
                // SHIFTING - OFFSET CLOCK --------------------------------------------
                else if (m_bShiftingOffsetClockMM)
                {
                    if (SE.AppStarter != enmAppStarter.asReM &
                        (eSSDir == enmSSDir.ssdAxUF_AxD | eSSDir == enmSSDir.ssdAxUF_AxS))
                    {
                        // The clock shift gets the negated delta: moving the unfold position by +5
                        // mm calls IncrementClockShift(-5). The same step-and-reset pattern as the
                        // distance shift applies.
                        int iDeltaMM = checked(oMousePosSSNew.UnfoldMM - m_iShiftingStartClockMM);
                        {
                            m_oInsp.IncrementClockShift(checked(0 - iDeltaMM));
                            UltraToolbarsManager1.Tools[RESET_CLOCK_SCALE_SHIFT_KEY_BTN].SharedProps.Enabled = true;
                            m_iShiftingStartClockMM = oMousePosSSNew.UnfoldMM;
                            SE.SyncForms(this, bImmediateUpdate: true, bUpdateMe: true);
                        }
                    }
                }
                else if (e.Button == MouseButtons.Left)
                {
                    // A plain left drag with no other mode scrubs the unfold position and turns
                    // the panorama with it.
                    if (m_oInsp.ScanApp == enmScanApp.saPanorama)
                    {
                        m_oFrmPanoramo.SetPanoViewerPhi(checked((int)Math.Round(oMousePosSSNew.GetDegrees())));
                    }

                    if (this.Cursor != Cursors.Arrow)
                    {
                        this.Cursor = Cursors.Arrow;
                    }

                    // Syncing only on a real change avoids redrawing every view on moves that stay
                    // within the same millimetre.
                    if (m_oInsp.PosUnfoldMM != oMousePosSSNew.UnfoldMM)
                    {
                        m_oInsp.PosUnfoldMM = oMousePosSSNew.UnfoldMM;
                        SE.SyncForms(this, bImmediateUpdate: true, bUpdateMe: true);
                    }
                }

                // Becomes the base for the next move's delta.
                m_oMousePosSS = oMousePosSSNew;
            }
        }
        private void frmMain_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_oInsp.IsLoaded && e.Button == MouseButtons.Left)
            {
                // Ends a graphic drag. The list is re-sorted because the graphic's position
                // changed. The CHANGED message is sent only when the graphic is flagged
                // IsInValvaRia and has actually moved.
                if (this.Cursor == Cursors.SizeAll | this.Cursor == Cursors.Hand)
                {
                    this.Cursor = Cursors.Arrow;
                    m_oInsp.GraphicList.Sort(new cGraphicComparer());
                    if (m_oInsp.SelectedGraphic.IsInValvaRia & m_bGraphicHasMoved)
                    {
                        SendMsgToValvaRia("CHANGED", m_oInsp.SelectedGraphic.ValvaRiaString());
                        m_bGraphicHasMoved = false;
                    }
                }
                else if (m_eTool == enmGraphicTool.gtSelect)
                {
                    // Only one shift flag is cleared per release, and the distance shift is
                    // checked first.
                    if (m_bShiftingOffsetDistMM)
                    {
                        // Disable shifting the image
                        m_bShiftingOffsetDistMM = false;
                        this.Cursor = Cursors.Arrow;
                        SE.SyncForms(this, bImmediateUpdate: true, bUpdateMe: true);
                    }
                    else if (m_bShiftingOffsetClockMM)
                    {
                        m_bShiftingOffsetClockMM = false;
                        this.Cursor = Cursors.Arrow;
                        SE.SyncForms(this, bImmediateUpdate: true, bUpdateMe: true);
                    }
                }
                else if (m_eTool == enmGraphicTool.gtMeasureDist && this.Cursor == Cursors.Cross)
                {
                    this.Cursor = Cursors.Arrow;
                    SE.SyncForms(this, bImmediateUpdate: true, bUpdateMe: true);
                }
            }
        }
        private void frmMain_MouseWheel(object sender, MouseEventArgs e)
        {
            // The wheel delta is negated and scaled by the direction preference. Example: a delta
            // of 120 with iMouseWheelDir 1 gives -120, and with -1 gives 120.
            m_iScrollDelta = checked((0 - e.Delta) * SE.Prefs.iMouseWheelDir);
            // The scrollbar that carries distance in this orientation is first set to the current
            // position, so HandleScroll starts from where the view is. No IsLoaded check is made
            // here.
            switch (m_oInsp.SSDir)
            {
                case enmSSDir.ssdAxD_AxS:
                case enmSSDir.ssdAxS_AxUF:
                    {
                        if (HSBarMM.Value != m_oInsp.Pos.DistMM)
                        {
                            HSBarMM_Value = m_oInsp.Pos.DistMM;
                        }

                        break;
                    }

                case enmSSDir.ssdAxUF_AxD:
                case enmSSDir.ssdAxUF_AxS:
                    {
                        if (VSBarMM.Value != m_oInsp.Pos.DistMM)
                        {
                            VSBarMM_Value = m_oInsp.Pos.DistMM;
                        }

                        break;
                    }
            }

            HandleScroll();
        }
        private void frmMain_DoubleClick(object sender, EventArgs e)
        {
            if (m_oInsp.IsLoaded)
            {
                if (m_eTool != enmGraphicTool.gtMeasureDist)
                {
                    // With the select tool, a double-click on the selected graphic opens its
                    // property dialog.
                    if (m_eTool == enmGraphicTool.gtSelect)
                    {
                        if (m_oInsp.SelectedGraphic != null)
                        {
                            ActionShowPropDlg(this);
                        }
                    }
                    else if (SE.ObservationIsOpen)
                    {
                        SE.Msg(this, strCloseObservation.Text);
                        return;
                    }
                    else if (m_oInsp.SelectedGraphic != null)
                    {
                        // A double-click ends a line by removing the last vertex, but only when
                        // the length exceeds iP1 + 2, so that at least iP1 + 2 points remain.
                        // Otherwise the line stays open.
                        if (m_eTool == enmGraphicTool.gtLine)
                        {
                            if (m_oInsp.SelectedGraphic.P.Length > clsGraphic.iP1 + 2)
                            {
                                m_oInsp.SelectedGraphic.PointRemove((int)(m_oInsp.SelectedGraphic.P.Length - 1L));
                                FinishGraphic(this);
                            }
                        }
                        else if (m_eTool == enmGraphicTool.gtPolyLine)
                        {
                            // A polyline needs one more point: its length must exceed iP1 + 3
                            // before the last vertex is removed and the shape is finished.
                            if (m_oInsp.SelectedGraphic.P.Length > clsGraphic.iP1 + 3)
                            {
                                m_oInsp.SelectedGraphic.PointRemove((int)(m_oInsp.SelectedGraphic.P.Length - 1L));
                                FinishGraphic(this);
                            }
                        }
                        else
                        {
                            // Other drawing tools finish on a double-click with no change to their
                            // points.
                            FinishGraphic(this);
                        }
                    }
                }
              

                        // Runs for every loaded double-click that does not return early, including
                        // with the measure tool.
                        this.Invalidate();
                        txtDummyFocus.Focus();
            
            }
        }
        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            // All key handling is delegated to HandleKeyDown.
            HandleKeyDown(sender, e);
        }
        private void frmMain_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every key character is marked handled, so none is passed on for default processing.
            e.Handled = true;
        }
        private void frmMain_Load(object sender, EventArgs e)
        {
            // The title gets the current culture name, for example " (en-US)". Deactivate replaces
            // the whole title with SE.AppTitle.
            this.Text = this.Text + " (" + CultureInfo.CurrentCulture.ToString() + ")";
            // Translation runs only when a window layout is present.
            if ((CurrentWndLayout() != null))
            {
                SE.Translator.Translate(this);
            }

            this.Activate();
            SendMsgToValvaRia("OPENED", string.Empty);
            // Restores screen and location settings from a file under the documents root once the
            // form has announced itself with OPENED.
            clsScreenSettingsHelper.RestoreScreenSettings(this, VXRootPathsProvider.DocumentsRootPath + @"\\ScanExplorer\\screenSetting.xml", clsScreenSettingsHelper.ScreenRestoreOptions.ScreenAndLocation, null);
        }
        private void frmMain_Activated(object sender, EventArgs e)
        {
            txtDummyFocus.Focus();
        }
        private void frmMain_Deactivate(object sender, EventArgs e)
        {
            Text = SE.AppTitle;
        }

        private void frmMain_UpdateRadiusPalette(ColorPalette newPal)
        {
            // The cached images were drawn with the old palette, so the cache is cleared, and an
            // open 3D view reloads its textures to match.
            m_oInsp.SetPaletteForRadiusScan(newPal);
            m_oImgCache.Clear();
            if (Frm3DView.IsOpen)
            {
                Frm3DView.ReloadTextures();
            }
            // Unlike the mouse handlers, this sync passes bImmediateUpdate false.
            SE.SyncForms(this, bImmediateUpdate: false, bUpdateMe: true);
        }
        /// <summary>
        /// Returns true for a null key, false for a key the dock manager does not know, and
        /// otherwise the pane's IsVisible.
        /// </summary>
        private bool IsPanelVisible(string panelKey)
        {
            bool result;
            if (panelKey is null)
            {
                result = true;
            }
            else if (UltraDockManager1.ControlPanes.Exists(panelKey) == false)
            {
                result = false;
            }
            else
            {
                result = UltraDockManager1.ControlPanes[panelKey].IsVisible;
            }

            return result;
        }
    }
}
