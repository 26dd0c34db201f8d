/*
 * Runs the grid container's button and context-menu commands: removing a linked reference or media
 * record, saving, cancelling, adding inspections, switching multi-row mode, setting a default
 * participant and pre-filling new work order positions. Saving and cancelling work across the
 * sibling GridContainer instances on the same parent form, which GetInstance returns per data
 * type, so the object grid (SECTION or NODE) and its inspection grid (SECINSP or NODINSP) are
 * handled as a pair. Changes go through the user database's entity context and are committed with
 * SaveChanges. Afterwards the code broadcasts Messaging notifications, resets cached values or
 * refreshes data so the open views show the new state.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;

using System.Data.SqlTypes;

using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TORLATIX.Core;
using static TORLATIX.Core.Messaging;
using static TORLATIX.Core.Translation;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.EF.MDB;
using TORLATIX.ValvaRia.Data.EFModelCreation;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Permissions;
using TORLATIX.ValvaRia.Database.Options;
using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.DataExchange.Base.Messages;
using TORLATIX.ValvaRia.DataExchange.Common;
using TORLATIX.ValvaRia.DataExchange.Extensions;
using TORLATIX.ValvaRia.DataExchange.Formatter;
using TORLATIX.ValvaRia.DataExchange.Processors;
using TORLATIX.ValvaRia.Datastructures;
using TORLATIX.ValvaRia.LOGIC.LocationOperations;
using TORLATIX.ValvaRia.LOGIC.ObjectCodingOperations;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.Unfolding.ObjectData;
using TORLATIX.ValvaRia.UserManagement;
using TORLATIX.ValvaRia.Utils.Maths;
using TORLATIX.ValvaRia.Utils.Web;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Backend = TORLATIX.ValvaRia;
using TemplateType = TORLATIX.ValvaRia.Template.TemplateType;

using TORLATIX.ValvaRia.Monitoring.Remoting;
using Infragistics.Win.Misc;
using TORLATIX.ValvaRia.Reporting;

using TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog;
using TORLATIX.ValvaRia.Control.Export;
using TORLATIX.ValvaRia.Data.EF.CommonContext.EFQuery;
using TORLATIX.ValvaRia.LOGIC.ObjectCodingOperations.ObjectPictureOperations;
using TORLATIX.ValvaRia.Reporting.Base.Objects;
using MessageDialogs = TORLATIX.Core.UI.MessageDialogs;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class GridContainer : UserControl, IGridContainer
    {		
        #region Events

        /// <summary>
        /// Asks for confirmation, then clears the reference named by the menu item's Tag. It then
        /// marks as deleted the matching media record of the current section observation, node
        /// observation or job position, and resets cached values. Any answer other than Yes returns
        /// before anything changes.
        /// </summary>
        private void contextMenuList_DeleteContext_Click(object sender, EventArgs e)
        {
            // The default button is Button2, so pressing Enter answers No and leaves the data
            // untouched.
            if (MessageDialogs.VXMessageBox.Show(
                Translation.Msg(CLASS_NAME, "ContextMenuList_DeleteContext_Confirm", "Are you sure you want to {0}?", contextMenuList_DeleteContext.Text),
                TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation,
                MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }



            var currentItem = CurrentObject;
            MMTypeClass mmTypeClass;
            // The Tag is mapped to a media type string; an empty result means the media search
            // further down is skipped and only the reference switch below can act.
            var mmType = GetMMTypeClipPicture(contextMenuList_DeleteContext.Tag.ToString(), out mmTypeClass);

            var secObs = currentItem as SECOBS;
            // The Tag is compared in upper-invariant form, so its casing does not matter; a Tag
            // matching neither case changes no reference and only the media step runs.
            switch (contextMenuList_DeleteContext.Tag.ToString().ToUpperInvariant())
            {
                case "OBS_LATERALSECTION_REF":
                    // The observation's links are cleared and saved inside the same database
                    // action, so the lateral and the observation are committed by one
                    // context.SaveChanges call.
                    m_WCProject.UserDatabase.ExecuteAction(context => {
                        var secToDelete = context.SECTION.FirstOrDefault(s => s.OBJ_PK == secObs.OBS_LateralSection_REF);
                        // The lateral's back-reference OBJ_Section_REF is cleared only when no
                        // other observation still points at the same lateral (this observation's
                        // OBS_PK is excluded from the count); otherwise the lateral stays linked
                        // for those observations.
                        if (secToDelete != null && DeleteMediaDialog.CountOtherObservationsWithSameLateralREF(context, secObs, new HashSet<Guid> { secObs.OBS_PK }) == 0)
                        {
                            secToDelete.OBJ_Section_REF = null;
                        }
                        // The lateral, entry and connected-node references are cleared together,
                        // so the observation does not keep an entry or node that belonged to the
                        // lateral it no longer references.
                        secObs.OBS_LateralSection_REF = null;
                        secObs.OBS_Entry_REF = null;
                        secObs.OBS_ConnectedNode_REF = null;
                        context.SaveChanges();
                    });
                    break;
                case "POS_WORKPROC_REF":
                    DeleteJobPosProtocolsCurrentObject();
                    break;
            }

            // The runtime type of the current item selects the media source: section observation,
            // node observation or job position. In each case only the first record that is not yet
            // deleted and has the mapped type is marked deleted.
            if (secObs != null)
            {
                if (mmType != "")
                {
                    var sectionMM = secObs.SECOBSMM.Where(item => !item.OMM_Deleted.HasValue && item.OMM_Type == mmType).FirstOrDefault();
                    if (sectionMM != null)
                    {
                        m_WCProject.SafeMarkDeleted(sectionMM);
                    }
                }
            }
            else
            {
                var nodeObs = currentItem as NODOBS;
                if (nodeObs != null)
                {
                    if (mmType != "")
                    {
                        var nodeMM = nodeObs.NODOBSMM.Where(item => !item.OMM_Deleted.HasValue && item.OMM_Type == mmType).FirstOrDefault();
                        if (nodeMM != null)
                        {
                            m_WCProject.SafeMarkDeleted(nodeMM);
                        }
                    }
                }
                else
                {
                    var jobPos = currentItem as JOBPOS;
                    if (jobPos != null && mmType != "")
                    {
                        // Job position media are read from the context by foreign key
                        // (OMM_JobPos_FK equal to POS_PK) rather than through a navigation
                        // collection like the observation branches.
                        var jobMM = m_WCProject.UserDatabase.Entity.JOBPOSMM.Where(t => t.OMM_JobPos_FK == jobPos.POS_PK && t.OMM_Deleted == null && t.OMM_Type == mmType).FirstOrDefault();
                        if (jobMM != null)
                        {
                            m_WCProject.SafeMarkDeleted(jobMM);
                        }
                    }
                }
            }

            // Cached values are reset so the grid no longer shows the cleared reference or the
            // removed media record.
            ResetCachedValues();
        }

	    private void cmdEditSave_Click(object sender, EventArgs e) {
	        GridSave();
	    }

	    /// <summary>
	    /// When this grid shows section or node data, both the object container and the inspection
	    /// container of the parent form are fetched and saved as a pair. For any other data type
	    /// only this grid is saved.
	    /// </summary>
	    private void GridSave()
        {
            GridContainer sectionCont = null;
            GridContainer inspCont = null;
            if (m_DataType == typeof(SECTION) || m_DataType == typeof(SECINSP))
            {
                sectionCont = GetInstance(m_WCProject, typeof(SECTION), ParentForm);
                inspCont = GetInstance(m_WCProject, typeof(SECINSP), ParentForm);
            }
            if (m_DataType == typeof(NODE) || m_DataType == typeof(NODINSP))
            {
                sectionCont = GetInstance(m_WCProject, typeof(NODE), ParentForm);
                inspCont = GetInstance(m_WCProject, typeof(NODINSP), ParentForm);
            }
            if (sectionCont != null && inspCont != null)
            {
                // Leaving edit mode commits the cell being typed into before saving; each
                // container is checked separately because either may hold the active cell.
                if (sectionCont.GridEdit.ActiveCell != null && sectionCont.GridEdit.ActiveCell.IsInEditMode)
                {
                    sectionCont.GridEdit.PerformAction(UltraGridAction.ExitEditMode);
                }
                if (inspCont.GridEdit.ActiveCell != null && inspCont.GridEdit.ActiveCell.IsInEditMode)
                {
                    inspCont.GridEdit.PerformAction(UltraGridAction.ExitEditMode);
                }
                // If the inspection save reports failure, the method returns before the object is
                // saved, before the plugins run and before the filter is reapplied.
                if (!inspCont.ExecuteSave(false, true, false))
                {
                    return;
                }
                //Saving Inspection First since a trigger will apply Insp data to the Section with the same date

                sectionCont.ExecuteSave(false, true, true);
                // Plugins run only after the object container has saved, so they see the committed
                // section.
                RunPluginsAfterSavingSection(sectionCont);
                // Reapplies the main form's user filter after the pair has been saved.
                ApplyFilter();
            }
            else
            {
                if (this.GridEdit.ActiveCell != null && this.GridEdit.ActiveCell.IsInEditMode)
                {
                    this.GridEdit.PerformAction(UltraGridAction.ExitEditMode);
                }
                this.ExecuteSave(false, true, true);
            }
        }


        /// <summary>
        /// Pending changes in the user database context are committed before the main form's user
        /// filter is reapplied, so the filter works on saved data.
        /// </summary>
        public void ApplyFilter()
        {
            m_WCProject.UserDatabase.Entity.SaveChanges();
            Super.TheMainForm.ApplyUserFilter();
        }


	    /// <summary>
	    /// Runs UserAfterSaving plugins only when the container's current object is a SECTION that
	    /// is not a lateral. The plugins receive both databases, the section key and the template's
	    /// name and id.
	    /// </summary>
	    private void RunPluginsAfterSavingSection(GridContainer mainCont)
        {
            if (mainCont.CurrentObject is SECTION && !((SECTION)mainCont.CurrentObject).V_OBJ_IsLateral)
            {
                var section = (SECTION)mainCont.CurrentObject;

                PluginRunner.RunPlugins(
                new PluginContext(new PluginModelSaveProjectData
                {
                    CurrentUserDatabase = m_WCProject.UserDatabase,
                    SystemDatabase = m_WCProject.SystemDatabase,
                    CurrentSectionId = section.OBJ_PK,
                    CurrentTemplateKey = m_Template.Name,
                    CurrentTemplateId = m_Template.Id()
                },
                PluginExecutionType.UserAfterSaving));
            }
        }

        /// <summary>
        /// Runs TemplateViewBuilt plugins for one grid. gridList true passes the list grid and the
        /// list view name; false passes the edit grid and the edit view name. In both cases every
        /// column of that grid is handed over as a list of objects.
        /// </summary>
        private void RunPluginsAfterTemplateViewBuilt(bool gridList)
        {
            var templateName = m_Template.Name;

            string viewName;
            object gridInstance;
            List<object> columns;
            if (gridList)
            {
                viewName = m_ProgViewListName;
                gridInstance = GridList;
                columns = grdList.AllColumns.Cast<object>().ToList();
            }
            else
            {
                viewName = m_ProgViewEditName;
                gridInstance = GridEdit;
                columns = grdEdit.AllColumns.Cast<object>().ToList();
            }
            PluginRunner.RunPlugins(
                new PluginContext(new PluginModelDataEntryExtender
                {
                    TemplateKey = templateName,
                    ViewName = viewName,
                    GridInstance = gridInstance,
                    GridTemplateColumns = columns
                },
                PluginExecutionType.TemplateViewBuilt));
        }

        private void cmdEditCancel_Click(object sender, EventArgs e)
        {
            this.Cancel();
        }

        private void cmdListNew_Click(object sender, EventArgs e)
        {
            this.ExecuteNew();
        }

        private void cmdListWizard_Click(object sender, EventArgs e)
        {
            this.ExecuteWizard();
        }

        private void cmdListEdit_Click(object sender, EventArgs e)
        {
            this.ExecuteEdit();
        }

        private void cmdListCopy_Click(object sender, EventArgs e)
        {
            this.ExecuteCopy();
        }

        private void cmdListPaste_Click(object sender, EventArgs e)
        {
            this.ExecutePaste();
        }

        /// <summary>
        /// In multiple action mode every selected row is deleted, otherwise only the current one;
        /// the data is refreshed in both cases.
        /// </summary>
        private void Delete_Click(object sender, EventArgs e)
        {
            if (grdList.IsMultipleActionMode)
            {
                ExecuteMultipeDelete();
            }
            else
            {
                this.ExecuteDelete();
            }
            RefreshData();
        }

        private void cmdListSetDefault_Click(object sender, EventArgs e)
        {
            ExecuteSetDefault();
        }

        private void cmdListValidate_Click(object sender, EventArgs e)
        {
            ExecuteValidate();
        }

        /// <summary>
        /// The query is not run here; it is raised through FunctionCall with m_FunctionExecuteQuery
        /// and ShouldUpdate set to true.
        /// </summary>
        private void cmdListExecuteQuery_Click(object sender, EventArgs e)
        {
			Functions.FunctionCallEventArgs args = new Functions.FunctionCallEventArgs();
			args.Function = m_FunctionExecuteQuery;
			args.ShouldUpdate = true;
            FunctionCall(this, args);
        }

        #endregion


        #region Implementation

        
        /// <summary>
        /// The copy of the inspection is made only when the current user has the CanAddData
        /// permission.
        /// </summary>
        private void cmdAddNewRevertInspection_Click(object sender, EventArgs e)
        {
            TORLATIXCommon.Application.CurrentUser.ExecuteIfHasPermission(PermissionType.CanAddData, ExecuteAddNewRevertInspection, true);
        }

        /// <summary>
        /// Creates a new inspection from the form's current inspection for its main section or
        /// node, saves it, broadcasts InspectionAdded and LocationUpdated, and selects the newest
        /// inspection row. Parent forms that are not FormBase are ignored.
        /// </summary>
        private void ExecuteAddNewRevertInspection()
        {            
            var form = ParentForm as FormBase;
            if (form == null)
            {
                return;
            }

            var dbContext = WCProject.CurrentProject.UserDatabase.Entity;
            if (form.CurrentMainObject is SECTION)
            {
                var section = form.CurrentMainObject as SECTION;
                // TryGetObjectStateEntry tells whether the section is attached to this context; if
                // it is not, the section is read again by key from the non-deleted sections, so
                // the new inspection is linked to an entity that dbContext tracks.
                if (!dbContext.ObjectStateManager.TryGetObjectStateEntry(section, out _))
                {
                    // If not known in current context, we select it
                    section = dbContext.SECTION.FirstOrDefault(sec => sec.OBJ_Deleted == null && sec.OBJ_PK == section.OBJ_PK);
                }

                var inspection = form.CurrentInspection as SECINSP;

                var newInspection =
                    (SECINSP)
                        WCProject.CurrentProject.ObjectCreator.NewInspectionFromExisting(inspection, section);
                dbContext.SaveChanges();
                Messaging.SpreadMessage(this, Messages.InspectionAdded, newInspection);
                Messaging.SpreadMessage(this, Messages.LocationUpdated, section);
                if (newInspection != null)
                {
                    SelectLastInspection();
                }
            }
            else if (form.CurrentMainObject is NODE)
            {
                var node = form.CurrentMainObject as NODE;                

                var inspection = form.CurrentInspection as NODINSP;
                var newInspection =
                    (NODINSP)
                        WCProject.CurrentProject.ObjectCreator.NewInspectionFromExisting(node, inspection);

                // In the node branch the new inspection is added to the NODINSP set explicitly
                // before saving; the section branch saves without such a call.
                dbContext.NODINSP.AddObject(newInspection);
                dbContext.SaveChanges();
                Messaging.SpreadMessage(this, Messages.InspectionAdded, newInspection);
                Messaging.SpreadMessage(this, Messages.LocationUpdated, node);
                if (newInspection != null)
                {
                    SelectLastInspection();
                }
            }
        }

        /// <summary>
        /// Opens NewInspectionDialog for the form's current section or node, keyed by the current
        /// inspection and object. For sections, a combine option is shown only when
        /// MultiCombineInspectionDialog reports inspections to merge. This runs only with the
        /// CanAddData permission.
        /// </summary>
        private void cmdAddInspection_Click(object sender, EventArgs e)
        {
            TORLATIXCommon.Application.CurrentUser.ExecuteIfHasPermission(PermissionType.CanAddData, delegate
            {
                var form = ParentForm as FormBase;
                if (form == null)
                {
                    return;
                }

                if (form.CurrentMainObject is SECTION)
                {
                    var sec = form.CurrentMainObject as SECTION;
                    var insp = form.CurrentInspection as SECINSP;
                    using (var newInspDialog = new NewInspectionDialog(insp.INS_PK, sec.OBJ_PK, ObjectType.SectionOrLateral))
                    {
                        m_WCProject.UserDatabase.ExecuteAction(dbContext =>
                        {
                            // The combine dialog is built with the same context used inside
                            // ExecuteAction, so its merge check and its later display share one
                            // context while the dialog is open.
                            var multiCombineInspectionDialog = new MultiCombineInspectionDialog(dbContext, sec.OBJ_PK);
                            newInspDialog.SetCombineInspectionsOptionVisibility(multiCombineInspectionDialog.HasInspectionsToMerge);
                            if (newInspDialog.ShowDialog(Super.TheMainForm) == DialogResult.OK)
                            {
                                // Choosing combine opens the merge dialog for this section instead
                                // of selecting a row. Otherwise the last inspection is selected,
                                // and a blank new inspection is opened straight in edit mode.
                                if (newInspDialog.IsCombineInspectionsSelected)
                                {
                                    multiCombineInspectionDialog.SelectSection(sec.OBJ_PK);
                                    multiCombineInspectionDialog.ShowDialog(this);
                                }
                                else
                                {
                                    this.SelectLastInspection();
                                    if (newInspDialog.IsNewBlankInspection)
                                    {
                                        this.ExecuteEdit();
                                    }
                                }
                            }
                        });
                    }
                }
                else if (form.CurrentMainObject is NODE)
                {
                    var node = form.CurrentMainObject as NODE;
                    var insp = form.CurrentInspection as NODINSP;
                    using (var newInspDialog = new NewInspectionDialog(insp.INS_PK, node.OBJ_PK, ObjectType.Node))
                    {
                        // Nodes get no combine option; after OK the last inspection is selected
                        // and a blank one is opened for editing, the same as the section path.
                        if (newInspDialog.ShowDialog() == DialogResult.OK)
                        {
                            this.SelectLastInspection();
                            if (newInspDialog.IsNewBlankInspection)
                            {
                                this.ExecuteEdit();
                            }
                        }
                    }
                }



            }, true);
        }

        /// <summary>
        /// Flips multiple action mode. The gray icon is shown while the mode is on and the normal
        /// icon while it is off, and the toolbar button copies the context menu's image so both
        /// always match.
        /// </summary>
        private void ToggleMultipleActionMode(object sender, EventArgs e)
        {
            grdList.IsMultipleActionMode = !grdList.IsMultipleActionMode;
            if (grdList.IsMultipleActionMode)
            {
                contextMenuList_MultipleAction.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon16x16("MultipleActionGray");
                cmdListMultipleAction.Appearance.Image = contextMenuList_MultipleAction.Image;
            }
            else
            {
                contextMenuList_MultipleAction.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon16x16("MultipleAction");
                cmdListMultipleAction.Appearance.Image = contextMenuList_MultipleAction.Image;
            }
        }

        /// <summary>
        /// Runs the main form's transfer only when the menu item is enabled. If this container is
        /// in edit mode and shows NODE data, the node container is switched back to its list at its
        /// current object and this container re-enters edit mode behind a loading box.
        /// </summary>
        private void ExecuteTransferData()
        {
            if (!this.contextMenuList_TransferData.Enabled)
            {
                return;
            }
            Super.TheMainForm.RunFunction_TransferData();
            if (!this.IsInEditMode)
            {
                return;
            }
            GridContainer sectionCont = null;
            if (m_DataType == typeof(NODE))
            {
                sectionCont = GetInstance(m_WCProject, typeof(NODE), this.ParentForm);
            }
            if (sectionCont == null)
            {
                return;
            }
            LoadingBoxGateway.Show(this.ParentForm);

            bool closeTab;
            sectionCont.SwitchToList(sectionCont.grdList.CurrentObject, out closeTab);

            this.ExecuteEdit();
            LoadingBoxGateway.Close();
        }

        #endregion
        
        /// <summary>
        /// Selects the last row of the inspection combo grid that belongs to the section or node
        /// container of this form. The callers above use it right after adding an inspection.
        /// </summary>
        private void SelectLastInspection()
        {
            var form = ParentForm as FormBase;
            if (form == null)
            {
                return;
            }
            
            if (form.CurrentMainObject is SECTION)
            {
                var row = GetInstance(m_WCProject, typeof (SECTION), FindForm()).InspectionComboGrid.Rows.LastOrDefault();
                if (row != null)
                {
                    row.Selected = true;
                }
            }
            else if (form.CurrentMainObject is NODE)
            {
                var row = GetInstance(m_WCProject, typeof (NODE), FindForm()).InspectionComboGrid.Rows.LastOrDefault();
                if (row != null)
                {
                    row.Selected = true;
                }
            }
        }

        /// <summary>
        /// For main types, every visible container on the same parent form is cancelled together,
        /// in reverse order. If none holds modified data, all are cancelled without a prompt and
        /// the form result is No. Otherwise the first modified container asks the user, and its
        /// nullable answer is passed on to the rest.
        /// </summary>
        public void Cancel(bool suppressWarningMessage = false)
        {
            if (m_MainTypes.Contains(this.EFObjectType))
            {
                var gridsToCancel = m_Instances.Select(i => i.GridContainerInstance)
                    .Where(o => o.ParentForm == this.ParentForm && o.Visible)
                    .ToList();
                gridsToCancel.Reverse();
                // Focus is cleared in every container before DataModified is read.
                gridsToCancel.ForEach(g => { g.ActiveControl = null; });

                // gridsInEditMode is a lazy query, so Count, First and Skip each evaluate the
                // filter again over the same list.
                var gridsInEditMode = gridsToCancel.Where(g => g.grdEdit.DataModified);
                if (gridsInEditMode.Count() == 0)
                {
                    gridsToCancel.ForEach(g =>
                    {
                        g.ExecuteCancel(true, false);
                    });
                    this.ParentForm.DialogResult = DialogResult.No;
                }
                else
                {
                    var saveChanges = gridsInEditMode.First().ExecuteCancel(suppressWarningMessage, false);
                    gridsInEditMode.Skip(1).ForEach(g =>
                    {
                        g.ExecuteCancel(true, saveChanges);
                    });
                    // Forms whose direct base class is named FormBase act on the answer here: true
                    // saves the grid pair through GridSave, false cancels every grid, and null
                    // does neither. Other forms receive the answer as a DialogResult: false gives
                    // No, true gives OK and null gives Abort.
                    if (this.ParentForm.GetType().BaseType.Name == "FormBase")
                    {
                        if (saveChanges == true)
                        {
                            this.GridSave();
                        }
                        else if (saveChanges == false)
                        {
                            gridsToCancel.ForEach(g =>
                            {
                                g.ExecuteCancel(true, false);
                            });
                        }
                    }
                    else
                    {
                        if (saveChanges == false)
                        {
                            this.ParentForm.DialogResult = DialogResult.No;
                        }
                        else if (saveChanges == true)
                        {
                            this.ParentForm.DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            this.ParentForm.DialogResult = DialogResult.Abort;
                        }
                    }
                }
            }
            else
            {
                // For types outside the main ones, the warning is shown only when the edit grid
                // holds modified data, and the save runs only when the cancel returns true.
                this.ActiveControl = null;
                if (ExecuteCancel(suppressWarningMessage: !grdEdit.DataModified, saveChanges: false) == true)
                {
                    this.ExecuteSave(false, true, true);
                }
            }
        }

        public void ExecuteWizard(bool editMode = false)
        {
        }

        /// <summary>
        /// Makes the current PARTICIPANT the default of its type in the meta database. Nothing
        /// happens for other data types, when no row is current or when there is no meta database.
        /// </summary>
        public void ExecuteSetDefault()
        {
            if (m_DataType != typeof(PARTICIPANT) || CurrentObject == null)
            {
                return;
            }

            var meta = m_WCProject.UserDatabase.MetaDatabase;
            if (meta == null)
            {
                return;
            }

            PARTICIPANT current = (PARTICIPANT)this.CurrentObject;
            // Every participant of the same P_Type that is flagged default is collected. Example:
            // two type-A participants flagged true are both reset to null, and then only the
            // current one is set.
            var toUnset =
                meta.Entity.PARTICIPANT.Where(p => p.P_IsDefault == true).Where(p => p.P_Type == current.P_Type).ToList
                    ();
            foreach (var item in toUnset)
            {
                // The flag is reset to null, not false; the current participant is set after the
                // loop, so it ends up true even if it was in the list.
                item.P_IsDefault = null;
            }
            current.P_IsDefault = true;
            meta.Commit();

            RefreshData();

            // A GlobalMetaForm host is told about the change so it can handle participant
            // assignment again.
            var globalMetaForm = ParentForm as GlobalMetaForm;
            if (globalMetaForm != null)
            {
                globalMetaForm.HandleParticipantAssignment(this);

            }
            MessageDialogs.VXMessageBox.Show(Translation.Msg(CLASS_NAME, "ExecuteSetDefault_Success", "Default participant sucessfully changed"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// queryAction does not ne set for normal context menu -> Edit in Windows.
        /// In this case we can set some initial values from selected row
        /// </summary>
        /// <param name="jobPos"></param>
        /// <param name="queryAction"></param>
        public void CallWorkOrderJobPosEditAfterNew(JOBPOS jobPos, QueryResultActionItem queryAction = null)
        {
            // Join values from edit panel and values automatically set from client to jobPos for new entries
            var jobVar = Super.TheMainForm.WorkOrderCurrentJob.Tag as JOBVAR;

            // An empty Guid means no job is set, so the job and the variant are taken from the job
            // variant stored in the main form's WorkOrderCurrentJob tag.
            if (jobPos.POS_Job_FK == Guid.Empty)
            {
                jobPos.POS_Job_FK = jobVar.JV_Job_FK.Value;
            }
            if (!jobPos.POS_JobVariant_FK.HasValue)
            {
                jobPos.POS_JobVariant_FK = jobVar.JV_PK;
            }

            // A query result overwrites the position's method, inspection, object, text, price,
            // quantity and other listed fields with its own values.
            if (queryAction != null)
            {
                jobPos.POS_SingleMethod_REF = queryAction.Pk;
                jobPos.POS_Inspection_REF = queryAction.InspectionPk;
                jobPos.POS_ObjectType = queryAction.OBJ_Type;
                jobPos.POS_Object_REF = queryAction.OBJ_PK;
                jobPos.POS_ObjectLength = queryAction.OBJ_Length;
                jobPos.POS_Text1 = queryAction.POS_Text1;
                jobPos.POS_Text2 = queryAction.POS_Text2;
                jobPos.POS_Text3 = queryAction.POS_Text3;
                jobPos.POS_Price1 = queryAction.POS_Price1;
                jobPos.POS_Quantity1 = queryAction.POS_Quantity1;
                jobPos.POS_Color = queryAction.POS_Color;
                jobPos.POS_Unit = queryAction.POS_Unit;
                jobPos.POS_Type = queryAction.POS_Type;
                jobPos.POS_SysData = queryAction.POS_SysData;
                jobPos.POS_TimeStamp = queryAction.POS_TimeStamp;
                jobPos.POS_WorkProc = queryAction.POS_WorkProc;
                jobPos.POS_Position = queryAction.POS_Position;
            }
            else if (!FormBase.ActiveForm.CurrentWorkOrderPositionsPanel.IsShowingJobGeneralPositions)
            {
                var currentData = WCProject.CurrentProject.ProjectModel;
                var isLateral = FormBase.ActiveForm is LSForm;
                if (FormBase.ActiveForm is SectionForm || FormBase.ActiveForm is LSForm)
                {
                    // A lateral form uses the lateral's inspection and object; a section form uses
                    // the section's.
                    var inspection = isLateral
                        ? currentData.GetLateralInspection() as SECINSP
                        : currentData.GetSectionInspection() as SECINSP;
                    var objData = isLateral
                        ? currentData.GetLateral() as SECTION
                        : currentData.GetSection() as SECTION;
                    if (!jobPos.POS_Inspection_REF.HasValue)
                    {
                        jobPos.POS_Inspection_REF = inspection.INS_PK;
                    }
                    if (!jobPos.POS_Object_REF.HasValue)
                    {
                        jobPos.POS_ObjectType = objData.OBJ_Type;
                        jobPos.POS_Object_REF = objData.OBJ_PK;
                        jobPos.POS_ObjectLength = objData.OBJ_Length;
                    }
                }
                else if (FormBase.ActiveForm is NodeForm)
                {
                    var inspection = currentData.GetNodeInspection() as NODINSP;
                    var objData = currentData.GetNode() as NODE;
                    if (!jobPos.POS_Inspection_REF.HasValue)
                    {
                        jobPos.POS_Inspection_REF = inspection.INS_PK;
                    }
                    if (!jobPos.POS_Object_REF.HasValue)
                    {
                        jobPos.POS_ObjectType = objData.OBJ_Type;
                        jobPos.POS_Object_REF = objData.OBJ_PK;
                        // For nodes the object length field is filled from OBJ_DepthToInvert,
                        // whereas sections use OBJ_Length.
                        jobPos.POS_ObjectLength = objData.OBJ_DepthToInvert;
                    }
                }
            }

            if (queryAction == null)
            {
                // In case we set a QueryAction -> no EditMode is requested -> the item is already saved with the Action-call

                // Standard flow...
                WCProject.CurrentProject.UserDatabase.Entity.SaveChanges();
                // After saving, the positions panel is reloaded and the new position is opened for
                // editing by its key.
                FormBase.ActiveForm.CurrentWorkOrderPositionsPanel.RefreshData(jobPos.POS_PK);
                FormBase.ActiveForm.CurrentWorkOrderPositionsPanel.Edit(jobPos.POS_PK);
            }
        }
    }
}
