/*
 * Saves, cancels and validates the record held in the container's edit grid, and handles mouse,
 * key and double-click input on its list and edit grids. ExecuteSave runs the edit grid's
 * UpdateData as its validation gate. It then may offer to reverse inspection observations after a
 * direction change, raises FunctionCall with the save function and, when asked to update,
 * redisplays the list. ExecuteCancel discards edits through CancelData and raises FunctionCall
 * with the cancel function. Both read and clear the shared m_TheNewRecord, EditAsNew and
 * m_EditOnly state. The list handlers build the context menu from the clicked column and the
 * current observation or job position, and map registered shortcuts onto the same Execute methods.
 */
using TORLATIX.Core;
using TORLATIX.Core.CommandQueueProcessing;
using TORLATIX.Core.Database;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.Macros;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Dragging;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.Tech.CS;
using TORLATIX.Tech.CS.Extensions;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.AssetManagement.UI.OsdPanelPlus;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Business.UpdateQueue;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.ValvaRia.LightTemplateEditor;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.LOGIC.InspectionOperations;
using TORLATIX.ValvaRia.LookupLists;
using TORLATIX.MiraRio;
using TORLATIX.ValvaRia.SimpleTssZtvImport;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Transfer.UI;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.UI.Tree;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Concurrent;
using System.Data.SqlTypes;
using System.Drawing;
using System.Linq;
using System.Speech.Synthesis;
using System.Windows.Forms;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinGrid.DocumentExport;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

namespace TORLATIX.App.ValvaRia.VX;

public partial class GridContainer : UserControl, IGridContainer
{
    #region methods

    /// <summary>
    /// Returns false only when the edit grid's UpdateData fails. In that case nothing is raised or
    /// cleared, and m_TheNewRecord stays set so the new record is still pending. shouldUpdate is
    /// passed on to FunctionCall subscribers and also decides whether the list is refreshed.
    /// endNewMainObjectEntry is forwarded to the observation reversal check, where true suppresses
    /// the prompt.
    /// </summary>
    public bool ExecuteSave(bool ignoreValidationFailures = false, bool shouldUpdate = true, bool endNewMainObjectEntry = true)
    {
        // The flag is held only around the UpdateData call below and is cleared on both of its
        // outcomes, so it never leaks into a later save.
        m_IgnoreValidationFailures = ignoreValidationFailures;

        //in case when the object is a prototype
        bool isEntityPrototype = false;
        // Only NODENTRY and NODPART objects whose EntityState is Detached count as prototypes.
        // They are attached to the main context for the save, and isEntityPrototype lets the end
        // of the method detach them again.
        if (CurrentObject is NODENTRY || CurrentObject is NODPART)
            if (((System.Data.Entity.Core.Objects.DataClasses.EntityObject)CurrentObject).EntityState == System.Data.Entity.EntityState.Detached)
            {
                isEntityPrototype = true;
                WCProject.CurrentProject.AttachToMainContext((System.Data.Entity.Core.Objects.DataClasses.EntityObject)CurrentObject);
            }
        
        // The part-type block below only runs when the container edits NODPART rows.
        if (m_DataType ==  typeof(NODPART))
        {
            //test if node part type changed to UKN
            var nodPart = CurrentObject as NODPART;
            // Example: the stored NOP_Type is "UKN" and the NOP_Type column now holds a changed
            // value such as "ABC". Validation is then skipped for this save, and
            // SettingNodePartType is set so the edit view is reopened after the list refresh.
            if (nodPart.NOP_Type == "UKN")
            {
                // Find returns null when the grid has no NOP_Type column. The null check keeps the
                // type-change path off in that case.
                var mainPartNopTypeColumn = grdEdit.AllColumns.Find(c => c.GridCol.Key == "NOP_Type");
                if (mainPartNopTypeColumn != null && mainPartNopTypeColumn.ValueChanged && mainPartNopTypeColumn.ValueNew.ToString() != "UKN")
                {
                    // it has no been UKN before so supress the validation for now
                    m_IgnoreValidationFailures = true;
                    SettingNodePartType = true;
                }
            }
            else
            {
                // Any other stored type clears a SettingNodePartType left over from an earlier
                // save attempt.
                if (SettingNodePartType) 
                {
                    // reset the value if the check comes up negative to avoid triggering type change if the validation breaks for other causes
                    SettingNodePartType = false;
                }
            }
        }
        
        // UpdateData both validates and writes the grid values. A false result ends the save
        // before any event or refresh.
        if (!grdEdit.UpdateData())
        {
            //Validation failed, so don't save or leave
            m_IgnoreValidationFailures = false;                                 // make sure the value is reset when breaking out
            return false;
        }

        m_IgnoreValidationFailures = false;                                     // make sure the value is reset when continuing

        // reverse observations when secinsp.INS_Inspectiondir changed
        if (m_DataType == typeof(SECINSP))
        {
            // The same reversal check is done for section inspections here and for node
            // inspections below. The INS_InspectionDir column is passed along even when it is
            // missing, because the helper handles a null column.
            SECINSP secInsp = this.CurrentObject as SECINSP;

            var dirColumn = grdEdit.AllColumns.Find(c => c.GridCol.Key == "INS_InspectionDir");

            ReverseObservationsIfNeeded(endNewMainObjectEntry, secInsp, dirColumn);
        }
        else if (m_DataType == typeof(NODINSP))
        {
            NODINSP nodInsp = this.CurrentObject as NODINSP;

            var dirColumn = grdEdit.AllColumns.Find(c => c.GridCol.Key == "INS_InspectionDir");

            ReverseObservationsIfNeeded(endNewMainObjectEntry, nodInsp, dirColumn);
        }

        // A save counts as new when a record was created (m_TheNewRecord) or when an existing one
        // is being edited as new. Only the SECTION type acts on this.
        if (m_TheNewRecord != null || EditAsNew)  // Jetzt wird ein neu angelegter Datensatz gespeichert! 
        {
            if (this.m_DataType == typeof(SECTION))
            {
                // EditAsNew is cleared only in the SECTION branch. For other types it keeps its
                // value through this method.
                EditAsNew = false;      // wichtig für einige Web Integration Szenarien

                // The distance dialog is offered only when an OSD panel exists and the device
                // reports a combined connection; a null ValvaRiaCOMM makes the comparison false.
                if (Super.CurrentOSDPanel != null && Super.ValvaRiaCOMM?.GetDeviceConnectionStatusCombined() == true)
                {
                    // GetValue fills this through an out parameter. The distance dialog is only
                    // opened when the device reports the distance offset as enabled.
                    bool isDistanceOffsetEnabled;
                    Super.ValvaRiaCOMM.GetValue(global::ValvaRia.VideoInterfaces.Values.EnableDistanceOffset, out isDistanceOffsetEnabled);

                    if (isDistanceOffsetEnabled)
                        Super.ValvaRiaCOMM.SetDistanceDlg(Super.TheMainForm, global::ValvaRia.VideoInterfaces.Values.EnableDistanceOffset);
                }
            }
        }

        // FunctionCall is raised before m_TheNewRecord is cleared, so IsNewRecord and Record still
        // describe the record that was just saved.
        if (FunctionCall != null)
        {
            var e = new Functions.FunctionCallEventArgs();
            e.IsNewRecord = m_TheNewRecord != null;
            // A new record is reported itself. Otherwise the edit grid's current record is passed.
            e.Record = m_TheNewRecord != null ? m_TheNewRecord : grdEdit.CurrentRecord;
            e.Function = m_FunctionSave;
            e.ShouldUpdate = shouldUpdate;
            FunctionCall(this, e);
        }

        // Clearing this here marks the new-record entry as finished, so the next save is treated
        // as an edit.
        m_TheNewRecord = null;

        // With shouldUpdate false the list is not redrawn and AfterRecordChange is not raised. The
        // caller is left to refresh.
        if (shouldUpdate)
        {
            // Cached list values are reset before ShowList, so the redrawn list is not built from
            // values cached before the save.
            grdList.ResetCachedValues();
            ShowList();

            // ShowList switches to the list, so edit-only containers, and node parts whose type
            // just changed, are sent back to the edit view right away.
            if (m_EditOnly || SettingNodePartType)      // when changing nopType, we want to show the edit view anyway otherwise data is reloaded on OnEnter and all is useless.
                ShowEdit();

            // in case the main record was directly added/edited we need to handle it now.
            AfterRecordChange?.Invoke(CurrentObject, out _);
        }

        // when the object was fetched from the database we must detach it again.
        if (isEntityPrototype)
            WCProject.CurrentProject.DetachFromMainContext((System.Data.Entity.Core.Objects.DataClasses.EntityObject)CurrentObject);
        
        // Reached after a successful UpdateData, whether or not the list was refreshed.
        return true;
    }

    /// <summary>
    /// Asks whether a section inspection's observations should be reversed after its inspection
    /// direction column changed, and reverses and reorders them on Yes. It returns early without a
    /// prompt in these cases: there are no observations, the column is missing or unchanged, the
    /// original and new values are equal, a new main object entry is being finished, or the
    /// direction only moves between null and "1".
    /// </summary>
    private static void ReverseObservationsIfNeeded(bool endNewMainObjectEntry, SECINSP secInsp, GridColumn col)
    {
        // An empty observation list leaves nothing to reverse.
        if (secInsp.SECOBS?.Count == 0)                          // nothing to do
            return;

        if (col == null || !col.ValueChanged || col.ValueOriginal == col.ValueNew)
            return;

        // The && pairs bind tighter than ||. Example: original null and new "1" returns here, as
        // does original "1" and new null. Original "1" and new "2" with endNewMainObjectEntry
        // false goes on to the prompt.
        if (endNewMainObjectEntry || (col.ValueOriginal == null && col.ValueNew?.ToString() == "1" ||
                                      col.ValueOriginal?.ToString() == "1" && col.ValueNew == null))
            return;

        if (TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(TORLATIX.Core.Translation.Txt(GridContainer.CLASS_NAME, "ConfirmReverseObservations", "Inspection direction changed.\nDo you want observations to be reversed?"),
            TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            // Reversing and then reordering keeps the observation order consistent with the
            // reversed direction. ReOrderObservations works on the SecInspection wrapper that Cast
            // returns for the same entity.
            InspectionService.ReverseObservations(secInsp);
            BaseObjects<SecInspection, SECINSP>.Cast(secInsp).ReOrderObservations();   
        }
        
    }
    
    /// <summary>
    /// Node-inspection twin of the overload above. It uses the same early exits and prompt, but
    /// works on NODOBS and the NodeInspection wrapper.
    /// </summary>
    private static void ReverseObservationsIfNeeded(bool endNewMainObjectEntry, NODINSP nodInsp, GridColumn col)
    {
        if (nodInsp.NODOBS?.Count == 0)                          // nothing to do
            return;

        if (col == null || !col.ValueChanged || col.ValueOriginal == col.ValueNew)
            return;

        if (endNewMainObjectEntry || (col.ValueOriginal == null && col.ValueNew?.ToString() == "1" ||
                                      col.ValueOriginal?.ToString() == "1" && col.ValueNew == null))
            return;

        if (TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(TORLATIX.Core.Translation.Txt(GridContainer.CLASS_NAME, "ConfirmReverseObservations", "Inspection direction changed.\nDo you want observations to be reversed?"),
            TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            InspectionService.ReverseObservations(nodInsp);
            BaseObjects<NodeInspection, NODINSP>.Cast(nodInsp).ReOrderObservations();
        }
    }

    /// <summary>
    /// saveChanges is the answer used when no dialog is shown: false maps to No, true to Yes and
    /// null to Cancel. When the warn-on-cancel setting is on and suppressWarningMessage is false,
    /// the user's choice replaces it.
    /// </summary>
    public bool? ExecuteCancel(bool suppressWarningMessage = false, bool? saveChanges = false)
    {
        var messageResult = saveChanges switch
        {
            false => DialogResult.No,
            true => DialogResult.Yes,
            null => DialogResult.Cancel,
        };

        // MessageBoxDefaultButton.Button3 makes Cancel the default, so pressing Enter keeps the
        // edits.
        if (!suppressWarningMessage && UISettings.Current.GeneralSettings_WarnOnCancel)
            messageResult = VXMessageBox.Show(TORLATIX.Core.Translation.Msg(CLASS_NAME, "GridList_BeforeRecordChange_DataModified", "Current record has been changed.\r\nDo you wish to save these changes?"),
                                              TORLATIXCommon.Application.Title,
                                              MessageBoxButtons.YesNoCancel, 
                                              MessageBoxIcon.Exclamation, 
                                              MessageBoxDefaultButton.Button3);

        // Only No goes through this branch and discards the edits; Yes and Cancel leave the
        // grid untouched. The return value is how callers tell the three answers apart.
        if (messageResult == DialogResult.No)
        {
            // CancelData drops the pending grid edits before FunctionCall is raised, so
            // subscribers see the grid already reverted.
            grdEdit.CancelData();

            Functions.FunctionCallEventArgs fc_arg = null;

            if (FunctionCall != null)
            {
                fc_arg = new Functions.FunctionCallEventArgs();
                // IsNewRecord is taken before m_TheNewRecord is cleared below, so subscribers can
                // tell that a fresh record was abandoned.
                fc_arg.IsNewRecord = m_TheNewRecord != null;
                fc_arg.Record = grdEdit.CurrentRecord;
                fc_arg.Function = m_FunctionCancel;
                FunctionCall(this, fc_arg);
            }

            // Both new-record markers are cleared, so a later ExecuteSave does not treat the row
            // as new.
            EditAsNew = false;
            m_TheNewRecord = null;
            
            ShowList();

            // Edit-only containers go back to the edit view after the list is shown, as in
            // ExecuteSave.
            if (m_EditOnly)
            {                
                ShowEdit();
            }
        }
        else if (messageResult == DialogResult.Yes)
            saveChanges = true;
        else saveChanges = null;

        // Runs for every answer, so the function states reflect whatever the grid ended up in. On
        // No, saveChanges keeps the value passed in; Yes returns true, and any other dialog result
        // returns null.
        UpdateFunctionState();
        return saveChanges;
    }

    /// <summary>
    /// Validation only covers section inspections. It needs a FormBase parent whose
    /// CurrentInspection is a SECINSP, and otherwise returns without doing anything. A node
    /// inspection therefore is not validated here.
    /// </summary>
    public void ExecuteValidate(bool suppressWarning = false)
    {
        // The cast is done before the parent checks, so WCProject.MainForm must be a MainForm even
        // when validation is skipped.
        MainForm mainForm = (MainForm)WCProject.MainForm;

        if (this.ParentForm is FormBase == false)
            return;

        SECINSP secInsp = ((FormBase)this.ParentForm).CurrentInspection as SECINSP;
        if (secInsp == null)
            return;

        // The inspection is identified to the main form only by its INS_PK.
        mainForm.RunFunction_Validation(secInsp.INS_PK, true, suppressWarning);
    }

    #endregion

    #region events

    /// <summary>
    /// Only a right click builds and shows the list context menu. In media-playback-only edit mode
    /// the handler returns at once for every button.
    /// </summary>
    private void grdList_MouseDown(object sender, MouseEventArgs e)
    {
        if (this._onEditAllowOnlyMediaPlayback)
        {
            return;
        }

        // All visibility flags start false, so any column without a matching case shows only the
        // generic menu items. A right click outside a cell also leaves uiCell null and the flags
        // false, and the menu still opens.
        bool isMaster = false;

        bool visibleTheMenuSeparator = false;
        bool visibleDeleteContextMenuItems = false;
        bool visibleAddContextMenuItems = false;
        bool mediaContextMenus = false;
        bool isNode = false;

        if (e.Button == MouseButtons.Right)
        {
            // The UI element under the mouse is resolved to its owning UltraGridCell. GetContext
            // returns null when the point is not on a cell.
            UltraGridCell uiCell =
                (UltraGridCell)(this.grdList.UltraGrid.DisplayLayout.UIElement
                                    .ElementFromPoint(new Point(e.X, e.Y)).GetContext(typeof(UltraGridCell), true));

            if (uiCell != null)
            {
                UltraGridRow row = uiCell.Row;

                // The clicked row is activated first, so CurrentObject, used below, refers to the
                // row under the mouse rather than the previously active one.
                if (row != null)
                    row.Activate();

                this.grdList.Focus();

                // The contextual delete and add items borrow the images of the general Delete and
                // New items. Their text names the clicked column's caption.
                this.contextMenuList_DeleteContext.Image = this.contextMenuList_Delete.Image;
                this.contextMenuList_DeleteContext.Text = TORLATIX.Core.Translation.Txt(
                    CLASS_NAME,
                    "ContextMenuList_DeleteContextGeneral",
                    "Delete '{0}'", uiCell.Column.Header.Caption);
                // Each contextual item carries the clicked column's key in its Tag.
                this.contextMenuList_DeleteContext.Tag = uiCell.Column.Key;

                this.contextMenuList_AddContext.Image = this.contextMenuList_New.Image;
                this.contextMenuList_AddContext.Text = TORLATIX.Core.Translation.Txt(
                    CLASS_NAME,
                    "ContextMenuList_AddContextGeneral",
                    "Add '{0}'", uiCell.Column.Header.Caption);
                this.contextMenuList_AddContext.Tag = uiCell.Column.Key;

                this.contextMenuList_CopyFileName.Tag = uiCell.Column.Key;
                this.contextMenuList_CopyFilePath.Tag = uiCell.Column.Key;
                this.contextMenuList_OpenContainingFolder.Tag = uiCell.Column.Key;

                // show the delete item only if the value is set. else the value is not saved so deleting is pointless.

                var curObj = this.CurrentObject;
                var curSecOBS = curObj as SECOBS;
                var curNodOBS = curObj as NODOBS;
                var curJobPOS = curObj as JOBPOS;
		
                // Keys are upper-cased, so the cases match regardless of how the column key is
                // capitalised.
                switch (uiCell.Column.Key.ToUpperInvariant())
                {
                    case "OBS_LATERALSECTION_REF":
                        if (curSecOBS.OBS_LateralSection_REF != null)
                        {
                            // For the lateral link column the delete item is relabelled, because
                            // only the link is removed.
                            contextMenuList_DeleteContext.Text = Translation.Txt(typeof(GridContainer).FullName, 
                                "ContextMenuList_DeleteContextLateralLink", 
                                $"Delete '{{0}}' (link only)", uiCell.Column.Header.Caption); 

                            visibleDeleteContextMenuItems = true;
                        }
                        break;
                    case "V_OBS_CLIP" or "V_POS_CLIP":
                        
                        if (curSecOBS != null && curSecOBS.V_OBS_Clip) 
                        {
                            visibleDeleteContextMenuItems = true;
                            mediaContextMenus = true;
                        }
                        
                        if (curNodOBS != null && curNodOBS.V_OBS_Clip)
                        {
                            visibleDeleteContextMenuItems = true;
                            mediaContextMenus = true;
                        }

                        // Job positions with a clip get the media items but keep the delete item
                        // hidden, unlike section and node observations.
                        if (curJobPOS != null && curJobPOS.V_POS_Clip)
                        {
                            visibleDeleteContextMenuItems = false;

                            mediaContextMenus = true;
                        }
                        break;
                    case "V_POS_CLIP2":
                        
                        if (curJobPOS != null && curJobPOS.V_POS_Clip2)
                        {
                            visibleDeleteContextMenuItems = false;
                            mediaContextMenus = true;
                        }
                        break;
                    case "V_POS_CLIP3":
                        
                        if (curJobPOS != null && curJobPOS.V_POS_Clip3)
                        {
                            visibleDeleteContextMenuItems = false;

                            mediaContextMenus = true;
                        }
                        break;
                    // OBS and POS picture keys with the same number share one case. For each
                    // object type both keys test that object's picture flag of that number.
                    // Example: V_POS_PICTURE3 on a section observation checks V_OBS_Picture3.
                    case
                        "V_OBS_PICTURE1" or "V_OBS_PICTURE2" or "V_OBS_PICTURE3" or "V_OBS_PICTURE4" or "V_OBS_PICTURE5" or "V_OBS_PICTURE6" or
                            "V_POS_PICTURE1" or "V_POS_PICTURE2" or "V_POS_PICTURE3" or "V_POS_PICTURE4" or "V_POS_PICTURE5" or "V_POS_PICTURE6":
                        
                        if (curSecOBS != null)
                        {
                            switch (uiCell.Column.Key.ToUpperInvariant())
                            {
                                // The stacked labels with when guards share one body. A label
                                // matches only when its key fits and that picture exists, and no
                                // match leaves the flags unchanged.
                                case "V_OBS_PICTURE1" or "V_POS_PICTURE1" when curSecOBS.V_OBS_Picture1:
                                case "V_OBS_PICTURE2" or "V_POS_PICTURE2" when curSecOBS.V_OBS_Picture2:
                                case "V_OBS_PICTURE3" or "V_POS_PICTURE3" when curSecOBS.V_OBS_Picture3:
                                case "V_OBS_PICTURE4" or "V_POS_PICTURE4" when curSecOBS.V_OBS_Picture4:
                                case "V_OBS_PICTURE5" or "V_POS_PICTURE5" when curSecOBS.V_OBS_Picture5:
                                case "V_OBS_PICTURE6" or "V_POS_PICTURE6" when curSecOBS.V_OBS_Picture6:
                                    visibleDeleteContextMenuItems = true;
                                    mediaContextMenus = true;
                                    break;
                            }
                        }

                        if (curNodOBS != null)
                        {
                            switch (uiCell.Column.Key.ToUpperInvariant())
                            {
                                case "V_OBS_PICTURE1" or "V_POS_PICTURE1" when curNodOBS.V_OBS_Picture1:
                                case "V_OBS_PICTURE2" or "V_POS_PICTURE2" when curNodOBS.V_OBS_Picture2:
                                case "V_OBS_PICTURE3" or "V_POS_PICTURE3" when curNodOBS.V_OBS_Picture3:
                                case "V_OBS_PICTURE4" or "V_POS_PICTURE4" when curNodOBS.V_OBS_Picture4:
                                case "V_OBS_PICTURE5" or "V_POS_PICTURE5" when curNodOBS.V_OBS_Picture5:
                                case "V_OBS_PICTURE6" or "V_POS_PICTURE6" when curNodOBS.V_OBS_Picture6:
                                    visibleDeleteContextMenuItems = true;
                                    mediaContextMenus = true;
                                    break;
                            }
                        }

                        if (curJobPOS != null)
                        {
                            switch (uiCell.Column.Key.ToUpperInvariant())
                            {
                                // For job positions the media items are shown but delete stays
                                // hidden, the same as for job position clips.
                                case "V_OBS_PICTURE1" or "V_POS_PICTURE1" when curJobPOS.V_POS_Picture1:
                                case "V_OBS_PICTURE2" or "V_POS_PICTURE2" when curJobPOS.V_POS_Picture2:
                                case "V_OBS_PICTURE3" or "V_POS_PICTURE3" when curJobPOS.V_POS_Picture3:
                                case "V_OBS_PICTURE4" or "V_POS_PICTURE4" when curJobPOS.V_POS_Picture4:
                                case "V_OBS_PICTURE5" or "V_POS_PICTURE5" when curJobPOS.V_POS_Picture5:
                                case "V_OBS_PICTURE6" or "V_POS_PICTURE6" when curJobPOS.V_POS_Picture6:
                                    visibleDeleteContextMenuItems = false;
                                    mediaContextMenus = true;
                                    break;
                            }

                            break;
                        }

                        break;
                    case "POS_WORKPROC_REF":
                        if (curJobPOS != null)
                        {
                            if (curJobPOS.POS_WorkProc_REF != null)
                            {
                                // This queries the database for non-deleted JOBPOSCOST rows that
                                // point to this position's POS_PK. If such rows exist the delete
                                // item is offered; if none exist the position is treated as master
                                // and the add item is offered instead.
                                var otherJobpos = m_WCProject.UserDatabase.Entity.JOBPOSCOST
                                    .Any(item => item.COST_Deleted == null && item.COST_JobPos_FK == curJobPOS.POS_PK);

                                if (otherJobpos)
                                {
                                    visibleDeleteContextMenuItems = true;
                                }
                                else
                                {
                                    isMaster = true;
                                }
                            }
                        }
                        break;
                    case "V_POS_INVOICENAME":
                        if (curJobPOS != null)
                        {
                            // For the invoice name column the add item is relabelled as a change
                            // item.
                            this.contextMenuList_AddContext.Text = TORLATIX.Core.Translation.Txt(
                                CLASS_NAME,
                                "ContextMenuList_ChangeContextGeneral",
                                "Change '{0}'",
                                uiCell.Column.Header.Caption);

                            // Example: a GAEB status of "3" shows the change item, while null,
                            // "0", "1" or "2" hide it.
                            isMaster = curJobPOS.POS_GAEBStatus is not null 
                                       and not "0" and not "1" and not "2";
                        }
                        break;

                }
            }

            // The transfer data item is shown only when the current object is a NODE.
            if (CurrentObject is not null and NODE)
            {
                isNode = true;
            }

            // The separator is shown whenever either contextual item is visible.
            this.contextMenuList_AddContext.Visible = isMaster;
            this.contextMenuList_DeleteContext.Visible = visibleDeleteContextMenuItems;
            this.contextMenuList_DeleteContext.Visible = visibleDeleteContextMenuItems;
            this.contextMenuList_AddDeleteContext_Separator.Visible = visibleDeleteContextMenuItems || isMaster;

            this.contextMenuList_CopyFileName.Visible = mediaContextMenus;
            this.contextMenuList_CopyFilePath.Visible = mediaContextMenus;
            this.contextMenuList_OpenContainingFolder.Visible = mediaContextMenus;

            this.contextMenuList_TransferData.Visible = isNode;
            this.contextMenuList_Meta_Separator.Visible = visibleTheMenuSeparator;

            // The menu opens at the click point, relative to the list grid.
            this.contextMenuList.Show(this.grdList, e.Location);
        }
    }

    private void grdList_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
    {
    }

    /// <summary>
    /// Mapped shortcuts run the Execute methods and are marked handled. Unmapped Tab and Return
    /// keys drive cell navigation and edit mode. Nothing runs when shortcuts are being skipped, the
    /// license is invalid, or only media playback is allowed.
    /// </summary>
    private void grdList_KeyDown(object sender, KeyEventArgs e)
    {
        if (UISettings.SkipShortcut()) return;

        if (!WCProject.CurrentProject.IsLicenseValid || this._onEditAllowOnlyMediaPlayback) return;

        switch (UISettings.Current.CheckKeyboardEntryMapping(e))
        {
            case UISettings.RegisteredKeyActions.New:
                ExecuteNew();
                UISettings.SetKeyEventAsHandled(e, true);
                return;
            case UISettings.RegisteredKeyActions.Delete:
                // While a cell is being edited the delete shortcut is not consumed, so the key
                // reaches the cell editor instead of deleting the record.
                if (!(GridList.ActiveCell?.IsInEditMode ?? false))
                {
                    ExecuteDelete(false);
                    UISettings.SetKeyEventAsHandled(e, true);
                    return;
                }
                break;
            case UISettings.RegisteredKeyActions.Edit:
                // In list-only mode the edit shortcut is ignored and not marked handled.
                if (m_ListOnly)
                    return;
                ShowEdit();
                UISettings.SetKeyEventAsHandled(e, true);
                return;
            case UISettings.RegisteredKeyActions.NewRevertDirection:
                ExecuteAddNewRevertInspection();
                UISettings.SetKeyEventAsHandled(e, true);
                return;
            case UISettings.RegisteredKeyActions.ExecuteTransferData:
                ExecuteTransferData();
                UISettings.SetKeyEventAsHandled(e, true);
                return;
            default:
                if (e.KeyCode == Keys.Tab)
                {
                    // Shift+Tab moves backwards. The key is only marked handled when a next
                    // editable cell was found, so otherwise the default Tab behaviour runs.
                    if (grdList.GotoNextEditableCell(e.Shift))
                    {
                        UISettings.SetKeyEventAsHandled(e, true);
                        return;
                    }
                }
                else if (e.KeyCode == Keys.Return)
                {
                    // Return toggles edit mode on the active cell: an editing cell leaves edit
                    // mode, and a non-editing one enters it. When no cell is active, neither
                    // branch runs.
                    if (GridList.ActiveCell?.IsInEditMode ?? false)
                    {
                        GridList.PerformAction(UltraGridAction.ExitEditMode);
                        return;
                    }

                    if (GridList.ActiveCell?.IsInEditMode == false)
                    {
                        GridList.PerformAction(UltraGridAction.EnterEditMode);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Opens the template editor as a modal dialog for a column, after normalising its key.
    /// progViewName is passed on as an empty string when null.
    /// </summary>
    private void OpenLightTemplateEditor(string columnKey, string progViewName = null)
    {
        //if valid columnkey then remove first infix ("p"), currently hard-coded in DataConnector
        if (columnKey.IndexOf("_", StringComparison.Ordinal) != 1 && columnKey.IndexOf("_", StringComparison.Ordinal) != 3)
            columnKey = columnKey.Substring(3);

        if (columnKey.StartsWith("$"))
            return; //most likely it is a zip value, there should be no template possibility for this value

        // The editor receives both the global meta connector and the project-local one.
        var globalSrcCon = DataConnectorProvider.GetGlobalMetaConnector();
        var localSrcCon = DataConnectorProvider.GetLocalMetaConnector(m_WCProject);

        // The using block disposes the dialog once ShowDialog returns.
        using (var lightTemplateEditorView =
               new LightTemplateEditorView(progViewName ?? string.Empty, columnKey, globalSrcCon, localSrcCon))
        {
            lightTemplateEditorView.ShowDialog();
        }
    }

    private void grdEdit_DoubleClickCell(object sender, DoubleClickCellEventArgs e) 
    {
        // Only Ctrl alone counts: with Ctrl+Shift, ModifierKeys is not equal to Keys.Control.
        if(ModifierKeys == Keys.Control)
        {
            // The editor opens only when the current user holds the CanOpenTemplateEditor
            // permission. The last argument is passed as true.
            TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.ExecuteIfHasPermission(TORLATIXCommon.Application.CurrentUser, PermissionType.CanOpenTemplateEditor,
                                                          () =>
                                                          {
                                                              OpenLightTemplateEditor(e.Cell.Column.Key, ProgViewEditName);
                                                          }, true);
            
            // The cell is tagged after every Ctrl double-click, whether or not the permission
            // check let the editor open.
            e.Cell.Tag = "#CANCEL#"; //see UpdateData
        }
    }

    #endregion
}
