/*
 * Closes the open inspection project and runs the side-scan post-processing and analyser steps,
 * which are separate executables. CloseProject saves the header or asks to save it, hides the
 * child windows, disposes the image cache and resets the menus. DS_RecoverOldDigiSewerSideScans
 * depends on CloseProject and on the m_bIsRecoveringOldSS flag before it swaps files and reloads
 * the project. The shared state is the SIDESCAN folder next to the header file, where the oldSS*,
 * SS*, tnSS* and SA* jpg names decide which menu items are enabled. DS_StartPostProcess and
 * StartScanAnalyser each start a worker thread that waits for its executable through
 * Interaction.Shell, and they start TimerThreadCheck alongside it, while StartScanAnalyser refuses
 * to start while either thread is still alive.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
namespace TORLATIX.ScanExplorer
{
    internal partial class frmMain : frmBase
    {
        /// <summary>
        /// Returns false only when saving the header fails or the user cancels the save prompt, and
        /// in both cases no window has been hidden and nothing has been disposed yet. Otherwise it
        /// tears the project down and returns true.
        /// </summary>
        private bool CloseProject()
        {
            frmBase.SE.Log("CloseProject: Begin");
            this.m_iAutoSpeedMM = 0;
            // Old DigiSewer side scans and samples are offered for deletion only for DigiSewer
            // scans, only when the starter is not the ScanExplorer itself, and never during a
            // recovery, because recovery needs the oldSS files. The non-short-circuit & evaluates
            // both of the first two tests.
            if ((!this.m_bIsRecoveringOldSS & !Operators.ConditionalCompareObjectEqual(frmBase.SE.AppStarter, (object)TORLATIX.ScanEx.Base.VB.enmAppStarter.APP_SCANEXPLORER, false)) && Operators.ConditionalCompareObjectEqual(this.m_oInsp.ScanApp, (object)TORLATIX.ScanEx.Base.VB.enmScanApp.APP_DIGISEWER, false))
                this.DS_DeleteOldSideScansAndSamples();
            // The analyser and post-process starters save the header without asking. Other
            // starters ask only while SaveEnabled is set, and a failed save aborts the close.
            if (Operators.ConditionalCompareObjectEqual(frmBase.SE.AppStarter, (object)TORLATIX.ScanEx.Base.VB.enmAppStarter.APP_ANALYSER, false) || Operators.ConditionalCompareObjectEqual(frmBase.SE.AppStarter, (object)TORLATIX.ScanEx.Base.VB.enmAppStarter.APP_POSTPROCESS, false))
            {
                if (!this.m_oInsp.SaveHeaderFile())
                    return false;
            }
            else if (this.SaveEnabled)
            {
                // Yes saves before closing, No closes without saving, and Cancel keeps the project
                // open by returning false.
                DialogResult dialogResult = MessageBox.Show(((Control)this.strMsgSave).Text, frmBase.SE.AppTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    if (!this.m_oInsp.SaveHeaderFile())
                        return false;
                }
                else if (dialogResult == DialogResult.Cancel)
                    return false;
            }
            frmBase.SE.Log("CloseProject: Closing windows");
            if (this.m_oFrmOverview.IsOpen)
                ((Form)this.m_oFrmOverview).Hide();
            if (this.m_oFrmFront.IsOpen)
                ((Form)this.m_oFrmFront).Hide();
            if (this.m_oFrmSection.IsOpen)
                ((Form)this.m_oFrmSection).Hide();
            if (this.m_oFrm3DView.IsOpen)
                this.m_oFrm3DView.HideControl();
            this.m_toolbar.Checked = false;
            ((Control)this.HSBarMM).Visible = false;
            ((Control)this.VSBarMM).Visible = false;
            // The image cache is disposed before the inspection is closed, and a full garbage
            // collection is then forced.
            this.m_oImgCache.Dispose();
            this.m_oInsp.Close();
            GC.Collect();
            // The panorama form object is kept. It is only hidden, and its IsOpen flag is cleared
            // by hand, while the colour map dialog is disposed and set to null.
            if (this.m_oFrmPanoramo != null)
            {
                this.m_oFrmPanoramo.ClosePanoViewer();
                ((Form)this.m_oFrmPanoramo).Hide();
                this.m_oFrmPanoramo.IsOpen = false;
            }
            if (this.m_oColorMapDlg != null)
            {
                ((Component)this.m_oColorMapDlg).Dispose();
                this.m_oColorMapDlg = null;
            }
            // The PHOTO folder beside the header file is deleted recursively, and any exception is
            // swallowed so that the close still finishes.
            if (Directory.Exists(this.m_oInsp.HeaderFile.Directory.FullName + "\\PHOTO\\"))
            {
                try
                {
                    Directory.Delete(this.m_oInsp.HeaderFile.Directory.FullName + "\\PHOTO\\", true);
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    Exception exception = ex;
                    ProjectData.ClearProjectError();
                }
            }
            // The title goes back to the application title plus the current culture name, for
            // example "(de-DE)".
            this.Text = frmBase.SE.AppTitle + " (" + CultureInfo.CurrentCulture.ToString() + ")";
            this.StatusBar.Panels[0].Appearance.Image = (object)null;
            this.StatusBar.Panels[1].Text = "";
            this.StatusBar.Panels[2].Text = "";
            this.StatusBar.Panels[3].Text = "";
            this.Invalidate();
            // The ribbon is reset to its no-project state: the editing, view, navigation, window,
            // analyses and panorama tabs are hidden, and the file commands that need a loaded
            // project are disabled.
            this.UltraToolbarsManager1.Tools["Menu1.mnuFile.mnuOpenSecond"].SharedProps.Enabled = false;
            this.UltraToolbarsManager1.Ribbon.Tabs["Menu1.mnuEdit"].Visible = false;
            this.UltraToolbarsManager1.Ribbon.Tabs["Menu1.mnuView"].Visible = false;
            this.UltraToolbarsManager1.Ribbon.Tabs["Menu1.mnuNavigation"].Visible = false;
            this.UltraToolbarsManager1.Ribbon.Tabs["Menu1.mnuWindow"].Visible = false;
            this.UltraToolbarsManager1.Ribbon.Tabs["ribbon.analysesTab"].Visible = false;
            this.UltraToolbarsManager1.Ribbon.Tabs["Menu1.mnuPanoramo"].Visible = false;
            this.UltraToolbarsManager1.Tools["Menu1.mnuFile.mnuClose"].SharedProps.Enabled = false;
            this.UltraToolbarsManager1.Tools["Menu1.mnuFile.mnuInspection"].SharedProps.Enabled = false;
            this.UltraToolbarsManager1.Tools["Menu1.mnuFile.mnuPrint"].SharedProps.Enabled = false;
            this.UltraToolbarsManager1.Tools["Menu1.mnuFile.mnuSave"].SharedProps.Enabled = false;
            this.UltraToolbarsManager1.Tools["Menu1.mnuFile.mnuOpenSecond"].SharedProps.Enabled = false;
            this.UltraToolbarsManager1.Tools["Menu1.mnuFile.mnuStartScanAnalyser"].SharedProps.Enabled = false;
            this.UltraToolbarsManager1.Tools["Menu1.mnuFile.mnuLoadAnalyserObjects"].SharedProps.Enabled = false;
            frmBase.SE.Log("CloseProject: Closing 2nd. ScanExplorer");
            // Only the first main form closes the second one, and only when the second has a
            // loaded inspection. Its CloseProject runs before Close, so its own save prompt
            // appears first.
            if (frmBase.SE.FrmM2 != null && this == frmBase.SE.FrmM1 && frmBase.SE.FrmM2.Insp.IsLoaded)
            {
                frmBase.SE.FrmM2.CloseProject();
                frmBase.SE.FrmM2.Close();
            }
            this.UltraDockManager1.HideAll();
            // The two panorama viewer entries are enabled again at the end, so they stay usable
            // with no project open.
            this.UltraToolbarsManager1.Tools["Menu1.mnuWindow.mnuPanoViewer"].SharedProps.Enabled = true;
            this.UltraToolbarsManager1.Tools["Menu1.mnuWindow.mnuPanoViewerExt"].SharedProps.Enabled = true;
            frmBase.SE.Log("CloseProject: End");
            return true;
        }

        /// <summary>
        /// Does anything only for inspection photo scans. It prepares a folder under the temp path
        /// holding the help file and the viewer translation files. The folder name is fixed, so the
        /// same folder is reused from run to run.
        /// </summary>
        private void CopyPanoViewerFiles()
        {
            if (Operators.ConditionalCompareObjectEqual(this.m_oInsp.ScanApp, (object)TORLATIX.ScanEx.Base.VB.enmScanApp.APP_INSPECTIONPHOTO, false))
            {
                string path = Path.GetTempPath() + "96D6766B-4EFA-4036-B182-3009B935CB97";
                Directory.CreateDirectory(path);
                string str1;
                // The base ISO language selects a three-letter suffix, and any language other than
                // en, fr or de falls back to ENG. For example, "es" copies PanoViewHelp.ENG.chm.
                switch (frmBase.SE.Translator.GetISOBaseLanguage(frmBase.SE.Language))
                {
                    case "en":
                        str1 = "ENG";
                        break;
                    case "fr":
                        str1 = "FRA";
                        break;
                    case "de":
                        str1 = "DEU";
                        break;
                    default:
                        str1 = "ENG";
                        break;
                }
                string str2 = frmBase.SE.AppPathSE + "\\PanoViewHelp." + str1 + ".chm";
                this.m_sPanoViewHelpFile = path + "\\PanoViewHelp.chm";
                // The help file is always copied with overwrite to one language-neutral name, so
                // the language of the last call wins. Its path is kept in m_sPanoViewHelpFile.
                TORLATIX.ScanEx.Base.VB.modGlobal.FileCopy(str2, this.m_sPanoViewHelpFile, true);
                this.CopyPanoViewerTranslation("ENG", path);
                this.CopyPanoViewerTranslation("FRA", path);
                this.CopyPanoViewerTranslation("JPN", path);
                frmBase.SE.Log("PanoView temp dir: " + path);
                frmBase.SE.Log("PanoView currenct help file: " + str2);
                frmBase.SE.Log("PanoView current language: " + str1);
            }
        }

        /// <summary>
        /// Copies a translation file only when it is missing from the temp folder and present in
        /// the application folder, so an existing temp copy is never refreshed. The log line is
        /// written whenever the file exists afterwards, whether it was copied now or earlier.
        /// </summary>
        private void CopyPanoViewerTranslation(string language, string sTempPath)
        {
            // The name begins with a forward slash and is joined to both folders by plain string
            // concatenation.
            string str = "/IBAKBiPanoView." + language;
            if (!File.Exists(sTempPath + str) & File.Exists(frmBase.SE.AppPathSE + str))
                TORLATIX.ScanEx.Base.VB.modGlobal.FileCopy(frmBase.SE.AppPathSE + str, sTempPath + str, true);
            if (File.Exists(sTempPath + str))
                frmBase.SE.Log("PanoView Lang. resources exists: " + str);
        }

        /// <summary>
        /// Deletes the oldSS* side scans and SA* samples after the user confirms. Both lists are
        /// read before the prompt. With no oldSS files the method returns at once, even if SA files
        /// exist, and the menu states are then left unchanged.
        /// </summary>
        private void DS_DeleteOldSideScansAndSamples()
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(this.m_oInsp.HeaderFile.DirectoryName + "\\\\SIDESCAN");
            FileInfo[] files1 = directoryInfo.GetFiles("oldSS*.jpg");
            FileInfo[] files2 = directoryInfo.GetFiles("SA*.jpg");
            if (files1.Length <= 0)
                return;
            if (new dlgMsg(this.strDeleteOldSSAndSA.Text, frmBase.SE.AppTitle, false, true).ShowDialog() == DialogResult.OK)
            {
                this.ProgBar.Visible = true;
                this.ProgBar.Minimum = 0;
                // The maximum is the total number of files in both lists. Checked arithmetic
                // throws on overflow.
                this.ProgBar.Maximum = checked(files1.Length + files2.Length);
                this.ProgBar.Value = 1;
                this.ProgBar.Step = 1;
                FileInfo[] fileInfoArray1 = files1;
                for (int index = 0; index < fileInfoArray1.Length; ++index)
                {
                    FileInfo fileInfo = fileInfoArray1[index];
                    try
                    {
                        // Each file is deleted on its own. A failure is reported through SE.Msg
                        // and the loop goes on, and the bar steps only after a successful delete.
                        fileInfo.Delete();
                        this.ProgBar.PerformStep();
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        Exception e = ex;
                        frmBase.SE.Msg(this, "Exception in DS_DeleteOldSideScansAndSamples while deleting oldSS files.", e);
                        ProjectData.ClearProjectError();
                    }
                }
                FileInfo[] fileInfoArray2 = files2;
                for (int index = 0; index < fileInfoArray2.Length; ++index)
                {
                    FileInfo fileInfo = fileInfoArray2[index];
                    try
                    {
                        fileInfo.Delete();
                        this.ProgBar.PerformStep();
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        Exception e = ex;
                        frmBase.SE.Msg(this, "Exception in DS_DeleteOldSideScansAndSamples while deleting sample files.", e);
                        ProjectData.ClearProjectError();
                    }
                }
                this.ProgBar.Visible = false;
            }
            // The menu states are recomputed from the disk. Delete-old stays enabled while any
            // oldSS file remains. Post-process is enabled only when SA files exist and no oldSS
            // file is left, so a single oldSS file that failed to delete keeps post-processing
            // disabled.
            this.UltraToolbarsManager1.Tools["Menu1.mnuFile.mnuDeleteOldSS"].SharedProps.Enabled = directoryInfo.GetFiles("oldSS*.jpg").Length > 0;
            this.UltraToolbarsManager1.Tools["Menu1.mnuFile.mnuStartPostProcess"].SharedProps.Enabled = directoryInfo.GetFiles("SA*.jpg").Length > 0 && directoryInfo.GetFiles("oldSS*.jpg").Length == 0;
        }

        /// <summary>
        /// Restores the original DigiSewer side scans after confirmation. It closes the project,
        /// deletes the current SS* and tnSS* images, renames each oldSS* file back to SS*, and
        /// reloads the project with UseOriginalDSScan set. The menu states are refreshed from the
        /// disk at the end, whether or not the user confirmed.
        /// </summary>
        private void DS_RecoverOldDigiSewerSideScans()
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(this.m_oInsp.HeaderFile.DirectoryName + "\\\\SIDESCAN");
            FileInfo[] files1 = directoryInfo.GetFiles("oldSS*.jpg");
            if (files1.Length <= 0)
                return;
            if (new dlgMsg(this.strRecoverSS.Text, frmBase.SE.AppTitle, false, true).ShowDialog() == DialogResult.OK)
            {
                // The header path is captured before CloseProject, because the project is reopened
                // from this path once the files have been swapped.
                string fullName = this.m_oInsp.HeaderFile.FullName;
                this.m_bIsRecoveringOldSS = true;
                // The recovering flag is set before CloseProject, so closing does not offer to
                // delete the oldSS files that are about to be restored. A cancelled save prompt
                // keeps the project open and stops the recovery.
                if (!this.CloseProject())
                {
                    this.m_bIsRecoveringOldSS = false;
                    return;
                }
                // These lists are read only after the close has succeeded, which means no SS or
                // tnSS file is deleted while the project is still open.
                FileInfo[] files2 = directoryInfo.GetFiles("SS*.jpg");
                FileInfo[] files3 = directoryInfo.GetFiles("tnSS*.jpg");
                this.ProgBar.Visible = true;
                this.ProgBar.Minimum = 0;
                // The maximum covers the deletions and the renames, and every successful step in
                // the three loops advances the bar.
                this.ProgBar.Maximum = checked(files1.Length + files2.Length + files3.Length);
                this.ProgBar.Value = 1;
                this.ProgBar.Step = 1;
                // The current SS files are deleted before any rename, because File.Move throws
                // when the target name already exists.
                FileInfo[] fileInfoArray1 = files2;
                int index1;
                for (index1 = 0; index1 < fileInfoArray1.Length; ++index1)
                {
                    FileInfo fileInfo = fileInfoArray1[index1];
                    try
                    {
                        fileInfo.Delete();
                        this.ProgBar.PerformStep();
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        Exception e = ex;
                        frmBase.SE.Msg(this, "Exception in DS_RecoverOldDigiSewerSideScans while deleting sidescan files.", e);
                        ProjectData.ClearProjectError();
                    }
                }
                FileInfo[] fileInfoArray2 = files3;
                for (index1 = 0; index1 < fileInfoArray2.Length; ++index1)
                {
                    FileInfo fileInfo = fileInfoArray2[index1];
                    try
                    {
                        fileInfo.Delete();
                        this.ProgBar.PerformStep();
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        Exception e = ex;
                        frmBase.SE.Msg(this, "Exception in DS_RecoverOldDigiSewerSideScans while deleting sidescan files.", e);
                        ProjectData.ClearProjectError();
                    }
                }
                FileInfo[] fileInfoArray3 = files1;
                for (int index2 = 0; index2 < fileInfoArray3.Length; ++index2)
                {
                    FileInfo fileInfo = fileInfoArray3[index2];
                    try
                    {
                        // Replace acts on the file name only, so directory names stay as they are.
                        string destFileName = Path.Combine(fileInfo.DirectoryName, fileInfo.Name.Replace("oldSS", "SS"));
                        // If an SS file of the same name survived the deletion loop, the move
                        // throws and is reported, and that oldSS file keeps its name.
                        File.Move(fileInfo.FullName, destFileName);
                        this.ProgBar.PerformStep();
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        Exception e = ex;
                        frmBase.SE.Msg(this, "Exception in DS_RecoverOldDigiSewerSideScans while renaming oldSS into SS-files.", e);
                        ProjectData.ClearProjectError();
                    }
                }
                this.ProgBar.Visible = false;
                // UseOriginalDSScan is set before LoadProject runs. The recovering flag is cleared
                // only after the reload.
                this.m_oInsp.UseOriginalDSScan = true;
                this.LoadProject(fullName, "", "");
                this.m_bIsRecoveringOldSS = false;
            }
            this.UltraToolbarsManager1.Tools["Menu1.mnuFile.mnuDeleteOldSS"].SharedProps.Enabled = directoryInfo.GetFiles("oldSS*.jpg").Length > 0;
            this.UltraToolbarsManager1.Tools["Menu1.mnuFile.mnuStartPostProcess"].SharedProps.Enabled = directoryInfo.GetFiles("SA*.jpg").Length > 0 && directoryInfo.GetFiles("oldSS*.jpg").Length == 0;
        }

        /// <summary>
        /// Acts only for DigiSewer scans. When askForPostProcess is true and the user does not
        /// confirm, UseOriginalDSScan is set and nothing runs, while false skips the prompt and
        /// always proceeds.
        /// </summary>
        internal void DS_StartPostProcess(bool askForPostProcess = true)
        {
            if (Operators.ConditionalCompareObjectEqual(this.m_oInsp.ScanApp, (object)TORLATIX.ScanEx.Base.VB.enmScanApp.APP_DIGISEWER, false))
            {
                if (askForPostProcess && new dlgMsg(this.strStartPostProcess.Text, frmBase.SE.AppTitle, false, true).ShowDialog() != DialogResult.OK)
                {
                    this.m_oInsp.UseOriginalDSScan = true;
                }
                else
                {
                    frmBase.SE.Log("DS_StartPostProcess");
                    DirectoryInfo directoryInfo = new DirectoryInfo(this.m_oInsp.HeaderFile.DirectoryName + "\\\\SIDESCAN");
                    FileInfo fileInfo1 = new FileInfo(frmBase.SE.AppPathSE + "\\TORLATIX.ScanExplorer.PostProcess.exe");
                    // This list is read before the renaming, and only its length is used later, as
                    // the check that any sample exists.
                    FileInfo[] files1 = directoryInfo.GetFiles("SA*.jpg");
                    // When more than one sample sits at position 000000, every SA file is
                    // renumbered in order with positions one step apart.
                    if (directoryInfo.GetFiles("SA*_000000.jpg").Length > 1)
                    {
                        Image fromFile = clsBMP.LoadFromFile(directoryInfo.FullName + "\\SA0000_000000.jpg");
                        // The step is the first sample's width minus the overlap on both sides,
                        // converted to millimetres and rounded. For example, a width of 1000, an
                        // Overlap of 50 and a PxMM of 2 give (1000 - 100) / 2 = 450 mm. The files
                        // then become SA0000_000000, SA0001_000450, SA0002_000900 and so on.
                        int stepMM = checked((int)Math.Round((double)(fromFile.Width - this.m_oInsp.Overlap * 2) / (double)this.m_oInsp.PxMM));
                        int sampleNo = 0;
                        int positionMM = 0;
                        FileInfo[] files2 = directoryInfo.GetFiles("SA*.jpg");
                        int index1 = 0;
                        while (index1 < files2.Length)
                        {
                            FileInfo fileInfo2 = files2[index1];
                            string destFileName = fileInfo2.DirectoryName + "\\SA" + sampleNo.ToString("0000") + "_" + positionMM.ToString("000000") + fileInfo2.Extension;
                            // A file that already has its target name is left alone. The binary
                            // comparison means a difference in case alone still counts as a
                            // difference.
                            if (Operators.CompareString(fileInfo2.FullName, destFileName, false) != 0)
                                File.Move(fileInfo2.FullName, destFileName);
                            sampleNo = checked(sampleNo + 1);
                            positionMM = checked(positionMM + stepMM);
                            checked { ++index1; }
                        }
                        fromFile.Dispose();
                    }
                    // The thread starts only when the executable exists and at least one SA file
                    // was found. With no samples, nothing runs and no message is shown.
                    if (fileInfo1.Exists)
                    {
                        if (files1.Length > 0)
                        {
                            this.m_oThreadPostProcess = new Thread(this.DS_StartPostProcessThreadProc);
                            this.m_oThreadPostProcess.Start();
                            this.TimerThreadCheck.Start();
                            // Post-processing is disabled while the thread runs, which stops a
                            // second run from starting through the menu.
                            this.UltraToolbarsManager1.Tools["Menu1.mnuFile.mnuStartPostProcess"].SharedProps.Enabled = false;
                            this.Invalidate();
                        }
                    }
                    else
                        MessageBox.Show(fileInfo1.FullName + " doesn't exist!", "Error");
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. It passes one quoted argument of semicolon-separated fields:
        /// the SIDESCAN folder, Overlap, PxMM, a fixed 90, TargetWidthSS_DS, the rounded startH, a
        /// fixed 1.5, the sharpening flag as 1 or 0, and the language. Because Shell waits with no
        /// timeout, the thread stays alive until the process exits, which is what StartScanAnalyser
        /// checks.
        /// </summary>
        private void DS_StartPostProcessThreadProc()
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(this.m_oInsp.HeaderFile.DirectoryName + "\\SIDESCAN");
            FileInfo fileInfo = new FileInfo(frmBase.SE.AppPathSE + "\\TORLATIX.ScanExplorer.PostProcess.exe");
            Interaction.Shell(fileInfo.FullName + " \"" + directoryInfo.FullName + ";" + this.m_oInsp.Overlap.ToString() + ";" + this.m_oInsp.PxMM.ToString() + ";90;" + this.m_oInsp.TargetWidthSS_DS.ToString() + ";" + checked((int)Math.Round((double)TORLATIX.ScanEx.Base.VB.sSSPos.startH)).ToString() + ";1.5;" + Conversions.ToString(Interaction.IIf(this.m_bDoSharping, (object)"1", (object)"0")) + ";" + frmBase.SE.Language.ToString() + "\"", AppWinStyle.NormalFocus, true, -1);
        }

        /// <summary>
        /// Does nothing unless an inspection is loaded. A stopped post-process or analyser thread
        /// is dropped so that its slot can be reused, but a thread that is still running blocks the
        /// start with a message.
        /// </summary>
        private void StartScanAnalyser()
        {
            if (this.m_oInsp.IsLoaded)
            {
                if (this.m_oThreadPostProcess != null)
                {
                    if (this.m_oThreadPostProcess.ThreadState == System.Threading.ThreadState.Stopped)
                    {
                        this.m_oThreadPostProcess = (Thread)null;
                    }
                    else
                    {
                        int num1 = (int)MessageBox.Show("You can not start the Scan Analyser while the Post Process is running.", "ValvaRia ScanExplorer Error", MessageBoxButtons.OK);
                        return;
                    }
                }
                if (this.m_oThreadScanAnalyser != null)
                {
                    if (this.m_oThreadScanAnalyser.ThreadState == System.Threading.ThreadState.Stopped)
                    {
                        this.m_oThreadScanAnalyser = (Thread)null;
                    }
                    else
                    {
                        int num2 = (int)MessageBox.Show("ScanAnalyser is already running!", "Error");
                        return;
                    }
                }
                // Any pipeobjects.csv already in the SIDESCAN folder is deleted before the
                // analyser is started.
                FileInfo fileInfo1 = new FileInfo(this.m_oInsp.HeaderFile.DirectoryName + "\\SIDESCAN\\pipeobjects.csv");
                if (fileInfo1.Exists)
                    fileInfo1.Delete();
                FileInfo fileInfo2 = new FileInfo(frmBase.SE.AppPathSE + "\\TORLATIX.ScanExplorer.Analyser.exe");
                if (fileInfo2.Exists)
                {
                    frmBase.SE.Log("StartScanAnalyser");
                    this.m_oThreadScanAnalyser = new Thread(this.StartScanAnalyserThreadProc);
                    this.m_oThreadScanAnalyser.Start();
                    this.TimerThreadCheck.Start();
                    // Post-process and analyser start are both disabled while the analyser thread
                    // runs.
                    this.UltraToolbarsManager1.Tools["Menu1.mnuFile.mnuStartPostProcess"].SharedProps.Enabled = false;
                    this.UltraToolbarsManager1.Tools["Menu1.mnuFile.mnuStartScanAnalyser"].SharedProps.Enabled = false;
                    frmBase.SE.SyncForms((Form)this, true, true);
                }
                else
                {
                    int num = (int)MessageBox.Show(fileInfo2.FullName + " doesn't exist!", "Error");
                    // If the executable is missing, the analyser menu item is enabled again so
                    // that the user can try once more.
                    this.UltraToolbarsManager1.Tools["Menu1.mnuFile.mnuStartScanAnalyser"].SharedProps.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. It builds one quoted argument that begins with the IPF file
        /// for inspection photo scans and with the SIDESCAN folder otherwise. Then come the rounded
        /// startH, a mode of 0 for DigiSewer and 3 for any other scan type, the language, the
        /// form's Top and Left, and MinDistMM and MaxDistMM, all separated by semicolons.
        /// </summary>
        private void StartScanAnalyserThreadProc()
        {
            string FileName;
            DirectoryInfo directoryInfo = new DirectoryInfo(this.m_oInsp.HeaderFile.DirectoryName + "\\SIDESCAN");
            FileInfo fileInfo = new FileInfo(frmBase.SE.AppPathSE + "\\TORLATIX.ScanExplorer.Analyser.exe");
            if (Operators.ConditionalCompareObjectEqual(this.m_oInsp.ScanApp, (object)TORLATIX.ScanEx.Base.VB.enmScanApp.APP_INSPECTIONPHOTO, false))
                FileName = fileInfo.FullName + " \"" + this.m_oInsp.IPFFileInfo.FullName + ";";
            else
                FileName = fileInfo.FullName + " \"" + directoryInfo.FullName + ";";
            string str = FileName + checked((int)Math.Round((double)TORLATIX.ScanEx.Base.VB.sSSPos.startH)).ToString() + ";" + Conversions.ToString(Interaction.IIf(Operators.ConditionalCompareObjectEqual(this.m_oInsp.ScanApp, (object)TORLATIX.ScanEx.Base.VB.enmScanApp.APP_DIGISEWER, false), (object)"0;", (object)"3;")) + frmBase.SE.Language.ToString() + ";" + this.Top.ToString() + ";" + this.Left.ToString() + ";" + this.m_oInsp.MinDistMM.ToString() + ";" + this.m_oInsp.MaxDistMM.ToString() + "\"";
            // These menu changes are passed to the UI thread.
            this.BeginInvoke((MethodInvoker)delegate
            {
                // Inspection, About and Quick Help are disabled while the analyser runs, and this
                // method does not enable them again.
                this.UltraToolbarsManager1.Tools["Menu1.mnuFile.mnuInspection"].SharedProps.Enabled = false;
                this.UltraToolbarsManager1.Tools["Menu1.mnuHelp.mnuAbout"].SharedProps.Enabled = false;
                this.UltraToolbarsManager1.Tools["Menu1.mnuHelp.mnuHelpQuick"].SharedProps.Enabled = false;
            });
            // The call does not wait for the queued menu changes. It blocks this thread until the
            // analyser process exits, so the thread's state follows the process.
            Interaction.Shell(str, AppWinStyle.NormalFocus, true, -1);
        }
    }
}
