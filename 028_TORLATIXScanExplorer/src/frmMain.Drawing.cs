/*
 * Paints the main side-scan viewport of the loaded inspection onto a Graphics. DrawMain first lays
 * out the viewport rectangle m_oRc and both scroll bars for the scan direction. For Right, Bottom
 * and Top it rotates the drawing frame, so the later code always draws distance along X and clock
 * along Y. It then stores the pixel scales and the visible distance range in form fields and draws
 * the cached side-view strips, overlay graphics, distance and clock rulers, optional inclination
 * and depth graphs, the position marker and the zoom lens. Finally it restores the frame and
 * updates title, status bar and scroll value; exceptions are only logged.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ScanEx.Base.VB;
using TORLATIX.Tech.Multimedia.ScanExplorer;
using TORLATIX.Tech;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinStatusBar;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace TORLATIX.ScanExplorer
{
    internal partial class frmMain : frmBase
    {
        /// <summary>
        /// The steps run in a fixed order because later sections read fields computed by earlier
        /// ones: m_oRc, m_iDstH, m_dMMScrPX, m_dSrcDstA, m_iMinXMM/m_iMaxXMM and m_iCenterXPX are
        /// rewritten on every call. g is passed by ref but is never reassigned here; only its
        /// transform and rendering modes change.
        /// </summary>
        private void DrawMain(ref Graphics g)
        {
            // Every step sits inside this try, so a failure anywhere in layout or drawing is
            // logged in the catch below and never reaches the caller; whatever was drawn up to
            // that point stays on screen.
            try
            {
                // With no inspection loaded nothing is drawn and the title, status bar and scroll
                // values are left as they were.
                if (m_oInsp.IsLoaded)
                {
                    string strText;
                    RectangleF oRcf = default(RectangleF);
                    // brush1 (tick colour) writes normal ruler and graph labels, brush2 (blue)
                    // writes the labels of the inverted distance ruler, and oBGBrush (form
                    // background) blanks ruler and graph bands. All three are disposed after
                    // EndContainer.
                    SolidBrush brush1 = new SolidBrush(SE.Prefs.oPenTicks.Color);
                    SolidBrush brush2 = new SolidBrush(Color.Blue);
                    SolidBrush oBGBrush = new SolidBrush(BackColor);
                    int x;
                    int iy;
                    // iNH is the height reserved at the top for the ribbon; 48 is only the
                    // fallback used when the analysis tab has no UI element yet.
                    int iNH = 48;
                    int iXMin;
                    Size momOldSize;
                    GraphicsContainer oGCB;
                    enmSSDir eDir;
                    int shiftClock;
                    int iEndX;
                    int iStartX;
                    int iXMinDone;
                    Rectangle oDstRc;
                    Rectangle oSrcRc;
                    Image obj;
                    int iW;
                    int iYMin;
                    int iH1;
                    int iSH1;
                    int iH2;
                    clsGraphic oGRC;
                    int p;
                    Point[] momX;
                    sSSPos[] oPos;
                    int i;
                    int iPXPer10mm;
                    int i10mmMin;
                    int i10mmMax;
                    int i10mmMinBE;
                    int iLinienXBasis;
                    int iLinienX;
                    double dblMitte;
                    int iZ11;
                    int iZ12;
                    double dblPXPerInch;
                    int i12inchMin;
                    int iFoot;
                    int i12inchMinBE;
                    int iFootBE;
                    double dblY;
                    float fltClockPos;
                    int iClockH;
                    int iClockMin;
                    double dblClockHaelfte;
                    double dblClockMinutenDelta;
                    double dblClockViertelStdDelta;
                    int iClockDiff;
                    int iH;
                    int iMinIndInslMain;
                    int iMaxIndInslMain;
                    Rectangle oRc;
                    Rectangle oRc2;
                    int iInclLblH;
                    int iInclGraphHdoppelt;
                    int iInclY;
                    double dblY2;
                    double dblInclSteps;
                    double dblDstSrcA;
                    double dbl;
                    double dbl3;
                    PointF[] oPtIncl2MainArr2;
                    PointF oPtLbl;
                    float dblLastX2Main;
                    int loopTo3;
                    int loopTo4;
                    int loopTo5;
                    int loopTo6;
                    int loopTo7;
                    float sngDepthMin;
                    float sngDepthMax;
                    float sngDepthSteps;
                    float sngDepth;
                    int iPosClock;
                    int iArcR1;
                    int iArcR;
                    int iTotLen;
                    int iWidth;
                    RectangleF oDstRcf;
                    RectangleF oDstRcfY;
                    Rectangle oImgSrcRc;
                    int iRectXmin;
                    int iRectXmax;
                    PointF posMeasureStart = default(PointF);
                    float length_sngMeasure2D;
                    Pen oPen;
                    Color oColor;
                    SolidBrush brush3;
                    string strA;
                    double dblMessungA;
                    float xPos;
                    float yPos;
                    AppearanceBase oAppearance;
                    object oNewImage;

                    // Once the ribbon tab is realised, its hosting control's height replaces the
                    // fallback, so the layout follows the actual ribbon size.
                    if (UltraToolbarsManager1.Ribbon.Tabs[ANALYSE_TAB_KEY].UIElement != null)
                    {
                        momOldSize = UltraToolbarsManager1.Ribbon.Tabs[ANALYSE_TAB_KEY].UIElement.Control.Size;
                        iNH = momOldSize.Height;
                    }

                    // The preference applies to every scaled DrawImage below, both the side-view
                    // strips and the zoom lens.
                    if (SE.Prefs.bDoBilinearInterpol)
                        g.InterpolationMode = InterpolationMode.Bilinear;
                    else
                        g.InterpolationMode = InterpolationMode.NearestNeighbor;
                    // AdjustPanelSize and ActualizePanelTitle run on every paint, ahead of the
                    // layout arithmetic in the switch.
                    AdjustPanelSize();
                    // Everything drawn between here and EndContainer uses the transform set in the
                    // switch; ending the container removes the rotation again before the brushes
                    // are disposed.
                    oGCB = g.BeginContainer();
                    ActualizePanelTitle();
                    // Left is the untransformed layout. Right rotates by 180°, Bottom by 90° and
                    // Top by -90°, so m_oRc is always expressed in a frame where distance runs
                    // along X and the clock along Y, whatever the screen orientation.
                    eDir = m_oInsp.SSDir;
                    switch (eDir)
                    {
                        case enmSSDir.Left:
                            // Left: the viewport starts right of the left panes and below the
                            // ribbon and top panes; its height drops the ribbon, status bar,
                            // horizontal bar, panel heights and both margins.
                            m_oRc.X = m_leftPanesWidth + m_shiftLeft;
                            m_oRc.Y = iNH + m_topPanesHeight + m_shiftTop;
                            m_oRc.Height = ClientRectangle.Height - iNH - StatusBar.Height - HSBarMM.Height -
                                           m_totPanelheight - m_shiftBottom - m_shiftTop;
                            m_oRc.Width = ClientRectangle.Width - VSBarMM.Width - m_totPanelWidth - m_shiftLeft -
                                          m_shiftRight;

                            // Scroll bars are child controls and ignore the Graphics transform, so
                            // they are placed in plain client coordinates; the vertical bar starts
                            // one pixel below the ruler band.
                            VSBarMM.Top = iNH + m_iRulerH + m_topPanesHeight + m_shiftTop + 1;
                            VSBarMM.Left = m_leftPanesWidth + m_oRc.Width + m_shiftLeft;
                            VSBarMM.Height = m_oRc.Height - m_iRulerH;

                            HSBarMM.Top = m_oRc.Bottom;
                            HSBarMM.Left = m_oRc.X + m_iRulerH + 1;
                            HSBarMM.Width = m_oRc.Width - m_iRulerH;

                            // Both bars are hidden together when the viewport is no larger than a
                            // bar; the | operator evaluates both comparisons.
                            if ((m_oRc.Height <= HSBarMM.Height) | (m_oRc.Width <= VSBarMM.Width))
                            {
                                HSBarMM.Visible = false;
                                VSBarMM.Visible = false;
                            }
                            else
                            {
                                HSBarMM.Visible = true;
                                VSBarMM.Visible = true;
                            }

                            // Left: the vertical bar carries the clock shift and the horizontal
                            // bar the distance shift, both in millimetres.
                            m_shiftClockMM = VSBarMM.Value;
                            m_shiftDistMM = HSBarMM.Value;
                            break;
                        case enmSSDir.Right:
                            // The rotation is applied after the translation, so a frame point (x,
                            // y) lands on screen at (Width − x, Height − y).
                            g.RotateTransform((float) 180d);
                            g.TranslateTransform((float) (0 - ClientRectangle.Width), 0 - ClientRectangle.Height);
                            // Because of that mirror, X is measured from the right panes and Y
                            // from the status bar at the bottom.
                            m_oRc.X = m_rightPanesWidth + m_shiftRight;
                            m_oRc.Y = StatusBar.Height + m_bottomPanesHeight + m_shiftBottom;
                            m_oRc.Height = ClientRectangle.Height - iNH - StatusBar.Height - HSBarMM.Height -
                                           m_totPanelheight - m_shiftTop - m_shiftBottom;
                            m_oRc.Width = ClientRectangle.Width - VSBarMM.Width - m_totPanelWidth - m_shiftRight -
                                          m_shiftLeft;

                            VSBarMM.Top = iNH + HSBarMM.Height + m_topPanesHeight + m_shiftTop;
                            VSBarMM.Left = m_leftPanesWidth + m_shiftLeft;
                            VSBarMM.Height = m_oRc.Height - m_iRulerH - 1;

                            HSBarMM.Top = iNH + m_topPanesHeight + m_shiftTop;
                            HSBarMM.Left = m_leftPanesWidth + m_shiftLeft + m_iRulerH - 3;
                            HSBarMM.Width = m_oRc.Width - m_iRulerH - 1;

                            if ((m_oRc.Height <= HSBarMM.Height) | (m_oRc.Width <= VSBarMM.Width))
                            {
                                HSBarMM.Visible = false;
                                VSBarMM.Visible = false;
                            }
                            else
                            {
                                HSBarMM.Visible = true;
                                VSBarMM.Visible = true;
                            }

                            // The clock shift is negated because the 180° rotation also flips the
                            // clock axis; the same bar value therefore moves the clock the
                            // opposite way compared with Left.
                            m_shiftClockMM = 0 - VSBarMM.Value;
                            m_shiftDistMM = HSBarMM.Value;
                            break;
                        case enmSSDir.Bottom:
                            // Here a frame point (x, y) lands on screen at (Width − y, x): frame X
                            // runs downward and frame Y runs leftward from the right edge.
                            g.RotateTransform(90f);
                            g.TranslateTransform(0f, (float) (0 - ClientRectangle.Width));
                            // This explains the swap: frame X starts below the ribbon and top
                            // panes, frame Y after the right panes, and the viewport height comes
                            // from the client width.
                            m_oRc.X = iNH + m_shiftTop + m_topPanesHeight;
                            m_oRc.Y = m_rightPanesWidth + m_shiftRight;
                            m_oRc.Height = ClientRectangle.Width - VSBarMM.Width - m_totPanelWidth;
                            m_oRc.Width = ClientRectangle.Height - iNH - HSBarMM.Height - StatusBar.Height -
                                          m_totPanelheight;

                            VSBarMM.Top = iNH + m_topPanesHeight + m_shiftTop + m_iRulerH + 1;
                            VSBarMM.Left = m_leftPanesWidth + m_shiftLeft;
                            VSBarMM.Height = m_oRc.Width - m_iRulerH - m_shiftTop - m_shiftBottom;

                            HSBarMM.Top = iNH + m_topPanesHeight + VSBarMM.Height + m_shiftTop + m_iRulerH;
                            HSBarMM.Left = m_leftPanesWidth + m_shiftLeft + m_shiftRight;
                            HSBarMM.Width = m_oRc.Height - m_iRulerH - 1;

                            if ((m_oRc.Height <= VSBarMM.Width) | (m_oRc.Width <= HSBarMM.Height))
                            {
                                VSBarMM.Visible = false;
                                HSBarMM.Visible = false;
                            }
                            else
                            {
                                VSBarMM.Visible = true;
                                HSBarMM.Visible = true;
                            }

                            // With the distance axis vertical on screen, VSBarMM drives distance
                            // and HSBarMM the clock, the reverse of Left/Right; the write-back at
                            // the end follows the same split.
                            m_shiftDistMM = VSBarMM.Value;
                            m_shiftClockMM = HSBarMM.Value;
                            break;
                        case enmSSDir.Top:
                            // Here a frame point (x, y) lands on screen at (y, Height − x): frame
                            // X runs upward from the bottom and frame Y rightward from the left
                            // edge.
                            g.RotateTransform((float) -90d);
                            g.TranslateTransform((float) (0 - ClientRectangle.Height), 0);
                            // Frame X therefore starts above the status bar and bottom panes, and
                            // frame Y after the left panes plus the vertical bar.
                            m_oRc.X = StatusBar.Height + m_bottomPanesHeight + m_shiftBottom;
                            m_oRc.Y = m_leftPanesWidth + m_shiftLeft + VSBarMM.Width;
                            m_oRc.Height = ClientRectangle.Width - VSBarMM.Width - m_totPanelWidth;
                            m_oRc.Width = ClientRectangle.Height - iNH - HSBarMM.Height - StatusBar.Height - 1 -
                                          m_totPanelheight;

                            VSBarMM.Top = iNH + HSBarMM.Height + m_topPanesHeight + m_shiftTop;
                            VSBarMM.Left = ClientRectangle.Width - VSBarMM.Width - m_rightPanesWidth - m_shiftRight;
                            VSBarMM.Height = ClientRectangle.Height - iNH - HSBarMM.Height - StatusBar.Height - m_totPanelheight - m_shiftBottom - m_shiftTop - m_iRulerH;

                            HSBarMM.Top = iNH + m_topPanesHeight + m_shiftTop;
                            HSBarMM.Left = ClientRectangle.Width - m_rightPanesWidth - m_oRc.Height + m_iRulerH + m_shiftLeft;
                            HSBarMM.Width = m_oRc.Height - m_iRulerH - m_shiftRight - m_shiftLeft;

                            if ((m_oRc.Height <= VSBarMM.Width) | (m_oRc.Width <= HSBarMM.Height))
                            {
                                VSBarMM.Visible = false;
                                HSBarMM.Visible = false;
                            }
                            else
                            {
                                VSBarMM.Visible = true;
                                HSBarMM.Visible = true;
                            }

                            // Same axis assignment as Bottom: the vertical bar scrolls distance
                            // and the horizontal bar the clock.
                            m_shiftDistMM = VSBarMM.Value;
                            m_shiftClockMM = HSBarMM.Value;
                            break;
                    }

                    // shiftClock adds the user's clock scroll to the inspection's own clock offset
                    // (both in mm of unfolded circumference); its sign decides below how each
                    // strip is split to wrap around.
                    shiftClock = m_shiftClockMM + m_oInsp.OffsetClockMM;
                    // m_iDstH is the pixel height left for the image: the viewport minus the
                    // ruler, then minus the inclination and depth bands when those buttons are
                    // checked.
                    m_iDstH = m_oRc.Height - m_iRulerH;

                    // Hauptinclination
                    if (m_inclinationBtn.Checked)
                        m_iDstH = (m_iDstH - SE.Prefs.iInclH);

                    // DepthMax
                    if (m_depthBtn.Checked)
                        m_iDstH = (m_iDstH - SE.Prefs.iDepthH);

                    // The whole unfolded circumference always fills m_iDstH, which fixes the
                    // mm-per-pixel scale; distance uses the same scale. If maxUnfoldMM were 1000
                    // and m_iDstH 500, one screen pixel would be 2 mm.
                    m_dMMScrPX = ((double) sSSPos.maxUnfoldMM / m_iDstH);
                    // Screen pixels per source row: the SSH rows of a strip are stretched to
                    // m_iDstH. The same factor scales strip widths, which keeps source pixels
                    // square.
                    m_dSrcDstA = ((double) m_iDstH / m_oInsp.SSH);

                    // m_iMinX & m_iMaxX setzen

                    m_iCenterXPX = m_oRc.Width / 2;
                    // iXMin here is half the viewport width in millimetres, and the current
                    // position sits at the centre. Example: 800 px at 2 mm/px gives 800 mm, so at
                    // DistMM 5000 the visible range is 4200..5800.
                    iXMin = (int) Math.Round((m_oRc.Width / 2d) * m_dMMScrPX);
                    m_iMinXMM = m_oInsp.Pos.DistMM - iXMin;
                    m_iMaxXMM = m_oInsp.Pos.DistMM + iXMin;
                    // iEndX ends up as the first strip index to draw and iStartX as the last; if
                    // the range start lies in no strip iEndX stays 0, and if the range end is
                    // never found iStartX stays the last index.
                    iEndX = 0;
                    iStartX = m_oInsp.SS.Length - 1;
                    for (int j = 0, loopTo = m_oInsp.SS.Length - 1; j <= loopTo; j++)
                    {
                        // Records the strip containing the left edge of the visible range; later
                        // matches overwrite earlier ones until the loop breaks.
                        if ((m_iMinXMM >= m_oInsp.SS[j].iMinMM) & (m_iMinXMM <= m_oInsp.SS[j].iMaxMM))
                            iEndX = j;

                        // The strip containing the right edge of the range is the last one needed,
                        // so the search stops there.
                        if ((m_iMaxXMM >= m_oInsp.SS[j].iMinMM) & (m_iMaxXMM <= m_oInsp.SS[j].iMaxMM))
                        {
                            iStartX = j;
                            break;
                        }

                        // If the right edge falls in the gap before the next strip starts, the
                        // current strip is the last one drawn.
                        if (((j < (m_oInsp.SS.Length - 2)) && (m_iMaxXMM <= m_oInsp.SS[j + 1].iMinMM)))
                        {
                            iStartX = j;
                            break;
                        }
                    }

                    // Die X-Cordinaten der einzelnen Sideviews berechnen
                    // und diese (ev. zu trennenden) SideViews zeichnen
                    iXMinDone = int.MaxValue;
                    // Each strip from iEndX to iStartX comes from the image cache; for
                    // SiroWinScanPano gamma and contrast are passed as 1 instead of the user's
                    // settings.
                    for (int j = iEndX, loopTo1 = iStartX; j <= loopTo1; j++)
                    {
                        obj = GetImgFromCache(iEndX, iStartX, j, m_oInsp.ScanApp == enmScanApp.SiroWinScanPano ? 1f : m_fGammaExp, m_oInsp.ScanApp == enmScanApp.SiroWinScanPano ? 1f : m_fContrast);

                        if (obj != null)
                        {
                            // Screen X of the strip's left edge: the centre column minus the
                            // strip's distance from the current position in pixels. Example:
                            // DistMM 5000, strip start 4600, 2 mm/px, centre at 400 → 200 px left
                            // of centre.
                            iXMin = (m_oRc.X + m_iCenterXPX) - (int) Math.Round(((m_oInsp.Pos.DistMM - m_oInsp.SS[j].iMinMM) / m_dMMScrPX));
                            // iXMinDone is int.MaxValue before the first strip and the previous
                            // strip's right edge afterwards; taking the minimum pulls a strip left
                            // so that rounding never leaves a gap between neighbours.
                            iXMin = Math.Min(iXMin, iXMinDone);

                            // die zusammengesetzte SideView-Welle als ein Image:
                            iW = (int) Math.Round(obj.Width * m_dSrcDstA);
                            // Without a clock shift the full source height maps to m_iDstH in one
                            // call; starting one pixel left and one wider overlaps the
                            // neighbouring strip to hide the seam.
                            if (shiftClock == 0)
                            {
                                iYMin = (m_oRc.Y + m_iRulerH);
                                oDstRc = new Rectangle(iXMin - 1, iYMin, iW + 1, m_iDstH);
                                oSrcRc = new Rectangle(0, 0, obj.Width, m_oInsp.SSH);
                                g.DrawImage(obj, oDstRc, oSrcRc, GraphicsUnit.Pixel);
                            }
                            else
                            {
                                iYMin = (m_oRc.Y + m_iRulerH);
                                // With a shift the circumference wraps, so each strip is drawn in
                                // two pieces. PxMM turns millimetres into source rows. Positive
                                // example: shift 100 mm, PxMM 1, SSH 1000, 2 mm/px → top piece 50
                                // px high shows source rows 900..1000.
                                if (shiftClock > 0)
                                {
                                    iH1 = (int) Math.Round(shiftClock / m_dMMScrPX);
                                    iSH1 = m_oInsp.SSH - (int) Math.Round((shiftClock * m_oInsp.PxMM));
                                    iH2 = (int) Math.Round(shiftClock * m_oInsp.PxMM);
                                }
                                else
                                {
                                    // Negative shift: the top piece starts at source row
                                    // −shift·PxMM and runs to the end; its screen height covers
                                    // the remaining circumference, maxUnfoldMM + shift.
                                    iH1 = (int) Math.Round(((sSSPos.maxUnfoldMM + shiftClock) / m_dMMScrPX));
                                    iSH1 = (int) Math.Round((0 - shiftClock) * m_oInsp.PxMM);
                                    iH2 = m_oInsp.SSH - iSH1;
                                }

                                oDstRc = new Rectangle(iXMin - 1, iYMin, iW + 1, iH1 + 1);
                                oSrcRc = new Rectangle(0, iSH1, obj.Width, iH2);
                                g.DrawImage(obj, oDstRc, oSrcRc, GraphicsUnit.Pixel);
                                // The second piece fills the rest of m_iDstH below the first and
                                // takes its source from row 0: for a positive shift the rows not
                                // yet shown, for a negative shift the rows that were skipped.
                                iYMin = (iYMin + iH1);
                                iH1 = (m_iDstH - iH1);
                                if (shiftClock > 0)
                                {
                                    iSH1 = 0;
                                    iH2 = (m_oInsp.SSH - iH2);
                                }
                                else
                                {
                                    iH2 = iSH1;
                                    iSH1 = 0;
                                }

                                // Starting one pixel higher and one taller overlaps the first
                                // piece so no blank line appears at the wrap.
                                oDstRc = new Rectangle(iXMin - 1, (iYMin - 1), iW + 1, iH1 + 1);
                                oSrcRc = new Rectangle(0, iSH1, obj.Width, iH2);
                                g.DrawImage(obj, oDstRc, oSrcRc, GraphicsUnit.Pixel);
                            }
                            // The right edge of this strip becomes the upper bound for the next
                            // strip's left edge.
                            iXMinDone = (iXMin + iW);
                        }
                    }
                    // Welle zeichnen Ende

                    ////////////////
                    // Alle Grafiken zeichnen im SideScan

                    oDstRc = new Rectangle((m_oRc.X + m_iRulerH), (m_oRc.Y + m_iRulerH), (m_oRc.Width - m_iRulerH - VSBarMM.Width), m_iDstH);
                    // oDstRc, the image area inside the rulers and left of the vertical bar, is
                    // passed to each overlay graphic as its target area.
                    if (m_bGraphicsAreHidden == false)
                    {
                        foreach (clsGraphic currentOGRC in m_oInsp.GraphicList)
                        {
                            oGRC = currentOGRC;
                            // Only graphics whose distance range overlaps the visible range are
                            // converted and drawn.
                            if (oGRC.Min.X <= m_iMaxXMM && oGRC.Max.X >= m_iMinXMM)
                            {
                                p = 0;
                                oPos = oGRC.P;
                                // WndPosFromSSPos receives the position array and p by ref; the
                                // array is stored back into the graphic because the call may
                                // replace it, and p is handed on to DrawInSS.
                                momX = WndPosFromSSPos(ref oPos, ref p);
                                oGRC.P = oPos;
                                oGRC.DrawInSS(ref momX, ref g, true, oDstRc, eDir, p);
                            }
                        }
                    }
                    else
                    {
                        // When overlays are hidden, a thick red dotted frame around the image area
                        // shows that they are switched off.
                        var cPen = new Pen(Color.Red);
                        cPen.Width = 8f;
                        cPen.DashStyle = DashStyle.Dot;
                        g.DrawRectangle(cPen, oDstRc);
                        cPen.Dispose();
                    }


                    ////////////////////
                    // SideView-Ruler zeichnen

                    g.SmoothingMode = SmoothingMode.None;
                    // Rulers are drawn without anti-aliasing so one-pixel ticks stay sharp.
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;

                    // Äusserer Rand blanker
                    g.FillRectangle(oBGBrush, 0, m_oRc.Y, m_oRc.Width, m_iRulerH - 1);

                    // Horizontaler Ruler
                    iy = m_oRc.Y + m_iRulerH - 1;

                    // Metric ruler: a tick every 10 mm, a longer tick every 100 mm and a metre
                    // label every 500 mm.
                    if (clsGraphic.eUnit == clsUC.enmMeasureUnit.Metric)
                    {
                        // Pixels per 10 mm decide whether small ticks have room; at 2 mm/px this
                        // is 5.
                        iPXPer10mm = (int) Math.Round(10 / m_dMMScrPX);
                        // Both ends round to the nearest 10 mm, so the first tick can sit up to 5
                        // mm left of the viewport edge; the vertical ruler band blanked later
                        // covers it.
                        i10mmMin = (int) Math.Round(m_iMinXMM / 10d) * 10;
                        i10mmMax = (int) Math.Round(m_iMaxXMM / 10d) * 10;
                        // Normal orientation: the tick value is the distance itself.
                        if (!m_oInsp.ShowDistInverted)
                        {
                            g.DrawLine(SE.Prefs.oPenTicks, m_oRc.X, (m_oRc.Y + m_iRulerH), m_oRc.X + m_oRc.Width, (m_oRc.Y + m_iRulerH));
                            // Die vollen Zehner
                            for (i = i10mmMin; i <= i10mmMax; i += 10)
                            {
                                // Screen X of a tick is its distance from the range start in
                                // pixels, offset by the viewport's X.
                                x = (int) Math.Round((i - m_iMinXMM) / m_dMMScrPX) + m_oRc.X;

                                // kleine Tickmarks
                                if (i % 100 == 0)
                                {
                                    g.DrawLine(SE.Prefs.oPenTicks, x, iy, x, (iy - m_iRulerTick_dmH));
                                    if (i % 500 == 0)
                                    {
                                        // Labels go in half-metre steps: 1500 mm → 3 × 0.5 = 1.5 →
                                        // "1.5m", with the dot replaced by clsGbz.DECSEP.
                                        dblMitte = ((int) Math.Round(i / 500d)) * 0.5;
                                        strText = dblMitte.ToString().Replace(".", clsGbz.DECSEP) + "m";
                                        oRcf = new RectangleF(x - 30f, m_oRc.Y, 60f, 14f);
                                        // For Right, where the 180° rotation is active, the label
                                        // is written through DrawStringHorizontal instead of
                                        // DrawString.
                                        if (eDir == enmSSDir.Right)
                                            DrawStringHorizontal(g, strText, oRcf, SE.Prefs.oFontRuler, brush1, m_oStrFormatCenter);
                                        else
                                            g.DrawString(strText, SE.Prefs.oFontRuler, brush1, oRcf, m_oStrFormatCenter);
                                    }
                                }
                                else if (iPXPer10mm > 2)
                                {
                                    // Kleine nur wenn Platz
                                    g.DrawLine(SE.Prefs.oPenTicks, x, iy, x, (iy - m_iRulerTick_cmH));
                                }
                            }
                        }
                        else
                        {
                            // Inverted distance: ticks stay at the same screen positions, but
                            // their labels count down from MaxDistMM − OffsetDistMM, drawn in
                            // blue.
                            g.DrawLine(Pens.Blue, m_oRc.X, (m_oRc.Y + m_iRulerH), m_oRc.X + m_oRc.Width, (m_oRc.Y + m_iRulerH));
                            i10mmMinBE = (int) Math.Round((m_oInsp.MaxDistMM - m_oInsp.OffsetDistMM) / 10d) * 10;
                            // iLinienX is the label value at the first tick. Example: end 20000
                            // mm, range start 4200 → 15800, then 15790, 15780 …; a label at 15500
                            // reads 31 × 0.5 = "15.5m".
                            iLinienXBasis = i10mmMinBE - (int) Math.Round(m_iMinXMM / 10d) * 10;
                            iLinienX = iLinienXBasis;
                            for (i = i10mmMin; i <= i10mmMax; i += 10)
                            {
                                x = (int) Math.Round((i - m_iMinXMM) / m_dMMScrPX) + m_oRc.X;

                                // kleine Tickmarks
                                if (iLinienX % 100 == 0)
                                {
                                    g.DrawLine(Pens.Blue, x, iy, x, (iy - m_iRulerTick_dmH));
                                    if (iLinienX % 500 == 0)
                                    {
                                        dblMitte = ((int) Math.Round(iLinienX / 500d)) * 0.5;
                                        strText = dblMitte.ToString().Replace(".", clsGbz.DECSEP) + "m";
                                        oRcf = new RectangleF(x - 30f, m_oRc.Y, 60f, 14f);
                                        if (eDir == enmSSDir.Right)
                                            DrawStringHorizontal(g, strText, oRcf, SE.Prefs.oFontRuler, brush2, m_oStrFormatCenter);
                                        else
                                            g.DrawString(strText, SE.Prefs.oFontRuler, brush2, oRcf, m_oStrFormatCenter);
                                    }
                                }
                                else if (iPXPer10mm > 3)
                                {
                                    // Kleine nur wenn Platz
                                    g.DrawLine(Pens.Blue, x, iy, x, (iy - m_iRulerTick_cmH));
                                }
                                // One step of 10 mm on screen lowers the label value by 10 mm.
                                iLinienX = iLinienX - 10;
                            }
                        }
                        // Metric
                    }
                    else
                    {
                        // Imperial ruler: iZ11 and iZ12 are the range ends rounded to whole
                        // inches, with a tick every inch and a foot label every 12 inches.
                        iZ11 = (int) Math.Round(m_iMinXMM / 25.4);
                        iZ12 = (int) Math.Round(m_iMaxXMM / 25.4);
                        // The value held here is inches per pixel (mm per pixel over 25.4), so
                        // dividing an inch count by it gives pixels.
                        dblPXPerInch = m_dMMScrPX / 25.4;
                        if (!m_oInsp.ShowDistInverted)
                        {
                            g.DrawLine(SE.Prefs.oPenTicks, m_oRc.X, (m_oRc.Y + m_iRulerH), m_oRc.X + m_oRc.Width, (m_oRc.Y + m_iRulerH));
                            i12inchMin = iZ11;
                            for (i = i12inchMin; i <= iZ12; i += 1)
                            {
                                // Positions are counted from the rounded start inch iZ11, not from
                                // m_iMinXMM, so the ruler can sit up to half an inch off the exact
                                // range start.
                                x = (int) Math.Round((i - iZ11) / dblPXPerInch) + m_oRc.X;

                                // kleine Tickmarks
                                if (i % 12 == 0)
                                {
                                    g.DrawLine(SE.Prefs.oPenTicks, x, iy, x, (iy - m_iRulerTick_dmH));
                                    // Every multiple of 12 inches gets a long tick and its foot
                                    // count with a "'" suffix, e.g. inch 36 → "3'".
                                    iFoot = (int) Math.Round(i / 12d);
                                    strText = iFoot + "'";
                                    oRcf = new RectangleF(x - 30f, m_oRc.Y, 60f, 14f);
                                    g.DrawString(strText, SE.Prefs.oFontRuler, brush1, oRcf, m_oStrFormatCenter);
                                }
                                else
                                {
                                    // Unlike the metric ruler, inch ticks are drawn without a
                                    // spacing check.
                                    g.DrawLine(SE.Prefs.oPenTicks, x, iy, x, (iy - m_iRulerTick_cmH));
                                }
                            }
                        }
                        else
                        {
                            g.DrawLine(Pens.Blue, m_oRc.X, (m_oRc.Y + m_iRulerH), m_oRc.X + m_oRc.Width, (m_oRc.Y + m_iRulerH));
                            // Inverted imperial: labels count down in inches from MaxDistMM −
                            // OffsetDistMM, with the same start offset as the metric case.
                            i12inchMinBE = (int) Math.Round((m_oInsp.MaxDistMM - m_oInsp.OffsetDistMM) / 25.4);
                            iLinienXBasis = i12inchMinBE - (int) Math.Round(m_iMinXMM / 25.4);
                            iLinienX = iLinienXBasis;
                            for (i = iZ11; i <= iZ12; i += 1)
                            {
                                x = (int) Math.Round((i - iZ11) / dblPXPerInch) + m_oRc.X;

                                // kleine Tickmarks
                                if (iLinienX % 12 == 0)
                                {
                                    g.DrawLine(Pens.Blue, x, iy, x, (iy - m_iRulerTick_dmH));
                                    iFootBE = (int) Math.Round(iLinienX / 12d);
                                    strText = iFootBE + "'";
                                    oRcf = new RectangleF(x - 30f, m_oRc.Y, 60f, 14f);
                                    g.DrawString(strText, SE.Prefs.oFontRuler, brush2, oRcf, m_oStrFormatCenter);
                                }
                                else
                                {
                                    g.DrawLine(Pens.Blue, x, iy, x, (iy - m_iRulerTick_cmH));
                                }
                                // One inch step to the right lowers the label value by one inch.
                                iLinienX = iLinienX - 1;
                            }
                        }
                        // English or Metric
                    }

                    // Rand um den Ruler linksaussen blanken
                    g.FillRectangle(oBGBrush, m_oRc.X, m_oRc.Y, m_iRulerH, m_iDstH + m_iRulerH);

                    // Strich vom Ruler zur page
                    g.DrawLine(SE.Prefs.oPenTicks, m_oRc.X + m_iRulerH, m_oRc.Y, m_oRc.X + m_iRulerH, m_oRc.Y + m_iDstH + m_iRulerH);

                    //Ecke links oben schwarz
                    g.DrawLine(SE.Prefs.oPenTicks, m_oRc.X, m_oRc.Y + m_iRulerH, m_oRc.X + m_iRulerH, m_oRc.Y + m_iRulerH);
                    // These lines close the top-left corner where the horizontal ruler meets the
                    // clock ruler, after the band fill has covered the image and ticks spilling
                    // into it.
                    g.DrawLine(SE.Prefs.oPenTicks, m_oRc.X + m_iRulerH, m_oRc.Y, m_oRc.X + m_iRulerH, m_oRc.Y + m_iRulerH - 1);

                    // Vertikaler Ruler (clock)
                    dblY = m_oRc.Y + m_iRulerH;
                    // dblY was just set to the top of the image area, so this fraction works out
                    // to 0; the clamps only guard the range 0..1.
                    fltClockPos = (float) (((dblY - m_oRc.Top) - m_iRulerH) / m_iDstH);
                    if (fltClockPos > 1f)
                        fltClockPos = 1f;
                    if (fltClockPos < 0f)
                        fltClockPos = 0f;

                    // With unfold direction −1 the clock runs the other way, so the top edge
                    // corresponds to the end of the circumference.
                    if (m_oInsp.UnfoldDir == -1)
                        fltClockPos = 1f - fltClockPos;

                    // Clock time at the top edge in minutes: start hour plus the position and
                    // clock shift as fractions of a full 12 hours, times 60.
                    iClockH = (int) Math.Round((sSSPos.startH + (fltClockPos + m_shiftClockMM / (double) sSSPos.maxUnfoldMM) * 12) * 60d);
                    // The loop covers exactly one circumference, 720 minutes below the top value.
                    iClockMin = iClockH - 720;
                    // One hour of clock spans m_iDstH/12 pixels; the loop steps a quarter hour,
                    // m_iDstH/48 px, at a time.
                    dblClockHaelfte = m_iDstH / (double)12;
                    dblClockMinutenDelta = dblClockHaelfte / 60d;
                    dblClockViertelStdDelta = dblClockHaelfte / 4d;
                    // The first tick is aligned to a quarter hour. Example: 190 minutes at the top
                    // → diff 10, so the tick for 180 is drawn 10 minutes' worth of pixels lower.
                    iClockDiff = iClockH % 15;
                    dblY += iClockDiff * dblClockMinutenDelta;
                    iClockH -= iClockDiff;
                    // Clock minutes fall while Y grows, so the hours decrease going down the
                    // ruler.
                    for (; iClockH > iClockMin; iClockH -= 15)
                    {
                        if (iClockH % 60 == 0)
                        {
                            g.DrawLine(SE.Prefs.oPenTicks, m_oRc.X + m_iRulerH, (float)dblY, m_oRc.X + m_iRulerH - m_iRulerTick_dmH, (float)dblY);
                            // Full hours get a long tick and a label from 1 to 12; 180 minutes →
                            // 3, and 720 minutes gives 0, shown as 12.
                            iH = (iClockH / 60) % 12;
                            if (iH == 0)
                                iH = 12;
                            oRcf = new RectangleF(m_oRc.X + 1, (float) dblY - 6f, 14f, 14f);
                            DrawStringHorizontal(g, Conversions.ToString(iH), oRcf, SE.Prefs.oFontSmall, brush1, m_oStrFormatCenter);
                        }
                        else
                        {
                            g.DrawLine(SE.Prefs.oPenTicks, m_oRc.X + m_iRulerH, (float)dblY, m_oRc.X + m_iRulerH - m_iRulerTick_cmH, (float)dblY);
                        }
                        dblY += dblClockViertelStdDelta;
                    }

                    // −1 marks that no FV index range has been computed yet; the depth graph
                    // reuses the range when the inclination graph has already set it.
                    iMinIndInslMain = -1;
                    iMaxIndInslMain = -1;

                    // Wir beginnen mit dem Hauptinclinationgraph ganz rechts

                    if (m_inclinationBtn.Checked)
                    {
                        // The inclination band of height iInclH sits at the bottom of the
                        // viewport, above the depth band when that is also shown.
                        oRc = m_oRc;
                        iInclLblH = (int) Math.Round(SE.Prefs.oFontInclLbl.GetHeight() / 2d) + 1;
                        // Number of label rows that fit into the band; the value range is divided
                        // into this many grid steps.
                        iInclGraphHdoppelt = (int) Math.Round(SE.Prefs.iInclH / (SE.Prefs.oFontInclLbl.GetHeight() + 1f));
                        // The plot area leaves half a label height free at top and bottom so the
                        // outermost axis labels fit inside the band.
                        oRc.Height = SE.Prefs.iInclH - iInclLblH - iInclLblH;
                        if (m_depthBtn.Checked)
                        {
                            // Wenn auch DepthScale aufgezeichnet wird, müssen wir nun zusätzlich die Höhe der Depthscala weniger berechnen
                            oRc.Y += m_oRc.Height - SE.Prefs.iInclH - SE.Prefs.iDepthH + iInclLblH - 1;
                            // With depth shown the inclination band sits iDepthH higher, and a
                            // separator line is drawn between the two bands.
                            g.DrawLine(SE.Prefs.oPenTicks, 0, oRc.Bottom + iInclLblH, m_oRc.Width, oRc.Bottom + iInclLblH);
                        }
                        else
                        {
                            oRc.Y += m_oRc.Height - SE.Prefs.iInclH + iInclLblH - 1;
                        }

                        // oRc2 is the whole band including the label margins; it is cleared first
                        // so the image does not show through the graph.
                        oRc2 = new Rectangle(oRc.X, oRc.Y - iInclLblH, oRc.Width, oRc.Height + 2 * iInclLblH);
                        g.FillRectangle(oBGBrush, oRc2);
                        // When both limits are zero, a default range of −0.5 to 0.5 in steps of
                        // 0.5 is used.
                        if (m_oInsp.InclMin == 0d & m_oInsp.InclMax == 0d)
                        {
                            dblY = -0.5;
                            dblY2 = 0.5;
                            dblInclSteps = 0.5;
                        }
                        else
                        {
                            // Equal but nonzero limits would give a zero step, so the step falls
                            // back to 1.
                            if (m_oInsp.InclMin != m_oInsp.InclMax)
                                dblInclSteps = (float) ((m_oInsp.InclMax - m_oInsp.InclMin) / iInclGraphHdoppelt);
                            else
                                dblInclSteps = 1;
                            // The lower bound snaps to a whole step, and the upper bound adds one
                            // step of headroom. Example: min −2, max 4, 6 rows → step 1, range
                            // −2..5.
                            dblY = Conversions.ToInteger(m_oInsp.InclMin / dblInclSteps) * dblInclSteps;
                            dblY2 = Conversions.ToInteger((m_oInsp.InclMax + dblInclSteps) / dblInclSteps) * dblInclSteps;
                        }

                        // Value units per pixel of plot height; a value v lies at oRc.Y + (dblY2 −
                        // v)/dblDstSrcA.
                        dblDstSrcA = (dblY2 - dblY) / oRc.Height;
                        // iInclY is the Y of value 0, the baseline that curve points are measured
                        // from.
                        iInclY = oRc.Y + (int) Math.Round(dblY2 / dblDstSrcA);
                        // Grid lines run from the top value down by one step; the comparison flips
                        // so a negative step still ends the loop.
                        for (dbl = dblY2; (dblInclSteps <= 0) ? dbl <= dblY : dbl >= dblY; dbl -= dblInclSteps)
                        {
                            i = oRc.Y + (int) Math.Round((dblY2 - dbl) / dblDstSrcA);
                            g.DrawLine(SE.Prefs.oPenInclLines, oRc.X, i, oRc.X + oRc.Width, i);
                        }
                        // The zero line is drawn only when the inclination range contains 0.
                        if (m_oInsp.InclMax >= 0 & m_oInsp.InclMin <= 0)
                        {
                            i = oRc.Y + (int) Math.Round(dblY2 / dblDstSrcA);
                            g.DrawLine(SE.Prefs.oPenInclLineZero, oRc.X, i, oRc.X + oRc.Width, i);
                        }

                        // For SiroWinScanWaterM3 only the empty grid is drawn; the FV curve and
                        // its labels are skipped, and the status bar later shows "0 %".
                        if (m_oInsp.ScanApp != enmScanApp.SiroWinScanWaterM3)
                        {
                            // The FV index range reaches one sample beyond each edge of the
                            // visible distance range, clamped to the array, so the curve runs off
                            // both sides of the viewport.
                            iMinIndInslMain = Math.Max(m_oInsp.GetFVIndexAtDist(m_iMinXMM) - 1, 0);
                            iMaxIndInslMain = Math.Min(m_oInsp.GetFVIndexAtDist(m_iMaxXMM) + 1, (m_oInsp.FV.Length - 1));
                            oPtIncl2MainArr2 = new PointF[iMaxIndInslMain - iMinIndInslMain + 1];
                            for (i = 0, loopTo3 = oPtIncl2MainArr2.Length - 1; i <= loopTo3; i++)
                            {
                                // Point X follows the same distance-to-pixel mapping as the ruler.
                                oPtIncl2MainArr2[i].X = m_oRc.X + (float) ((m_oInsp.FV[i + iMinIndInslMain].iDistMM / m_dMMScrPX) - (m_iMinXMM / m_dMMScrPX));
                                // Point Y lies above the zero baseline by the inclination
                                // percentage divided by the value-per-pixel scale.
                                oPtIncl2MainArr2[i].Y = (float) (iInclY - (m_oInsp.FV[i + iMinIndInslMain].fInclPC / dblDstSrcA));
                            }
                            // DrawCurve draws a smoothed spline through the samples; it is
                            // anti-aliased, unlike the rulers.
                            g.SmoothingMode = SmoothingMode.AntiAlias;
                            g.DrawCurve(SE.Prefs.oPenIncl, oPtIncl2MainArr2);
                            // The last-label X starts at the first point, so the first point never
                            // gets a label; each later label appears only if its measured width
                            // fits in the gap since the previous label, and the last point is
                            // never labelled.
                            dblLastX2Main = oPtIncl2MainArr2[0].X;
                            for (i = 0, loopTo4 = oPtIncl2MainArr2.Length - 1; i <= loopTo4; i++)
                            {
                                strText = (m_oInsp.FV[i + iMinIndInslMain].fInclPC).ToString("0.0").Replace(".", clsGbz.DECSEP) + "%";
                                oPtLbl = oPtIncl2MainArr2[i];
                                oRcf = new RectangleF(oPtLbl.X, oPtLbl.Y - SE.Prefs.oFontInclLbl.Height - 1f, g.MeasureString(strText, SE.Prefs.oFontSmall).Width, SE.Prefs.oFontSmall.Height);
                                if (i < (oPtIncl2MainArr2.Length - 1) && oRcf.Width < (oPtIncl2MainArr2[i].X - dblLastX2Main))
                                {
                                    g.DrawString(strText, SE.Prefs.oFontSmall, brush1, oRcf, m_oStrFormatNear);
                                    // Each labelled sample gets a short vertical mark of ±2 px on
                                    // the curve.
                                    g.DrawLine(SE.Prefs.oPenIncl, oPtIncl2MainArr2[i].X, oPtIncl2MainArr2[i].Y - 2f, oPtIncl2MainArr2[i].X, oPtIncl2MainArr2[i].Y + 2f);
                                    dblLastX2Main = oPtIncl2MainArr2[i].X;
                                }
                            }

                            // The label column width, the wider of the bottom and top axis labels
                            // plus 8 px, is kept in m_iInclLblW.
                            m_iInclLblW = (int) Math.Round((double)Math.Max(g.MeasureString((dblY.ToString("0.0").Replace(".", clsGbz.DECSEP) + "%"), SE.Prefs.oFontInclLbl).Width, g.MeasureString((dblY2.ToString("0.0").Replace(".", clsGbz.DECSEP) + "%"), SE.Prefs.oFontInclLbl).Width)) + 8;
                            // The label column is cleared so axis labels do not overlap grid lines
                            // or the curve.
                            g.FillRectangle(oBGBrush, m_oRc.X - 1, oRc.Y - iInclLblH + 1, m_iInclLblW + 5, SE.Prefs.iInclH - 1);
                            // Axis labels are drawn right-aligned, one per grid line, walking the
                            // same steps as the grid loop.
                            for (dbl3 = dblY2; (dblInclSteps <= 0) ? dbl3 <= dblY : dbl3 >= dblY; dbl3 -= dblInclSteps)
                            {
                                i = oRc.Y + (int) Math.Round((dblY2 - dbl3) / dblDstSrcA);
                                oRcf = new RectangleF(m_oRc.X + 3, i - iInclLblH + 1, m_iInclLblW, i + iInclLblH);
                                g.DrawString((dbl3.ToString("0.0").Replace(".", clsGbz.DECSEP) + "%"), SE.Prefs.oFontInclLbl, brush1, oRcf, m_oStrFormatFar);
                            }
                        }

                        // ScanMode unequal M3
                    }

                    // The depth graph follows the inclination scheme in a band of height iDepthH
                    // at the very bottom of the viewport.
                    if (m_depthBtn.Checked)
                    {
                        oRc = m_oRc;
                        iInclLblH = (int) Math.Round(SE.Prefs.oFontInclLbl.GetHeight() / 2d) + 1;
                        iInclGraphHdoppelt = (int) Math.Round(SE.Prefs.iDepthH / (SE.Prefs.oFontInclLbl.GetHeight() + 1f));
                        oRc.Height = SE.Prefs.iDepthH - iInclLblH - iInclLblH;
                        oRc.Y += m_oRc.Height - SE.Prefs.iDepthH + iInclLblH;
                        oRc2 = new Rectangle(oRc.X, oRc.Y - iInclLblH, oRc.Width, oRc.Height + 2 * iInclLblH);
                        g.FillRectangle(oBGBrush, oRc2);
                        // When both depth limits are zero, a default range of −100 to 100 in steps
                        // of 100 is used.
                        if (m_oInsp.DepthMin == 0d & m_oInsp.DepthMax == 0d)
                        {
                            sngDepthMin = -100f;
                            sngDepthMax = 100f;
                            sngDepthSteps = 100f;
                        }
                        else
                        {
                            if (m_oInsp.DepthMin != m_oInsp.DepthMax)
                                sngDepthSteps = (float) ((m_oInsp.DepthMax - m_oInsp.DepthMin) / iInclGraphHdoppelt);
                            else
                                sngDepthSteps = 1f;
                            // Same snapping as the inclination range: the bound is rounded to
                            // whole steps, and the top gets one extra step.
                            sngDepthMin = (int) Math.Round(m_oInsp.DepthMin / sngDepthSteps) * sngDepthSteps;
                            sngDepthMax = (int) Math.Round((m_oInsp.DepthMax + sngDepthSteps) / sngDepthSteps) * sngDepthSteps;
                        }

                        // Depth units per pixel; iInclY is reused here as the Y of depth 0.
                        dblDstSrcA = (double) (sngDepthMax - sngDepthMin) / oRc.Height;
                        iInclY = oRc.Y + (int) Math.Round(sngDepthMax / dblDstSrcA);
                        for (dbl = sngDepthMax; (sngDepthSteps <= 0) ? dbl <= sngDepthMin : dbl >= sngDepthMin; dbl -= sngDepthSteps)
                        {
                            i = oRc.Y + (int) Math.Round((sngDepthMax - dbl) / dblDstSrcA);
                            // Grid lines start right of m_iDepthLblW, the field written further
                            // down, so they use the width stored by the previous call.
                            g.DrawLine(SE.Prefs.oPenInclLines, m_oRc.X + m_iDepthLblW + 5, i, oRc.X + oRc.Width, i);
                        }


                        if (m_oInsp.ScanApp != enmScanApp.SiroWinScanWaterM3)
                        {
                            // The FV index range is computed only if the inclination graph did not
                            // already do so.
                            if (iMinIndInslMain < 0)
                            {
                                iMinIndInslMain = Math.Max(m_oInsp.GetFVIndexAtDist(m_iMinXMM) - 1, 0);
                                iMaxIndInslMain = Math.Min(m_oInsp.GetFVIndexAtDist(m_iMaxXMM) + 1, (m_oInsp.FV.Length - 1));
                            }

                            oPtIncl2MainArr2 = new PointF[iMaxIndInslMain - iMinIndInslMain + 1];
                            for (i = 0, loopTo5 = oPtIncl2MainArr2.Length - 1; i <= loopTo5; i++)
                            {
                                oPtIncl2MainArr2[i].X = m_oRc.X + (float) ((m_oInsp.FV[i + iMinIndInslMain].iDistMM / m_dMMScrPX) - (m_iMinXMM / m_dMMScrPX));
                                // Point Y is the sample's fDepthMM scaled like the grid and
                                // measured from the zero baseline.
                                oPtIncl2MainArr2[i].Y = (float) (iInclY - (m_oInsp.FV[i + iMinIndInslMain].fDepthMM / dblDstSrcA));
                            }
                            g.SmoothingMode = SmoothingMode.AntiAlias;
                            g.DrawCurve(SE.Prefs.oPenDepth, oPtIncl2MainArr2);
                            // Smoothing is switched off again after the curve so the labels and
                            // marks below are drawn unsmoothed.
                            g.SmoothingMode = SmoothingMode.None;
                            dblLastX2Main = oPtIncl2MainArr2[0].X;
                            for (i = 0, loopTo6 = oPtIncl2MainArr2.Length - 1; i <= loopTo6; i++)
                            {
                                // Depth labels are formatted by clsUC.LenStr in the current
                                // measure unit, not with a "%" suffix.
                                strText = clsUC.LenStr((float) m_oInsp.FV[i + iMinIndInslMain].fDepthMM, clsGraphic.eUnit);
                                oPtLbl = oPtIncl2MainArr2[i];
                                oRcf = new RectangleF(oPtLbl.X, oPtLbl.Y - SE.Prefs.oFontInclLbl.Height - 1f, g.MeasureString(strText, SE.Prefs.oFontSmall).Width, SE.Prefs.oFontSmall.Height);
                                if (i < (oPtIncl2MainArr2.Length - 1) && oRcf.Width < (oPtIncl2MainArr2[i].X - dblLastX2Main))
                                {
                                    g.DrawString(strText, SE.Prefs.oFontSmall, brush1, oRcf, m_oStrFormatNear);
                                    g.DrawLine(SE.Prefs.oPenDepth, oPtIncl2MainArr2[i].X, oPtIncl2MainArr2[i].Y - 2f, oPtIncl2MainArr2[i].X, oPtIncl2MainArr2[i].Y + 2f);
                                    dblLastX2Main = oPtIncl2MainArr2[i].X;
                                }
                            }

                            // The depth label column width is the wider of the min/max labels plus
                            // 8 px; it is kept for the grid of the next call.
                            m_iDepthLblW = (int) Math.Round((double)Math.Max(g.MeasureString(clsUC.LenStr(sngDepthMin, clsGraphic.eUnit), SE.Prefs.oFontInclLbl).Width, g.MeasureString(clsUC.LenStr(sngDepthMax, clsGraphic.eUnit), SE.Prefs.oFontInclLbl).Width)) + 8;
                            g.FillRectangle(oBGBrush, oRc.X, oRc.Y - iInclLblH + 1, m_iDepthLblW + 5, SE.Prefs.iDepthH - 1);
                            for (sngDepth = sngDepthMax; (sngDepthSteps <= 0) ? sngDepth <= sngDepthMin : sngDepth >= sngDepthMin; sngDepth -= sngDepthSteps)
                            {
                                i = oRc.Y + (int) Math.Round((sngDepthMax - sngDepth) / dblDstSrcA);
                                oRcf = new RectangleF(m_oRc.X + 3, i - iInclLblH, m_iDepthLblW, i + iInclLblH);
                                g.DrawString(clsUC.LenStr(sngDepth, clsGraphic.eUnit), SE.Prefs.oFontInclLbl, brush1, oRcf, m_oStrFormatFar);
                            }
                        }
                    }



                    /////////
                    // Center-Line V & clock
                    fltClockPos = (m_oInsp.Pos.ClockH - sSSPos.startH) / 12f;
                    // The current clock position becomes a fraction of the circumference: (ClockH
                    // − startH)/12, mirrored for unfold direction −1.
                    if (m_oInsp.UnfoldDir == -1)
                        fltClockPos = 1f - fltClockPos;

                    // The clock scroll shift is added as a fraction of maxUnfoldMM before
                    // converting to pixels below the ruler.
                    iPosClock = m_oRc.Top + m_iRulerH + (int) Math.Round((fltClockPos + m_shiftClockMM / (double) sSSPos.maxUnfoldMM) * m_iDstH);
                    // Adding or subtracting one image height wraps the marker back into the image
                    // range when the shift pushes it past an edge.
                    if (iPosClock > m_iDstH)
                        iPosClock -= m_iDstH;
                    if (iPosClock < (m_oRc.Top + m_iRulerH))
                        iPosClock += m_iDstH;
                    // The centre-line pen is a shared preference object, so its width is set to 1
                    // for the lines and reset to 1 after the circle.
                    SE.Prefs.oPenCenterLine.Width = 1f;
                    g.DrawLine(SE.Prefs.oPenCenterLine, m_oRc.X + m_iCenterXPX, m_oRc.Y, m_oRc.X + m_iCenterXPX, m_oRc.Bottom);
                    // A short horizontal mark in the clock ruler band shows the current clock
                    // height.
                    g.DrawLine(SE.Prefs.oPenCenterLine, 0, iPosClock, m_iRulerH, iPosClock);
                    SE.Prefs.oPenCenterLine.Width = 2f;
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    // A circle of radius m_iPosR marks where the centre line crosses the current
                    // clock height.
                    g.DrawEllipse(SE.Prefs.oPenCenterLine, m_oRc.X + m_iCenterXPX - m_iPosR, iPosClock - m_iPosR, m_iPosR + m_iPosR, m_iPosR + m_iPosR);
                    SE.Prefs.oPenCenterLine.Width = 1f;
                    g.SmoothingMode = SmoothingMode.None;

                    // Zoom
                    if (m_zoomBtn.Checked)
                    {
                        // The lens side is half the smaller viewport side and iArcR is its half.
                        // Example: 800×600 → side 300, iArcR 150; zoom 2 → iTotLen 75, so a
                        // 150-pixel source square fills 300 screen pixels.
                        iArcR1 = Math.Min(m_oRc.Width, m_oRc.Height) / 2;
                        iArcR = (int) Math.Round(iArcR1 / 2d);
                        iTotLen = (int) Math.Round(iArcR / m_dZoomFactor);
                        iWidth = iTotLen + iTotLen;
                        // The source square is centred on the zoom point converted from
                        // millimetres to source pixels with PxMM.
                        oSrcRc = new Rectangle((int) Math.Round(m_oZoomPointMM.X * m_oInsp.PxMM) - iTotLen, (int) Math.Round(m_oZoomPointMM.Y * m_oInsp.PxMM) - iTotLen, iWidth, iWidth);
                        // The lens is centred on m_oMouseSSDir in the drawing frame and cleared
                        // before the image is drawn.
                        oDstRcf = new RectangleF(m_oMouseSSDir.X - iArcR, m_oMouseSSDir.Y - iArcR, iArcR1, iArcR1);
                        g.FillRectangle(oBGBrush, oDstRcf);
                        // For SiroValvaRiaPano the lens image is built by CreateIPFZoomImg at lens
                        // size and copied 1:1 from its top-left corner.
                        if (m_oInsp.ScanApp == enmScanApp.SiroValvaRiaPano)
                        {
                            //  IPF
                            obj = m_oInsp.CreateIPFZoomImg(m_oMousePosSS, oDstRcf, SE.Prefs.bDoBilinearInterpol);
                            oDstRc = new Rectangle(0, 0, (int) Math.Round(oDstRcf.Width), (int) Math.Round(oDstRcf.Height));
                            g.DrawImage(obj, oDstRcf, oDstRc, GraphicsUnit.Pixel);
                        }
                        else
                        {
                            // Otherwise the source square can span several strips, so each visible
                            // strip is checked and drawn into the same lens.
                            for (i = iEndX, loopTo7 = iStartX; i <= loopTo7; i++)
                            {
                                obj = m_oImgCache.GetImg(iEndX, iStartX, i, m_fGammaExp, m_fContrast);
                                // Strip extent in source pixels; the start is lowered by one
                                // pixel.
                                iRectXmin = (int) Math.Round(m_oInsp.SS[i].iMinMM * m_oInsp.PxMM) - 1;
                                iRectXmax = (int) Math.Round(m_oInsp.SS[i].iMaxMM * m_oInsp.PxMM);
                                oImgSrcRc = oSrcRc;
                                // oImgSrcRc is the square in the strip's own pixel coordinates.
                                oImgSrcRc.X = oImgSrcRc.X - iRectXmin;
                                // & binds tighter than | here. The whole square is drawn from this
                                // strip when it lies inside the strip, or ends inside the first
                                // strip, or starts inside the last strip.
                                if ((oSrcRc.Left >= iRectXmin & oSrcRc.Right <= iRectXmax) | oSrcRc.Right <= iRectXmax & i == iEndX | oSrcRc.Left >= iRectXmin & i == iStartX)
                                {
                                    g.DrawImage(obj, oDstRcf, oImgSrcRc, GraphicsUnit.Pixel);
                                }
                                else if (oSrcRc.Left >= iRectXmin)
                                {
                                    // A square that starts inside this strip is drawn at full
                                    // size; the part beyond the strip image lies outside its
                                    // bitmap.
                                    g.DrawImage(obj, oDstRcf, oImgSrcRc, GraphicsUnit.Pixel);
                                }
                                else if (oSrcRc.Right <= iRectXmax)
                                {
                                    // A square that starts in an earlier strip but ends in this
                                    // one is drawn only from this strip's first column. The lens
                                    // destination is shifted right and narrowed by the part that
                                    // belongs to the earlier strip. oDstRcf keeps this change for
                                    // the rest of the loop.
                                    oDstRcf.X = oDstRcf.X + (float) ((iRectXmin - oSrcRc.Left) * m_dZoomFactor - 1);
                                    oDstRcf.Width = (float) ((oSrcRc.Right - iRectXmin) * m_dZoomFactor + 1);
                                    oImgSrcRc.X = 0;
                                    oImgSrcRc.Width = (int) Math.Round(oDstRcf.Width / m_dZoomFactor);
                                    g.DrawImage(obj, oDstRcf, oImgSrcRc, GraphicsUnit.Pixel);
                                }


                                // A square reaching above row 0 wraps around the circumference:
                                // the overflow is taken from the bottom rows of the strip, capped
                                // at iWidth rows, and drawn in a band at the top of the lens.
                                if (oImgSrcRc.Y < 0)
                                {
                                    oDstRcfY = oDstRcf;
                                    oDstRcfY.Height = Math.Min((float) ((0 - oImgSrcRc.Y) / m_dZoomFactor), oDstRcf.Height);
                                    oImgSrcRc.Height = 0 - oImgSrcRc.Y;
                                    oImgSrcRc.Y = m_oInsp.SSH - oImgSrcRc.Height;
                                    if (oImgSrcRc.Height > iWidth)
                                    {
                                        oImgSrcRc.Height = iWidth;
                                    }
                                    g.DrawImage(obj, oDstRcfY, oImgSrcRc, GraphicsUnit.Pixel);
                                }


                                // A square reaching below row SSH wraps the other way: the
                                // overflow rows come from the top of the strip and are drawn in a
                                // band aligned with the lens bottom.
                                if ((oImgSrcRc.Y + oImgSrcRc.Height) > m_oInsp.SSH)
                                {
                                    oDstRcfY = oDstRcf;
                                    oDstRcfY.Height = Math.Min((float) ((oImgSrcRc.Y + oImgSrcRc.Height - m_oInsp.SSH) / m_dZoomFactor), oDstRcf.Height);
                                    oDstRcfY.Y = oDstRcf.Y + oDstRcf.Height - oDstRcfY.Height;
                                    oImgSrcRc.Height = oImgSrcRc.Y + oImgSrcRc.Height - m_oInsp.SSH;
                                    oImgSrcRc.Y = Math.Max((oImgSrcRc.Height - iWidth), 0);
                                    if (oImgSrcRc.Height > iWidth)
                                    {
                                        oImgSrcRc.Height = iWidth;
                                    }
                                    g.DrawImage(obj, oDstRcfY, oImgSrcRc, GraphicsUnit.Pixel);
                                }
                            }
                        }

                        /////////
                        // Mouse-Cross zeichnen wenn gemessen wird
                        if (ReferenceEquals(Cursor, Cursors.Cross))
                        {
                            // Measurement overlay, drawn while the cursor is the cross:
                            // posMeasureStart first holds the offset from the mouse to the
                            // measurement start in lens pixels.
                            g.SmoothingMode = SmoothingMode.AntiAlias;
                            // Distance and unfold differences in mm become screen pixels via
                            // m_dMMScrPX, are divided by m_dSrcDstA, and are then multiplied by
                            // the zoom factor.
                            posMeasureStart.X = (float) ((m_oMousePosSS.DistMM - m_oMeasureStartPosSS.DistMM) / m_dSrcDstA / m_dMMScrPX * m_dZoomFactor);
                            posMeasureStart.Y = (float) ((m_oMousePosSS.UnfoldMM - m_oMeasureStartPosSS.UnfoldMM) / m_dSrcDstA / m_dMMScrPX * m_dZoomFactor);
                            // The printed length is the 2D length between the two scan positions,
                            // from Length2DToPos, formatted by LenStr.
                            length_sngMeasure2D = m_oMousePosSS.Length2DToPos(m_oMeasureStartPosSS);
                            oPen = new Pen(SE.Prefs.oPenMeasure2D.Color, 1f);
                            oColor = SE.Prefs.oPenMeasure2D.Color;
                            // The label background uses the measure pen's colour at alpha 100, so
                            // the image stays visible under it.
                            brush3 = new SolidBrush(Color.FromArgb(100, oColor.R, oColor.G, oColor.B));
                            strA = clsUC.LenStr(length_sngMeasure2D, clsGraphic.eUnit);
                            // For SiroValvaRiaPano only the length label is drawn, with no circles
                            // or line.
                            if (m_oInsp.ScanApp != enmScanApp.SiroValvaRiaPano)
                            {
                                g.DrawEllipse(oPen, m_oMouseSSDir.X - 4, m_oMouseSSDir.Y - 4, 8, 8);
                                // When the start lies inside the lens it gets its own circle and
                                // is joined to the mouse; X is subtracted and Y added, matching
                                // the sign convention of the offsets.
                                if (Math.Abs(posMeasureStart.X) < iArcR & Math.Abs(posMeasureStart.Y) < iArcR)
                                {
                                    posMeasureStart.X = m_oMouseSSDir.X - posMeasureStart.X;
                                    posMeasureStart.Y = m_oMouseSSDir.Y + posMeasureStart.Y;
                                    g.DrawEllipse(oPen, posMeasureStart.X - 4f, posMeasureStart.Y - 4f, 8f, 8f);
                                    g.DrawLine(SE.Prefs.oPenMeasure2D, posMeasureStart.X, posMeasureStart.Y, (float) m_oMouseSSDir.X, (float) m_oMouseSSDir.Y);
                                }
                                else
                                {
                                    // Otherwise the line is cut at the lens border along its
                                    // slope. Example: offset (300, 150), iArcR 150 → slope 0.5, X
                                    // clamped to 150, Y becomes 75, still inside.
                                    dblMessungA = posMeasureStart.Y / posMeasureStart.X;
                                    if (posMeasureStart.X > iArcR)
                                    {
                                        posMeasureStart.X = (float) iArcR;
                                        posMeasureStart.Y = posMeasureStart.X * (float) dblMessungA;
                                    }

                                    if (posMeasureStart.X < 0 - iArcR)
                                    {
                                        posMeasureStart.X = (float) (0 - iArcR);
                                        posMeasureStart.Y = posMeasureStart.X * (float) dblMessungA;
                                    }

                                    if (posMeasureStart.Y > iArcR)
                                    {
                                        posMeasureStart.Y = (float) iArcR;
                                        posMeasureStart.X = posMeasureStart.Y / (float) dblMessungA;
                                    }

                                    if (posMeasureStart.Y < 0 - iArcR)
                                    {
                                        posMeasureStart.Y = (float) (0 - iArcR);
                                        posMeasureStart.X = posMeasureStart.Y / (float) dblMessungA;
                                    }

                                    g.DrawLine(SE.Prefs.oPenMeasure2D, m_oMouseSSDir.X - posMeasureStart.X, m_oMouseSSDir.Y + posMeasureStart.Y, (float) m_oMouseSSDir.X, (float) m_oMouseSSDir.Y);
                                }
                            }

                            // The length label sits 5 px right of and 20 px above the mouse, over
                            // a box as wide as the measured text.
                            xPos = (float) (m_oMouseSSDir.X + 5);
                            yPos = (float) (m_oMouseSSDir.Y - 20);
                            oRcf = new RectangleF(xPos, yPos, g.MeasureString(strA, SE.Prefs.oFontInclLbl).Width, SE.Prefs.oFontInclLbl.GetHeight());
                            g.FillRectangle(brush3, oRcf.X, oRcf.Y, oRcf.Width, oRcf.Height + 1f);
                            g.DrawString(strA, SE.Prefs.oFontInclLbl, brush1, oRcf, m_oStrFormatNear);
                            // Pen and brush are created on each paint and released here.
                            oPen.Dispose();
                            brush3.Dispose();
                        }

                        g.SmoothingMode = SmoothingMode.None;
                        // The lens frame is drawn last so it sits above the zoomed image and the
                        // measurement line.
                        g.DrawRectangle(SE.Prefs.oPenCenterLine, m_oMouseSSDir.X - iArcR, m_oMouseSSDir.Y - iArcR, iArcR1, iArcR1);
                    }


                    // falls observation im Schreibmodus, alles rot ausleuchten
                    if (SE.ObservationIsOpen)
                        using (var oObsBrush = new SolidBrush(Color.FromArgb(100, 255, 0, 0)))
                            g.FillRectangle(oObsBrush, m_oRc);


                    // The current distance is written back through the property of whichever bar
                    // carries distance for this direction.
                    if ((eDir == enmSSDir.Left) | (eDir == enmSSDir.Right))
                        HSBarMM_Value = m_oInsp.Pos.DistMM;

                    else
                        VSBarMM_Value = m_oInsp.Pos.DistMM;

                    // Ending the container removes the rotation and translation set in the switch.
                    g.EndContainer(oGCB);
                    brush1.Dispose();
                    brush2.Dispose();
                    oBGBrush.Dispose();

                    // The title combines app title, section name and the numbers
                    // SectNo>InspNo>ObsNo; the auto speed is appended only when nonzero.
                    Text = SE.AppTitle + " " + m_oInsp.SectName + " (" + m_oInsp.SectNo + ">" + m_oInsp.InspNo + ">" + m_oInsp.ObsNo + ")";
                    if (m_iAutoSpeedMM != 0)
                    {
                        Text = Text + " (" + m_oFrmFront.strSpeed.Text + ": " + m_iAutoSpeedMM + " mm)";
                    }

                    // The current panel image is passed by ref to SetDirectionIcon with the
                    // downstream, horizontal-layout and manhole flags, and the result is assigned
                    // back to the panel appearance.
                    oNewImage = StatusBar.Panels[0].Appearance.Image;
                    SetDirectionIcon(ref oNewImage, m_oInsp.InspIsDownstreams, ((eDir == enmSSDir.Left) | (eDir == enmSSDir.Right)), m_oInsp.IsManhole);
                    oAppearance = StatusBar.Panels[0].Appearance;
                    oAppearance.Image = oNewImage;
                    // With the lens active (not for SiroValvaRiaPano) the title shows the zoom
                    // percentage, e.g. factor 1.5 → "150%", and panel 1 shows strStatus3's text
                    // instead of the position.
                    if (m_zoomBtn.Checked & !(m_oInsp.ScanApp == enmScanApp.SiroValvaRiaPano))
                    {
                        Text = Text + ", Zoom: " + (int) Math.Round(m_dZoomFactor * 100) + "%";
                        StatusBar.Panels[1].Text = strStatus3.Text;
                    }
                    else
                    {
                        StatusBar.Panels[1].Text = strCurrentPos.Text + m_oInsp.PosString;
                    }

                    // FullView
                    if (m_oInsp.ScanApp != enmScanApp.SiroWinScanWaterM3)
                    {
                        // Panel 2 shows the FV inclination looked up at the current distance plus
                        // 25 mm, formatted "0.0" without the DECSEP replacement used elsewhere.
                        StatusBar.Panels[2].Text = m_oInsp.FV[m_oInsp.GetFVIndexAtDist(m_oInsp.Pos.DistMM + 25)].fInclPC.ToString("0.0") + " %";
                    }
                    else
                    {
                        StatusBar.Panels[2].Text = "0 %";
                    }

                    // Panel 3 shows Strings.Chr(216), a space and the pipe diameter formatted by
                    // LenStr with three extra flags.
                    StatusBar.Panels[3].Text = Conversions.ToString(Strings.Chr(216)) + " " + clsUC.LenStr((float) m_oInsp.DiameterMM, clsGraphic.eUnit, false, true, true);
                }

                // m_oInsp.IsLoaded
            }
            catch (Exception ex)
            {
                // The VB project-error calls frame the logging; the full exception text goes to
                // SE.Log and the paint ends without rethrowing.
                ProjectData.SetProjectError(ex);
                Exception exc = ex;
                SE.Log(exc.ToString());
                ProjectData.ClearProjectError();
            }
        }
    }
}
