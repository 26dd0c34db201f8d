/*
 * Sets the translated captions of this documents panel and of its toolbar tools, and routes each
 * toolbar or context-menu click to the matching action. Clicks arrive in tlbrManager_ToolClick,
 * keyed by the tool key in upper case. Most actions act on the shared _activeDocItem, and the
 * project-photo actions also read the IsSelected flags on _currentDocItems. Changes go through
 * WCProject.CurrentProject, by marking DOCU records deleted or by updating and committing them,
 * and then the affected tab is rebuilt. Project photos are reordered by swapping tiles in
 * pnlDocPrj in tile view, and the list panel does it in list view.
 */
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.App.ValvaRia.VX.UI.Documents;
using TORLATIX.App.ValvaRia.VX.UI.ObservationDialogs;
using TORLATIX.App.ValvaRia.VX.UI.PhotoInfo;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.ObjectModels;
using TORLATIX.Core;
using TORLATIX.Core.Enums;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase;
using TORLATIX.ValvaRia.CommonBase.Helpers;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Utilities.Extensions;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.DataExchange.Base.Models;
using TORLATIX.ValvaRia.IO.Classes.Helpers;
using TORLATIX.ValvaRia.IO.Classes.Models;
using TORLATIX.ValvaRia.IO.UI;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.ViewFeature;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ToolBase = Infragistics.Win.UltraWinToolbars.ToolBase;
using ToolClickEventArgs = Infragistics.Win.UltraWinToolbars.ToolClickEventArgs;
using ToolsCollection = Infragistics.Win.UltraWinToolbars.ToolsCollection;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class PanelForDocuments : UserControl, IVisibleControl
    {
        #region [-- Methods --]

        /// <summary>
        /// Loads the translated strings into fields, sets the toolbar tool captions looked up by
        /// tool key, and then pushes the group titles into the tabs. Several tools copy the caption
        /// of another tool instead of being translated again, so those copies must stay after the
        /// assignments they read from.
        /// </summary>
        private void InitializeLanguage()
        {
            //>------ Translations ----------->
            // Group banners
            m_lngTitleGroupSection = Translation.Txt(CLASS_NAME, "InitializeLanguage_TitleGroupSection", "Section documents");
            m_lngTitleGroupNode = Translation.Txt(CLASS_NAME, "InitializeLanguage_TitleGroupNode", "Node documents");
            m_lngTitleGroupInsp = Translation.Txt(CLASS_NAME, "InitializeLanguage_TitleGroupInsp", "Inspection documents");
            m_lngTitleGroupObs = Translation.Txt(CLASS_NAME, "InitializeLanguage_TitleGroupObs", "Observation documents");
            m_lngTitleGroupPrj = Translation.Txt(CLASS_NAME, "InitializeLanguage_TitleGroupPrj", "Project pictures");


            m_lngTypePicture = Translation.Txt(CLASS_NAME, "InitializeLanguage_TypePicture", "Photo");
            m_lngTypeVideo = Translation.Txt(CLASS_NAME, "InitializeLanguage_TypeVideo", "Clip");

            // The job and job-position titles are held in locals here, so they only reach the tabs
            // through the SetText calls below and are not available to other methods.
            string m_lngTitleGroupJob = Translation.Txt(CLASS_NAME, "InitializeLanguage_TitleJobTab", "Job documents");
            string m_lngTitleGroupJobPosition = Translation.Txt(CLASS_NAME, "InitializeLanguage_TitleJobPosTab", "Job positions documents");

            // Context menu and tool ttitles
            tlbrManager.Tools["DROPDOWN_OBS_AddPhoto"].SharedProps.Caption = Translation.Txt(CLASS_NAME, "InitializeLanguage_ToolObsAddPhoto", "Add Photo");
            tlbrManager.Tools["DROPDOWN_OBS_AddVideo"].SharedProps.Caption = Translation.Txt(CLASS_NAME, "InitializeLanguage_ToolObsAddVideo", "Add Clip");

            tlbrManager.Tools["CONTEXTMENU_PHOTO_SetAs1"].SharedProps.Caption = Translation.Txt(CLASS_NAME, "InitializeLanguage_ToolPhotoSetAs1", "Set as Photo 1");
            tlbrManager.Tools["CONTEXTMENU_PHOTO_SetAs2"].SharedProps.Caption = Translation.Txt(CLASS_NAME, "InitializeLanguage_ToolPhotoSetAs2", "Set as Photo 2");
            tlbrManager.Tools["CONTEXTMENU_PHOTO_Copy"].SharedProps.Caption = Translation.Txt(CLASS_NAME, "InitializeLanguage_ToolCopy", "Copy to clipboard");
            tlbrManager.Tools["CONTEXTMENU_PHOTO_Delete"].SharedProps.Caption = Translation.Txt(CLASS_NAME, "InitializeLanguage_ToolDelete", "Delete");

            // The video Copy and Delete tools reuse the photo captions set just above, so both
            // menus show the same translated text.
            tlbrManager.Tools["CONTEXTMENU_VIDEO_Copy"].SharedProps.Caption = tlbrManager.Tools["CONTEXTMENU_PHOTO_Copy"].SharedProps.Caption;
            tlbrManager.Tools["CONTEXTMENU_VIDEO_Delete"].SharedProps.Caption = tlbrManager.Tools["CONTEXTMENU_PHOTO_Delete"].SharedProps.Caption;

            tlbrManager.Tools["CONTEXTMENU_PRJ_PHOTO_SelectAll"].SharedProps.Caption = Translation.Txt(CLASS_NAME, "InitializeLanguage_ToolPrjPhotoSelectAll", "Select all");
            tlbrManager.Tools["CONTEXTMENU_PRJ_PHOTO_Delete"].SharedProps.Caption = tlbrManager.Tools["CONTEXTMENU_PHOTO_Delete"].SharedProps.Caption;

            tlbrManager.Tools["CONTEXTMENU_PRJ_PHOTO_ChangeCaption"].SharedProps.Caption = Translation.Txt(CLASS_NAME, "InitializeLanguage_ToolPrjPhotoChangeCaption", "Change caption");

            tlbrManager.Tools["CONTEXTMENU_PRJ_PHOTO_SORT_MoveUp"].SharedProps.Caption = Translation.Txt(CLASS_NAME, "InitializeLanguage_ToolPrjPhotoSortMoveUp", "Move up");
            tlbrManager.Tools["CONTEXTMENU_PRJ_PHOTO_SORT_MoveDown"].SharedProps.Caption = Translation.Txt(CLASS_NAME, "InitializeLanguage_ToolPrjPhotoSortMoveDown", "Move down");
            tlbrManager.Tools["CONTEXTMENU_PRJ_PHOTO_SORT_Sortmode"].SharedProps.Caption = Translation.Txt(CLASS_NAME, "InitializeLanguage_ToolPrjPhotoSortSorting", "Sort");
            tlbrManager.Tools["CONTEXTMENU_PRJ_PHOTO_SORT_MultiAction"].SharedProps.Caption = Translation.Txt(CLASS_NAME, "InitializeLanguage_ToolPrjPhotoMultiAction", "Multi selection");

            // The project Add Photo tool shares the caption of the observation Add Photo tool.
            tlbrManager.Tools["DROPDOWN_PRJ_AddPhoto"].SharedProps.Caption = tlbrManager.Tools["DROPDOWN_OBS_AddPhoto"].SharedProps.Caption;

            tlbrManager.Tools["CONTEXTMENU_Document_Delete"].SharedProps.Caption = Translation.Txt(CLASS_NAME, "InitializeLanguage_CONTEXTMENU_Document_Delete", "Delete document");
            tlbrManager.Tools["CONTEXTMENU_Document_ChangeDocumentCaption"].SharedProps.Caption = Translation.Txt(CLASS_NAME, "InitializeLanguage_CONTEXTMENU_Document_ChangeDocumentCaption", "Change document caption");
            tlbrManager.Tools["CONTEXTMENU_Document_Open"].SharedProps.Caption = Translation.Txt(CLASS_NAME, "InitializeLanguage_CONTEXTMENU_Document_Open", "Open document");
            tlbrManager.Tools["CONTEXTMENU_Document_SaveAs"].SharedProps.Caption = Translation.Txt(CLASS_NAME, "InitializeLanguage_CONTEXTMENU_Document_SaveAs", "Save As");

            // Group banners
            _tabs.SetText(DocumentTab.Inspection, m_lngTitleGroupInsp);
            _tabs.SetText(DocumentTab.Observation, m_lngTitleGroupObs);
            _tabs.SetText(DocumentTab.Job, m_lngTitleGroupJob);
            _tabs.SetText(DocumentTab.JobPosition, m_lngTitleGroupJobPosition);

            // Passing true gives the main tab the section title first; callers can later switch it
            // to the node title through InitializeLanguageForSpecificType.
            InitializeLanguageForSpecificType(true);
            // The project tab is addressed directly on tabMain by its "PRJ" key rather than
            // through _tabs.
            tabMain.Tabs["PRJ"].Text = m_lngTitleGroupPrj;
            //<----- Translations ------------<
        }
        /// <summary>
        /// Chooses between the section and node titles, so InitializeLanguage must already have
        /// filled those two fields for the caption to be translated.
        /// </summary>
        public void InitializeLanguageForSpecificType(bool isSection)
        {
            _tabs.SetText(DocumentTab.Main, isSection ? m_lngTitleGroupSection : m_lngTitleGroupNode);
        }

        /// <summary>
        /// Replaces the Job tab caption set in InitializeLanguage with a caption supplied by the
        /// caller.
        /// </summary>
        public void SetJobPanelTitle(string title)
        {
            _tabs.SetText(DocumentTab.Job, title);
        }

        /// <summary>
        /// Copies the file and inserts a DOCU record linked to jobId under the "JOB" type key,
        /// passing path and type on as given, and then rebuilds the Job tab only when it is active
        /// and visible.
        /// </summary>
        public void AddJobDocument(Guid jobId, string path = null, string type = null)
        {
            CopyFileAndInsertDocuRecord(jobId, path, "JOB", type);
            UpdateTabIfActiveAndVisible(DocumentTab.Job);
        }

        /// <summary>
        /// Asks the active form's model to reload its observations so the observation grid no
        /// longer shows a deleted document. The active form must be a FormBase whose Model
        /// implements IObservationObjectModel.
        /// </summary>
        private void RefreshObsGrid()
        {
            (((FormBase)FormBase.ActiveForm).Model as IObservationObjectModel).GetObservations();
        }

        /// <summary>
        /// funcion para asignar valores en clase base formulario
        /// </summary>
        private void AssignPanelInFormBase()
        {
            // Registers this panel on the parent FormBase so that the form can reach it. Nothing
            // happens when no FormBase parent is found.
            var formBase = GetParentFormBase(this.ParentForm);
            if (formBase != null)
            {
                formBase.PanelForDocuments = this;
            }
        }

        #endregion

        /// <summary>
        /// Dispatches on the tool key, upper-cased with the invariant culture so that mixed-case
        /// designer keys match the cases below. For example, "DROPDOWN_OBS_AddPhoto" becomes
        /// "DROPDOWN_OBS_ADDPHOTO". Keys with no case are ignored.
        /// </summary>
        private void tlbrManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            string key = e.Tool.Key.ToUpperInvariant();
            switch (key)
            {
                case "DROPDOWN_OBS_ADDPHOTO":
                    AddObservationPhoto();
                    break;

                case "DROPDOWN_OBS_ADDVIDEO":
                    AddObservationVideo();
                    break;

                case "DROPDOWN_PRJ_ADDPHOTO":
                    AddPhotoToProject();
                    break;

                case "CONTEXTMENU_PHOTO_SETAS1":
                    // Only picture document types starting with "OMM_PI" can be promoted, and a
                    // picture already in the target slot is skipped. For example, "OMM_PI2" passes
                    // this test while "OMM_PI1" does not.
                    if (_activeDocItem != null && _activeDocItem.DocType.StartsWith("OMM_PI") && _activeDocItem.DocType != "OMM_PI1")
                    {
                        SetAsPhoto(1);
                    }
                    break;

                case "CONTEXTMENU_PHOTO_SETAS2":
                    if (_activeDocItem != null && _activeDocItem.DocType.StartsWith("OMM_PI") && _activeDocItem.DocType != "OMM_PI2")
                    {
                        SetAsPhoto(2);
                    }
                    break;

                case "CONTEXTMENU_PHOTO_COPY":
                case "CONTEXTMENU_VIDEO_COPY":
                    if (_activeDocItem != null)
                    {
                        // Puts the document's source file on the clipboard as a file drop list so
                        // it can be pasted as a file. Clipboard.Clear removes the previous
                        // contents first.
                        var dragFiles = new StringCollection();
                        dragFiles.Add(_activeDocItem.SourceFile);

                        Clipboard.Clear();
                        Clipboard.SetFileDropList(dragFiles);
                    }
                    break;

                case "CONTEXTMENU_PHOTO_DELETE":
                case "CONTEXTMENU_VIDEO_DELETE":
                    // The document is deleted only on Yes. Button2 makes No the default, so
                    // pressing Enter keeps the document.
                    if (_activeDocItem != null
                        && VXMessageBox.Show(
                            Translation.Msg(CLASS_NAME, "tlbrManager_ToolClick_DocumentDelete", "Are you sure you want to delete this document?"),
                            TORLATIXCommon.Application.Title,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button2)
                        == DialogResult.Yes)
                    {
                        // After the record is marked deleted, the observation grid is reloaded and
                        // the observation tab is rebuilt unconditionally, whether or not it is
                        // visible.
                        WCProject.CurrentProject.SafeMarkDeleted(_activeDocItem.EFObject, true);
                        RefreshObsGrid();
                        UpdateTab(DocumentTab.Observation);
                    }
                    break;

                case "CONTEXTMENU_PRJ_PHOTO_DELETE":
                    DeleteProjectPhoto();
                    break;

                case "CONTEXTMENU_PRJ_PHOTO_SELECTALL":
                    SelectAllProjectPhoto();
                    break;

                case "CONTEXTMENU_PRJ_PHOTO_SORT_SORTMODE":
                    // Copies the checked state of the toolbar state button onto the matching panel
                    // check control, keeping the menu and the panel in step.
                    cmdCheckSortPhoto.Checked = sortModeStateButtonTool.Checked;
                    break;

                case "CONTEXTMENU_PRJ_PHOTO_SORT_MULTIACTION":
                    cmdMultiSelectionPhoto.Checked = multiSelectStateButtonTool.Checked;
                    break;

                case "CONTEXTMENU_PRJ_PHOTO_SORT_MOVEUP":
                    MoveProjectPhotoUp();
                    break;

                case "CONTEXTMENU_PRJ_PHOTO_SORT_MOVEDOWN":
                    MoveProjectPhotoDown();
                    break;

                case "CONTEXTMENU_PRJ_PHOTO_CHANGECAPTION":
                    ChangeProjectPhotoCaption();
                    break;

                case "CONTEXTMENU_PRJ_PHOTO_ROTATELEFT":
                    RotateSelectedProjectPhoto(false);
                    break;

                case "CONTEXTMENU_PRJ_PHOTO_ROTATERIGHT":
                    RotateSelectedProjectPhoto(true);
                    break;
                // ---Main document---
                case "DROPDOWN_MAIN_ADD":
                    // Main, inspection and job documents are all created through CreateDocument,
                    // selected by the DocumentTab value.
                    CreateDocument(DocumentTab.Main, null);

                    break;

                // ---Inspect document---
                case "DROPDOWN_INSP_ADD":
                    CreateDocument(DocumentTab.Inspection, null);
                    break;

                case "DROPDOWN_INSP_ADDPRESSURE":
                    // Same as the plain inspection add, but with "PRE" passed as the extra
                    // argument.
                    CreateDocument(DocumentTab.Inspection, null, "PRE");
                    break;
                // ---Inspect document---


                case "DROPDOWN_JOB_ADD":
                    CreateDocument(DocumentTab.Job, null);
                    break;

                case "CONTEXTMENU_DOCUMENT_DELETE":
                    DeleteDocument();
                    break;

                case "CONTEXTMENU_DOCUMENT_CHANGEDOCUMENTCAPTION":
                    ChangeCaption();
                    break;

                case "CONTEXTMENU_DOCUMENT_OPEN":
                    if (_activeDocItem != null)
                    {
                        var docu = _activeDocItem.EFObject as DOCU;
                        if (docu != null)
                        {
                            // Resolves the stored document against the project directory and opens
                            // it with Process.Start. If the file is missing, a warning that
                            // includes the resolved path is shown instead.
                            var path = VxDocumentHelpers.GetAbsoluteDocumentPath(docu, WCProject.CurrentProject.Directory);
                            if (File.Exists(path))
                            {
                                System.Diagnostics.Process.Start(path);
                            }
                            else
                            {
                                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "DocumentOpenMissing", "The document \"{0}\" does not exist", path),
                                    TORLATIXCommon.Application.Title,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                            }
                        }
                    }
                    break;

                case "CONTEXTMENU_DOCUMENT_SAVEAS":
                    SaveDocumentAs();
                    break;
            }
        }

        /// <summary>
        /// In tile view, finds the tile of the active item and swaps it with the next tile. At the
        /// last position the next index equals the current one, so nothing moves. For example, with
        /// five items index 2 swaps with 3 and index 4 stays. In list view the move is handed to
        /// the list panel with false.
        /// </summary>
        private void MoveProjectPhotoDown()
        {
            if (_activeDocItem != null)
            {
                if (!_modeListView)
                {
                    // The tile is looked up by control name, using the active item's ToolTip as
                    // the key.
                    var control = pnlDocPrj.Controls[_activeDocItem.ToolTip];
                    var indexControl = pnlDocPrj.Controls.IndexOf(control);
                    // The upper bound comes from the count of _currentDocItems while the index
                    // comes from the control collection, so the two must stay aligned.
                    var nextControlIndex = indexControl < _currentDocItems.Count - 1 ? indexControl + 1 : indexControl;

                    var nextControl = pnlDocPrj.Controls[nextControlIndex];

                    if (nextControlIndex != indexControl)
                    {
                        var docItem = control.Tag as DocItem;
                        var nextDocItem = nextControl.Tag as DocItem;

                        SwapPrjPictures(indexControl, nextControlIndex, docItem, nextDocItem, control, nextControl, true);
                    }
                }
                else
                {
                    (_activeDocItem.PanelTopic.Controls[DocumentListPanelName] as PanelForDocumentsList)?.SwapPrjPicture(false);
                }
            }
        }

        /// <summary>
        /// Mirror of MoveProjectPhotoDown. Index 0 stays in place and, for example, index 3 swaps
        /// with 2. In list view the list panel is called with true.
        /// </summary>
        private void MoveProjectPhotoUp()
        {
            if (_activeDocItem != null)
            {
                if (!_modeListView)
                {
                    var control = pnlDocPrj.Controls[_activeDocItem.ToolTip];
                    var indexControl = pnlDocPrj.Controls.IndexOf(control);
                    var previousIndex = indexControl > 0 ? indexControl - 1 : indexControl;
                    var previousControl = pnlDocPrj.Controls[previousIndex];

                    if (previousIndex != indexControl)
                    {
                        var docItem = control.Tag as DocItem;
                        var prevDocItem = previousControl.Tag as DocItem;

                        SwapPrjPictures(indexControl, previousIndex, docItem, prevDocItem, control, previousControl, true);
                    }
                }
                else
                {
                    (_activeDocItem.PanelTopic.Controls[DocumentListPanelName] as PanelForDocumentsList)?.SwapPrjPicture(true);
                }
            }
        }

        /// <summary>
        /// Rotates every checked photo, or only the active photo when none is checked, and then
        /// rebuilds the project tab if it is active and visible.
        /// </summary>
        private void RotateSelectedProjectPhoto(bool clockwise)
        {
            var selectedDocuments = _currentDocItems.Where(docItem => docItem.IsSelected).ToList();

            if (selectedDocuments.Count > 1)
            {
                foreach (var item in selectedDocuments)
                {
                    if (item.IsSelected)
                    {
                        RotateProjectPhoto(item, clockwise);

                    }
                }
            }
            else if (selectedDocuments.Count == 1)
            {
                RotateProjectPhoto(selectedDocuments[0], clockwise);
            }
            else
            {
                // With no checked photo the active item is used, and RotateProjectPhoto simply
                // returns if that item is null.
                RotateProjectPhoto(_activeDocItem, clockwise);
            }
            UpdateTabIfActiveAndVisible(DocumentTab.Project);
        }

        /// <summary>
        /// Rotates the picture file in place in the project pictures folder by a quarter turn.
        /// Rotate90FlipNone turns it clockwise, and Rotate270FlipNone turns it 90 degrees the other
        /// way. A null item or a null record returns at once, and a missing file is skipped without
        /// a message.
        /// </summary>
        private void RotateProjectPhoto(DocItem docItem, bool clockwise)
        {
            DOCU docu;
            // EFObject is cast directly to DOCU, so it must be a DOCU record or null.
            if (docItem == null || (docu = (DOCU)docItem.EFObject) == null)
            {
                return;
            }

            String path = Path.Combine(WCProject.CurrentProject.Directory.PictureProjectPath, docu.DOC_FileName);
            if (File.Exists(path))
            {
                var img = CloneAndGetGraphicsFromOriginalImage(path);

                if (clockwise)
                {
                    img.RotateFlip(RotateFlipType.Rotate90FlipNone);
                }
                else
                {
                    img.RotateFlip(RotateFlipType.Rotate270FlipNone);
                }
                // The rotated image is written back over the same path, and then the image is
                // disposed.
                img.Save(path);

                img.Dispose();
            }
        }

        /// <summary>
        /// Offers the document description as the file name, falling back to the stored file name
        /// when the description is empty. On OK, the file is copied from the project's misc
        /// documents folder to the chosen path and overwrites any existing file there.
        /// </summary>
        private void SaveDocumentAs()
        {
            if (_activeDocItem == null)
            {
                return;
            }

            var docu = (DOCU)_activeDocItem.EFObject;

            var filename = String.IsNullOrEmpty(docu.DOC_Description) ? docu.DOC_FileName : docu.DOC_Description;

            using (var saveFileDialog = new SaveFileDialog { FileName = filename })
            {
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    var src = new FileHandler(Path.Combine(WCProject.CurrentProject.Directory.MiscDocuPath, docu.DOC_FileName));

                    // Shows the "has been saved" notification naming the source file.
                    new ProgressNotification(0f, 100f).ProgressStart(0f,
                        Translation.Alt(
                            CLASS_NAME,
                            "DocumentContextMenuSaveAs",
                            "File '{0}' has been saved",
                            src.Filename));

                    src.CopyTo(saveFileDialog.FileName, true);
                }
            }
        }

        /// <summary>
        /// Sets IsSelected on every current item to the state of the select-all button, and syncs
        /// the checkbox named IsSelectedCheckName in each item's container so the tiles match the
        /// flags.
        /// </summary>
        private void SelectAllProjectPhoto()
        {
            if (selectAllstateButtonTool.Checked == true)
            {
                foreach (var docItem in _currentDocItems)
                {
                    docItem.IsSelected = true;
                    (docItem.UIContainer.Controls[IsSelectedCheckName] as CheckBox).Checked = docItem.IsSelected;

                }
            }
            else
            {
                foreach (var docItem in _currentDocItems)
                {
                    docItem.IsSelected = false;
                    (docItem.UIContainer.Controls[IsSelectedCheckName] as CheckBox).Checked = docItem.IsSelected;
                }
            }
        }

        /// <summary>
        /// Handles three cases. When several photos are checked, one confirmation deletes them all
        /// in a single batch call. When one is checked, only that photo is deleted. When none is
        /// checked, the active photo is deleted. An active item is required even when checked
        /// photos exist, because the method returns first without one.
        /// </summary>
        private void DeleteProjectPhoto()
        {
            if (_activeDocItem == null)
            {
                return;
            }

            var selectedDocuments = _currentDocItems.Where(docItem => docItem.IsSelected).ToList();

            if (selectedDocuments.Count > 1)
            {
                if (VXMessageBox.Show(
                            Translation.Msg(CLASS_NAME, "tlbrManager_ToolClick_DocumentDelete_Many", "Are you sure you want to delete those documents?"),
                            TORLATIXCommon.Application.Title,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Marks all checked records deleted and saves in one call, and then rebuilds
                    // the project tab before clearing the selection flags.
                    WCProject.CurrentProject.MarkDeletedAndSave(selectedDocuments.Select(s => s.EFObject), false);
                    UpdateTabIfActiveAndVisible(DocumentTab.Project);
                    // Clears the checks so they do not carry over to the next action.
                    _currentDocItems.Where(i => i.IsSelected).ForEach(i => i.IsSelected = false);
                }
            }
            else if (selectedDocuments.Count == 1)
            {
                if (VXMessageBox.Show(
                            Translation.Msg(CLASS_NAME, "tlbrManager_ToolClick_DocumentDelete", "Are you sure you want to delete this document?"),
                            TORLATIXCommon.Application.Title,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Items without a record are skipped, but the tab is still refreshed.
                    if (selectedDocuments[0].EFObject != null)
                    {
                        WCProject.CurrentProject.SafeMarkDeleted(selectedDocuments[0].EFObject, true);
                    }
                    UpdateTabIfActiveAndVisible(DocumentTab.Project);
                    _currentDocItems.Where(i => i.IsSelected).ForEach(i => i.IsSelected = false);
                }
            }
            else
            {
                if (VXMessageBox.Show(
                            Translation.Msg(CLASS_NAME, "tlbrManager_ToolClick_DocumentDelete", "Are you sure you want to delete this document?"),
                            TORLATIXCommon.Application.Title,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    if (_activeDocItem.EFObject != null)
                    {
                        WCProject.CurrentProject.SafeMarkDeleted(_activeDocItem.EFObject, true);
                    }

                    UpdateTabIfActiveAndVisible(DocumentTab.Project);
                }
            }

            // Multi-selection mode is turned off after any delete attempt, even when the user
            // answered No.
            if (cmdMultiSelectionPhoto.Checked)
            {
                cmdMultiSelectionPhoto.Checked = false;
            }
        }

        /// <summary>
        /// Asks for a new caption in an input box prefilled with the current description. On OK it
        /// writes the input into DOC_Description, updates and commits the user database, and
        /// refreshes the project tab. Cancel leaves the record unchanged.
        /// </summary>
        private void ChangeProjectPhotoCaption()
        {
            if (_activeDocItem == null)
            {
                return;
            }

            using (BaseInputBox baseInputBox = new BaseInputBox())
            {
                var docu = (DOCU)_activeDocItem.EFObject;

                if (baseInputBox.ShowDialog(
                            Translation.Txt(CLASS_NAME, "EditPhotoCaption", "Enter a new caption:"),
                            TORLATIXCommon.Application.Title,
                            string.Empty,
                            docu.DOC_Description) == DialogResult.OK)
                {

                    docu.DOC_Description = baseInputBox.Input;
                    // The update is committed right away, so the new caption is stored before the
                    // tab is rebuilt.
                    WCProject.CurrentProject.UserDatabase.Update(docu);
                    WCProject.CurrentProject.UserDatabase.Commit(true);

                    UpdateTabIfActiveAndVisible(DocumentTab.Project);
                }
            }
        }
    }
}
