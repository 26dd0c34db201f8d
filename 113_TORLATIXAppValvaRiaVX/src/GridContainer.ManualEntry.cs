/*
 * Handles user interaction with the container's list and edit grids and exposes the state that
 * interaction relies on. A double-click on a list cell passes through several guards, raises the
 * DoubleClickCell event, and then branches by column: it opens the observation editor, renames a
 * section, runs the work-report document flow for job positions, or adds or edits a job position's
 * 'Verfahren' cost. The work-report flow reads and writes DOCU rows through m_WCProject, so
 * SetWCProject must be called before that path runs. The remaining members handle the edit grid's
 * right-click menu, keyboard shortcuts and display of RTF cell values, and the properties choose
 * how the list and edit panels are laid out.
 */
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Permissions;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming;
using TORLATIX.ValvaRia.UI;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class GridContainer : UserControl, IGridContainer
    {
        #region *** Manual Entry ***

        /// <summary>
        /// Guards run in a fixed order, and each one that fires ends the handler. On a cancelled or
        /// blocked path the cell's Tag gets a marker string, and DoubleClickCell is not raised.
        /// </summary>
        private void grdList_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            if (_onEditAllowOnlyMediaPlayback)
            {
                return;
            }

            object obj = CurrentObject;
            string columnKey = e.Cell.Column.Key;
            // ModifierKeys must equal Control alone, so Ctrl+Shift does not match. Because of
            // short-circuiting, the permission check and the template editor call only run when
            // Control is held. A true result from the permission call ends the double-click here.
            if (ModifierKeys == Keys.Control && TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser.ExecuteIfHasPermission(PermissionType.CanOpenTemplateEditor, delegate { OpenLightTemplateEditor(columnKey, ProgViewListName); }, true))
            {
                e.Cell.Tag = "#CANCEL#";
                return;
            }

            // A negative result from NextAvailableRecordingLine means no recording line is free.
            // The lateral-section reference therefore cannot be picked while a recorded video is
            // current.
            if (columnKey.EqualsCaseLess("OBS_LATERALSECTION_REF") && !string.IsNullOrEmpty(Super.MainVideoContainer.CurrentRecordedVideo) && VideoRecording.NextAvailableRecordingLine() < 0)
            {
                e.Cell.Tag = "#CANCEL#";
                return;
            }

            // This guard only applies when the licence is valid. With an invalid licence the
            // handler continues past it even though the edit function is inactive.
            if (!FunctionEdit.IsActive && TORLATIX.ValvaRia.WCProject.CurrentProject.IsLicenseValid)
            {
                e.Cell.Tag = "#CANCELEDIT#";
                return;
            }

            // Subscribers are only notified after every guard above has passed, and before any
            // column-specific handling.
            DoubleClickCell?.Invoke(sender, e);

            // For observation data types, only the three listed columns lead to an edit. Any other
            // column of these types does nothing more, because the later branches, including the
            // final generic edit, are skipped.
            if (m_DataType.Equals(typeof(SECOBS)) || m_DataType.Equals(typeof(NODOBS)))
            {
                if (columnKey.IsOneOfCaseLess(new string[] { "OBS_SORTORDER", "OBS_OPCODE", "OBS_OBSERVATION" }))
                {
                    if (TORLATIX.ValvaRia.WCProject.CurrentProject.IsLicenseValid)
                    {
                        TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser.ExecuteIfHasPermission(PermissionType.EditInspectionObservations, ExecuteEdit, true);
                    }
                }
            }
            else if (columnKey.EndsWith("OBJ_KEY", StringComparison.InvariantCultureIgnoreCase) && CurrentObject is SECTION section)
            {
                // The key is auto-named before the editor opens, so the editor starts from the
                // generated key and asset number.
                ApplyAutoNamingForSectionKey(section);
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser.ExecuteIfHasPermission(PermissionType.EditInspectionObservations, ExecuteEdit, false);
            }
            else if (columnKey.ToUpperInvariant().StartsWith("V_POS_") || columnKey.Equals("POS_GAEBStatus"))
            {
                if (columnKey.ToUpperInvariant().Equals("V_POS_WORKREPORT"))
                {
                    // Assumes the current list object is a JOBPOS. The same object is used for the
                    // document lookups and for the defect flags set after the editor closes.
                    var jobPos = ((JOBPOS)obj);

                    WorkReportDocument doc = null;

                    // check for existing document
                    var docu = m_WCProject.UserDatabase.ExecuteFunc(context => context.DOCU.FirstOrDefault(t => t.DOC_Record_REF == jobPos.POS_PK && t.DOC_Type == "DOC_WRP" && t.DOC_Deleted == null));
                    if (docu != null)
                    {
                        // An existing report is opened from the project's misc document folder and
                        // linked to this position, so DocuPk is already set. The new-document
                        // branch further down is then skipped.
                        doc = WorkReportDocument.FromDOCU(docu.DOC_PK, Path.Combine(m_WCProject.Directory.MiscDocuPath, docu.DOC_FileName));
                        doc.JobPosPk = jobPos.POS_PK;
                    }
                    else
                    {
                        // get transfer file path from applicable incomes
                        string transferFile = null;

                        // Stays null when the position has no work process. The template path
                        // below then becomes ".xlsx" inside the Templates folder, and if that file
                        // does not exist the selection dialog opens.
                        string workProcessKey = null;
                        if (jobPos.POS_WorkProc_REF != null)
                        {
                            workProcessKey = m_WCProject.UserDatabase.MetaDatabase.ExecuteFunc(context => context.WORKPROC.Where(t => t.WP_PK == jobPos.POS_WorkProc_REF.Value).Select(t => t.WP_Key).FirstOrDefault());

                            // Collects the keys of the other non-deleted positions in the grid's
                            // data source that share this work process. These are the positions
                            // whose report may be carried over as a transfer file.
                            var transferJobPosCandidates = m_DataSource.Cast<JOBPOS>().Where(t => t.POS_WorkProc_REF == jobPos.POS_WorkProc_REF && t.POS_PK != jobPos.POS_PK && t.POS_Deleted == null).OrderByDescending(t => t.POS_TimeStamp).Select(t => t.POS_PK).ToList();

                            // Of those positions' non-deleted work reports, the one with the
                            // newest document timestamp wins. The timestamp ordering of the
                            // positions themselves does not affect this choice.
                            var docCandidate = m_WCProject.UserDatabase.Entity.DOCU.Where(t => t.DOC_Type == "DOC_WRP" && t.DOC_Record_REF != null && transferJobPosCandidates.Contains(t.DOC_Record_REF.Value) && t.DOC_Deleted == null).OrderByDescending(t => t.DOC_TimeStamp).FirstOrDefault();
                            if (docCandidate != null)
                            {
                                transferFile = Path.Combine(WCProject.CurrentProject.Directory.MiscDocuPath, docCandidate.DOC_FileName);
                                // A document row whose file is missing on disk counts as having no
                                // transfer file.
                                if (!File.Exists(transferFile))
                                {
                                    transferFile = null;
                                }
                            }
                        }

                        // determine template
                        var templatePath = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.DataRoot, "Common\\WorkProcessProtocols\\Templates\\" + workProcessKey + ".xlsx");

                        // Holding Shift forces the template choice even when the work-process
                        // template exists. Cancelling the dialog leaves the handler before any
                        // file or document is created.
                        if (!File.Exists(templatePath) || ModifierKeys == Keys.Shift)
                        {
                            using (WorkReportSelectionDialog dlg = new WorkReportSelectionDialog())
                            {
                                dlg.WorkProcess = workProcessKey;
                                if (dlg.ShowDialog() != DialogResult.OK)
                                {
                                    return;
                                }

                                templatePath = dlg.SelectedFile;
                            }
                        }

                        // create work report document from template
                        doc = WorkReportDocument.FromTemplate(templatePath, m_WCProject.ProjectModel.GetSection().OBJ_Key);
                        doc.JobPosPk = jobPos.POS_PK;
                        doc.TransferFile = transferFile;
                    }

                    // Both the existing and the new branch end here. A missing file is reported,
                    // and the editor is not opened.
                    if (!File.Exists(doc.File))
                    {
                        TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(TORLATIX.Core.Translation.Msg(CLASS_NAME, "OpenWorkReportFileNotFound", "File not found") + "\r\n" + doc.File, TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        using (var dlgWorkRep = new TORLATIX.App.ValvaRia.VX.DIALOGS.WorkReportEditorDialog())
                        {
                            // closeForm stays true for Delete and for any other finish state. It
                            // only becomes false when the report should be kept and saved.
                            var closeForm = true;

                            dlgWorkRep.WorkReport = doc;
                            dlgWorkRep.ShowDialog();

                            // Defective and FreeOfDefects set the two protocol flags to opposite
                            // values and colour the cell red or green to match. Delete clears both
                            // flags and the colour.
                            if (dlgWorkRep.FinishState == WorkReportEditorDialog.WorkReportFinishState.Defective)
                            {
                                closeForm = false;
                                e.Cell.Appearance.BackColor = Color.Red;
                                jobPos.V_POS_IsInstallProtocolFreeOfDefects = false;
                                jobPos.V_POS_IsInstallProtocolDefective = true;
                            }
                            else if (dlgWorkRep.FinishState == WorkReportEditorDialog.WorkReportFinishState.FreeOfDefects)
                            {
                                closeForm = false;
                                e.Cell.Appearance.BackColor = Color.Green;
                                jobPos.V_POS_IsInstallProtocolFreeOfDefects = true;
                                jobPos.V_POS_IsInstallProtocolDefective = false;
                            }
                            else if (dlgWorkRep.FinishState == WorkReportEditorDialog.WorkReportFinishState.SaveOnly)
                            {
                                closeForm = false;
                            }
                            else if (dlgWorkRep.FinishState == WorkReportEditorDialog.WorkReportFinishState.Delete)
                            {
                                e.Cell.Appearance.BackColor = Color.Empty;
                                jobPos.V_POS_IsInstallProtocolFreeOfDefects = false;
                                jobPos.V_POS_IsInstallProtocolDefective = false;

                                // Deleting only marks the stored DOCU row with a timestamp and
                                // leaves its file on disk. A report that was never saved has an
                                // empty DocuPk, so no database change happens here.
                                if (doc.DocuPk != Guid.Empty)
                                {
                                    var docFile = m_WCProject.UserDatabase.Entity.DOCU.FirstOrDefault(t => t.DOC_PK == doc.DocuPk);
                                    if (docFile != null)
                                    {
                                        docFile.DOC_Deleted = DateTime.Now;
                                        m_WCProject.UserDatabase.Entity.SaveChanges(false);
                                    }
                                }

                                ResetCachedValues();
                            }

                            if (!closeForm)
                            {
                                // For a new report, a DOCU row pointing at the same file is added
                                // for each position in the data source that has the same work
                                // process and requests an install protocol. If POS_WorkProc_REF is
                                // null, positions with a null reference match each other.
                                if (doc.DocuPk == Guid.Empty)
                                {
                                    // new document
                                    foreach (var otherJobPos in m_DataSource.Cast<JOBPOS>().Where(t => t.POS_WorkProc_REF == jobPos.POS_WorkProc_REF))
                                    {
                                        // add a document to each position of the same work process that requests an install protocol
                                        if (otherJobPos.V_POS_IsInstallProtocolRequested)
                                        {
                                            var usrDocu = m_WCProject.ObjectCreator.NewDocu(doc.File);

                                            // Only the row for the clicked position sets
                                            // doc.DocuPk. If that position does not request an
                                            // install protocol, DocuPk stays empty.
                                            if (jobPos.POS_PK == otherJobPos.POS_PK)
                                            {
                                                doc.DocuPk = usrDocu.DOC_PK;
                                            }

                                            usrDocu.DOC_Type = "DOC_WRP";
                                            usrDocu.DOC_Record_REF = otherJobPos.POS_PK;
                                            usrDocu.DOC_TableDir_REF = DataDescriptor.Instance.GetTableId("JOBPOS");
                                            usrDocu.DOC_TimeStamp = DateTime.Now;
                                            m_WCProject.UserDatabase.Entity.DOCU.AddObject(usrDocu);
                                        }
                                    }
                                }

                                // One save covers all the rows added above. It also runs for an
                                // existing document, so the cached values are reset after every
                                // kept report.
                                m_WCProject.UserDatabase.Entity.SaveAndSendMessages();
                                ResetCachedValues();
                            }
                            else
                            {
                                // A discarded report that was never stored loses its created file
                                // and any HTML file beside it. The files of stored reports are
                                // left alone.
                                if (doc.DocuPk == Guid.Empty)
                                {
                                    File.Delete(doc.File);

                                    if (File.Exists(doc.HtmlFile))
                                    {
                                        File.Delete(doc.HtmlFile);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (columnKey.ToUpperInvariant().Equals("POS_WORKPROC_REF"))
            {
                var jobPos = ((JOBPOS)obj);
                // With no non-deleted cost row, a cost is only added after a Yes, and the dialog
                // defaults to No. Otherwise the first such row is opened for editing, and that row
                // exists because of the Any check.
                if (!m_WCProject.UserDatabase.Entity.JOBPOSCOST.Any(item => item.COST_Deleted == null && item.COST_JobPos_FK == jobPos.POS_PK))
                {
                    if (VXMessageBox.Show(Translation.Msg(CLASS_NAME, "ContextMenuList_AddVerfahren_Confirm", "Are you sure you want to Add 'Verfahren'?"), TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        AddOrEditVerfahren(jobPos, null);
                        ResetCachedValues();
                    }
                }
                else
                {
                    var JOBPOSCOST = m_WCProject.UserDatabase.Entity.JOBPOSCOST.First(item => item.COST_Deleted == null && item.COST_JobPos_FK == jobPos.POS_PK);
                    AddOrEditVerfahren(jobPos, JOBPOSCOST);
                }
            }
            else
            {
                // Every column not handled above, for data types other than observations, goes to
                // the generic editor under the observation-edit permission.
                TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser.ExecuteIfHasPermission(PermissionType.EditInspectionObservations, ExecuteEdit, false);
            }
        }

        #endregion



        #region *** New Sections ***

        /// <summary>
        /// Matches the runtime type exactly, so an object of a type derived from SECTION returns
        /// false without renaming. A null argument throws on GetType before the typed overload is
        /// reached.
        /// </summary>
        public bool ApplyAutoNamingForSectionKey(object section)
        {
            return (section.GetType().Equals(typeof(SECTION))) ? ApplyAutoNamingForSectionKey((SECTION)section) : false;
        }

        /// <summary>
        /// Returns false only for a null section. A null naming result returns true without sending
        /// a message or committing. Otherwise the key is replaced when the new one is non-null and
        /// different, and the asset number when the new one is non-blank. SectionChanged is then
        /// sent and the user database committed, even when neither value changed.
        /// </summary>
        public bool ApplyAutoNamingForSectionKey(SECTION section)
        {
            var service = new AutoNamingService();

            if (section == null)
            {
                return false;
            }

            ObjectAutoNamingResult namingResult = service.GetName(section);

            if (namingResult == null)
            {
                return true;
            }

            if (namingResult.NewKey != null && section.OBJ_Key != namingResult.NewKey)
            {
                section.OBJ_Key = namingResult.NewKey;
            }

            if (!string.IsNullOrWhiteSpace(namingResult.NewAssetNumber))
            {
                section.OBJ_AssetNumber = namingResult.NewAssetNumber;
            }

            Messaging.SpreadMessage(this, Messages.SectionChanged, section);
            WCProject.CurrentProject.UserDatabase.Commit();

            return true;
        }


        #endregion

        /// <summary>
        /// The edit context menu opens only when the right click does not land on a cell that is
        /// being edited. The grid is focused first, and the menu is positioned relative to grdEdit.
        /// </summary>
        private void grdEdit_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button.Equals(MouseButtons.Right))
            {
                if (GridEdit.ActiveCell == null || !GridEdit.ActiveCell.IsInEditMode)
                {
                    grdEdit.Focus();
                    this.contextMenuEdit.Show(grdEdit, e.Location);
                }
            }
        }


        /// <summary>
        /// Shortcuts are ignored when UISettings says to skip them or when the licence is invalid.
        /// The pressed key is turned into a registered action through the user's keyboard mapping.
        /// </summary>
        private void grdEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (UISettings.SkipShortcut())
            {
                return;
            }
            if (!TORLATIX.ValvaRia.WCProject.CurrentProject.IsLicenseValid)
            {
                return;
            }

            var keyAction = UISettings.Current.CheckKeyboardEntryMapping(e);

            switch (keyAction)
            {
                case UISettings.RegisteredKeyActions.Undo:
                    // Undo first leaves cell edit mode if a cell is being edited. If a cell is
                    // active but not being edited, the key event is not marked handled. In every
                    // case the edit is then cancelled whenever the cancel button is enabled.
                    if (grdEdit.UltraGrid.ActiveCell != null && grdEdit.UltraGrid.ActiveCell.IsInEditMode)
                    {
                        grdEdit.UltraGrid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
                        UISettings.SetKeyEventAsHandled(e);
                    }
                    else if (grdEdit.UltraGrid.ActiveCell == null)
                    {
                        UISettings.SetKeyEventAsHandled(e);
                    }
                    if (this.cmdEditCancel.Enabled)
                    {
                        this.cmdEditCancel_Click(this.cmdEditCancel, new System.EventArgs());
                        break;
                    }
                    break;

                case UISettings.RegisteredKeyActions.SaveDataForEdit:
                    // The key counts as handled even when saving is disabled, so it is not passed
                    // on.
                    if (this.cmdEditSave.Enabled)
                    {
                        this.cmdEditSave_Click(this.cmdEditSave, new System.EventArgs());
                    }
                    UISettings.SetKeyEventAsHandled(e);
                    break;

                case UISettings.RegisteredKeyActions.TransferData:
                    {
                        ExecuteTransferData();
                        UISettings.SetKeyEventAsHandled(e);
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// For each cell whose value is RTF text, a one-entry value list maps the raw RTF value to
        /// its plain text. The grid then shows readable text while the cell value stays unchanged.
        /// </summary>
        private void GridEdit_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            foreach (var cell in e.Row.Cells)
            {
                string value = cell.Value == null ? string.Empty : cell.Value.ToString();

                if (value.StartsWith("{\\rtf"))
                {
                    string plainText = CoreLib.ToPlainText(value);
                    ValueList list = new ValueList();
                    list.ValueListItems.Add(value, plainText);
                    cell.ValueList = list;
                }
            }
        }

        #region *** Methods ***
        /// <summary>
        /// Sets the project that the double-click document and cost handling read and write
        /// through.
        /// </summary>
        public void SetWCProject(TORLATIX.ValvaRia.WCProject project)
        {
            m_WCProject = project;
        }
        #endregion

        #region *** Properties ***
        public UltraGrid GridList
        {
            get
            {
                return grdList.UltraGrid;
            }
        }

        public UltraGrid GridEdit
        {
            get
            {
                return grdEdit.UltraGrid;
            }
        }

        public GridEdit GridEditMain
        {
            get { return grdEdit; }
        }

        /// <summary>
        /// Never returns null. When the list reports no visible objects, the result is an empty
        /// array.
        /// </summary>
        public EntityObject[] CurrentListObjects(Dictionary<Guid, bool> onlyPKs = null)
        {
            var objects = this.grdList.CurrentVisibleObjects(onlyPKs);
            if (objects == null)
            {
                objects = new EntityObject[] { };
            }

            return objects;
        }

        public IEnumerable<Guid> CurrentListObjectIds(bool onlySelectedOnceWhenMultipleActionActive = false)
        {
            return this.grdList.CurrentVisibleObjectIds(onlySelectedOnceWhenMultipleActionActive);
        }

        public bool ContainsId(Guid id)
        {
            return this.grdList.ContainsId(id);
        }

        public IEnumerable<Guid> AllListObjectIds()
        {
            return this.grdList.AllObjectsIds();
        }

        public object CurrentObject
        {
            get
            {
                return grdList.CurrentObject;
            }
        }

        public Type CurrentDataType
        {
            get { return m_DataType; }
        }

        /// <summary>
        /// The list's DontFireRecordChange is set to dontActivateRow while the key changes and
        /// restored afterwards. With the default false, the usual record-change handling runs.
        /// </summary>
        public void SetCurrentRecord(Guid pk, bool dontActivateRow = false)
        {
            var backup = grdList.DontFireRecordChange;
            grdList.DontFireRecordChange = dontActivateRow;
            grdList.CurrentObjectKey = pk;
            grdList.DontFireRecordChange = backup;
        }

        /// <summary>
        /// Setting true clears EditOnly and shows the list before the field changes. Setting false
        /// only clears the flag and redisplays nothing.
        /// </summary>
        public bool ListOnly
        {
            get { return m_ListOnly; }
            set
            {
                if (value == true)
                {
                    m_EditOnly = false;
                    ShowList();
                }
                m_ListOnly = value;
            }
        }

        /// <summary>
        /// Mirrors ListOnly. ShowEdit is skipped in the designer, but the flags are still updated.
        /// </summary>
        public bool EditOnly
        {
            get { return m_EditOnly; }
            set
            {
                if (value == true)
                {
                    m_ListOnly = false;
                    if (!DesignMode)
                    {
                        ShowEdit();
                    }
                }
                m_EditOnly = value;
            }
        }

        /// <summary>
        /// WinForms docks child controls from the highest Controls index down. After the swap, the
        /// list panel is docked first with its fixed height of 150, and the edit panel fills the
        /// remaining space. Any other mode hides both panels.
        /// </summary>
        public GridMode ContainerGridMode
        {
            get { return this.m_GridMode; }
            set
            {
                m_GridMode = value;

                int indexEdit = this.Controls.IndexOf(pnlEdit);
                int indexList = this.Controls.IndexOf(pnlList);

                switch (m_GridMode)
                {
                    case GridMode.ListAboveEdit:
                        if (indexEdit > indexList)
                        {
                            this.Controls.SetChildIndex(this.pnlEdit, indexList);
                            this.Controls.SetChildIndex(this.pnlList, indexEdit);
                        }
                        this.pnlList.Dock = DockStyle.Top;
                        this.pnlList.Height = 150;
                        this.pnlEdit.Dock = DockStyle.Fill;
                        break;

                    case GridMode.EditAboveList:
                        if (indexEdit > indexList)
                        {
                            this.Controls.SetChildIndex(this.pnlEdit, indexList);
                            this.Controls.SetChildIndex(this.pnlList, indexEdit);
                        }
                        this.pnlList.Dock = DockStyle.Bottom;
                        this.pnlList.Height = 150;
                        this.pnlEdit.Dock = DockStyle.Fill;
                        break;

                    default:
                        this.pnlList.Visible = false;
                        this.pnlEdit.Visible = false;
                        this.pnlList.Dock = DockStyle.Fill;
                        this.pnlEdit.Dock = DockStyle.Fill;
                        break;
                }
            }
        }

        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        /// <summary>
        /// Disabling hides the New and Edit commands. Enabling again does not show them.
        /// </summary>
        public bool ManualEntryEnabled
        {
            get { return m_ManualEntryEnabled; }
            set
            {
                m_ManualEntryEnabled = value;
                if (!m_ManualEntryEnabled)
                {
                    this.contextMenuList_New.Visible = false;
                    this.cmdListNew.Visible = false;
                    this.contextMenuList_Edit.Visible = false;
                    this.cmdListEdit.Visible = false;
                }
            }
        }

        /// <summary>
        /// Wizard mode hides Edit, Copy and Paste and moves the New button into the Edit button's
        /// place. Turning it off restores nothing.
        /// </summary>
        public bool WizardMode
        {
            get { return m_WizardMode; }
            set
            {
                m_WizardMode = value;
                if (m_WizardMode)
                {
                    contextMenuList_Edit.Visible = false;
                    contextMenuList_Copy.Visible = false;
                    contextMenuList_Paste.Visible = false;
                    this.cmdListEdit.Visible = false;
                    this.cmdListCopy.Visible = false;
                    this.cmdListPaste.Visible = false;

                    this.cmdListNew.Left = this.cmdListEdit.Left;
                }
            }
        }

        /// <summary>
        /// This name is also passed to the template editor on a Ctrl+double-click.
        /// </summary>
        public string ProgViewListName
        {
            get { return m_ProgViewListName; }
            set { m_ProgViewListName = value; }
        }

        public string ProgViewEditName
        {
            get { return m_ProgViewEditName; }
            set { m_ProgViewEditName = value; }
        }
        #endregion
    }
}
