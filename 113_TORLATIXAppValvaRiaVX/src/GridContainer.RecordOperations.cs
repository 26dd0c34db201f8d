/*
 * Creating, editing, copying, pasting and deleting the records shown in this grid, plus the macro
 * trigger for new observations. The public entry points first check the current user's
 * permissions, then branch on m_DataType or the selected object's type. Jobs, job positions,
 * sections and participants are handed to wizards, dialogs or the parent form; other records are
 * built through m_WCProject and opened with ShowEdit. Copy and paste go through the shared
 * ClipboardLikeObject.Objects list. Results reach the containing component through the
 * FunctionCall event, and the NewRecord and BeforeRecordDelete events let it take part in creation
 * and veto deletion.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.Core;
using TORLATIX.Core.Extensions;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.LOGIC.Settings;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Extensions;
using TORLATIX.ValvaRia.Database.Extensions;
using System.Threading;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.WebIntegration.UI.StandardWebFormReport;
using TORLATIX.ValvaRia.WebIntegration.UI.StandardWebInspectionReport;
using TORLATIX.ValvaRia.Database.Permissions;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.Reporting.UI.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.Patching;
using TORLATIX.App.ValvaRia.VX.LOGIC.WebIntegration;
using TORLATIX.App.ValvaRia.VX.LOGIC.WebIntegration.JobGeoModels;
using TORLATIX.App.ValvaRia.VX.LOGIC.WebIntegration.WebIntegration;
using TORLATIX.WCDatabase.Logic.Export;
using TORLATIX.ValvaRia.SetupScreen;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.WebIntegration.DAL;
using TORLATIX.ValvaRia.WebIntegration.DAL.RequestObjects.WebForm;
using ValvaRia.API.Shared.Extensions;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class GridContainer : UserControl, IGridContainer
    {
        /// <summary>
        /// Public flag that defaults to false; none of the record operations below reads or sets
        /// it.
        /// </summary>
        public bool SettingNodePartType { get; set; } = false;

        #region New, Edit, Copy, Paste, Delete Operations

        /// <summary>
        /// Execute function 'New' from drop down.
        /// </summary>
        public void ExecuteNew()
        {
            // Requires CanAddData; if the check fails, nothing is created and no panel or
            // selection changes.
            if (!TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.HasRequiredPermissionWithNotification(TORLATIXCommon.Application.CurrentUser,
                    TORLATIX.ValvaRia.Business.Permissions.PermissionType.CanAddData))
            {
                return;
            }//if

            // When the editor only allows media playback, creating records is blocked entirely.
            if (_onEditAllowOnlyMediaPlayback)
                return;

            // New sections are created by the active form itself, and this returns before the
            // no-records panel is hidden.
            if (m_DataType == typeof(SECTION))
            {
                FormBase.ActiveForm.CreateNew();
                return;
            }//if

            panelNoRecords.Visible = false;

            // Stays null unless the work-orders job branch below fills it; a null value sends
            // creation through the generic NewObject path.
            EntityObject theObject = null;
            bool cancelNewRecord;

            if (m_DataType == typeof(JOB))
            {
                // test for workordersform
                // create new job in the workorders (levels) table

                Form theParentForm = this.FindForm();

                // Outside a form named WORKORDERSFORM (compared in upper case), a new job comes
                // from a template job and is finished in JobWizard. The method then returns
                // without ShowEdit. With no parent form, both form tests fail and a job is created
                // through the generic path.
                if (null != theParentForm && theParentForm.Name.ToUpperInvariant() != "WORKORDERSFORM")
                {
                    // The template is a job whose JOB_IsDefault is true; null and false both fail
                    // the filter.
                    TORLATIX.ValvaRia.Data.EF.JOB m_Job = (from t in m_WCProject.UserDatabase.Entity.JOB
                                                      where t.JOB_IsDefault != null && t.JOB_IsDefault != false
                                                      select t).FirstOrDefault();

                    //  the previous default job record was deleted or was not created during the creation of new project
                    if (m_Job == null)
                    {
                        // Fallback template: the job with the latest JOB_TimeStamp among those
                        // with no deletion mark.
                        m_Job = (from t in m_WCProject.UserDatabase.Entity.JOB
                                 where (t.JOB_Deleted == null)
                                 orderby t.JOB_TimeStamp descending
                                 select t).FirstOrDefault();
                    }

                    TORLATIX.ValvaRia.Data.EF.JOB m_NewJob;

                    if (null == m_Job)
                    {
                        // With no job at all, a blank job is built with no parent; unlike the
                        // clone branch, no Insert and Commit follow here.
                        m_NewJob = (JOB)m_WCProject.NewObject(typeof(JOB), null);
                    }
                    else
                    { // create a new job record
                        // The clone copies the template's JOB_ fields. A fresh PK keeps it
                        // distinct from the source, and the key is the current local time as
                        // year-month-day hour:minute:second, so two jobs made within the same
                        // second get the same key.
                        m_NewJob = ((TORLATIX.ValvaRia.Business.Job)TORLATIX.ValvaRia.Business.BsinessExtensions.Clone(m_WCProject.UserDatabase.Cast(m_Job), "JOB_")).Data;
                        m_NewJob.JOB_PK = Guid.NewGuid();
                        m_NewJob.JOB_Key = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                        // The clone is inserted and committed before the wizard opens, and this
                        // method does not remove it afterwards whatever the wizard's result.
                        m_WCProject.UserDatabase.Insert(m_NewJob);
                        m_WCProject.UserDatabase.Commit();
                    }

                    //  updated info
                    using (JobWizard wizard = new JobWizard(m_NewJob, false))
                    {
                        // Modal, owned by the parent form; the refresh below runs after the wizard
                        // closes.
                        wizard.ShowDialog(theParentForm);

                        // A ProjectForm refreshes its project list; any other parent is cast to
                        // FormBase, which throws InvalidCastException if it is not one.
                        var pf = theParentForm as ProjectForm;
                        if (theParentForm.GetType() == typeof(ProjectForm) && pf != null)
                        {
                            pf.RefreshPRJList();
                        }
                        else
                        {
                            ((FormBase)theParentForm).RefreshDataGrids();
                        }
                    }

                    return;
                }

                if (null != theParentForm && theParentForm.Name.ToUpperInvariant() == "WORKORDERSFORM")
                {
                    // In the work orders form, the job is created with JOB_Type "REH" and
                    // continues through the common path to ShowEdit.
                    var theJob = (JOB)m_WCProject.NewObject(typeof(JOB), null);
                    theJob.JOB_Type = "REH";
                    theObject = theJob;
                }
            }

            if (theObject == null) // New Created
            {
                // When RelatedRecordType is set, the current object of that type for m_Lateral
                // becomes the parent passed to NewObject; otherwise no parent is given.
                theObject = RelatedRecordType != null
                    ? m_WCProject.NewObject(m_DataType, m_WCProject.GetCurrentObject(RelatedRecordType, m_Lateral), m_Lateral)
                    : m_WCProject.NewObject(m_DataType, null, m_Lateral);
            }

            // Job positions go to the work-order position editor instead, so they are never
            // selected in the grid, raised through NewRecord or opened with ShowEdit here.
            if (m_DataType == typeof(JOBPOS))
            {
                JOBPOS m_JobPos = (JOBPOS)theObject;
                CallWorkOrderJobPosEditAfterNew(m_JobPos);
                return; // Exit
            }

            // The new object is the grid's current object before NewRecord subscribers receive it.
            grdList.CurrentObject = theObject;

            if (NewRecord != null)
            {
                NewRecord(theObject, out cancelNewRecord);
            }

            // Kept in m_TheNewRecord and passed to ShowEdit as the record being created.
            m_TheNewRecord = theObject;

            ShowEdit(m_TheNewRecord);


        }

        /// <summary>
        /// Reads OBS_CodeTypeFlags from the current SECOBS or NODOBS and broadcasts a macro request
        /// marked as coming from a new observation. Any other current object leaves the flags null
        /// and sends nothing.
        /// </summary>
        private void ExecuteMacroForNewObservation()
        {
            long? codeTypeInfo = null;
            if (CurrentObject is SECOBS)
            {
                codeTypeInfo = (CurrentObject as SECOBS).OBS_CodeTypeFlags;
            }
            if (CurrentObject is NODOBS)
            {
                codeTypeInfo = (CurrentObject as NODOBS).OBS_CodeTypeFlags;
            }

            // Tests the bit with value 2: flags 6 (binary 110) trigger the macro, flags 5 (binary
            // 101) do not.
            if (codeTypeInfo.HasValue && CoreLib.BitMaskTestAny(codeTypeInfo, 2L))
            {
                Messaging.SpreadMessage(this, TORLATIX.Core.Messages.MacroManager_Execute,
                                                                            TORLATIX.App.ValvaRia.VX.LOGIC.Macro.MacroConst.ExecuteMacroFrom.NewObservation);
            }
        }

        /// <summary>
        /// Executes the edit.
        /// </summary>
        public void ExecuteEdit()
        {
            // Requires CanEditData; returns silently when it is missing.
            if (!PermissionExtensions.HasRequiredPermission(TORLATIXCommon.Application.CurrentUser,
                                                            TORLATIX.ValvaRia.Business.Permissions.PermissionType.
                    CanEditData))
            {
                return;
            }

            if (_onEditAllowOnlyMediaPlayback)
                return;

            // A job outside the work orders form is opened in JobWizard in edit mode, and the
            // parent is then refreshed. In the work orders form, or with no parent form, it falls
            // through to the normal edit path.
            if (this.m_DataType == typeof(TORLATIX.ValvaRia.Data.EF.JOB))
            {
                // test for workordersform
                Form theParentForm = this.FindForm();
                if (null != theParentForm && theParentForm.Name.ToUpperInvariant() != "WORKORDERSFORM")
                {
                    using (JobWizard wizard = new JobWizard((JOB)CurrentObject, true))
                    {
                        wizard.ShowDialog(theParentForm);

                        var pf = theParentForm as ProjectForm;
                        if (theParentForm.GetType() == typeof(ProjectForm) && pf != null)
                        {
                            pf.RefreshPRJList();
                        }
                        else
                        {
                            ((FormBase)theParentForm).RefreshDataGrids();
                        }
                    }

                    return;
                }
            }
            else if (this.m_DataType == typeof(TORLATIX.ValvaRia.Data.EF.JOBPX) && ProgViewListName == "grid_j_participant")
            {
                var sel = (TORLATIX.ValvaRia.Data.EF.JOBPX)CurrentObject;
                var mainForm = (MainForm)WCProject.MainForm;
                var projectForm = (ProjectForm)FindForm();
                if ((projectForm == null) || (mainForm == null))
                {
                    return;
                }

                mainForm.RunFunction_GlobalMetaEditor(sel);
                projectForm.RefreshPRJList();

                return; // exit . . 
            }


            // In list-only mode the container performs the edit through FunctionCall with
            // ShouldUpdate false. FunctionCall is invoked here without a null check, so it needs a
            // subscriber in this mode.
            if (m_ListOnly)
            {
                Functions.FunctionCallEventArgs e = new Functions.FunctionCallEventArgs();

                {
                    e.IsNewRecord = false;
                    e.Record = CurrentObject;
                    e.Function = m_FunctionEdit;
                    e.ShouldUpdate = false;
                }

                FunctionCall(this, e);
            }
            else
            {
                // Sections and nodes get their navigation buttons set up before the in-place
                // editor opens.
                if (m_DataType == typeof(SECTION) || m_DataType == typeof(NODE))
                    SetNavigationButtonsVisibility();

                ShowEdit();
            }

            
        }

        /// <summary>
        /// Executes the copy.
        /// </summary>
        public void ExecuteCopy()
        {
            // Copy is guarded by CanEditData rather than a separate copy permission.
            if (!TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.HasRequiredPermissionWithNotification(TORLATIXCommon.Application.CurrentUser,
                           TORLATIX.ValvaRia.Business.Permissions.PermissionType.CanEditData))
            {
                return;
            }


            Object CObject = CurrentObject;

            // Without a current object nothing reaches the clipboard and function state is not
            // refreshed.
            if (CObject == null)
                return;

            // Cache
            ClipboardLikeObject entity = ClipboardLikeObject.CreateCopyObject(CObject);
            // The source project is stored with the clipboard entry under the WCProject type key,
            // next to a readable description of the object and the project key.
            entity.References.Add(typeof (WCProject), m_WCProject);

            entity.Information = string.Format("{0} object \"{1}\" from project \"{2}\"", CObject.GetType(),
                                                CObject.ToString(), m_WCProject.ThisProject.PRJ_Key);

            //  Refresh 
            if (this.FunctionCall != null)
            {
                // The container receives the first clipboard entry,
                // ClipboardLikeObject.Objects[0], with m_FunctionCopy.
                Functions.FunctionCallEventArgs e = new Functions.FunctionCallEventArgs
                                                        {
                                                            IsNewRecord = false,
                                                            Record = ClipboardLikeObject.Objects[0],
                                                            Function = m_FunctionCopy
                                                        };

                this.FunctionCall(this, e);
            }

            // Re-evaluates which functions are available now that the clipboard has changed.
            UpdateFunctionState();
        }

        /// <summary>
        /// Executes the paste.
        /// </summary>
        public void ExecutePaste()
        {
            if (!TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.HasRequiredPermissionWithNotification(TORLATIXCommon.Application.CurrentUser,
                          TORLATIX.ValvaRia.Business.Permissions.PermissionType.CanEditData))
            {
                return;
            }

            // An empty clipboard makes paste do nothing, including the function state refresh.
            if (ClipboardLikeObject.Objects.Count < 1)
                return;

            //  Refresh 
            if (this.FunctionCall != null)
            {
                Functions.FunctionCallEventArgs e = new Functions.FunctionCallEventArgs();
                {
                    e.IsNewRecord = false;
                    e.Record = ClipboardLikeObject.Objects[0];
                    e.Function = m_FunctionPaste;
                    // The first entry is removed before the event is raised, so each copied entry
                    // is pasted once and several entries are taken in order. The removal only
                    // happens when FunctionCall has subscribers.
                    ClipboardLikeObject.Objects.Remove(ClipboardLikeObject.Objects[0]);
                }
                this.FunctionCall(this, e);
            }

            UpdateFunctionState();
        }

        /// <summary>
        /// Executes the delete.
        /// </summary>
        public void ExecuteDelete(bool skipConfirmation = false)
        {
            EntityObject theObject = null;

            // Because && short-circuits, theObject is only read from the grid once CanDelete
            // passes; a denied permission or an empty selection both return.
            if (TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.HasRequiredPermissionWithNotification(TORLATIXCommon.Application.CurrentUser, TORLATIX.ValvaRia.Business.Permissions.PermissionType.CanDelete)
                    && ((theObject = grdList.CurrentObject) != null))
            { // nothing..
            }
            else
            {
                return;// do nothing
            }


            // - opportunity given to containing components to stop the process;
            // - having been informed, components can perform correct cleaning.
            bool flag;
            // A subscriber that sets the out flag to true cancels the delete before any check or
            // dialog.
            if (BeforeRecordDelete != null)
            {
                BeforeRecordDelete(theObject, out flag);

                if (flag)
                {
                    return; // stop
                }
            }
            // A node still used as the from or to node of a section without a deletion mark cannot
            // be deleted.
            if ((theObject as NODE) != null)
            {
                Guid nodePk = (theObject as NODE).OBJ_PK;

                var nodeIsUsedInSections = from t in m_WCProject.UserDatabase.Entity.SECTION
                                           where ((t.OBJ_Deleted == null) && ((t.OBJ_FromNode_REF == nodePk) ||
                                                  (t.OBJ_ToNode_REF == nodePk)))
                                           select new { t.OBJ_Type, t.OBJ_Key, t.OBJ_SortOrder };

                var resultList = nodeIsUsedInSections.ToList();

                if (resultList.Count > 0)
                {
                    // Keys are split into laterals (OBJ_Type "LAT") and other sections; a missing
                    // key shows as "#" plus the sort order, for example "#3" for sort order 3.
                    string objKeys = string.Join(", ",
                        resultList.Where(t => t.OBJ_Type != "LAT").Select(t => t.OBJ_Key ?? "#" + Convert.ToString(t.OBJ_SortOrder)));

                    string latKeys = string.Join(", ",
                        resultList.Where(t => t.OBJ_Type == "LAT").Select(t => t.OBJ_Key ?? "#" + Convert.ToString(t.OBJ_SortOrder)));

                    // An empty group is shown as "-" in the warning text.
                    if (objKeys == "") objKeys = "-";
                    if (latKeys == "") latKeys = "-";

                    VXMessageBox.Show(Translation.Msg(CLASS_NAME, "ExecuteDelete_NodeConnectedToSection",
                            "Can not delete this node because its used in following objects:\r\n\r\nSections: {0}\r\nLaterals: {1}", objKeys, latKeys),
                        TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

            }//if



            // A job whose direct deletion is refused, or which is the only row listed, goes
            // through JobDeletionDialog with the remaining jobs as targets. Otherwise a job falls
            // through to the ordinary confirmation below.
            if (theObject is JOB)
            {
                if ((!JobDeletionDialog.IsDeletionAllowed(theObject as JOB, m_WCProject))
                    || CurrentListObjects(null).Length < 2)
                {
                    List<JOB> jobs = CurrentListObjects(null).Where(t => theObject != t).Cast<JOB>().ToList();

                    // The only job in the list cannot be deleted, since no other job remains to
                    // pass to the deletion dialog.
                    if (jobs.Count < 1)
                    {
                        VXMessageBox.Show(Translation.Msg(CLASS_NAME, "ExecuteDelete_LastJob", "You can't delete the only job in this project"),
                                                                          TORLATIXCommon.Application.Title,
                                                                          MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // After a successful job deletion the open section, lateral and node forms are
                    // closed and their references cleared. This branch returns before
                    // UpdateFunctionState.
                    if (JobDeletionDialog.ExecuteDeletion(theObject as JOB, m_WCProject, jobs))
                    {
                        if (m_WCProject.SectionForm != null)
                        {
                            ((FormBase)m_WCProject.SectionForm).Close();
                            m_WCProject.SectionForm = null;
                        }
                        if (m_WCProject.LSForm != null)
                        {
                            ((FormBase)m_WCProject.LSForm).Close();
                            m_WCProject.LSForm = null;
                        }
                        if (m_WCProject.NodeForm != null)
                        {
                            ((FormBase)m_WCProject.NodeForm).Close();
                            m_WCProject.NodeForm = null;
                        }
                    }
                    return;
                }
            }

            // Exact type comparison, so only SECOBS and NODOBS themselves take the observation
            // path.
            if (theObject.GetType().Equals(typeof(SECOBS)) || theObject.GetType().Equals(typeof(NODOBS)))
            {
                bool isVideo = false;
                IObjectInspection inspection = null;
                if (theObject is SECOBS)
                {
                    isVideo = ((SECOBS)theObject).V_OBS_Clip;
                    inspection = ((SECOBS)theObject).ParentInspection;
                }
                else if (theObject is NODOBS)
                {
                    isVideo = ((NODOBS)theObject).V_OBS_Clip;
                    inspection = ((NODOBS)theObject).ParentInspection;
                }

                // A clip observation cannot be deleted while the active form is recording video.
                if (FormBase.ActiveForm.IsVideoRecordingStarted && isVideo)
                {
                    VXMessageBox.Show(Translation.Msg(CLASS_NAME, "ExecuteDelete_RecordingObservation", "You can't delete this observation during video recording"),
                               TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }                

                // skipConfirmation deletes straight away; otherwise DeleteMediaDialog handles the
                // observation and its deletion.
                if (skipConfirmation)
                {
                    m_WCProject.SafeMarkDeleted(theObject);
                }
                else
                {
                    using (DeleteMediaDialog dlg = new DeleteMediaDialog(m_WCProject.UserDatabase.Entity))
                    {
                        dlg.InitializeObservation(theObject);
                        dlg.ShowDialog();
                    }
                }

                
                // The inspection is re-scored through the parent form, or through the parent's
                // owner when the parent is not a FormBase.
                if (inspection != null)
                {                    
                    ((ParentForm is FormBase ? ParentForm : ParentForm.Owner) as FormBase).DoAutoScoring(inspection);
                }                
                
            }
            else
            {
                // Generic records need an explicit Yes; the default button is No.
                if (DialogResult.Yes == VXMessageBox.Show(Translation.Msg(CLASS_NAME, "ExecuteDelete", "Are you sure you want to delete this record?"), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2))
                {

                    LoadingBoxGateway.Show((MainForm)WCProject.MainForm, null);


                    if (theObject.GetType().Equals(typeof(SECOBS)))
                    {
                        ScanExInteraction.DeleteObservation(((SECOBS)theObject).OBS_PK);
                    }

                    if (theObject.GetType().Equals(typeof(NODOBS)))
                    {
                        ScanExInteraction.DeleteObservation(((NODOBS)theObject).OBS_PK);
                    }

                    Cursor.Current = Cursors.WaitCursor;

                    m_WCProject.SafeMarkDeleted(theObject);

                    // After a node part is deleted, the remaining parts of the same node are
                    // reordered and the grid is rebound to the result.
                    if (theObject.GetType().Equals(typeof(NODPART)))
                    {
                        var reordnodepartstemp = TORLATIX.ValvaRia.LOGIC.ReorderHelper.ReorderNodeParts(m_WCProject, ((NODPART)theObject).NOP_Node_FK).ToArray();
                        SetDataSource(reordnodepartstemp, false);
                    }

                    // ShouldUpdate is true so the container updates its views for the deleted
                    // record.
                    Functions.FunctionCallEventArgs e = new Functions.FunctionCallEventArgs();

                    {
                        e.IsNewRecord = false;
                        e.Record = theObject;
                        e.Function = m_FunctionDelete;
                        e.ShouldUpdate = true;
                    }

                    FunctionCall?.Invoke(this, e);


                    // The wait cursor and loading box are cleared once the container has handled
                    // the deletion.
                    Cursor.Current = Cursors.Default;
                    LoadingBoxGateway.Close(false);
                }

            }

            UpdateFunctionState();
        }

        /// <summary>
        /// Deletes an observation by primary key. The current list is filtered with a dictionary
        /// holding only that key, and the first element's type decides whether SECOBS or NODOBS
        /// rows are searched. The match becomes the grid's current object before the single-record
        /// ExecuteDelete runs, and if nothing matches, nothing is deleted.
        /// </summary>
        public void ExecuteDelete(Guid observationPK, bool skipConfirmation=false)
        {
            var dict = new Dictionary<Guid, bool> {{observationPK, true}};
            var arr = CurrentListObjects(dict);

            if (arr.Length > 0)
            {
                if (arr[0] is SECOBS)
                {
                    foreach (SECOBS obj in arr)
                        if (obj.OBS_PK == observationPK)
                        {
                            grdList.CurrentObject = obj;
                            ExecuteDelete(skipConfirmation);
                            break;
                        }
                }
                else if (arr[0] is NODOBS)
                {
                    foreach (NODOBS obj in arr)
                        if (obj.OBS_PK == observationPK)
                        {
                            grdList.CurrentObject = obj;
                            ExecuteDelete(skipConfirmation);
                            break;
                        }
                }
            }

            UpdateFunctionState();
        }

        /// <summary>
        /// Deletes all rows selected in multiple-action mode, using one dialog chosen by the type
        /// of the first selected row.
        /// </summary>
        public void ExecuteMultipeDelete()
        {
            //  Check permissions. If permissions is not set, permissions failure is triggered
            //                     & execution path returns without any processing
            if (!TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.HasRequiredPermissionWithNotification(TORLATIXCommon.Application.CurrentUser, TORLATIX.ValvaRia.Business.Permissions.PermissionType.CanDelete))
            {
                return;
            }

            //  Lock user moves 
            Cursor.Current = Cursors.WaitCursor;

            // The wait cursor only covers collecting the selected objects.
            List<EntityObject> list = grdList.GetMultipleActionObjects();
            Cursor.Current = Cursors.Default;

            // nothing to do
            if(list.Count == 0)
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "ExecuteMultipleDeleteNothingToDelete", "Please select rows to delete?"),
                    TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            Type type = list[0].GetType();
            // Deleting sections or nodes needs the main object grid cleared, which the dialog
            // triggers through the pickMaterialView callback.
            bool refreshRequired = type == typeof(SECTION) || type == typeof(NODE);

            List<EntityObject> deletedObjects = null;

            try
            {
                string deleteMessages = string.Empty;
                grdList.BeginUpdate();
                // Observation deletions leave deletedObjects null, so the FunctionCall
                // notifications and macro message in the finally block do not run for them.
                if (type == typeof(SECOBS) || type == typeof(NODOBS))
                {

                    using (DeleteMediaDialog dlg = new DeleteMediaDialog(m_WCProject.UserDatabase.Entity))
                    {
                        dlg.InitializeObservations(list);
                        dlg.ShowDialog();
                    }
               }
                else
                {
                    Action pickMaterialView = () =>
                    {
                        if (refreshRequired)
                        {
                            FormBase.ActiveForm.Grid_MainObject.SetDataSource(null);
                        }                      
                    };

                    // The restore callback the dialog receives does nothing.
                    Action restoreMaterialView = () =>
                    {
                    };

                    // The dialog returns the collected problem messages and the objects it
                    // actually deleted.
                    using (DeleteEntityObjectDialog dlg = new DeleteEntityObjectDialog (list, m_WCProject, pickMaterialView, restoreMaterialView))
                    {
                        dlg.ShowDialog();
                        deleteMessages = dlg.DeleteMessages;
                        deletedObjects = dlg.DeletedObjects;
                    }
                }

                // Problems are reported together in a long-text box after the dialog closes.
                if (!String.IsNullOrWhiteSpace(deleteMessages))
                {
                    string caption = Translation.Msg(CLASS_NAME, "ExecuteMultipleResultBoxCaption", "Delete problems");
                    LongTextMessageBox.Show(deleteMessages, caption);
                }
            }
            finally
            {
                // When every row is gone, multiple-action mode is switched off before the grid
                // update is closed.
                if (grdList.Rows.Count == 0)
                {
                    ToggleMultipleActionMode(this, new EventArgs());
                }
                // Pairs with BeginUpdate in the try block, so the grid leaves update mode even if
                // deletion throws.
                grdList.EndUpdate();
                UpdateFunctionState();

                if (deletedObjects != null && deletedObjects.Count > 0)
                {
                    // One argument object is reused, and only Record changes for each deleted
                    // object.
                    var parameters = new Functions.FunctionCallEventArgs();
                    parameters.IsNewRecord = false;
                    parameters.Function = m_FunctionDelete;
                    parameters.ShouldUpdate = true;
                    //handles MDI area in review form
                    foreach (EntityObject eo in deletedObjects)
                    {
                        parameters.Record = eo;
                        FunctionCall?.Invoke(this, parameters);
                    }
                    // Consume SWITCH statement for Macro execution
                    Messaging.SpreadMessage(this, TORLATIX.Core.Messages.MacroManager_Execute, deletedObjects, deletedObjects[0].GetType());

                }
            }
        }
        #endregion

    }
    // GridContainer
}
