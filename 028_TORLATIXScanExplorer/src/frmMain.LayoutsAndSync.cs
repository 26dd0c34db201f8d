/*
 * Builds the main form's Help and Navigation ribbon tabs and its left-docked tools toolbar,
 * translates the main and child windows, and loads or saves named dock layouts. It also keeps the
 * child views redrawn in step and converts window pixels into a side-scan position. The child
 * forms (m_oFrmOverview, m_oFrmFront, m_oFrmSection, m_oFrm3DView, m_oFrmPanoramo) are shared
 * state. Each is tied to a dock pane through its PanelKey, which UpdatePanelKey fills in and
 * ShowPanel, HidePanel and SyncTestWindowState read. CreateToolbar must run before
 * CreateNavigationTab, because the navigation tab adds the previous and next tools by the keys of
 * buttons that CreateToolbar creates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.ScanEx.Base.CS;
using TORLATIX.ScanEx.Base.VB;
using TORLATIX.Core;
using TORLATIX.Tech.CS;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using Microsoft.VisualBasic.CompilerServices;
using System.IO;
using System.Collections;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win;
using Infragistics.Shared;
using System.Xml.Serialization;


namespace TORLATIX.ScanExplorer
{
	partial class frmMain : frmBase
	{

        private void CreateHelpTab(ref Infragistics.Win.UltraWinToolbars.Ribbon menu)
        {
            // The group gets an empty caption, so the tab shows only its four buttons: about,
            // version, quick help and the PDF documentation.
            RibbonTab ribbonTab = menu.Tabs.Add(HELP_TAB_KEY);
            ribbonTab.Caption = "Help";
            RibbonGroup ribbonGroup = new RibbonGroup("HELP_GRP");
            ribbonGroup.Caption = string.Empty;
            ribbonTab.Groups.Add(ribbonGroup);
            CreateRibbonButton(ABOUT_VALVARIA_KEY_BTN, "About Valvaria ScanExplorer", My.Resources.Resources.W_ScanEx_48, ref ribbonGroup, ToolDisplayStyle.ImageAndText);
            CreateRibbonButton(VERSION_KEY_BTN, "Version", null, ref ribbonGroup, ToolDisplayStyle.ImageAndText);
            CreateRibbonButton(SHOW_QUICK_HELP_KEY_BTN, "Show quick help window", My.Resources.Resources.help, ref ribbonGroup, ToolDisplayStyle.ImageAndText);
            CreateRibbonButton(SCANEXPLORER_DOCUMENTATION_KEY_BTN, "Open ScanExplorer documentation (PDF)", My.Resources.Resources.open_documentation, ref ribbonGroup, ToolDisplayStyle.ImageAndText);
        }

        private void CreateNavigationTab(ref Infragistics.Win.UltraWinToolbars.Ribbon menu)
        {
            RibbonTab ribbonTab = menu.Tabs.Add(NAVIGATION_TAB_KEY);
            ribbonTab.Caption = "Navigation";
            RibbonGroup ribbonGroup = new RibbonGroup("NAVIGATION_GRP");
            ribbonGroup.Caption = string.Empty;
            ribbonTab.Groups.Add(ribbonGroup);
            // These two tools are not created here but reused by key from CreateToolbar; if
            // CreateToolbar has not run yet, m_selectNextBtn is null and this line throws.
            ribbonGroup.Tools.AddTool(m_selectNextBtn.Key);
            ribbonGroup.Tools.AddTool(m_selectPrevBtn.Key);
            CreateRibbonButton(GO_TO_START_KEY_BTN, "Go to scan start", My.Resources.Resources.go_to_start, ref ribbonGroup, ToolDisplayStyle.ImageAndText);
            CreateRibbonButton(GO_TO_END_KEY_BTN, "Go to scan end", My.Resources.Resources.go_to_end, ref ribbonGroup, ToolDisplayStyle.ImageAndText);
            CreateRibbonButton(GO_TO_DISTANCE_KEY_BTN, "Go to distance", null, ref ribbonGroup, ToolDisplayStyle.ImageAndText);
        }

        private void CreateToolbar()
        {
            // ribbonGroup is passed by ref to every create call, so it is set back to null before
            // each call in case a call changed it.
            RibbonGroup ribbonGroup = null;
            m_saveBtn = CreateRibbonButton(SAVE_KEY_BTN, "Save", My.Resources.Resources.save, ref ribbonGroup, ToolDisplayStyle.ImageOnlyOnToolbars);
            ribbonGroup = null;
            m_pointerBtn = CreateRibbonStateButton(POINTER_KEY_BTN, "Pointer", My.Resources.Resources.select_mouse, ref ribbonGroup, ToolDisplayStyle.ImageOnlyOnToolbars);
            ribbonGroup = null;
            m_drawModeSSBtn = CreateRibbonStateButton(DRAWING_MODE_SS_KEY_BTN, "Drawing side scan", My.Resources.Resources.DrawModeUnfold, ref ribbonGroup, ToolDisplayStyle.ImageOnlyOnToolbars);
            ribbonGroup = null;
            m_drawModeCSBtn = CreateRibbonStateButton(DRAWING_MODE_CS_KEY_BTN, "Drawing cross section", My.Resources.Resources.DrawModeCrossSection, ref ribbonGroup, ToolDisplayStyle.ImageOnlyOnToolbars);
            ribbonGroup = null;
            m_pointBtn = CreateRibbonStateButton(POINT_KEY_BTN, "Drawing a point", My.Resources.Resources.Point, ref ribbonGroup, ToolDisplayStyle.ImageOnlyOnToolbars);
            ribbonGroup = null;
            m_measure2DBtn = CreateRibbonStateButton(MEASURE_2D_KEY_BTN, "Measure 2D", My.Resources.Resources.Measure2D, ref ribbonGroup, ToolDisplayStyle.ImageOnlyOnToolbars);
            ribbonGroup = null;
            m_measure3DBtn = CreateRibbonStateButton(MEASURE_3D_KEY_BTN, "Measure 3D", My.Resources.Resources.Measure3D, ref ribbonGroup, ToolDisplayStyle.ImageOnlyOnToolbars);
            ribbonGroup = null;
            m_polylineBtn = CreateRibbonStateButton(POLYLINE_KEY_BTN, "Draw polyline", My.Resources.Resources.PolyLine, ref ribbonGroup, ToolDisplayStyle.ImageOnlyOnToolbars);
            ribbonGroup = null;
            m_polygonBtn = CreateRibbonStateButton(POLYGON_KEY_BTN, "Draw polygon", My.Resources.Resources.Polygon, ref ribbonGroup, ToolDisplayStyle.ImageOnlyOnToolbars);
            ribbonGroup = null;
            m_rectangleBtn = CreateRibbonStateButton(RECTANGLE_KEY_BTN, "Draw rectangle", My.Resources.Resources.Rectangle, ref ribbonGroup, ToolDisplayStyle.ImageOnlyOnToolbars);
            ribbonGroup = null;
            m_ellipseBtn = CreateRibbonStateButton(ELLIPSE_KEY_BTN, "Draw ellipse", My.Resources.Resources.Ellipse, ref ribbonGroup, ToolDisplayStyle.ImageOnlyOnToolbars);
            ribbonGroup = null;
            m_waterLevelBtn = CreateRibbonStateButton(WATER_LEVEL_KEY_BTN, "Measure water level", My.Resources.Resources.WaterLevel, ref ribbonGroup, ToolDisplayStyle.ImageOnlyOnToolbars);
            ribbonGroup = null;
            m_zoomBtn = CreateRibbonStateButton(ZOOM_KEY_BTN, "Zoom", My.Resources.Resources.zoom, ref ribbonGroup, ToolDisplayStyle.ImageOnlyOnToolbars);
            // Zoom starts disabled; something else has to enable it.
            m_zoomBtn.SharedProps.Enabled = false;
            ribbonGroup = null;
            m_selectPrevBtn = CreateRibbonButton(SELECT_PREVIOUS_KEY_BTN, "Go to the previous graphic", My.Resources.Resources.go_to_start, ref ribbonGroup, ToolDisplayStyle.ImageOnlyOnToolbars);
            ribbonGroup = null;
            m_selectNextBtn = CreateRibbonButton(SELECT_NEXT_KEY_BTN, "Go to the next graphic", My.Resources.Resources.go_to_end, ref ribbonGroup, ToolDisplayStyle.ImageOnlyOnToolbars);
            ribbonGroup = null;
            m_inclinationBtn = CreateRibbonStateButton(INCLINATION_KEY_BTN, "Show inclination graph", My.Resources.Resources.inclination, ref ribbonGroup, ToolDisplayStyle.ImageOnlyOnToolbars);
            ribbonGroup = null;
            m_depthBtn = CreateRibbonStateButton(DEPTH_KEY_BTN, "Show depth graph", My.Resources.Resources.depth, ref ribbonGroup, ToolDisplayStyle.ImageOnlyOnToolbars);

            // The tools toolbar is docked on the left and can't be moved to another side, hidden
            // or customised.
            UltraToolbar ultraToolbar = UltraToolbarsManager1.Toolbars.AddToolbar("TOOLS");
            ultraToolbar.DockedPosition = DockedPosition.Left;
            ultraToolbar.Settings.AllowDockRight = DefaultableBoolean.False;
            ultraToolbar.Settings.AllowDockTop = DefaultableBoolean.False;
            ultraToolbar.Settings.AllowDockBottom = DefaultableBoolean.False;
            ultraToolbar.Settings.AllowHiding = DefaultableBoolean.False;
            // Tools appear in this order, which differs from the order they were created in: point
            // comes after the two measure tools here.
            ultraToolbar.Tools.AddTool(m_saveBtn.Key);
            ultraToolbar.Tools.AddTool(m_pointerBtn.Key);
            ultraToolbar.Tools.AddTool(m_drawModeSSBtn.Key);
            ultraToolbar.Tools.AddTool(m_drawModeCSBtn.Key);
            ultraToolbar.Tools.AddTool(m_measure2DBtn.Key);
            ultraToolbar.Tools.AddTool(m_measure3DBtn.Key);
            ultraToolbar.Tools.AddTool(m_pointBtn.Key);
            ultraToolbar.Tools.AddTool(m_polylineBtn.Key);
            ultraToolbar.Tools.AddTool(m_polygonBtn.Key);
            ultraToolbar.Tools.AddTool(m_rectangleBtn.Key);
            ultraToolbar.Tools.AddTool(m_ellipseBtn.Key);
            ultraToolbar.Tools.AddTool(m_waterLevelBtn.Key);
            ultraToolbar.Tools.AddTool(m_zoomBtn.Key);
            ultraToolbar.Tools.AddTool(m_selectPrevBtn.Key);
            ultraToolbar.Tools.AddTool(m_selectNextBtn.Key);
            ultraToolbar.Tools.AddTool(m_inclinationBtn.Key);
            ultraToolbar.Tools.AddTool(m_depthBtn.Key);
            ultraToolbar.Settings.ToolSpacing = 10;
            ultraToolbar.Settings.AllowCustomize = DefaultableBoolean.False;
            ultraToolbar.Settings.UseLargeImages = DefaultableBoolean.True;
            // IsFirstInGroup starts a new group at the drawing modes, the measure tools, zoom and
            // the graph buttons, splitting the strip into five runs.
            ultraToolbar.Tools[m_drawModeSSBtn.Key].InstanceProps.IsFirstInGroup = true;
            ultraToolbar.Tools[m_measure2DBtn.Key].InstanceProps.IsFirstInGroup = true;
            ultraToolbar.Tools[m_zoomBtn.Key].InstanceProps.IsFirstInGroup = true;
            ultraToolbar.Tools[m_inclinationBtn.Key].InstanceProps.IsFirstInGroup = true;
            // The toolbar is built hidden; making it visible is left to other code.
            ultraToolbar.Visible = false;
        }

        private void TranslateWindows()
        {
            // Runs the translator over the main form and each child form, then refreshes the
            // status bar tooltips and the tooltips the child forms keep themselves.
            SE.Translator.Translate(this);
            SE.Translator.Translate(m_oFrmOverview);
            SE.Translator.Translate(m_oFrmFront);
            SE.Translator.Translate(m_oFrmSection);
            SE.Translator.Translate(m_oFrm3DView);
            SE.Translator.Translate(m_oFrmPanoramo);
            SE.Translator.Translate(m_oFrm3DView);
            ApplyToolTipTranslation();
            m_oFrmOverview.ApplyToolTipTranslation();
            m_oFrmFront.ApplyToolTipTranslation();
            m_oFrmSection.ApplyToolTipTranslation();
            m_oFrm3DView.ApplyToolTipTranslation();
        }

        private void UpdatePanelKey()
        {
            // Walks every dock pane and works out which child form it holds from the type of its
            // control. The pane key is stored in that form's PanelKey so that ShowPanel and
            // HidePanel can find it later.
            DockableControlPaneEnumerator enumerator = UltraDockManager1.ControlPanes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                DockableControlPane current = enumerator.Current;

                if (current.Control is frmSect)
                {
                    m_oFrmSection.PanelKey = current.Key;
                    // A pane whose form is not marked open is hidden, so a loaded layout can't
                    // show an empty view.
                    if (!m_oFrmSection.IsOpen)
                    {
                        HidePanel(m_oFrmSection.PanelKey);
                    }
                }
                else if (current.Control is frmFront)
                {
                    m_oFrmFront.PanelKey = current.Key;
                    if (!m_oFrmFront.IsOpen)
                    {
                        HidePanel(m_oFrmFront.PanelKey);
                    }
                }
                else if (current.Control is frmOver)
                {
                    m_oFrmOverview.PanelKey = current.Key;
                    if (!m_oFrmOverview.IsOpen)
                    {
                        HidePanel(m_oFrmOverview.PanelKey);
                    }
                }
                else if (current.Control is frm3DGL)
                {
                    m_oFrm3DView.PanelKey = current.Key;
                    // For the 3D and pano views, a pane that is already visible gets its content
                    // loaded before the IsOpen check.
                    if (current.IsVisible)
                    {
                        Load3DWindow();
                    }
                    if (!m_oFrm3DView.IsOpen)
                    {
                        HidePanel(m_oFrm3DView.PanelKey);
                    }
                }
                else if (current.Control is frmPano)
                {
                    m_oFrmPanoramo.PanelKey = current.Key;
                    if (current.IsVisible)
                    {
                        // CreateAndShowPanoViewer sets IsOpen to true when m_oFrmPanoramo exists,
                        // so the hide check below then leaves this pane showing.
                        CreateAndShowPanoViewer();
                    }
                    if (!m_oFrmPanoramo.IsOpen)
                    {
                        HidePanel(m_oFrmPanoramo.PanelKey);
                    }
                }
            }
        }

        internal void ApplyLayout(string layoutName)
        {
            // Example: layoutName "work" gives SE.LayoutDir + "work.xml". If that file is missing,
            // both the path and SE.CurrentWndLayout fall back to "default".
            string text = SE.LayoutDir + layoutName + ".xml";
            SE.CurrentWndLayout = layoutName;
            if (!File.Exists(text))
            {
                SE.CurrentWndLayout = "default";
                text = SE.LayoutDir + "default.xml";
            }

            // Status bar state and panel titles are refreshed after the load, because the loaded
            // XML can change which panes are shown.
            UltraDockManager1.LoadFromXML(text);
            ActivateDeactivateStatusBar();
            ActualizePanelTitle();
        }

        /// <summary>
        /// Returns the entry of m_oWndLayouts that equals SE.CurrentWndLayout, compared
        /// case-sensitively, or null when no entry matches.
        /// </summary>
        internal string CurrentWndLayout()
        {
            IEnumerator enumerator2 = null;
            try
            {
                enumerator2 = m_oWndLayouts.GetEnumerator();
                while (enumerator2.MoveNext())
                {
                    string text = Conversions.ToString(enumerator2.Current);
                    if (Operators.CompareString(text, SE.CurrentWndLayout, false) == 0)
                    {
                        return text;
                    }
                }
            }
            finally
            {
                // The enumerator is disposed in finally, so it is released on the early return as
                // well.
                if (enumerator2 is IDisposable)
                {
                    (enumerator2 as IDisposable).Dispose();
                }
            }
            return null;
        }

        internal void ChangeCurrentLayout(string layoutName)
        {
            string text = SE.LayoutDir + layoutName + ".xml";
            // A name is added to m_oWndLayouts only when its file does not exist yet, so saving
            // over an existing layout adds no duplicate.
            if (!File.Exists(text))
            {
                m_oWndLayouts.Add(layoutName);
            }
            UltraDockManager1.SaveAsXML(text);
            try
            {
                // A binary copy is written next to the XML as "<name>.xml.binary". If it fails,
                // the exception is dropped and the XML save still stands.
                UltraDockManager1.SaveAsBinary(text + ".binary");
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }

            // The main window's Size and Location are serialized to "<name>_size.xml" and
            // "<name>_location.xml". A new StreamWriter replaces any earlier file.
            using (StreamWriter streamWriter = new StreamWriter(SE.LayoutDir + layoutName + "_size.xml"))
            {
                XmlSerializer xmlSerializer = new XmlSerializer(Size.GetType());
                xmlSerializer.Serialize(streamWriter, Size);
            }
            using (StreamWriter streamWriter2 = new StreamWriter(SE.LayoutDir + layoutName + "_location.xml"))
            {
                XmlSerializer xmlSerializer2 = new XmlSerializer(Location.GetType());
                xmlSerializer2.Serialize(streamWriter2, Location);
            }
            SE.ApplyWindowLayout(layoutName);
            // Saving under "default" overwrites the layout that ApplyLayout falls back to, so the
            // user is told about it.
            if (Operators.CompareString(layoutName, "default", false) == 0)
            {
                dlgMsg dlgMsg = new dlgMsg("default layout has been overwritten", "Info", true, true);
                dlgMsg.ShowDialog();
            }
        }

        /// <summary>
        /// Only moves and resizes the main form to the given rectangle; the dock layout is left as
        /// it is.
        /// </summary>
        internal void CreateValvaRiaCompareLayout(Rectangle rcWC)
        {
            Size = new Size(rcWC.Width, rcWC.Height);
            Location = new Point(rcWC.X, rcWC.Y);
        }

        private bool AllOpenWindowsAreVisible(ref clsWndLayout wl)
        {
            // The main window's rectangle must be on a screen. A child window's rectangle counts
            // only if that window was open: a closed overview with an off-screen rectangle still
            // gives true.
            bool mainVisible = clsMaWin.RectangleIsVisibleOnScreens(wl.main);
            bool overviewVisible = clsMaWin.RectangleIsVisibleOnScreens(wl.overview);
            bool frontviewVisible = clsMaWin.RectangleIsVisibleOnScreens(wl.frontview);
            bool sectviewVisible = clsMaWin.RectangleIsVisibleOnScreens(wl.sectview);
            bool panoviewVisible = clsMaWin.RectangleIsVisibleOnScreens(wl.panoview);
            bool d3dviewVisible = clsMaWin.RectangleIsVisibleOnScreens(wl.d3dview);
            bool allVisible = mainVisible && (overviewVisible || !wl.overviewWasOpen) && (frontviewVisible || !wl.frontviewWasOpen) && (sectviewVisible || !wl.sectviewWasOpen) && (panoviewVisible || !wl.panoviewWasOpen) && (d3dviewVisible || !wl.d3dviewWasOpen);
            if (!allVisible)
            {
                // The warning is shown before returning false, so callers need not warn again.
                MessageBox.Show(this, strNotAllWindowsAreVisible.Text, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return allVisible;
        }

        internal void ApplyToolTipTranslation()
        {
            // The translated tooltip texts carry "<br>" markers that become CRLF line breaks. The
            // status bar must have at least four panels, or the indexing throws.
            StatusBar.Panels[0].ToolTipText = strTTPanel0.Text.Replace("<br>", "\r\n");
            StatusBar.Panels[1].ToolTipText = strTTPanel1.Text.Replace("<br>", "\r\n");
            StatusBar.Panels[2].ToolTipText = strTTPanel2.Text.Replace("<br>", "\r\n");
            StatusBar.Panels[3].ToolTipText = strTTPanel3.Text.Replace("<br>", "\r\n");
        }

        internal void ShowNotification(string msg, bool isError = false)
        {
        }

        /// <summary>
        /// When the viewer is already open, this only shows its panel. Otherwise it shows the pano
        /// ribbon tab and buttons and builds the viewer. The edit button stays hidden when started
        /// from ValvaRia.
        /// </summary>
        internal void CreateAndShowPanoViewer()
        {
            // Nothing happens when m_oFrmPanoramo is null.
            if (m_oFrmPanoramo != null)
            {
                if (m_oFrmPanoramo.IsOpen)
                {
                    ShowPanel(m_oFrmPanoramo.PanelKey);
                    return;
                }
                UltraToolbarsManager1.Ribbon.Tabs[PANORAMO_TAB_KEY].Visible = true;
                m_panoramoShow3DBtn.SharedProps.Visible = true;
                m_panoramoEdit3DBtn.SharedProps.Visible = (SE.AppStarter != enmAppStarter.appStarter_ValvaRia);
                m_panoramoOpenPointCloudBtn.SharedProps.Visible = true;
                m_oFrmPanoramo.CreatePanoViewer();
                m_oFrmPanoramo.Show();
                m_oFrmPanoramo.Show3D(SE.Prefs.bShowPano3D);
                // IsOpen is set before the panel is shown, so a later call takes the early return
                // and only shows the panel.
                m_oFrmPanoramo.IsOpen = true;
                ShowPanel(m_oFrmPanoramo.PanelKey);
                m_panoramoShow3DBtn.Checked = SE.Prefs.bShowPano3D;
                txtDummyFocus.Focus();
            }
        }

        /// <summary>
        /// Refreshes each child view that is open, has a visible pane and is not minimized, then
        /// refreshes the main form last.
        /// </summary>
        internal void SyncForms(bool bImmediateUpdate)
        {
            // The front view is skipped entirely for video scans. For pano scans it is moved to
            // the current scan position instead of being repainted.
            if (Insp.ScanApp != enmScanApp.scanext_VIDEO && FrmFront != null && FrmFront.IsOpen && SyncTestWindowState(FrmFront))
            {
                if (Insp.ScanApp == enmScanApp.scanext_PANO)
                {
                    FrmFront.videoSetFromScanPos();
                }
                else
                {
                    SyncInvalidateUpdate(FrmFront, bImmediateUpdate);
                }
            }
            if (FrmOverview != null && FrmOverview.IsOpen && SyncTestWindowState(FrmOverview))
            {
                SyncInvalidateUpdate(FrmOverview, bImmediateUpdate);
            }
            if (FrmSection != null && FrmSection.IsOpen && SyncTestWindowState(FrmSection))
            {
                SyncInvalidateUpdate(FrmSection, bImmediateUpdate);
            }
            if (Frm3DView != null && Frm3DView.IsOpen && SyncTestWindowState(Frm3DView))
            {
                // Render is called through Invoke, so it runs on the 3D form's UI thread and this
                // call waits until it finishes.
                MethodInvoker method = Frm3DView.Render;
                Frm3DView.Invoke(method);
            }
            // RoundToCM is cleared on every sync and set again only while the panorama view is
            // being updated.
            m_oInsp.RoundToCM = false;
            if (FrmPanoramo != null && FrmPanoramo.IsOpen && SyncTestWindowState(FrmPanoramo))
            {
                m_oInsp.RoundToCM = true;
                FrmPanoramo.UpdatePanoViewer();
            }
            if (SyncTestWindowState(this))
            {
                SyncInvalidateUpdate(this, bImmediateUpdate);
            }
        }

        private void SyncInvalidateUpdate(Form f, bool update)
        {
            // Only invalidates, so the repaint happens on the next paint cycle; the update flag is
            // not read here.
            f.Invalidate();
        }

        private bool SyncTestWindowState(frmBase f)
        {
            // The pane must be visible and the form must be Normal or Maximized, so a minimized
            // form is skipped.
            return IsPanelVisible(f.PanelKey) && (f.WindowState == FormWindowState.Normal | f.WindowState == FormWindowState.Maximized);
        }

        private void SetGraphicPen(Pen pen, ref clsGraphic.eFrameSize frameSize)
        {
            // The pen and frameSize are passed by ref. After the dialog closes, frameSize is read
            // back from the dialog's FrameSize and the dialog is disposed.
            dlgPen dlgPen = new dlgPen(ref pen, ref frameSize, this);
            SE.Translator.Translate(dlgPen);
            dlgPen.ShowDialog(this);
            frameSize = dlgPen.FrameSize;
            dlgPen.Dispose();
        }

        private void SetGraphicFont()
        {
            try
            {
                // The dialog edits a clone, so cancelling leaves the shared
                // clsGraphic.oGraphicFont untouched. On OK the shared font is replaced and the
                // form repaints.
                FontDialog1.Font = (Font)clsGraphic.oGraphicFont.Clone();
                FontDialog1.ShowColor = false;
                FontDialog1.ShowEffects = false;
                FontDialog1.ShowHelp = false;
                if (FontDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    clsGraphic.oGraphicFont = FontDialog1.Font;
                    Invalidate();
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown to the user through SE.Msg rather than passed on to the
                // caller.
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                SE.Msg(this, "Exception in SetGraphicFont: " + ex2.Message);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Maps a client pixel to a scan position. DistMM along the scan is the pixel offset from
        /// m_iCenterXPX times m_dMMScrPX, added to the current DistMM. num is the 0..1 fraction
        /// across the unfolded height m_iDstH. The checked blocks make int overflow throw. For any
        /// SSDir value not listed, DistMM starts from 0 and num stays 0.
        /// </summary>
        private sSSPos WndPosToSSPos(int x, int y)
        {
            sSSPos result = default(sSSPos);
            double num = default(double);
            switch (m_oInsp.SSDir)
            {
                case enmSSDir.left:
                    checked
                    {
                        // Left: x is made relative to the drawing area. Example: x=500 with panes
                        // plus shift of 100 gives 400; with centre 300 and 2 mm/px, DistMM is
                        // Pos.DistMM+200. y=250, m_oRc.Y=0, ruler 50 and m_iDstH 400 give num 0.5.
                        x -= m_leftPanesWidth + m_shiftLeft;
                        result.DistMM = (int)Math.Round(m_oInsp.Pos.DistMM + (x - m_iCenterXPX) * m_dMMScrPX);
                        num = (float)((y - m_oRc.Y - m_iRulerH) / (double)m_iDstH);
                        break;
                    }
                case enmSSDir.top:
                    checked
                    {
                        // Top: the axes swap, so distance is read from y and the height fraction
                        // from x, measured from the bottom of m_oRc after the ruler and the
                        // VSBarMM width.
                        x -= m_leftPanesWidth - 4;
                        result.DistMM = (int)Math.Round(m_oInsp.Pos.DistMM + (y - m_iCenterXPX - m_oRc.X) * m_dMMScrPX);
                        num = (float)((m_oRc.Height - m_iRulerH - (x - VSBarMM.Width)) / (double)m_iDstH);
                        break;
                    }
                case enmSSDir.bottom:
                    checked
                    {
                        // Bottom: distance runs upward from the client height, and the fraction is
                        // flipped with 1 minus the value.
                        x -= m_leftPanesWidth + m_iRulerH + 2;
                        result.DistMM = (int)Math.Round(m_oInsp.Pos.DistMM + (ClientRectangle.Height - y - m_iCenterXPX - m_oRc.X) * m_dMMScrPX);
                        num = 1f - (float)((m_oRc.Height - x) / (double)m_iDstH);
                        break;
                    }
                case enmSSDir.right:
                    checked
                    {
                        // Right: distance is measured from the right client edge, and the fraction
                        // from the bottom client edge.
                        x += m_rightPanesWidth + m_shiftRight;
                        result.DistMM = (int)Math.Round(m_oInsp.Pos.DistMM + (ClientRectangle.Width - x - m_iCenterXPX) * m_dMMScrPX);
                        num = (float)((ClientRectangle.Height - y - m_oRc.Y - m_iRulerH) / (double)m_iDstH);
                        break;
                    }
            }


            // The distance is adjusted by the inspection and then clamped into
            // MinDistMM..MaxDistMM.
            result.DistMM = m_oInsp.AdjustDistMM(result.DistMM);
            result.ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
            // The fraction is clamped to 0..1, so clicks on the ruler or past the image map to its
            // edge.
            if (num > 1.0)
            {
                num = 1.0;
            }
            if (num < 0.0)
            {
                num = 0.0;
            }
            // When UnfoldDir is -1 the unfold is mirrored: 0.2 becomes 0.8.
            if (m_oInsp.UnfoldDir == -1)
            {
                num = 1.0 - num;
            }
            // Example: num 0.5 and m_shiftClockMM 0 give startH + 6 hours. The shift adds
            // m_shiftClockMM/maxUnfoldMM of the full 12 hours.
            result.ClockH = sSSPos.startH + (float)(num + (double)m_shiftClockMM / (double)sSSPos.maxUnfoldMM) * 12f;
            // The radius is always the maximum radius; a screen pixel carries no depth.
            result.RadiusMM = sSSPos.maxRadiusMM;
            return result;
        }
    }
}
