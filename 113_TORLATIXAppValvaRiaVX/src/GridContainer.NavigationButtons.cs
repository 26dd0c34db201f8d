/*
 * Adds record navigation, header blinking, license-based button hiding, media file actions and
 * drag-and-drop job creation to the grid container. Navigation buttons route through
 * ExecuteNavigation. It resolves the form's SECTION or NODE container, lets SavingConfirmation
 * settle pending edits, moves that list and, in edit mode, reopens the edit view. Media actions
 * take a field name from the context menu's Tag, map it to a media type code and resolve a
 * directory and file name from the current record. AddBlinkingHeader, the timer setup and the tick
 * handler share the blink state, which is only set up while BlinkingHeadersEnabled is true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.DataEditForm;
using TORLATIX.App.ValvaRia.VX.Models.Override;
using TORLATIX.App.ValvaRia.VX.Providers;
using TORLATIX.Core;
using TORLATIX.Core.Enumerations;
using TORLATIX.Core.Extensions;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.Data.EntityFramework;
using TORLATIX.Tech.CS;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Transfer.UI.Helpers;
using TORLATIX.ValvaRia.WebIntegration.UI;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using MessageDialogs = TORLATIX.Core.UI.MessageDialogs;

namespace TORLATIX.App.ValvaRia.VX;

public partial class GridContainer : UserControl, IGridContainer
{
    /// <summary>
    /// Estimates the edit panel height as 20 pixels for each visible column of the first band plus
    /// a fixed 20. For example, five visible columns give 5 × 20 + 20 = 120. As a side effect it
    /// unfixes the split panel and collapses its second panel, so the height applies to a layout
    /// with only the first panel shown.
    /// </summary>
    public int CalculateEditControlHeight()
    {
        var num = 0;
        splitPanelEdit.FixedPanel = FixedPanel.None;
        splitPanelEdit.Panel2Collapsed = true;
        foreach (var column in grdEdit.UltraGrid.DisplayLayout.Bands[0].Columns)
        {
            if (!column.Hidden)
            {
                num += 20;
            }
        }
        num += 20;
        return num;
    }

    public void UpdateRowImages()
    {
        grdList.UpdateRowImages();
    }

    /// <summary>
    /// When false, AddBlinkingHeader, the timer setup and StartBlinkHeaders return at once. A timer
    /// that is already running keeps ticking.
    /// </summary>
    public bool BlinkingHeadersEnabled { get; set; }

    /// <summary>
    /// The 40 ms timer is created only once, enabled immediately and given the brightness range 155
    /// to 255 in steps of 20. Later calls only reset the current brightness and the pulse counter,
    /// so newly queued headers get a full sequence of pulses. The step keeps whatever sign it had
    /// when the previous sequence ended.
    /// </summary>
    private void TimerBlinkHeaders_Create_Set()
    {
        if (!BlinkingHeadersEnabled)
        {
            return;
        }
        if (m_TimerBlinkHeaders == null)
        {
            m_TimerBlinkHeaders = new Timer();
            m_TimerBlinkHeaders.Interval = 40;
            m_TimerBlinkHeaders.Tick += m_TimerBlinkHeaders_Tick;
            m_TimerBlinkHeaders.Enabled = true;
            m_BlinkValueStart = 155;
            m_BlinkValueEnd = 255;
            m_BlinkValueStep = 20;
        }
        m_BlinkValueCurrent = m_BlinkValueStart;
        m_BlinkCounterCurrent = 0;
        m_BlinkCounterTarget = 4;
    }

    /// <summary>
    /// Starts ticking only when a timer exists and at least one header is queued. The timer only
    /// exists after AddBlinkingHeader has run with blinking enabled.
    /// </summary>
    public void StartBlinkHeaders()
    {
        if (!BlinkingHeadersEnabled)
        {
            return;
        }
        if ((m_TimerBlinkHeaders != null) & (m_BlinkColumnHeaders != null) && m_BlinkColumnHeaders.Count > 0)
        {
            m_TimerBlinkHeaders.Start();
        }
    }

    /// <summary>
    /// Unsubscribes the tick handler before disposing the timer. It then nulls the field so that a
    /// later AddBlinkingHeader builds a fresh timer and sets the brightness range and step again.
    /// </summary>
    private void TimerBlinkHeaders_Stop_Dispose()
    {
        if (m_TimerBlinkHeaders != null)
        {
            m_TimerBlinkHeaders.Stop();
            m_TimerBlinkHeaders.Enabled = false;
            m_TimerBlinkHeaders.Tick -= m_TimerBlinkHeaders_Tick;
            m_TimerBlinkHeaders.Dispose();
            m_TimerBlinkHeaders = null;
        }
    }

    /// <summary>
    /// Each tick moves the brightness by one step and bounces it between 155 and 255. When the
    /// value would pass 255 it is clamped, the direction flips and one pulse is counted. With the
    /// defaults the value climbs 155, 175 … 255, clamps on the next step, falls back to 155 and
    /// climbs again.
    /// </summary>
    private void m_TimerBlinkHeaders_Tick(object sender, EventArgs e)
    {
        if ((m_BlinkColumnHeaders == null) || (m_BlinkColumnHeaders.Count == 0))
        {
            m_TimerBlinkHeaders.Stop();
        }
        else
        {
            m_BlinkValueCurrent += m_BlinkValueStep;
            if (m_BlinkValueCurrent > m_BlinkValueEnd)
            {
                m_BlinkValueCurrent = m_BlinkValueEnd;
                m_BlinkValueStep = -m_BlinkValueStep;
                m_BlinkCounterCurrent++;
            }
            if (m_BlinkValueCurrent < m_BlinkValueStart)
            {
                m_BlinkValueCurrent = m_BlinkValueStart;
                m_BlinkValueStep = -m_BlinkValueStep;
            }
            // The colour string repeats the brightness for its first two components and uses 0 for
            // the third. While the pulse counter is at most 4 the colour is applied. Once the
            // counter reaches 5 the colour is null, null is passed to every queued header, then
            // the list is emptied and the timer stopped.
            var color = m_BlinkCounterCurrent <= m_BlinkCounterTarget
                ? (m_BlinkValueCurrent + ";" + m_BlinkValueCurrent + ";0")
                : null;
            // The null-conditional call skips null entries, which the params array can place in
            // the list.
            m_BlinkColumnHeaders.ForEach(delegate(GridColumn col) { col?.SetHeaderColor(color); });
            if (color == null)
            {
                m_BlinkColumnHeaders.Clear();
                m_TimerBlinkHeaders.Stop();
            }
        }
    }

    /// <summary>
    /// Queues columns without duplicates, using the list's own equality check, then initialises or
    /// resets the timer state. Only on first creation does the timer start by itself; after that,
    /// StartBlinkHeaders restarts a stopped timer.
    /// </summary>
    private void AddBlinkingHeader(params GridColumn[] cols)
    {
        if (!BlinkingHeadersEnabled)
        {
            return;
        }
        if (m_BlinkColumnHeaders == null)
        {
            m_BlinkColumnHeaders = new List<GridColumn>();
        }
        foreach (var gridColumn in cols)
        {
            if (!m_BlinkColumnHeaders.Contains(gridColumn))
            {
                m_BlinkColumnHeaders.Add(gridColumn);
            }
        }
        TimerBlinkHeaders_Create_Set();
    }

    /// <summary>
    /// Only PARTICIPANT containers are affected. The set-default button and its context menu entry
    /// are visible exactly when showSetDefaultButton is true, so the default call hides both.
    /// </summary>
    public void DisableGlobalMetaButtons(bool showSetDefaultButton = false)
    {
        if (m_DataType == typeof(PARTICIPANT))
        {
            cmdListSetDefault.Visible = showSetDefaultButton;
            contextMenuList_SetDefault.Visible = showSetDefaultButton;
        }
    }

    /// <summary>
    /// The argument is treated as a file path: its containing folder is searched for *.inc files
    /// and the first one Directory.GetFiles returns is used. A null argument or a folder without
    /// such files yields an empty string.
    /// </summary>
    private string GetInclinationPath(string directory)
    {
        if (directory != null)
        {
            var files = Directory.GetFiles(Path.GetDirectoryName(directory), "*.inc");
            if (!files.Any())
            {
                return string.Empty;
            }
            var path = files[0];
            return path;
        }
        return string.Empty;
    }

    /// <summary>
    /// The four move buttons and the go-to-main-section button all go through ExecuteNavigation, so
    /// they share the save prompt and the edit-view refresh.
    /// </summary>
    private void cmdMoveLast_Click(object sender, EventArgs e)
    {
        ExecuteNavigation(NavigationDirection.Last);
    }

    private void cmdMoveNext_Click(object sender, EventArgs e)
    {
        ExecuteNavigation(NavigationDirection.Next);
    }

    private void cmdGoToMainSection_Click(object sender, EventArgs e)
    {
        ExecuteNavigation(NavigationDirection.CorrespondingMainSection);
    }

    private void cmdMovePrevious_Click(object sender, EventArgs e)
    {
        ExecuteNavigation(NavigationDirection.Previous);
    }

    private void cmdMoveFirst_Click(object sender, EventArgs e)
    {
        ExecuteNavigation(NavigationDirection.First);
    }

    /// <summary>
    /// Unlike ExecuteNavigation, this skips the save prompt and passes editMode false. When the
    /// main section has to be opened in the section editor, it therefore appears in list view. The
    /// boolean result is ignored, and the video recording check can stop the switch before anything
    /// happens.
    /// </summary>
    private void cmdGoToMain_Click(object sender, EventArgs e)
    {
        if (!VideoRecording.ReadyToSwitchToMainSection())
        {
            return;
        }
        var sectionGridContainer = GetInstance(m_WCProject, typeof(SECTION), ParentForm);
        if (sectionGridContainer == null)
        {
            return;
        }
        GoToCorrespondingMainSection(sectionGridContainer, false);
    }

    /// <summary>
    /// Only containers whose own type is SECTION or NODE navigate; for any other type nothing
    /// happens. The move is applied to the same-type container found through GetInstance. Pending
    /// edits are settled first, and a failed save cancels the move.
    /// </summary>
    private void ExecuteNavigation(NavigationDirection direction)
    {
        GridContainer correctGridContainer = null;

        if (m_DataType == typeof(SECTION))
        {
            correctGridContainer = GetInstance(m_WCProject, typeof(SECTION), ParentForm);
        }
        else if (m_DataType == typeof(NODE))
        {
            correctGridContainer = GetInstance(m_WCProject, typeof(NODE), ParentForm);
        }

        if (correctGridContainer == null)
        {
            return;
        }
        if (!SavingConfirmation())
        {
            return;
        }

        switch (direction)
        {
            case NavigationDirection.First:
                correctGridContainer.grdList.MoveFirst();
                break;
            case NavigationDirection.Previous:
                correctGridContainer.grdList.MovePrevious();
                break;
            case NavigationDirection.Next:
                correctGridContainer.grdList.MoveNext();
                break;
            case NavigationDirection.Last:
                correctGridContainer.grdList.MoveLast();
                break;
            case NavigationDirection.CorrespondingMainSection:
            {
                if (GoToCorrespondingMainSection(correctGridContainer, true))
                {
                    return;
                }

                break;
            }
            default:
                throw new ArgumentOutOfRangeException(nameof(direction), direction, null);
        }

        // In list mode the move alone is enough. In edit mode the target container is switched to
        // its list with the new current object, and ExecuteEdit reopens the edit view. A
        // main-section jump that went through the section editor has already returned.
        if (!IsInEditMode)
        {
            return;
        }
        LoadingBoxGateway.Show(ParentForm);
        correctGridContainer.SwitchToList.Invoke(correctGridContainer.grdList.CurrentObject, out _);
        ExecuteEdit();
        LoadingBoxGateway.Close();
    }

    /// <summary>
    /// Returns true when navigation may continue and false only when a requested save fails.
    /// Section and section inspection containers are checked as a pair, and node and node
    /// inspection containers as another pair, because both edit grids of a pair can hold pending
    /// changes.
    /// </summary>
    private bool SavingConfirmation()
    {
        if (!IsInEditMode)
        {
            return true;
        }

        GridContainer SectionGridContainer = null;
        GridContainer SectionInspectionGridContainer = null;

        if ((m_DataType == typeof(SECTION)) | (m_DataType == typeof(SECINSP)))
        {
            SectionGridContainer = GetInstance(m_WCProject, typeof(SECTION), ParentForm);
            SectionInspectionGridContainer = GetInstance(m_WCProject, typeof(SECINSP), ParentForm);
        }
        else if ((m_DataType == typeof(NODE)) | (m_DataType == typeof(NODINSP)))
        {
            SectionGridContainer = GetInstance(m_WCProject, typeof(NODE), ParentForm);
            SectionInspectionGridContainer = GetInstance(m_WCProject, typeof(NODINSP), ParentForm);
        }

        // If either container of the pair is missing there is nothing to check, so navigation
        // proceeds without a prompt.
        if (SectionGridContainer == null | SectionInspectionGridContainer == null)
        {
            return true;
        }

        //finish editing
        if (SectionGridContainer.GridEdit.ActiveCell is not null
            && SectionGridContainer.GridEdit.ActiveCell.IsInEditMode)
        {
            // Committing the row takes in the value still being typed, so that DataModified below
            // reflects it.
            SectionGridContainer.GridEdit.PerformAction(UltraGridAction.CommitRow);
        }
        if (SectionInspectionGridContainer.GridEdit.ActiveCell is not null
            && SectionInspectionGridContainer.GridEdit.ActiveCell.IsInEditMode)
        {
            SectionInspectionGridContainer.GridEdit.PerformAction(UltraGridAction.CommitRow);
        }

        //check if data is saved
        if (!SectionGridContainer.grdEdit.DataModified && !SectionInspectionGridContainer.grdEdit.DataModified)
        {
            return true;
        }

        var mes = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ExecuteNavigation_Saving",
            "Do you want to save the changes?");
        var title = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ExecuteNavigation_SavingTitle",
            "Do you want to save the changes?");
        // Answering No lets navigation continue without saving.
        if (MessageDialogs.VXMessageBox.Show(mes, title, MessageBoxButtons.YesNo) != DialogResult.Yes)
        {
            return true;
        }

        // The inspection grid is saved before the section grid. If the inspection save fails, the
        // section is not saved and navigation is cancelled. The plugins run only after both saves
        // succeed.
        if (!SectionInspectionGridContainer.ExecuteSave(false, false, true))
        {
            return false;
        }

        if (!SectionGridContainer.ExecuteSave(false, false, true))
        {
            return false;
        }

        RunPluginsAfterSavingSection(SectionGridContainer);

        return true;
    }

    /// <summary>
    ///     Navigates to the main section of the current section
    /// </summary>
    private bool GoToCorrespondingMainSection(GridContainer mainCont, bool editMode = true)
    {
        // Returns true when the caller should stop: when there is no current section or no
        // main-section reference, or when the main section had to be opened through the section
        // editor. Returns false only when the main section was found in this list and activated,
        // so ExecuteNavigation then refreshes the edit view. The current object is always cast to
        // SECTION.
        if (mainCont.grdList.CurrentObject is null ||
            !((SECTION)mainCont.grdList.CurrentObject).OBJ_Section_REF.HasValue)
        {
            return true;
        }

        var mainSectionGuid = ((SECTION)mainCont.grdList.CurrentObject).OBJ_Section_REF.Value;
        // FindIndexByPk gives null when the referenced main section is not among this list's rows;
        // the else branch then loads it by key from the database.
        var index = mainCont.grdList.FindIndexByPk(mainSectionGuid);
        if (index != null)
        {
            mainCont.GridList.ActiveRow = mainCont.GridList.Rows.GetRowWithListIndex(index.Value);
            // In both branches, Record is called with empty strings and false only when
            // ProceedSwitchToMainSection returns true for the main section's key.
            if (VideoRecording.ProceedSwitchToMainSection(mainSectionGuid))
            {
                Super.MainVideoContainer.Record("", "", false);
            }
        }
        else
        {
            LoadingBoxGateway.Show(ParentForm);
            GoToCorrespondingMainSection(mainSectionGuid, editMode);
            LoadingBoxGateway.Close();
            if (VideoRecording.ProceedSwitchToMainSection(mainSectionGuid))
            {
                Super.MainVideoContainer.Record("", "", false);
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// Looks the section up by key in the user database. If data is found, the main form opens the
    /// section editor, whose main grid shows either that section's edit view or the list, and then
    /// the buttons and active row are refreshed. If no data is found nothing changes.
    /// </summary>
    private void GoToCorrespondingMainSection(Guid mainSectionGuid, bool editMode)
    {
        var mainSection = WCProject.CurrentProject.UserDatabase.FindSectionByPK(mainSectionGuid);
        if (mainSection.Data != null)
        {
            Super.TheMainForm.RunFunction_SectionEditor();
            var mainSectionForm = WCProject.CurrentProject.SectionForm as SectionForm;
            if (editMode)
            {
                mainSectionForm.Grid_MainObject.ShowEdit(mainSection.Data);
            }
            else
            {
                mainSectionForm.Grid_MainObject.ShowList();
            }

            FormatGridViewAfterButtonNavigation(mainSectionForm.Grid_MainObject, mainSectionGuid);
        }
    }

    /// <summary>
    /// If the key is not found, the null index falls back to 0, so the row at list index 0 becomes
    /// active.
    /// </summary>
    private void FormatGridViewAfterButtonNavigation(GridContainer grid, Guid pk)
    {
        grid.SetNavigationButtonsVisibility();
        var index = grid.grdList.FindIndexByPk(pk);
        grid.GridList.ActiveRow = grid.GridList.Rows.GetRowWithListIndex(index.GetValueOrDefault());
    }

    /// <summary>
    /// Resolves the same-type container, enables all eight move buttons (toolbar and list
    /// variants), then disables those that cannot move: First and Previous at index 0, Next and
    /// Last at the last index. With 10 rows, count is 9, so the row at index 9 disables Next and
    /// Last. With a single row, all four pairs are disabled.
    /// </summary>
    private void SetNavigationButtonsVisibility()
    {
        GridContainer curGridContainer = null;

        if (m_DataType == typeof(SECTION))
        {
            curGridContainer = GetInstance(m_WCProject, typeof(SECTION), ParentForm);
        }
        else if (m_DataType == typeof(NODE))
        {
            curGridContainer = GetInstance(m_WCProject, typeof(NODE), ParentForm);
        }

        if (curGridContainer is null)
        {
            return;
        }

        if (curGridContainer.GridList.ActiveRow is null || curGridContainer.grdList.CurrentObject is null)
        {
            return;
        }

        var index = curGridContainer.GridList.ActiveRow.Index;
        var count = curGridContainer.GridList.Rows.Count - 1;
        cmdMoveFirst.Enabled = true;
        cmdListMoveFirst.Enabled = true;
        cmdMovePrevious.Enabled = true;
        cmdListMovePrevious.Enabled = true;
        cmdMoveNext.Enabled = true;
        cmdListMoveNext.Enabled = true;
        cmdMoveLast.Enabled = true;
        cmdListMoveLast.Enabled = true;
        if (index == 0)
        {
            cmdMoveFirst.Enabled = false;
            cmdListMoveFirst.Enabled = false;
            cmdMovePrevious.Enabled = false;
            cmdListMovePrevious.Enabled = false;
        }

        if (index == count)
        {
            cmdMoveNext.Enabled = false;
            cmdListMoveNext.Enabled = false;
            cmdMoveLast.Enabled = false;
            cmdListMoveLast.Enabled = false;
        }

        // The go-to-main buttons are enabled only for SECTION containers whose current section
        // references a main section. For NODE containers they are disabled.
        var visible = (m_DataType == typeof(SECTION)) &&
                      ((SECTION)curGridContainer.grdList.CurrentObject).OBJ_Section_REF.HasValue;
        cmdGoToMain.Enabled = cmdGoToMainSection.Enabled = visible;
    }

    /// <summary>
    /// Viewer mode applies either when the application runs as a viewer or when the project license
    /// is not valid.
    /// </summary>
    private bool IsViewerMode
        => Super.ViewerMode || !WCProject.CurrentProject.IsLicenseValid;

    /// <summary>
    /// First shows the editing functions, then hides some only in viewer mode or with an invalid
    /// license, depending on the view name. "grid_so" is matched before the prefix rules and hides
    /// Edit and the editing functions, but not Wizard. The three listed names, names whose first
    /// six characters are grid_s or grid_n, and names starting with detail_n all get
    /// HideActionButtons. Other names keep everything.
    /// </summary>
    private void HideButtonsIfNoLicense(string progViewName, bool validLicense)
    {
        Function.Show(m_FunctionMultipleAction, m_FunctionNew, m_FunctionDelete, m_FunctionCopy, m_FunctionPaste,
            m_FunctionCut, m_FunctionWizard);

        if (IsViewerMode || !validLicense)
        {
            if (string.IsNullOrWhiteSpace(progViewName))
            {
                return;
            }

            switch (progViewName)
            {
                case "grid_so":
                {
                    Function.Hide(m_FunctionEdit, m_FunctionMultipleAction, m_FunctionNew, m_FunctionDelete,
                        m_FunctionCut, m_FunctionCopy, m_FunctionPaste);
                }
                    break;
                case "detail_s":
                case "grid_s_docu":
                case "detail_s_hist":
                {
                    HideActionButtons();
                }
                    break;
                default:
                {
                    var str = progViewName.SubstringSafe(0, 6);
                    if ((str == "grid_s") | (str == "grid_n"))
                    {
                        HideActionButtons();
                    }
                    else
                    {
                        str = progViewName.SubstringSafe(0, 8);
                        if (str == "detail_n")
                        {
                            HideActionButtons();
                        }
                    }
                }
                    break;
            }
        }
    }

    /// <summary>
    /// Besides hiding the functions, this disables the copy, set-default and revert-inspection
    /// context menu entries. It also hides the set-default, revert-inspection, add-inspection and
    /// go-to-main buttons.
    /// </summary>
    private void HideActionButtons()
    {
        Function.Hide(m_FunctionMultipleAction, m_FunctionNew, m_FunctionDelete, m_FunctionCopy, m_FunctionPaste,
            m_FunctionCut, m_FunctionWizard, m_FunctionValidate,
            m_FunctionTransferData);
        contextMenuList_Copy.Enabled = false;
        cmdListSetDefault.Visible = false;
        contextMenuList_SetDefault.Enabled = false;
        cmdAddNewRevertInspection.Visible = false;
        contextMenuList_AddNewRevertInspection.Enabled = false;
        cmdAddInspection.Visible = false;
        cmdGoToMain.Visible = false;
    }

    /// <summary>
    /// The context menu's Tag holds the grid field name of the media cell. The name is mapped to a
    /// type code, and the file name of the first matching non-deleted media record is copied. If
    /// there is no such record, nothing is copied.
    /// </summary>
    private void contextMenuList_CopyFileName_Click(object sender, EventArgs e)
    {
        GetMMDirectoryAndFileName(
            GetMMTypeClipPicture(contextMenuList_DeleteContext.Tag.ToString(), out _),
            out _, out string fileName);

        if (!string.IsNullOrEmpty(fileName))
        {
            Clipboard.SetText(fileName);
        }
    }

    /// <summary>
    /// Copies the full path only when a directory was resolved and the combined path names an
    /// existing file. A record without a file name combines to the bare directory, which
    /// File.Exists does not accept.
    /// </summary>
    private void contextMenuList_CopyFilePath_Click(object sender, EventArgs e)
    {
        GetMMDirectoryAndFileName(
            GetMMTypeClipPicture(contextMenuList_DeleteContext.Tag.ToString(), out _),
            out string directory, out string fileName);

        if (string.IsNullOrEmpty(directory))
        {
            return;
        }
        var fileFullPath = Path.Combine(directory, fileName);
        if (File.Exists(fileFullPath))
        {
            Clipboard.SetText(fileFullPath);
        }
    }

    /// <summary>
    /// Unlike the two copy handlers, this returns first on an empty Tag. The folder is passed to
    /// Process.Start only when it exists. For a media record without a stored path, that is the
    /// default project folder.
    /// </summary>
    private void contextMenuList_OpenContainingFolder_Click(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(Convert.ToString(contextMenuList_DeleteContext.Tag)))
        {
            return;
        }

        GetMMDirectoryAndFileName(
            GetMMTypeClipPicture(contextMenuList_DeleteContext.Tag.ToString(), out _),
            out string directory, out _);

        if (Directory.Exists(directory))
        {
            System.Diagnostics.Process.Start(directory);
        }
    }

    /// <summary>
    /// Both outputs start empty. They stay empty when the current object is not a section
    /// observation, node observation or job position, or when it has no matching non-deleted media.
    /// Observations search their media collections, while job positions query JOBPOSMM by foreign
    /// key and read only the name and path. Job positions use the node default folders.
    /// </summary>
    private void GetMMDirectoryAndFileName(string mmType, out string directory, out string fileName)
    {
        directory = string.Empty;

        fileName = string.Empty;

        var record = CurrentObject as SECOBS;
        if (record != null)
        {
            var sectionMedia = record.SECOBSMM.FirstOrDefault(f => f.OMM_Deleted == null && f.OMM_Type == mmType);
            if (sectionMedia != null)
            {
                directory = GetMMDirectorySEC(sectionMedia.OMM_FilePath, mmType);

                fileName = sectionMedia.OMM_FileName;
            }

            return;
        }

        var nodeObservation = CurrentObject as NODOBS;
        if (nodeObservation != null)
        {
            var nodeMedia = nodeObservation.NODOBSMM.FirstOrDefault(f => f.OMM_Deleted == null && f.OMM_Type == mmType);
            if (nodeMedia != null)
            {
                directory = GetMMDirectoryNOD(nodeMedia.OMM_FilePath, mmType);

                fileName = nodeMedia.OMM_FileName;
            }

            return;
        }

        var jobPos = CurrentObject as JOBPOS;
        if (jobPos != null)
        {
            var mm = m_WCProject.UserDatabase.Entity.JOBPOSMM
                .Where(t => t.OMM_JobPos_FK == jobPos.POS_PK && t.OMM_Deleted == null && t.OMM_Type == mmType).Select(o => new
                {
                    OMM_FileName = o.OMM_FileName,
                    OMM_FilePath = o.OMM_FilePath
                }).FirstOrDefault();
            if (mm != null)
            {
                directory = GetMMDirectoryNOD(mm.OMM_FilePath, mmType);

                fileName = mm.OMM_FileName;
            }

            return;
        }
    }

    /// <summary>
    ///     Gets the directory from SECOBSMM record or the default section directory
    /// </summary>
    /// <param name="mmFilePath">SECOBSMM.OMM_FilePath</param>
    /// <param name="mmType">SECOBSMM.OMM_Type</param>
    private string GetMMDirectorySEC(string mmFilePath, string mmType)
    {
        return GetMMDirectory(mmFilePath, mmType, @"Video\Sec", @"Picture\Sec");
    }

    /// <summary>
    ///     Gets the directory from NODOBSMM record or the default node directory
    /// </summary>
    /// <param name="mmFilePath">NODOBSMM.OMM_FilePath</param>
    /// <param name="mmType">NODOBSMM.OMM_Type</param>
    private string GetMMDirectoryNOD(string mmFilePath, string mmType)
    {
        return GetMMDirectory(mmFilePath, mmType, @"Video\Nod", @"Picture\Nod");
    }

    /// <summary>
    /// Example: an empty stored path with type "PI1" for a section gives ProjectPath\Picture\Sec,
    /// while "CL2" gives ProjectPath\Video\Sec.
    /// </summary>
    private string GetMMDirectory(string mmFilePath, string mmType, string subdirVideo, string subdirPicture)
    {
        if (!string.IsNullOrEmpty(mmFilePath))
        {
            return mmFilePath;
        }

        // A stored path wins; otherwise the default folder under the project is chosen. Types
        // "CLI", "CL2" and "CL3" use the video folder; all others use the picture folder.
        return Path.Combine(m_WCProject.ProjectPath,
            mmType == "CLI" || mmType == "CL2" || mmType == "CL3" ? subdirVideo : subdirPicture);
    }

    /// <summary>
    ///     Gets the OMM_Type string for the given fieldname
    /// </summary>
    /// <param name="mmTypeClass">Determines whether it's a Clip or Picture</param>
    private string GetMMTypeClipPicture(string fieldName, out MMTypeClass mmTypeClass)
    {
        // The name is upper-cased with the invariant culture, so matching ignores case.
        // Observation (OBS) and position (POS) field names share the same codes. Any other name
        // yields Other and an empty code.
        switch (fieldName.ToUpperInvariant())
        {
            case "V_OBS_CLIP":
            case "V_POS_CLIP":
                mmTypeClass = MMTypeClass.Clip;
                return "CLI";
            case "V_OBS_CLIP2":
            case "V_POS_CLIP2":
                mmTypeClass = MMTypeClass.Clip;
                return "CL2";
            case "V_OBS_CLIP3":
            case "V_POS_CLIP3":
                mmTypeClass = MMTypeClass.Clip;
                return "CL3";
            case "V_OBS_PICTURE1":
            case "V_POS_PICTURE1":
                mmTypeClass = MMTypeClass.Picture;
                return "PI1";
            case "V_OBS_PICTURE2":
            case "V_POS_PICTURE2":
                mmTypeClass = MMTypeClass.Picture;
                return "PI2";
            case "V_OBS_PICTURE3":
            case "V_POS_PICTURE3":
                mmTypeClass = MMTypeClass.Picture;
                return "PI3";
            case "V_OBS_PICTURE4":
            case "V_POS_PICTURE4":
                mmTypeClass = MMTypeClass.Picture;
                return "PI4";
            case "V_OBS_PICTURE5":
            case "V_POS_PICTURE5":
                mmTypeClass = MMTypeClass.Picture;
                return "PI5";
            case "V_OBS_PICTURE6":
            case "V_POS_PICTURE6":
                mmTypeClass = MMTypeClass.Picture;
                return "PI6";
            default:
                mmTypeClass = MMTypeClass.Other;
                return string.Empty;
        }
    }

    private void cmdTransferData_Click(object sender, EventArgs e)
    {
        ExecuteTransferData();
    }

    /// <summary>
    /// Offers the Link effect only for a DataRow from a table named SINGLEMETHOD, dragged onto a
    /// SECOBS list outside playback-only edit mode. Otherwise the effect is left as it is.
    /// </summary>
    private void grdList_DragEnter(object sender, DragEventArgs e)
    {
        if (_onEditAllowOnlyMediaPlayback)
        {
            return;
        }

        if (m_DataType == typeof(SECOBS))
        {
            var dataRow = (DataRow)e.Data.GetData(typeof(DataRow));
            if (dataRow != null && dataRow.Table.TableName == "SINGLEMETHOD")
            {
                e.Effect = DragDropEffects.Link;
            }
        }
    }

    /// <summary>
    /// While the cursor hovers, its screen coordinates are converted to grid coordinates, and the
    /// data row under it becomes the only selected row, which marks the drop target. Headers and
    /// other non-data elements leave the selection as it is.
    /// </summary>
    private void grdList_DragOver(object sender, DragEventArgs e)
    {
        if (_onEditAllowOnlyMediaPlayback)
        {
            return;
        }

        if (m_DataType == typeof(SECOBS))
        {
            var dataRow = (DataRow)e.Data.GetData(typeof(DataRow));
            if (dataRow != null && dataRow.Table.TableName == "SINGLEMETHOD")
            {
                var elementFromPoint =
                    grdList.UltraGrid.DisplayLayout.UIElement.ElementFromPoint(
                        GetGridRelatedPointFromDragEvents(e.X, e.Y));
                if (elementFromPoint != null)
                {
                    if (elementFromPoint.GetContext(typeof(UltraGridRow)) is UltraGridRow ugRow)
                    {
                        if (ugRow.IsDataRow)
                        {
                            var selected = grdList.UltraGrid.Selected;
                            if (selected.Rows != null && selected.Rows.Count > 0)
                            {
                                selected.Rows.Clear();
                            }

                            ugRow.Selected = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// On drop, the active form's work order planning panel creates a job position for the dropped
    /// method's SM_PK at the observation's distance, or at -1 when it has none. The position is
    /// then linked to the observation through its defect code and reference, saved, and handed to
    /// the job overview dialog if one is open.
    /// </summary>
    private void grdList_DragDrop(object sender, DragEventArgs e)
    {
        if (_onEditAllowOnlyMediaPlayback)
        {
            return;
        }

        if (m_DataType == typeof(SECOBS))
        {
            var dataRow = (DataRow)e.Data.GetData(typeof(DataRow));
            if (dataRow != null && dataRow.Table.TableName == "SINGLEMETHOD")
            {
                var elementFromPoint =
                    grdList.UltraGrid.DisplayLayout.UIElement.ElementFromPoint(
                        GetGridRelatedPointFromDragEvents(e.X, e.Y));
                var ugRow = elementFromPoint.GetContext(typeof(UltraGridRow)) as UltraGridRow;
                if (ugRow != null)
                {
                    if (ugRow.IsDataRow)
                    {
                        JOBPOS jobPos = null;
                        var secObs = ugRow.ListObject as SECOBS;
                        jobPos = FormBase.ActiveForm.CurrentWorkOrderPlanningPanel.New(dataRow.Field<Guid>("SM_PK"),
                            secObs.OBS_Distance.HasValue ? secObs.OBS_Distance.Value : -1m, -1m,
                            WOMMethods.WOMMethodType.SectionPosition, false, null);
                        jobPos.POS_DefectCode = secObs.OBS_OpCode;
                        jobPos.POS_Defect_REF = secObs.OBS_PK;
                        WCProject.CurrentProject.UserDatabase.Entity.SaveChanges(false);
                        WorkOrderJobOverviewDialog.Current?.NewJobPos(jobPos);
                    }
                }
            }
        }
    }
}
