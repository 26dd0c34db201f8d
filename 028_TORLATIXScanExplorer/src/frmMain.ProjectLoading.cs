/*
 * Opens inspections in the main form. LoadProject closes any loaded inspection, then loads the
 * header, the scan list and the front view list in that order. Only after all three succeed does
 * it build the image cache, set ribbon tabs and toolbar buttons by starter and by whether this
 * form is the slave, and show the section, overview and front panes. OpenSecondWithOpenFileDialog
 * lets the user pick another file, calls LoadProject on SE.FrmM2 and maximizes that window on a
 * different screen for comparison. SaveProject writes the header file unless the program was
 * started standalone. All three methods work on the shared m_oInsp.
 */
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using System.IO;
using TORLATIX.ScanEx.Base.VB;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinStatusBar;
using TORLATIX.ScanEx.Base.CS;
using Microsoft.VisualBasic;
using TORLATIX.Core;


namespace TORLATIX.ScanExplorer
{
    internal partial class frmMain : frmBase
    {
        /// <summary>
        /// Open Inspection with the Open File Dialog
        /// and show the second Inspection on the second screen in compare mode.
        /// </summary>
        private void OpenSecondWithOpenFileDialog()
        {
            // Nothing happens unless an inspection is already loaded here, because compare mode
            // needs a first inspection to compare against.
            if (m_oInsp.IsLoaded)
            {
                using (OpenFileDialog oDlg = new OpenFileDialog())
                {
                oDlg.Title = strOpenScanHeader.Text;
                oDlg.Multiselect = false;
                oDlg.ReadOnlyChecked = false;
                oDlg.ShowHelp = false;
                // RestoreDirectory puts the process working directory back when the dialog closes,
                // so browsing to another folder does not change how relative paths resolve later.
                oDlg.RestoreDirectory = true;
                oDlg.Filter = strFileFilter.Text;

                // Cancel leaves everything unchanged. Any other result goes on with oDlg.FileName.
                if (!(oDlg.ShowDialog(this) == DialogResult.Cancel))
                {
                    // The ordinal comparison is exact, so a path that differs only in letter case
                    // counts as a different file here.
                    if (string.CompareOrdinal(m_oInsp.HeaderFile.FullName, oDlg.FileName) == 0)
                    {
                        SE.Msg(this, strScanAllreadyOpen.Text);
                        return;
                    }
                    // The second window is created and shown only after the duplicate check
                    // passes. If its LoadProject returns false, the window stays shown, and the
                    // button changes and screen placement below are skipped.
                    SE.CreateMain2();
                    SE.FrmM2.Show();
                    if (SE.FrmM2.LoadProject(oDlg.FileName))
                    {
                        // Once the second load succeeds, both windows lose the open-second button,
                        // so compare mode cannot be started again from either. This happens before
                        // the screen count is checked, so it also applies with one screen.
                        SE.FrmM1.UltraToolbarsManager1.Tools[OPEN_SECOND_KEY_BTN].SharedProps.Enabled = false;
                        SE.FrmM2.UltraToolbarsManager1.Tools[OPEN_SECOND_KEY_BTN].SharedProps.Enabled = false;

                        // With a single screen, the second window keeps its default placement,
                        // only a message is shown, and HasSlaveWindow is left as it was.
                        if (Screen.AllScreens.Length > 1)
                        {
                            Screen secondScreen = null;
                            bool foundSecondScreen = false;
                            // Picks the first screen that is not the screen the main window is on.
                            foreach (var item in Screen.AllScreens)
                            {
                                // The flag keeps the first match, and later screens are still
                                // looped over but ignored. Example: with three screens and the
                                // main window on the second, the first screen is chosen.
                                if (!foundSecondScreen)
                                {
                                    // Screen.FromControl gives the screen holding the largest part
                                    // of the main window, so a window spanning two screens counts
                                    // as being on the one with more of its area.
                                    if (!item.Equals(Screen.FromControl(SE.FrmM1)))
                                    {
                                        secondScreen = item;
                                        foundSecondScreen = true;
                                    }
                                }
                            }
                            
                            SE.FrmM1.WindowState = FormWindowState.Maximized;
                            // More than one screen exists and only the main window's screen is
                            // skipped, so secondScreen is set here.
                            SE.FrmM2.Left = secondScreen.Bounds.Left;
                            // Left comes from the target screen's bounds and Top is fixed at 0
                            // before maximizing, so the maximized window lands on that screen.
                            SE.FrmM2.Top = 0;
                            SE.FrmM2.StartPosition = FormStartPosition.Manual;
                            SE.FrmM2.WindowState = FormWindowState.Maximized;

                            // HasSlaveWindow is set only on the two-screen path, after placement.
                            HasSlaveWindow = true;
                        }
                        else
                        {
                            SE.Msg(this, "Compare mode only possible with two screens");
                        }
                    }
                }
                }
            }
        }

        /// <summary>
        /// Loads the header, then the scan list, then the front view list, each only if the step
        /// before it succeeded. Returns true only when all three load. On any failure it stops the
        /// wait form, logs the failure and returns false, and the toolbar setup below is skipped.
        /// If a loaded inspection is open and CloseProject returns false, it stops the wait form,
        /// restores the cursor and returns false.
        /// </summary>
        internal bool LoadProject(string filename, string videopath = "", string picturePath = "")
        {
            bool result = false;
            SE.Log("LoadProject: Begin");
            // The auto speed is reset at the start of every attempt, including attempts that later
            // fail.
            m_iAutoSpeedMM = 0;

            this.Cursor = Cursors.WaitCursor;
            // The wait form is started before any close or load. The success path stops it with
            // StopWaitFormSync, and every other path stops it with StopWaitForm at the end.
            SE.StartWaitForm();

            // Because of short-circuit evaluation, CloseProject runs only when an inspection is
            // loaded. If it returns false, the whole loading block is skipped and result stays
            // false.
            if (!m_oInsp.IsLoaded || CloseProject())
            {
                // The front view goes back to single mode before any file is read.
                m_oFrmFront.ResetView(enmFrontViewType.efvtSingle);
                this.StatusBar.Text = "";
                // The wait cursor is set again before each loading step, so it is in place
                // whatever the step before it left.
                this.Cursor = Cursors.WaitCursor;

                if (m_oInsp.LoadHeaderFile(filename, videopath, picturePath))
                {
                    this.Cursor = Cursors.WaitCursor;

                    // A property cannot be passed by ref, so ProgBar is copied to a local, passed
                    // in, and whatever LoadSSList leaves there is written back.
                    ProgressBar oProgBar = this.ProgBar;
                    bool bSSLoaded = m_oInsp.LoadSSList(ref oProgBar, SE.AppStarter);
                    this.ProgBar = oProgBar;

                    if (bSSLoaded)
                    {
                        this.Cursor = Cursors.WaitCursor;

                        oProgBar = this.ProgBar;
                        // The same copy-in and write-back pattern is used for the front view list
                        // load.
                        bool bFVLoaded = m_oInsp.LoadFVList(ref oProgBar, SE.AppStarter);
                        this.ProgBar = oProgBar;

                        if (bFVLoaded)
                        {
                            this.Cursor = Cursors.WaitCursor;

                            //*** Disable Side Scan Behandeln BTNs ***
                            this.UltraToolbarsManager1.Tools[DELETE_OLD_SIDE_SCAN_KEY_BTN].SharedProps.Enabled = false;
                            this.UltraToolbarsManager1.Tools[RECOVER_ORIGINAL_SIDESCAN_KEY_BTN].SharedProps.Enabled = false;

                            //*** Disable Side Scan Behandeln BTNs ***
                            this.UltraToolbarsManager1.Tools[START_POSTPROCESS_KEY_BTN].SharedProps.Enabled = false;

                            //*** Disable Side Scan Behandeln BTNs ***
                            this.UltraToolbarsManager1.Tools[SAVE_AS_STREAM_KEY_BTN].SharedProps.Enabled = false;

                            // Both operands of & are evaluated. The side-scan buttons disabled
                            // above are re-enabled only for side-scan inspections not started
                            // standalone, and otherwise stay disabled.
                            if (m_oInsp.ScanApp == enmScanApp.eaSideScan & !(SE.AppStarter == enmAppStarter.eabStandalone))
                            {
                                // The folder is the SIDESCAN subfolder of the header file's
                                // directory. DirectoryInfo.GetFiles throws if that folder does not
                                // exist.
                                DirectoryInfo oFolder = new DirectoryInfo(m_oInsp.HeaderFile.DirectoryName + "\\\\SIDESCAN");

                                // Delete and recover share one state: both are enabled exactly
                                // when at least one oldSS*.jpg file exists.
                                this.UltraToolbarsManager1.Tools[DELETE_OLD_SIDE_SCAN_KEY_BTN].SharedProps.Enabled = oFolder.GetFiles("oldSS*.jpg").Length > 0;
                                this.UltraToolbarsManager1.Tools[RECOVER_ORIGINAL_SIDESCAN_KEY_BTN].SharedProps.Enabled = this.UltraToolbarsManager1.Tools[DELETE_OLD_SIDE_SCAN_KEY_BTN].SharedProps.Enabled;

                                // Post-processing needs SA*.jpg files and no oldSS*.jpg files.
                                // Example: 5 SA and 0 oldSS enables it, while 5 SA and 1 oldSS
                                // disables it. So this block never enables post-processing
                                // together with delete and recover.
                                this.UltraToolbarsManager1.Tools[START_POSTPROCESS_KEY_BTN].SharedProps.Enabled = ((oFolder.GetFiles("SA*.jpg").Length > 0) & oFolder.GetFiles("oldSS*.jpg").Length == 0);
                            }

                            TORLATIX.ScanEx.Base.CS.clsIPF oIPF = m_oInsp.IPF;
                            clsGammaCorrector oGammaCorrector = this.clsGammaCorrector;
                            FileStream oStreamSS = m_oInsp.StreamSS;
                            // A new cache replaces any previous one on every successful load. ref
                            // arguments need variables, so the values are copied to locals first,
                            // and anything the constructor assigns back to them does not reach
                            // m_oInsp or this form.
                            m_oImgCache = new clsImgCache(9, m_oInsp.ScanApp, ref oIPF, m_oInsp.SS, ref oGammaCorrector, ref oStreamSS);

                            if (m_oInsp.ScanApp == enmScanApp.eaPanoramo)
                            {
                                // The panorama viewer files are copied only for panorama
                                // inspections.
                                CopyPanoViewerFiles();
                            }

                            this.ProgBar.Visible = false;
                            this.StatusBar.Text = this.strStatus1.Text;

                            // These three tabs are shown on every instance. On the slave, the edit
                            // and view tabs keep their previous visibility and the help tab is
                            // hidden.
                            this.UltraToolbarsManager1.Ribbon.Tabs[ANALYSE_TAB_KEY].Visible = true;
                            this.UltraToolbarsManager1.Ribbon.Tabs[NAVIGATION_TAB_KEY].Visible = true;
                            this.UltraToolbarsManager1.Ribbon.Tabs[WINDOW_TAB_KEY].Visible = true;
                            if (!IsSlave)
                            {
                                this.UltraToolbarsManager1.Ribbon.Tabs[NAVIGATION_TAB_KEY].Visible = true;
                                this.UltraToolbarsManager1.Ribbon.Tabs[EDIT_TAB_KEY].Visible = true;
                                this.UltraToolbarsManager1.Ribbon.Tabs[VIEW_TAB_KEY].Visible = true;
                            }
                            else
                            {
                                // Disable Window Layout BTNs on second instance
                                this.UltraToolbarsManager1.Tools[APPLY_WND_LAYOUT_KEY_BTN].SharedProps.Enabled = false;
                                this.UltraToolbarsManager1.Tools[CHANGE_WND_LAYOUT_KEY_BTN].SharedProps.Enabled = false;
                                this.UltraToolbarsManager1.Tools[SAVE_WND_LAYOUT_KEY_BTN].SharedProps.Enabled = false;
                                this.UltraToolbarsManager1.Tools[DELETE_WND_LAYOUT_KEY_BTN].SharedProps.Enabled = false;
                                this.UltraToolbarsManager1.Tools[SET_LANGUAGE_KEY_BTN].SharedProps.Enabled = false;
                                this.UltraToolbarsManager1.Ribbon.Tabs[HELP_TAB_KEY].Visible = false;
                            }

                            this.UltraToolbarsManager1.Tools[PRINT_KEY_BTN].SharedProps.Enabled = true;

                            if (m_oInsp.GraphicList.Count > 0)
                            {
                                // This branch can only enable the button. It is reassigned further
                                // down.
                                this.UltraToolbarsManager1.Tools[DEL_MULTIPLE_GRAPHICS_KEY_BTN].SharedProps.Enabled = true;
                            }

                            this.UltraToolbarsManager1.Tools[INSPECTION_INFO_KEY_BTN].SharedProps.Enabled = true;

                            // The toolbar depends on the starter. The two ValvaRia starters lock
                            // file handling. External allows opening files on the first instance
                            // only. Standalone is view-only for drawing tools. Any unknown starter
                            // gets the most restricted set.
                            switch (SE.AppStarter)
                            {
                                // This case and the next one set the same buttons.
                                case enmAppStarter.eabValvaRiaAcquisition:
                                    this.UltraToolbarsManager1.Tools[OPEN_KEY_BTN].SharedProps.Enabled = false;
                                    this.UltraToolbarsManager1.Tools[OPEN_SECOND_KEY_BTN].SharedProps.Enabled = false;
                                    this.UltraToolbarsManager1.Tools[CLOSE_KEY_BTN].SharedProps.Enabled = false;
                                    UltraToolbarsManager1.Tools[START_SCAN_ANALYSER_KEY_BTN].SharedProps.Enabled = true;
                                    m_toolbar.Checked = true;
                                    break;

                                case enmAppStarter.eabValvaRiaAnalysis:
                                    UltraToolbarsManager1.Tools[OPEN_KEY_BTN].SharedProps.Enabled = false;
                                    UltraToolbarsManager1.Tools[OPEN_SECOND_KEY_BTN].SharedProps.Enabled = false;
                                    UltraToolbarsManager1.Tools[CLOSE_KEY_BTN].SharedProps.Enabled = false;
                                    UltraToolbarsManager1.Tools[START_SCAN_ANALYSER_KEY_BTN].SharedProps.Enabled = true;
                                    m_toolbar.Checked = true;
                                    break;

                                // External starts split on IsSlave. Only the first instance gets
                                // open, close and save, while both instances get open-second and
                                // the scan analyser.
                                case enmAppStarter.eabExternal:
                                    if (!IsSlave)
                                    {
                                        UltraToolbarsManager1.Tools[OPEN_KEY_BTN].SharedProps.Enabled = true;
                                        UltraToolbarsManager1.Tools[CLOSE_KEY_BTN].SharedProps.Enabled = true;

                                        //Enable File BTNs on first instance
                                        UltraToolbarsManager1.Tools[SAVE_KEY_BTN].SharedProps.Enabled = true;
                                        m_toolbar.Checked = true;
                                    }
                                    else
                                    {
                                        UltraToolbarsManager1.Tools[OPEN_KEY_BTN].SharedProps.Enabled = false;
                                        UltraToolbarsManager1.Tools[CLOSE_KEY_BTN].SharedProps.Enabled = false;

                                        //Disable File BTNs on second instance
                                        UltraToolbarsManager1.Tools[SAVE_KEY_BTN].SharedProps.Enabled = false;

                                        if (UltraToolbarsManager1.Tools[APPLY_WND_LAYOUT_KEY_BTN].SharedProps.Enabled)
                                        {
                                            // Disable Window Layout BTNs on second instance
                                            this.UltraToolbarsManager1.Tools[APPLY_WND_LAYOUT_KEY_BTN].SharedProps.Enabled = false;
                                        }
                                        this.UltraToolbarsManager1.Tools[CHANGE_WND_LAYOUT_KEY_BTN].SharedProps.Enabled = false;
                                        this.UltraToolbarsManager1.Tools[SAVE_WND_LAYOUT_KEY_BTN].SharedProps.Enabled = false;
                                        this.UltraToolbarsManager1.Tools[DELETE_WND_LAYOUT_KEY_BTN].SharedProps.Enabled = false;
                                        this.UltraToolbarsManager1.Tools[SET_LANGUAGE_KEY_BTN].SharedProps.Enabled = false;

                                        // On the slave, m_toolbar is both unchecked and disabled,
                                        // so the user cannot turn it back on.
                                        m_toolbar.Checked = false;
                                        m_toolbar.SharedProps.Enabled = false;
                                    }
                                    //Enable File BTNs on both instances     
                                    UltraToolbarsManager1.Tools[OPEN_SECOND_KEY_BTN].SharedProps.Enabled = true;
                                    UltraToolbarsManager1.Tools[START_SCAN_ANALYSER_KEY_BTN].SharedProps.Enabled = true; // must not be disabled, otherwise the ScanAnalyser would not start without ValvaRia
                                    break;

                                // Standalone leaves the open, close, open-second and scan-analyser
                                // buttons untouched, so they keep their earlier state. Only save
                                // and the drawing tools are disabled.
                                case enmAppStarter.eabStandalone:
                                    m_saveBtn.SharedProps.Enabled = false;
                                    m_pointerBtn.SharedProps.Enabled = false;
                                    m_pointBtn.SharedProps.Enabled = false;
                                    m_polylineBtn.SharedProps.Enabled = false;
                                    m_polygonBtn.SharedProps.Enabled = false;
                                    m_rectangleBtn.SharedProps.Enabled = false;
                                    m_ellipseBtn.SharedProps.Enabled = false;
                                    m_inclinationBtn.SharedProps.Enabled = false;
                                    m_depthBtn.SharedProps.Enabled = false;
                                    break;

                                // The default case disables the analyser-object button, but the
                                // file check after the switch sets it again.
                                default:
                                    m_saveBtn.SharedProps.Enabled = false;

                                    this.UltraToolbarsManager1.Tools[OPEN_KEY_BTN].SharedProps.Enabled = false;
                                    this.UltraToolbarsManager1.Tools[OPEN_SECOND_KEY_BTN].SharedProps.Enabled = false;
                                    this.UltraToolbarsManager1.Tools[CLOSE_KEY_BTN].SharedProps.Enabled = false;
                                    UltraToolbarsManager1.Tools[START_SCAN_ANALYSER_KEY_BTN].SharedProps.Enabled = false;
                                    UltraToolbarsManager1.Tools[LOAD_ANALYSER_OBJECT_KEY_BTN].SharedProps.Enabled = false;

                                    UltraToolbarsManager1.Ribbon.Tabs[EDIT_TAB_KEY].Visible = false;
                                    m_toolbar.Checked = false;
                                    break;
                            }

                            TORLATIX.Net.Net oVXLicense = SE.VXLicense;
                            // Whatever the switch set, this button ends enabled exactly when
                            // pipeobjects.csv exists in the SIDESCAN folder.
                            UltraToolbarsManager1.Tools[LOAD_ANALYSER_OBJECT_KEY_BTN].SharedProps.Enabled = File.Exists(m_oInsp.HeaderFile.DirectoryName + "\\\\SIDESCAN\\\\pipeobjects.csv");

                            m_zoomBtn.SharedProps.Enabled = true;

                            // IIf evaluates both branches and returns an object, hence
                            // Conversions.ToBoolean. The result is true exactly when OffsetClockMM
                            // is nonzero, for example 12 gives true and 0 gives false.
                            this.UltraToolbarsManager1.Tools[RESET_CLOCK_SCALE_SHIFT_KEY_BTN].SharedProps.Enabled = Conversions.ToBoolean(Interaction.IIf(m_oInsp.OffsetClockMM == 0, false, true));
                            // The export button is visible only for a panorama inspection under an
                            // external start. The panorama tab is hidden on every load.
                            this.UltraToolbarsManager1.Tools[EXPORT_PANORAMO_IMAGES_KEY_BTN].SharedProps.Visible = ((m_oInsp.ScanApp == enmScanApp.eaPanoramo) & SE.AppStarter == enmAppStarter.eabExternal);
                            this.UltraToolbarsManager1.Ribbon.Tabs[PANORAMO_TAB_KEY].Visible = false;
                            // The colour map button is enabled only for CanHS inspections.
                            this.UltraToolbarsManager1.Tools[SHOW_COLOR_MAP_SETTING_KEY_BTN].SharedProps.Enabled = (m_oInsp.ScanApp == enmScanApp.eaCanHS);

                            if (m_oInsp.ScanApp == enmScanApp.eaCanHS)
                            {
                                // A new dialog is built only for CanHS inspections, and other scan
                                // types keep any earlier m_oColorMapDlg. The second argument
                                // passes whether the start is standalone.
                                m_oColorMapDlg = new dlgColorMap(m_oInsp.HeaderFile.FullName, SE.AppStarter == enmAppStarter.eabStandalone, true);
                                m_oColorMapDlg.Unit = clsGraphic.eUnit;
                                m_oColorMapDlg.LoadConfig();

                                // set scan explorer filename, cause the program doesnt close but only gets hided from the main form    
                                if (SE.AppStarter == enmAppStarter.eabExternal)
                                {
                                    // The configuration entry is written on each CanHS load with
                                    // an external start, pointing to the standalone executable in
                                    // the startup folder.
                                    clsConfiguration oConfig = new clsConfiguration("LaserScan", "LaserScan");
                                    oConfig.Set("Application", "fiScanExplorer", Application.StartupPath + "/TORLATIX.ScanExplorer.Standalone.exe");
                                }
                            }

                            if (!m_oMain.SaveEnabled)
                            {
                                m_oMain.SaveEnabled = false;
                            }

                            // This plain assignment makes the button end disabled when there are
                            // no graphics, even if an earlier inspection had enabled it.
                            this.UltraToolbarsManager1.Tools[DEL_MULTIPLE_GRAPHICS_KEY_BTN].SharedProps.Enabled = m_oInsp.GraphicList.Count > 0;

                            // The drawing mode and tool are cleared so no tool from a previous
                            // inspection stays active.
                            enmDrawingMode = enmDrawingMode.edmNone;
                            Tool = enmGraphicTool.egtUnknown;
                            SSDir = m_oInsp.SSDir;

                            // Post-processing starts automatically only for side scan when the
                            // button was enabled above and the original scan is not in use. That
                            // button is enabled only for non-standalone side-scan starts, so a
                            // standalone start never triggers it. It runs before IsLoaded is set.
                            if (m_oInsp.ScanApp == enmScanApp.eaSideScan & UltraToolbarsManager1.Tools[START_POSTPROCESS_KEY_BTN].SharedProps.Enabled & !m_oInsp.UseOriginalDSScan)
                            {
                                DS_StartPostProcess(true);
                            }

                            // IsLoaded is set only here, after everything above has run. The
                            // failure paths never set it.
                            m_oInsp.IsLoaded = true;
                            SE.ObservationIsOpen = false;
                            TranslateWindows();
                            // The start position uses MinDistMM and half of sSSPos.maxUnfoldMM.
                            // For example, a maxUnfoldMM of 1000 gives 500.
                            m_oInsp.Pos = new sSSPos(m_oInsp.MinDistMM, sSSPos.maxUnfoldMM / 2, -1);

                            m_oFrmPanoramo.SetPanoViewerPhiBI0();

                            this.Cursor = Cursors.WaitCursor;
                            this.StatusBar.Visible = true;

                            this.m_metricBtn.Checked = true;
                            this.m_l2rBtn.Checked = true;
                            this.m_pointerBtn.Checked = true;

                            // Each pane is marked open before it is shown. The front pane also
                            // runs Init between the two steps.
                            this.m_oFrmSection.IsOpen = true;
                            this.m_oFrmSection.Show();

                            this.m_oFrmOverview.IsOpen = true;
                            this.m_oFrmOverview.Show();

                            this.m_oFrmFront.IsOpen = true;
                            this.m_oFrmFront.Init();
                            this.m_oFrmFront.Show();

                            this.IsOpen = true;

                            // The success path stops the wait form with StopWaitFormSync and
                            // restores the arrow cursor before the remaining button and layout
                            // work.
                            SE.StopWaitFormSync();
                            this.Cursor = Cursors.Arrow;


                            //*** Panorama Viewer BTN ***
                            this.UltraToolbarsManager1.Tools[IBAK_PANORAMO_VIEWER_INTERN_KEY_BTN].SharedProps.Enabled = false;
                            // Both viewer buttons are disabled first, so they stay disabled for
                            // every scan type except panorama. For panorama, the slave gets only
                            // the external viewer.
                            this.UltraToolbarsManager1.Tools[IBAK_PANORAMO_VIEWER_EXTERN_KEY_BTN].SharedProps.Enabled = false;

                            if (m_oInsp.ScanApp == enmScanApp.eaPanoramo)
                            {
                                if (!IsSlave)
                                {
                                    this.UltraToolbarsManager1.Tools[IBAK_PANORAMO_VIEWER_INTERN_KEY_BTN].SharedProps.Enabled = true;
                                    this.UltraToolbarsManager1.Tools[IBAK_PANORAMO_VIEWER_EXTERN_KEY_BTN].SharedProps.Enabled = true;
                                }
                                else
                                {
                                    this.UltraToolbarsManager1.Tools[IBAK_PANORAMO_VIEWER_INTERN_KEY_BTN].SharedProps.Enabled = false;
                                    this.UltraToolbarsManager1.Tools[IBAK_PANORAMO_VIEWER_EXTERN_KEY_BTN].SharedProps.Enabled = true;
                                }
                            }
                            else if (m_oInsp.ScanApp == enmScanApp.eaCalibr)
                            {
                                (m_oFrmFront.StatusBar).Visible = true;           
                            }

                            // For a manhole inspection, the section panel is hidden and the
                            // direction is forced to left, overriding the SSDir taken from m_oInsp
                            // earlier.
                            if (Insp.IsManhole)
                            {
                                HidePanel(FrmSection.PanelKey);
                                SSDir = enmSSDir.edLeft;
                            }

                            // The window layout is applied last, after all panes have been shown.
                            SE.ApplyWindowLayout(SE.CurrentWndLayout);
                            m_applyLayoutOnStart = true;


                            ShowNotification("Inspection successfully loaded", false);
                            SE.Log("LoadProject: End");
                            result = true;
                            return result;
                        }
                    }
                }

                SE.Log("*** LoadProject: LoadingFailed ***");
                result = false;
            }
            // A failed load and a cancelled close both end here.
            SE.StopWaitForm();
            this.Cursor = Cursors.Arrow;
            return result;
        }
    
        private void SaveProject()
        {
            // With a standalone start, SaveHeaderFile is never called. SaveEnabled is cleared only
            // when the save returns true, so a failed save leaves it unchanged.
            if ((SE.AppStarter != enmAppStarter.eabStandalone) && m_oInsp.SaveHeaderFile())
            {
                SaveEnabled = false;
            }
        }
    }
}
