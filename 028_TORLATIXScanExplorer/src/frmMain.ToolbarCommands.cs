/*
 * Handles the main form's toolbar and right-click commands. It imports analyser-detected joints
 * and laterals from a CSV file into the inspection's graphic list, builds the context menu from
 * the cursor and selection state, opens the front and 3D views, and turns toolbar clicks into
 * drawing-tool or drawing-mode changes. All of this works on the shared inspection object m_oInsp,
 * which holds the graphic list, the selected graphic and the selected point, and on the form's
 * Cursor, which records what interaction is in progress. Before switching tools or saving, most
 * toolbar commands delete the selected graphic when the cursor is not the arrow.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using TORLATIX.ScanEx.Base.VB;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Infragistics.Win.UltraWinToolbars;

namespace TORLATIX.ScanExplorer
{
    internal partial class frmMain : frmBase
    {
        #region Internal Methods

        // Load all objects that have been stored by the Analyser-module
        private void LoadAnalyserPipeObjects()
        {
            // The CSV is expected in a SIDESCAN subfolder of the directory that holds the
            // inspection's header file.
            FileInfo fileInfo = new FileInfo(m_oInsp.HeaderFile.DirectoryName + "\\\\SIDESCAN\\\\pipeobjects.csv");

            // If no inspection is loaded or the file does not exist, the method returns without
            // any message or change.
            if (m_oInsp.IsLoaded && fileInfo.Exists)
            {
                // The using declaration disposes the reader when the enclosing if block ends, even
                // if parsing throws.
                using var srAnalObjects = new StreamReader(fileInfo.FullName);
                // Parsed objects are buffered here and added to the graphic list only if the user
                // confirms the settings dialog.
                var lstAnalObjects = new ArrayList();
                // Running 1-based counters per object type: they number the labels and tell the
                // dialog how many joints and laterals were found.
                int idxJ = 0;
                int idxL = 0;
                // Cumulative histogram of lateral probabilities: bucket j counts laterals with
                // probability at least j*5, so the 21 buckets cover the thresholds 0, 5, …, 100.
                var arrDistrib = new int[21];

                // The load button is enabled as soon as an analyser file is found, before its
                // content is parsed.
                UltraToolbarsManager1.Tools[LOAD_ANALYSER_OBJECT_KEY_BTN].SharedProps.Enabled = true;

                while (!(srAnalObjects.Peek() == -1))
                {
                    string line = srAnalObjects.ReadLine();
                    // Blank or whitespace-only lines are skipped.
                    if (string.Compare(line.Trim(), "") != 0)
                    {
                        // Fields are separated by semicolons and the first field gives the object
                        // type. Lines with any other type are ignored. A non-numeric field makes
                        // Conversions.ToInteger throw, and a line with too few fields throws an
                        // index exception.
                        string[] vals = line.Split(';');
                        if (string.Compare(vals[0], "Joint") == 0)
                        {
                            idxJ += 1;
                            var poi = default(sAnalyserObject);
                            poi.eType = enmAnalyserObjType.Joint;
                            poi.iIndexOfType = idxJ;
                            // The distance in the file is shifted by the inspection's offset so it
                            // matches the scan's distance axis.
                            poi.iDistMM = Conversions.ToInteger(vals[1]) + m_oInsp.OffsetDistMM;
                            // A joint is stored as a band around the whole circumference: unfold
                            // 0, height sSSPos.maxUnfoldMM, a fixed 100 mm width and full
                            // probability.
                            poi.iUnfoldMM = 0;
                            poi.iWidthMM = 100;
                            poi.iHeightMM = sSSPos.maxUnfoldMM;
                            poi.iProbability = 100;
                            lstAnalObjects.Add(poi);
                        }
                        else if (string.Compare(vals[0], "Lateral") == 0)
                        {
                            idxL += 1;
                            var poi = default(sAnalyserObject);
                            poi.eType = enmAnalyserObjType.Lateral;
                            poi.iIndexOfType = idxL;
                            // Lateral fields in order: distance, unfold position, width and
                            // height, all in mm.
                            poi.iDistMM = Conversions.ToInteger(vals[1]) + m_oInsp.OffsetDistMM;
                            poi.iUnfoldMM = Conversions.ToInteger(vals[2]);
                            poi.iWidthMM = Conversions.ToInteger(vals[3]);
                            poi.iHeightMM = Conversions.ToInteger(vals[4]);
                            // The probability column is optional and defaults to 50.
                            if (vals.Length > 5)
                                poi.iProbability = Conversions.ToInteger(vals[5]);
                            else
                                poi.iProbability = 50;
                            // A negative probability is turned positive and halved with integer
                            // division, e.g. -75 becomes 75 and then 37.
                            if (poi.iProbability < 0)
                            {
                                poi.iProbability = Math.Abs(poi.iProbability);
                                poi.iProbability /= 2;
                            }

                            // Each lateral adds to every bucket whose threshold it reaches.
                            // Probability 37 increments buckets 0 to 7 (7*5 = 35 ≤ 37, 8*5 = 40 >
                            // 37). A value of 100 or more increments all 21.
                            for (int j = 0, loopTo = arrDistrib.Length - 1; j <= loopTo; j++)
                            {
                                if (poi.iProbability >= j * 5)
                                    arrDistrib[j] = arrDistrib[j] + 1;
                            }

                            lstAnalObjects.Add(poi);
                        }
                    }
                }

                // The reader is closed here. If a conversion exception occurs while parsing, the
                // using declaration disposes it.
                srAnalObjects.Close();

                // These layer names match those given to the graphics created below, so graphics
                // from an earlier import can be found again.
                var strLayerLateral = "Analyser-" + SE.AnalyserSettings.sLabelLateral;
                var strLayerJoint = "Analyser-" + SE.AnalyserSettings.sLabelJoint;
                var lstToBeDeleted = new ArrayList();
                // Matches are collected first and removed in a second loop, because removing from
                // GraphicList inside this foreach would break the enumeration.
                foreach (clsGraphic gr in m_oInsp.GraphicList)
                {
                    if (string.Compare(gr.Layer, strLayerLateral) == 0 | string.Compare(gr.Layer, strLayerJoint) == 0) lstToBeDeleted.Add(gr);
                }

                if (lstToBeDeleted.Count > 0)
                {
                    // The user confirms replacing the earlier analyser graphics. If they decline,
                    // the old graphics stay and the import still goes on to the settings dialog.
                    if (new dlgMsg(strAnalObjectsExist.Text, SE.AppTitle, false, true).ShowDialog() == DialogResult.OK)
                    {
                        foreach (var graph in lstToBeDeleted)
                        {
                            m_oInsp.GraphicList.Remove(graph);
                        }

                        // The layer list is rebuilt only after removal, because the analyser
                        // layers may now be empty.
                        m_oInsp.UpdateGraphicsLayerList();
                    }
                }

                // Open the settings-dialog:
                var objectSettingsDialog = new dlgAnalyser(this, 5, arrDistrib, idxJ, idxL);
                // The settings dialog is given the probability histogram and the joint and lateral
                // counts. It is translated before being shown, like the other dialogs here.
                SE.Translator.Translate(objectSettingsDialog);
                // The parsed objects are inserted only on OK. They are filtered by the
                // SE.AnalyserSettings values read after the dialog closes. Cancelling discards the
                // whole parsed list.
                if (objectSettingsDialog.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (sAnalyserObject objWaterDepth in lstAnalObjects)
                    {
                        // endPoi is only filled in for laterals.
                        sSSPos endPoi = default(sSSPos);
                        switch (objWaterDepth.eType)
                        {
                            case enmAnalyserObjType.Lateral:
                                {
                                    // A lateral is inserted only when lateral insertion is enabled
                                    // and its probability is at least the configured minimum. Both
                                    // operands of the non-short-circuit & are always evaluated.
                                    if (objWaterDepth.iProbability >= SE.AnalyserSettings.iMinLateralProbabilty & SE.AnalyserSettings.bInsertLaterals)
                                    {
                                        sSSPos startPoi = default(sSSPos);
                                        startPoi.DistMM = objWaterDepth.iDistMM;
                                        startPoi.UnfoldMM = objWaterDepth.iUnfoldMM;
                                        // The lateral becomes a box from its start point,
                                        // extending forward by its width and downward in unfold by
                                        // its height. For example, start (1000, 300) with width 80
                                        // and height 50 gives end (1080, 250).
                                        endPoi.DistMM = startPoi.DistMM + objWaterDepth.iWidthMM;
                                        endPoi.UnfoldMM = startPoi.UnfoldMM - objWaterDepth.iHeightMM;
                                        m_oInsp.GraphicList.Add(new clsGraphic(m_oInsp, objWaterDepth.eType, SE.AnalyserSettings.eGraphicLateral, SE.AnalyserSettings.oPenLaterals, SE.AnalyserSettings.sLabelLateral + " " + objWaterDepth.iIndexOfType, startPoi, endPoi, "Analyser-" + SE.AnalyserSettings.sLabelLateral, clsGraphic.eFrameSize.fix4To3Top));
                                    }

                                    break;
                                }

                            case enmAnalyserObjType.Joint:
                                {
                                    if (SE.AnalyserSettings.bInsertJoints)
                                    {
                                        // Joints use the constructor that takes a single distance
                                        // and width instead of two corner points, and a free frame
                                        // size.
                                        m_oInsp.GraphicList.Add(new clsGraphic(m_oInsp, SE.AnalyserSettings.eGraphicJoint, SE.AnalyserSettings.oPenJoints, SE.AnalyserSettings.sLabelJoint + " " + objWaterDepth.iIndexOfType, objWaterDepth.iDistMM, objWaterDepth.iWidthMM, "Analyser-" + SE.AnalyserSettings.sLabelJoint, clsGraphic.eFrameSize.free));
                                    }

                                    break;
                                }
                        }
                    }

                    // New graphics were appended at the end, so the list is re-sorted with
                    // cGraphicComparer to restore its order.
                    m_oInsp.GraphicList.Sort(new cGraphicComparer());
                    SE.SyncForms(this, true, true);

                    // Marks the project as changed so it can be saved.
                    SaveEnabled = true;
                }
            }
        }

        // Die ContextMenu wird mit allen Items ausgestattet, die für die 
        // gewählte ScanDatei möglich und erforderlich sind.
        private void ContextMenu1_Popup(object sender, EventArgs e)
        {
            // The menu is rebuilt on each popup, and the item texts are reloaded from the form's
            // localized label controls so the current language is shown.
            ContextMenu1.MenuItems.Clear();
            m_oMnuContextFinishGraphic.Text = strMnuFinishGraphic.Text;
            m_oMnuContextDelPoint.Text = strMnuDelPoint.Text;
            m_oMnuContextEdit.Text = strMnuEditProps.Text;
            m_oMnuContextDel.Text = strMnuDelGraphic.Text;
            m_oMnuContextHideAll.Text = strMnuHideAll.Text;
            m_oMnuContextCorrectGamma.Text = m_oMain.FrmFront.strGamma.Text;

            // Three cases. Arrow cursor with nothing selected offers view commands. Cross cursor
            // offers finish and delete, but only when a graphic is selected. Any other state,
            // including arrow with a selection, offers editing.
            if (Cursor == Cursors.Arrow & m_oInsp.SelectedGraphic is null)
            {
                ContextMenu1.MenuItems.Add(m_oMnuContextHideAll);
                ContextMenu1.MenuItems.Add(m_oMnuContextCorrectGamma);
            }
            else if (ReferenceEquals(Cursor, Cursors.Cross))
            {
                if (m_oInsp.SelectedGraphic is not null)
                {
                    ContextMenu1.MenuItems.Add(m_oMnuContextFinishGraphic);
                    ContextMenu1.MenuItems.Add(m_oMnuContextDel);
                }
            }
            else
            {
                ContextMenu1.MenuItems.Add(m_oMnuContextEdit);
                // Point and graphic deletion are offered only outside batch mode and only when
                // this form is SE.FrmM1.
                if (!(SE.AppStarter == enmAppStarter.Batch) && ReferenceEquals(MyMain, SE.FrmM1))
                {
                    // wenn das selectierte Grafikobjekt mehr als einen 
                    // Punkt besitzt, bieten wir die Möglichkeit den Punkt zu löschen:
                    if (m_oInsp.SelectedPoint >= clsGraphic.iP1)
                    {
                        // A point can be deleted only while the shape has more points than the
                        // minimum: more than iP1+3 for a polygon and more than iP1+2 for a
                        // polyline. Other graphic types never offer point deletion.
                        if (m_oInsp.SelectedGraphic.Type == enmGraphicTool.Polygon)
                        {
                            if (m_oInsp.SelectedGraphic.P.Length > clsGraphic.iP1 + 3)
                            {
                                ContextMenu1.MenuItems.Add(m_oMnuContextDelPoint);
                            }
                        }
                        else if (m_oInsp.SelectedGraphic.Type == enmGraphicTool.Polyline)
                        {
                            if (m_oInsp.SelectedGraphic.P.Length > clsGraphic.iP1 + 2)
                            {
                                ContextMenu1.MenuItems.Add(m_oMnuContextDelPoint);
                            }
                        }
                    }

                    ContextMenu1.MenuItems.Add(m_oMnuContextDel);
                }
            }
        }

        private void m_oMnuContextFinishGraphic_Click(object sender, EventArgs e)
        {
            FinishGraphic(this);
        }

        private void m_oMnuContextDel_Click(object sender, EventArgs e)
        {
            DeleteSelectedGraphic();
        }

        private void m_oMnuContextEdit_Click(object sender, EventArgs e)
        {
            ActionShowPropDlg(this);
        }

        private void m_oMnuContextDelPoint_Click(object sender, EventArgs e)
        {
            // After the point is removed, the point selection is reset to -1 and the cursor to the
            // arrow, then all forms are redrawn.
            m_oInsp.SelectedGraphic.PointRemove(m_oInsp.SelectedPoint);
            m_oInsp.SelectedPoint = -1;
            Cursor = Cursors.Arrow;
            SE.SyncForms(this, true, true);
        }

        private void m_oMnuContextCorrectGamma_Click(object sender, EventArgs e)
        {
            frmBase owner = this;
            // dlgGamma takes its owner by ref, so a local variable is passed instead of this.
            var frm = new dlgGamma(ref owner);
            SE.Translator.Translate(frm);
            frm.ShowDialog(this);
            // ShowDialog does not dispose a modal form, so it is disposed explicitly.
            frm.Dispose();
            // SE.FrmM1 is marked changed whatever the dialog result.
            SE.FrmM1.SaveEnabled = true;
        }

        private void m_oMnuContextHideAll_Click(object sender, EventArgs e)
        {
            // Only the check state is toggled here. Hiding or showing the graphics depends on how
            // that control responds to the change.
            m_hideAllGraphics.Checked = !m_hideAllGraphics.Checked;
        }
        #endregion

        #region Private Methods

        private void loadFront()
        {
            // Does nothing if there is no front form or it is already open.
            if (m_oFrmFront is not null)
            {
                if (!m_oFrmFront.IsOpen)
                {
                    // The wait cursor is shown only while the front form is being shown and
                    // activated.
                    Cursor = Cursors.WaitCursor;

                    // store posMM to restore it after the front-window is loaded
                    int posMM = m_oInsp.Pos.DistMM;

                    // The scan position is saved first because showing and activating the front
                    // form may move it.
                    m_oFrmFront.IsOpen = true;
                    m_oFrmFront.Show();
                    m_oFrmFront.Activate();

                    Cursor = Cursors.Arrow;

                    // restore original posMM
                    m_oInsp.PosDistMM = posMM;
                    // After the saved position is restored, the front form's video is moved to
                    // that scan position.
                    m_oFrmFront.videoSetFromScanPos();

                    ShowPanel(FRONTVIEW_PANEL_KEY);
                }
            }
        }

        /// <summary>
        /// Opens the 3D view once and brings its panel forward on every call.
        /// </summary>
        internal void Load3DWindow()
        {
            // Load the 3D-Window
            if (!m_oFrm3DView.IsOpen)
            {
                // load 3D-Device (GL-control)
                if (m_oFrm3DView.Dev3D is null)
                {
                    // The 3D device is created lazily on first use.
                    m_oFrm3DView.CreateDevice();
                }

                // if the device could been loaded the form will be shown
                if (m_oFrm3DView.Dev3D is object)
                {
                    // The form is shown only if the device exists. IsOpen is set below in any
                    // case, so a failed device creation is not attempted again on later calls.
                    m_oFrm3DView.Show();
                }

                m_oFrm3DView.IsOpen = true;
            }

            // The panel is shown even when the window was already open.
            ShowPanel(m_oFrm3DView.PanelKey);
        }

        /// <summary>
        /// Dispatches a toolbar click by the tool's key. Most tool branches also require the button
        /// to be checked after the click, so unchecking those tool buttons matches no branch and
        /// leaves the tool unchanged. Zoom, the selection arrows, inclination and depth are handled
        /// whatever their state.
        /// </summary>
        private void CheckToolbarEvent(object sender, ToolClickEventArgs e)
        {
            // buttons: save project
            if (string.Compare(e.Tool.Key, SAVE_KEY_BTN) == 0)
            {
                // The selected graphic is deleted before saving when the cursor is not the arrow,
                // so it is not written into the project.
                if (m_oInsp.SelectedGraphic is object & Cursor != Cursors.Arrow)
                {
                    // new graphic was inserted and not finished -> delete it
                    DeleteSelectedGraphic();
                }

                SaveProject();
            }

            // button: pointer tool
            else if (string.Compare(e.Tool.Key, POINTER_KEY_BTN) == 0 & m_pointerBtn.Checked)
            {
                if (m_oInsp.SelectedGraphic is object & Cursor != Cursors.Arrow)
                {
                    // new graphic was inserted and not finished -> delete it
                    DeleteSelectedGraphic();
                }

                // The pointer button sets no drawing tool.
                Tool = enmGraphicTool.None;
            }

            // button drawing mode SS
            else if (string.Compare(e.Tool.Key, DRAWING_MODE_SS_KEY_BTN) == 0 & m_drawModeSSBtn.Checked)
            {
                if (m_oInsp.SelectedGraphic is object & Cursor != Cursors.Arrow)
                {
                    DeleteSelectedGraphic();
                }

                // Changing the drawing mode also clears the selection.
                m_oInsp.SelectedGraphic = null;

                enmDrawingMode = enmDrawingMode.SS;
            }

            // button drawing mode CS
            else if (string.Compare(e.Tool.Key, DRAWING_MODE_CS_KEY_BTN) == 0 & m_drawModeCSBtn.Checked)
            {
                if (m_oInsp.SelectedGraphic is object & Cursor != Cursors.Arrow)
                {
                    DeleteSelectedGraphic();
                }

                m_oInsp.SelectedGraphic = null;

                enmDrawingMode = enmDrawingMode.CS;
            }

            // button: draw a point
            else if (string.Compare(e.Tool.Key, POINT_KEY_BTN) == 0 & m_pointBtn.Checked)
            {
                if (m_oInsp.SelectedGraphic is object & Cursor != Cursors.Arrow)
                {
                    // new graphic was inserted and not finished -> delete it
                    DeleteSelectedGraphic();
                }

                if (m_pointBtn.Checked)
                {
                    Tool = enmGraphicTool.Point;
                }
                else
                {
                    Tool = enmGraphicTool.None;
                }
            }

            // button: measure 2D
            else if (string.Compare(e.Tool.Key, MEASURE_2D_KEY_BTN) == 0 & m_measure2DBtn.Checked)
            {
                if (m_oInsp.SelectedGraphic is object & Cursor != Cursors.Arrow)
                {
                    // new graphic was inserted and not finished -> delete it
                    DeleteSelectedGraphic();
                }

                if (m_measure2DBtn.Checked)
                {
                    Tool = enmGraphicTool.Measure2D;
                }
                else
                {
                    Tool = enmGraphicTool.None;
                }
            }

            // button: measure 3D
            else if (string.Compare(e.Tool.Key, MEASURE_3D_KEY_BTN) == 0 & m_measure3DBtn.Checked)
            {
                if (m_oInsp.SelectedGraphic is object & Cursor != Cursors.Arrow)
                {
                    // new graphic was inserted and not finished -> delete it
                    DeleteSelectedGraphic();
                }

                // 3D measurement always switches to SS drawing mode and clears the selection
                // first.
                if (m_measure3DBtn.Checked)
                {
                    m_oInsp.SelectedGraphic = null;
                    enmDrawingMode = enmDrawingMode.SS;
                    Tool = enmGraphicTool.Measure3D;
                }
                else
                {
                    Tool = enmGraphicTool.None;
                }
            }

            // button: draw a polyline
            else if (string.Compare(e.Tool.Key, POLYLINE_KEY_BTN) == 0 & m_polylineBtn.Checked)
            {
                if (m_oInsp.SelectedGraphic is object & Cursor != Cursors.Arrow)
                {
                    // new graphic was inserted and not finished -> delete it
                    DeleteSelectedGraphic();
                }

                if (m_polylineBtn.Checked)
                {
                    Tool = enmGraphicTool.Polyline;
                }
                else
                {
                    Tool = enmGraphicTool.None;
                }
            }


            // button: draw a polygon
            else if (string.Compare(e.Tool.Key, POLYGON_KEY_BTN) == 0 & m_polygonBtn.Checked)
            {
                if (m_oInsp.SelectedGraphic is object & Cursor != Cursors.Arrow)
                {
                    // new graphic was inserted and not finished -> delete it
                    DeleteSelectedGraphic();
                }

                if (m_polygonBtn.Checked)
                {
                    Tool = enmGraphicTool.Polygon;
                }
                else
                {
                    Tool = enmGraphicTool.None;
                }
            }

            // button: draw a rectangle
            else if (string.Compare(e.Tool.Key, RECTANGLE_KEY_BTN) == 0 & m_rectangleBtn.Checked)
            {
                if (m_oInsp.SelectedGraphic is object & Cursor != Cursors.Arrow)
                {
                    // new graphic was inserted and not finished -> delete it
                    DeleteSelectedGraphic();
                }

                if (m_rectangleBtn.Checked)
                {
                    Tool = enmGraphicTool.Rectangle;
                }
                else
                {
                    Tool = enmGraphicTool.None;
                }
            }

            // button: draw an ellipse
            else if (string.Compare(e.Tool.Key, ELLIPSE_KEY_BTN) == 0 & m_ellipseBtn.Checked)
            {
                if (m_oInsp.SelectedGraphic is object & Cursor != Cursors.Arrow)
                {
                    // new graphic was inserted and not finished -> delete it
                    DeleteSelectedGraphic();
                }

                if (m_ellipseBtn.Checked)
                {
                    Tool = enmGraphicTool.Ellipse;
                }
                else
                {
                    Tool = enmGraphicTool.None;
                }
            }

            // button: draw waterlevel
            else if (string.Compare(e.Tool.Key, WATER_LEVEL_KEY_BTN) == 0 & m_waterLevelBtn.Checked)
            {
                if (m_oInsp.SelectedGraphic is object & Cursor != Cursors.Arrow)
                {
                    // new graphic was inserted and not finished -> delete it
                    DeleteSelectedGraphic();
                }

                // Water level drawing always switches to CS drawing mode and clears the selection.
                if (m_waterLevelBtn.Checked)
                {
                    m_oInsp.SelectedGraphic = null;
                    enmDrawingMode = enmDrawingMode.CS;
                    Tool = enmGraphicTool.WaterLevel;
                }
                else
                {
                    Tool = enmGraphicTool.None;
                }
            }

            // button: zoom
            else if (string.Compare(e.Tool.Key, ZOOM_KEY_BTN) == 0)
            {
                if (m_oInsp.SelectedGraphic is object & Cursor != Cursors.Arrow)
                {
                    // new graphic was inserted and not finished -> delete it
                    DeleteSelectedGraphic();
                }

                // Zoom is matched without a checked condition, so its branch switches between the
                // Zoom tool and no tool according to the button state.
                if (m_zoomBtn.Checked)
                {
                    Tool = enmGraphicTool.Zoom;
                }
                else
                {
                    Tool = enmGraphicTool.None;
                }
            }

            // buttons: seek through the graphics objects
            else if (string.Compare(e.Tool.Key, SELECT_PREVIOUS_KEY_BTN) == 0)
            {
                if (m_oInsp.SelectedGraphic is object & Cursor != Cursors.Arrow)
                {
                    // new graphic was inserted and not finished -> delete it
                    DeleteSelectedGraphic();
                }

                // Moves to the previous graphic after the conditional deletion above.
                JumpToPrevGraphic();
            }
            else if (string.Compare(e.Tool.Key, SELECT_NEXT_KEY_BTN) == 0)
            {
                if (m_oInsp.SelectedGraphic is object & Cursor != Cursors.Arrow)
                {
                    // new graphic was inserted and not finished -> delete it
                    DeleteSelectedGraphic();
                }

                JumpToNextGraphic();
            }
            // toogle abilities
            else if (string.Compare(e.Tool.Key, INCLINATION_KEY_BTN) == 0)
            {
                // The inclination and depth handlers do their own conditional deletion before
                // redrawing.
                showInclination();
            }
            else if (string.Compare(e.Tool.Key, DEPTH_KEY_BTN) == 0)
            {
                showDepth();
            }
        }

        internal void showInclination()
        {
            // Deletes the selected graphic when the cursor is not the arrow, matching the toolbar
            // commands.
            if (m_oInsp.SelectedGraphic is object & Cursor != Cursors.Arrow)
            {
                DeleteSelectedGraphic();
            }

            // Repaints this form, then mirrors the button's check state to the slave window and
            // lets it redraw itself.
            Invalidate();

            if (HasSlaveWindow)
            {
                SE.FrmM2.InclinationBtn.InitializeChecked(InclinationBtn.Checked);
                SE.FrmM2.showInclination();
            }

            // The overview form is repainted last, after any slave window has been updated.
            m_oFrmOverview.Invalidate();
        }

        internal void showDepth()
        {
            if (m_oInsp.SelectedGraphic is object & Cursor != Cursors.Arrow)
            {
                DeleteSelectedGraphic();
            }

            Invalidate();

            if (HasSlaveWindow)
            {
                // Same sequence as showInclination, but the depth state is read from the
                // m_depthBtn field.
                SE.FrmM2.DepthBtn.InitializeChecked(m_depthBtn.Checked);
                SE.FrmM2.showDepth();
            }

            m_oFrmOverview.Invalidate();
        }
        #endregion

    }
}
