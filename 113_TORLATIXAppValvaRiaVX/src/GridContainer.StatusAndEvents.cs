/*
 * Keeps the mandatory flags of the section and inspection edit grids in step with the inspection
 * state, handles list-grid events for dropping work-order methods onto observations and for
 * creating or selecting lateral connections, and detaches the control's event handlers.
 * InspectionStatusChange reads the "INS_State" cell of the inspection grid and picks a rule set
 * from the template's MANDATORY or OPTIONAL_MANDATORY view. SetMandatory then applies that rule
 * set to both grids' columns together. The mandatory logic runs only for templates whose name
 * starts with "LACP-7"; for any other template it returns true and changes nothing.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Linq;

using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Transfer.UI;
using TORLATIX.ValvaRia.Business;
using TORLATIX.MiraRio;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;
using Infragistics.Win.Misc;

using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.UI.SelectionControls;
using TORLATIX.Core.CustomEventArgs;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.TallaDor.UI;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// Summary description for GridContainer.
    /// </summary>
	public partial class GridContainer : System.Windows.Forms.UserControl, IGridContainer
	{
        #region Lateral connection checking
        /// <summary>
        /// Returns false in one case only: the state is not "CI" and the lateral inspection still
        /// has undeleted observations. Every other path returns true, including the early exits
        /// when the form has no grid containers or the SECTION or SECINSP container is missing.
        /// </summary>
        private bool InspectionStatusChange()
        {
            var activeForm = ParentForm as FormBase;
            var gridContainers = activeForm?.GridContainers;
            if (!m_Template.Name.StartsWith("LACP-7") || gridContainers == null)
                return true;
            var sectionGridContainer = gridContainers.ContainsKey(typeof(SECTION)) ? gridContainers[typeof(SECTION)] : null;
            var inspectionGridContainer = gridContainers.ContainsKey(typeof(SECINSP)) ? gridContainers[typeof(SECINSP)] : null;
            var listColumns = sectionGridContainer?.grdEdit.AllColumns;
            var listColumns2 = inspectionGridContainer?.grdEdit.AllColumns;
            if (listColumns == null || listColumns2 == null)
                return true;
            // Section columns come first and inspection columns second, so a lookup by key finds
            // the section column first.
            var allColumns = new List<GridColumn>();
            allColumns.AddRange(sectionGridContainer.grdEdit.AllColumns);
            allColumns.AddRange(inspectionGridContainer.grdEdit.AllColumns);
            // Only the first row of the inspection edit grid is searched, for the cell keyed
            // "INS_State".
            var inspectionStatusCodeCell = inspectionGridContainer.GridEdit.Rows[0].Cells.Cast<object>().FirstOrDefault((object x) =>
                x is UltraGridCell c && c.Column.Key == "INS_State") as UltraGridCell;
            string inspectionStatusCode = null;
            // While the cell is being edited, the editor's value is read, so a state the user has
            // typed but not yet committed already counts.
            if (inspectionStatusCodeCell != null && inspectionStatusCodeCell.IsInEditMode)
            {
                inspectionStatusCode = inspectionStatusCodeCell.EditorResolved?.Value?.ToString();
            }
            else if (inspectionStatusCodeCell != null)
            {
                inspectionStatusCode = inspectionStatusCodeCell.Value?.ToString();
            }
            // Any value other than "CI" takes this branch, including null when no "INS_State" cell
            // was found. For example, a state of "CI" goes to the OPTIONAL_MANDATORY branch, while
            // "AB" or an empty cell comes here.
            if (inspectionStatusCode?.Equals("CI") != true)
            {
                var insp = WCProject.CurrentProject.ProjectModel.GetLateralInspection();
                if (insp != null)
                {
                    // Observations count only while OBS_Deleted is null. If at least one remains,
                    // the method returns false before any mandatory flag is changed.
                    if (m_WCProject.UserDatabase.Entity.SECOBS.Count(obs =>
                            obs.OBS_Inspection_FK == insp.INS_PK && obs.OBS_Deleted == default(DateTime?)) > 0)
                        return false;
                }
                // Bound-column names that stay mandatory when the state is not "CI". Each is
                // matched exactly against COL_Bound_Column.
                var mandatoryFields = new List<string>()
                    { "OBJ_Key", "OBJ_City", "OBJ_Street", "INS_Key", "INS_State", "INS_Operator_REF", "INS_Operator_REF.OP_CertificateNo", "INS_StartDate", "INS_InspectionDir" };
                // The section columns of the template's MANDATORY view, each as its user column so
                // that COL_Bound_Column can be matched.
                var newMandatoryColumns = m_Template.Views.FirstOrDefault(x => x.Name == "MANDATORY")?.Columns.Where(x => x.BoundProperty?.ObjectName == "SECTION").Select(x => getUserColumn(x));
                var requiredColumns = newMandatoryColumns.Where(x => mandatoryFields.Any(a => a == x.COL_Bound_Column));
                // Order matters: first every section column of the MANDATORY view is made
                // optional, then only the listed ones are made mandatory again. For example,
                // OBJ_City goes false and then true, while a MANDATORY-view column outside the
                // list stays false. Swapping these two calls would leave every column optional.
                SetMandatory(newMandatoryColumns, allColumns, false);
                SetMandatory(requiredColumns, allColumns, true);
            }
            else
            {
                // When the state is "CI", no explicit value is passed, so each column of this view
                // goes back to its template's own COL_Mandatory setting. If the view does not
                // exist, nothing changes.
                var optionalMandatoryColumns = m_Template.Views.FirstOrDefault(x => x.Name == "OPTIONAL_MANDATORY")?.Columns.Select(x => getUserColumn(x));
                if (optionalMandatoryColumns != null)
                    SetMandatory(optionalMandatoryColumns, allColumns);
            }
            return true;
        }

        /// <summary>
        /// For each user column, finds the grid column whose key equals COL_Bound_Column. If there
        /// is no match, that column is skipped. When mandatory is null, the template column's
        /// COL_Mandatory is used. The flag is set before col.SetMandatory() is called so that
        /// SetMandatory sees the new value.
        /// </summary>
        private void SetMandatory(IEnumerable<USRCOL> cols, List<GridColumn> allGridColumns, bool? mandatory = null)
        {
            cols.ForEach(x =>
            {
                var col = allGridColumns.Find(c => c.GridCol.Key.Equals(x.COL_Bound_Column));
                if (col == null) return;
                col.Mandatory = mandatory ?? col.TemplateCol.COL_Mandatory;
                col.SetMandatory();
            });
        }
        #endregion


        #region Event Handlers
        /// <summary>
        /// Does nothing while _onEditAllowOnlyMediaPlayback is set, and ignores records that are
        /// not SECOBS.
        /// </summary>
        private void grdList_WorkorderMethodDragDrop(EntityObject record, DataRow singleMethod)
        {
            if (_onEditAllowOnlyMediaPlayback) return;
            if (record is SECOBS obs)
            {
                JOBPOS position = null;
                // The planning panel creates the position from the dropped method's SM_PK. It uses
                // the observation's distance, or -1 when the observation has no distance.
                position = FormBase.ActiveForm.CurrentWorkOrderPlanningPanel.New(singleMethod.Field<Guid>("SM_PK"), obs.OBS_Distance ?? -1, -1, WOMMethods.WOMMethodType.SectionPosition);
                position.POS_DefectCode = obs.OBS_OpCode;
                position.POS_Defect_REF = obs.OBS_PK;
                // The defect code and reference are copied onto the position before saving, so the
                // saved position is already linked to the observation. An open job overview dialog
                // then receives it.
                WCProject.CurrentProject.UserDatabase.Entity.SaveChanges(false);
                WorkOrderJobOverviewDialog.Current?.NewJobPos(position);
            }
        }

        /// <summary>
        /// Reads the current distance from the video interface. The distance dialog opens only when
        /// the read succeeded and the distance is not zero.
        /// </summary>
        private void GrdList_LateralConnectionSelected(object sender, EventArgs e)
        {
            var distance = Super.ValvaRiaCOMM.GetValue(global::ValvaRia.VideoInterfaces.Values.xDistance, out var success);
            if (success && distance != 0)
                Super.ValvaRiaCOMM.SetDistanceDlg(Super.TheMainForm, global::ValvaRia.VideoInterfaces.Values.xDistance);
        }
        #endregion

        #region IDisposable Members
        // Remove any references to the event handlers to ensure memory is freed
		private void RemoveEventHandlers()
		{			
			// edit panel
			this.GridEdit.InitializeRow -= new InitializeRowEventHandler(this.GridEdit_InitializeRow);
			// list panel
			this.grdList.DoubleClickRow -= new DoubleClickRowEventHandler(this.grdList_DoubleClickRow);
			// Every removal here has a matching subscription with the same handler. Removing a
			// delegate that was never attached has no effect on a C# event. Several sources share
			// one handler: both panels use PanelListEdit_VisibleChanged, both delete commands use
			// Delete_Click, and both save commands use cmdEditSave_Click.
			this.grdList.MouseDown -= new MouseEventHandler(this.grdList_MouseDown);
			this.grdList.KeyDown -= new KeyEventHandler(this.grdList_KeyDown);
            this.grdList.DoubleClickCell -= new DoubleClickCellEventHandler(this.grdList_DoubleClickCell);
            this.grdEdit.DoubleClickCell -= new DoubleClickCellEventHandler(this.grdEdit_DoubleClickCell);

            this.grdEdit.KeyDown -= new KeyEventHandler(this.grdEdit_KeyDown);
            this.grdEdit.MouseDown -= new MouseEventHandler(this.grdEdit_MouseDown);
            this.grdEdit.BeforeSave -= grdEdit_BeforeSave;
            this.grdEdit.AfterSave -= grdEdit_AfterSave;
            this.grdEdit.UltraGrid.CellChange -= UltraGridOnCellChange;
            this.grdList.BeforeRecordChange -= GridList_BeforeRecordChange;
			this.grdList.AfterRecordChange -= GridList_AfterRecordChange;
			this.grdList.RequestMediaFile -= GridList_RequestMediaFile;
            this.grdList.RequestSetDistance -= GridList_RequestSetDistance;
            this.grdList.RequestSetTime -= GridList_RequestSetTime;
            this.grdList.InsertFile -= this.GridList_InsertFile;
			this.grdList.GridRowPopulate -= new GridList.GridRowPopulateHandler(GridList_GridRowPopulate);
			this.grdList.NewLateralCreated -= grdList_NewLateralCreated;
			this.grdList.NewLateralCreationAllowed -= grdList_NewLateralCreationAllowed;
            this.grdList.WorkorderMethodDragDrop -= grdList_WorkorderMethodDragDrop;

            this.pnlList.VisibleChanged -= new EventHandler(this.PanelListEdit_VisibleChanged);
			this.grdList.ClickCell -= new ClickCellEventHandler(grdList_ClickCell);
			// edit panel
			this.pnlEdit.VisibleChanged -= new EventHandler(this.PanelListEdit_VisibleChanged);
			// context menu (List)
			this.contextMenuList_New.Click -= new EventHandler(this.contextMenuList_New_Click);
			this.contextMenuList_Edit.Click -= new EventHandler(this.contextMenuList_Edit_Click);
			this.contextMenuList_Copy.Click -= new EventHandler(this.contextMenuList_Copy_Click);
			this.contextMenuList_Paste.Click -= new EventHandler(this.contextMenuList_Paste_Click);
			this.contextMenuList_Delete.Click -= new EventHandler(this.Delete_Click);
			// context menu (Edit)
			this.contextMenuEdit_Save.Click -= new EventHandler(this.cmdEditSave_Click);
			this.contextMenuEdit_Cancel.Click -= new EventHandler(this.contextMenuEdit_Cancel_Click);
			// context menu (List, class specific)
			this.contextMenuList_MultipleAction.Click -= new EventHandler(this.ToggleMultipleActionMode);
			this.contextMenuList_Validate.Click -= cmdListValidate_Click;
			this.contextMenuList_ExecuteQuery.Click -= cmdListExecuteQuery_Click;
            this.contextMenuList_SetDefault.Click -= cmdListSetDefault_Click;
            this.contextMenuList_AddNewRevertInspection.Click -= cmdAddNewRevertInspection_Click;
            this.contextMenuList_TransferData.Click -= cmdTransferData_Click;

            // Buttons in Edit Panel
            this.cmdEditSave.Click -= new EventHandler(this.cmdEditSave_Click);
			this.cmdEditCancel.Click -= new EventHandler(this.cmdEditCancel_Click);

			// Buttons in List Panel
			// default
			this.cmdListNew.Click -= new EventHandler(this.cmdListNew_Click);
			this.cmdListEdit.Click -= new EventHandler(this.cmdListEdit_Click);
			this.cmdListCopy.Click -= new EventHandler(this.cmdListCopy_Click);
			this.cmdListPaste.Click -= new EventHandler(this.cmdListPaste_Click);
			this.cmdListDelete.Click -= new EventHandler(this.Delete_Click);
            this.cmdListSetDefault.Click -= new EventHandler(cmdListSetDefault_Click);

            // class 
            this.cmdListMultipleAction.Click -= new EventHandler(this.ToggleMultipleActionMode);			
			this.cmdListValidate.Click -= cmdListValidate_Click;
			this.cmdListExecuteQuery.Click -= cmdListExecuteQuery_Click;
            this.cmdAddNewRevertInspection.Click -= cmdAddNewRevertInspection_Click;
            this.cmdTransferData.Click -= cmdTransferData_Click;
        }
        #endregion

        #region Local Methods

        /// <summary>
        /// Never cancels the record change. The new record is created as a lateral under the
        /// section that owns the current observation's inspection, so CurrentObject must be a
        /// SECOBS with an inspection and section. After that, the new SECTION is selected in the
        /// project.
        /// </summary>
        private void grdList_NewLateralCreated(object record, out bool cancelBeforeRecordChange)
        {
            cancelBeforeRecordChange = false;
            VideoRecording.ProceedCreateNewLateral((CurrentObject as SECOBS).SECINSP.SECTION, record as SECTION);
            m_WCProject.CallSelectObjectForAny((SECTION)record);
        }

        private void grdList_NewLateralCreationAllowed(object record, out bool allowed)
        {
            // Lateral creation is blocked while a 3D measurement is in progress. The user is told
            // why, and no record is created.
            allowed = !Super.TheMainForm.Measurement3DInProgress;
            if (!allowed)
            {
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "NewLateralCreationAllowed_During3DGS", "Operation not allowed during a 3DGS measurement."),
                    Translation.Txt(CLASS_NAME, "NewLateralCreationAllowed_NotAllowed", "Not Allowed"));
            }
        }

        // Enable or disable Toolbars and Menus based on the state of the Edit panel
        private void PanelListEdit_VisibleChanged(object sender, EventArgs e)
		{
			UpdateFunctionState();
		
		}
        #endregion
    }
}
