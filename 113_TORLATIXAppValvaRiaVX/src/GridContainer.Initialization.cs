using TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
using TORLATIX.Core;
using TORLATIX.Core.Enums;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Net;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// This is a common base-class for all data graphs. It provides a common object-type
    /// independent list and edit GUI.
    /// </summary>
    public partial class GridContainer : UserControl, IGridContainer
    {
        private string missingMandatoryFieldCaption = string.Empty;
        private string validationErrorMessage = string.Empty;
        private string validationFailedTitle = string.Empty;
        private string validationFailedAskForSave = string.Empty;
        private string validationFailedNoSave = string.Empty;

        private string m_ProgViewListName = "";
        private string m_ProgViewEditName = "";
        private System.Drawing.Color m_Color = System.Drawing.Color.LightGray;
        private string m_KeyField = "";
        private bool m_ManualEntryEnabled = true;
        private GridMode m_GridMode = GridMode.SwitchListEdit;

        /// <summary>
        /// Maximum number of action nodes to be listed in WO selection form
        /// </summary>
        private readonly int MAX_NO_NODES_TO_LIST = 15;

        public GridContainer()
        {
            Initialize();
        }

        public GridContainer(WCProject project)
        {
            Initialize();
            SetWCProject(project);
        }

        private void Initialize()
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                generalSettingsOpenPicturePreviewDialog = TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_OpenPicturePreviewDialog", true);

                InitializeEventHandlers();
                InitializeLanguage();
                InitializeFunctions();

                pnlEdit.Dock = DockStyle.Fill;
                pnlList.Dock = DockStyle.Fill;
                pnlEdit.Visible = false;
                pnlList.Visible = true;

                BlinkingHeadersEnabled = false;
            }

            GridEdit.InitializeRow += GridEdit_InitializeRow;
        }

        private void InitializeFunctions()
        {
            RegisterFunction(new Function(-1, contextMenuList_New.Text, contextMenuList_New.Text, NamedGeneralFunctions.DataObjectNew));
            RegisterFunction(new Function(-2, contextMenuList_Edit.Text, contextMenuList_Edit.Text, NamedGeneralFunctions.DataObjectEdit));
            RegisterFunction(new Function(-4, contextMenuList_Copy.Text, contextMenuList_Copy.Text, NamedGeneralFunctions.DataObjectCopy));
            RegisterFunction(new Function(-5, contextMenuList_Paste.Text, contextMenuList_Paste.Text, NamedGeneralFunctions.DataObjectPaste));
            RegisterFunction(new Function(-6, contextMenuList_Delete.Text, contextMenuList_Delete.Text, NamedGeneralFunctions.DataObjectDelete));
            RegisterFunction(new Function(-7, contextMenuEdit_Save.Text, contextMenuEdit_Save.Text, NamedGeneralFunctions.DataObjectSave));
            RegisterFunction(new Function(-8, contextMenuEdit_Cancel.Text, contextMenuEdit_Cancel.Text, NamedGeneralFunctions.DataObjectCancel));
            RegisterFunction(new Function(-10, contextMenuList_MultipleAction.Text, contextMenuList_MultipleAction.Text, NamedGeneralFunctions.DataObjectMultipleAction));
            RegisterFunction(new Function(-11, contextMenuList_Validate.Text, contextMenuList_Validate.Text, NamedGeneralFunctions.DataObjectValidate));
            RegisterFunction(new Function(-12, contextMenuList_TransferData.Text, contextMenuList_TransferData.Text, NamedGeneralFunctions.DataObjectTransferData));
            RegisterFunction(new Function(-13, contextMenuList_ExecuteQuery.Text, contextMenuList_ExecuteQuery.Text, NamedGeneralFunctions.DataObjectExecuteQuery));
        }

        private void InitializeEventHandlers()
        {
            grdList.DoubleClickRow += grdList_DoubleClickRow;
            grdList.MouseDown += grdList_MouseDown;
            grdList.KeyDown += grdList_KeyDown;
            grdList.DoubleClickCell += grdList_DoubleClickCell;
            grdEdit.DoubleClickCell += grdEdit_DoubleClickCell;
            grdEdit.KeyDown += grdEdit_KeyDown;
            grdEdit.MouseDown += grdEdit_MouseDown;
            grdEdit.BeforeSave += grdEdit_BeforeSave;
            grdEdit.AfterSave += grdEdit_AfterSave;
            grdEdit.UltraGrid.CellChange += UltraGridOnCellChange;
            grdList.BeforeRecordChange += GridList_BeforeRecordChange;
            grdList.AfterRecordChange += GridList_AfterRecordChange;
            grdList.RequestMediaFile += GridList_RequestMediaFile;
            grdList.RequestSetDistance += GridList_RequestSetDistance;
            grdList.RequestSetTime += GridList_RequestSetTime;
            grdList.InsertFile += GridList_InsertFile;
            grdList.GridRowPopulate += GridList_GridRowPopulate;
            grdList.NewLateralCreated += grdList_NewLateralCreated;
            grdList.NewLateralCreationAllowed += grdList_NewLateralCreationAllowed;
            grdList.ClickCell += grdList_ClickCell;
            grdList.WorkorderMethodDragDrop += grdList_WorkorderMethodDragDrop;
            grdList.LateralConnectionSelected += GrdList_LateralConnectionSelected;

            pnlList.VisibleChanged += PanelListEdit_VisibleChanged;
            pnlEdit.VisibleChanged += PanelListEdit_VisibleChanged;

            contextMenuList_New.Click += contextMenuList_New_Click;
            contextMenuList_Edit.Click += contextMenuList_Edit_Click;
            contextMenuList_Copy.Click += contextMenuList_Copy_Click;
            contextMenuList_Paste.Click += contextMenuList_Paste_Click;
            contextMenuList_Delete.Click += Delete_Click;
            contextMenuEdit_Save.Click += cmdEditSave_Click;
            contextMenuEdit_Cancel.Click += contextMenuEdit_Cancel_Click;
            contextMenuList_MultipleAction.Click += ToggleMultipleActionMode;
            contextMenuList_Validate.Click += cmdListValidate_Click;
            contextMenuList_ExecuteQuery.Click += cmdListExecuteQuery_Click;
            contextMenuList_SetDefault.Click += cmdListSetDefault_Click;
            contextMenuList_AddNewRevertInspection.Click += cmdAddNewRevertInspection_Click;

            cmdEditSave.Click += cmdEditSave_Click;
            cmdEditCancel.Click += cmdEditCancel_Click;
            cmdListNew.Click += cmdListNew_Click;
            cmdListEdit.Click += cmdListEdit_Click;
            cmdListCopy.Click += cmdListCopy_Click;
            cmdListPaste.Click += cmdListPaste_Click;
            cmdListDelete.Click += Delete_Click;
            cmdListSetDefault.Click += cmdListSetDefault_Click;
            cmdListMultipleAction.Click += ToggleMultipleActionMode;
            cmdListValidate.Click += cmdListValidate_Click;
            cmdListExecuteQuery.Click += cmdListExecuteQuery_Click;
            cmdAddNewRevertInspection.Click += cmdAddNewRevertInspection_Click;
        }

        private void UltraGridOnCellChange(object sender, CellEventArgs e)
        {
            if (TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_ManholeNamesInInspDir", true))
            {
                string columnKey = e.Cell.Column.Key.ToUpperInvariant();
                if (columnKey == "OBJ_FROMNODE_REF" || columnKey == "OBJ_TONODE_REF")
                {
                    // the inspection direction list depends on the manhole names of the section
                    GridContainer inspectionContainer = ParentForm is FormBase formBase
                        ? formBase.GridContainers.FirstOrDefault(pair => pair.Key == typeof(SECINSP)).Value
                        : null;
                    // No inspection grid is open on a FormBase parent, so there is no direction
                    // list to correct. Returning here also skips the INS_State check below.
                    if (inspectionContainer == null)
                        return;

                    // Column keys are compared in their mixed-case form here, while the check
                    // above used the upper-cased key. If the grid's key casing changes, fromNode
                    // or toNode becomes null and is passed on as is.
                    string fromNode = e.Cell.Row.Cells.Cast<UltraGridCell>()
                        .Where(item => item.Column.Key == "OBJ_FromNode_REF")
                        .Select(item => item.Text)
                        .FirstOrDefault();
                    string toNode = e.Cell.Row.Cells.Cast<UltraGridCell>()
                        .Where(item => item.Column.Key == "OBJ_ToNode_REF")
                        .Select(item => item.Text)
                        .FirstOrDefault();

                    inspectionContainer.grdEdit.CorrectInspectionDirectionValueList(fromNode, toNode);
                    // A change to a manhole column never reaches the INS_State check, so no cell
                    // goes through both paths.
                    return;
                }
            }

            if (e.Cell.Column.Key.Equals("INS_State"))
            {
                // This reads the cell value after the edit has started. Writing it back below
                // undoes a status change that is not allowed.
                object previousValue = e.Cell.Value;
                // InspectionStatusChange decides whether the new status is allowed. The message
                // shows that once observations exist, "Completed Inspection" is the only status it
                // accepts.
                if (!InspectionStatusChange())
                {
                    VXMessageBox.Show(Translation.Txt(CLASS_NAME, "LACPInspectionStatusNotAllowed", "If any observation exists, \"Completed Inspection\" is the only allowed status!"),
                                      Translation.Txt(CLASS_NAME, "LACPStatusNotAllowed", "Not Allowed"));
                    e.Cell.Value = previousValue;
                }
            }
        }

        #region Properties
        /// <summary>
        /// Gets / sets the EF object type currently used by the list and edit.
        /// </summary>
        public Type EFObjectType
        {
            get { return m_DataType; }
            // The setter ignores its value on purpose. The type is only ever taken from
            // m_DataType, so assigning this property has no effect.
            set { }
        }
        #endregion

        private void ActiveButtons()
        {
            // only enable buttons, if list is visible
            if (pnlList.Visible)
            {
                // if no active row available, deactivate buttons
                // which operate on a current row, otherwise activate them.
                if (grdList.HasActiveRow == false)
                {
                    // no row, deactivate all functions operating on a row
                    Function.Deactivate(m_FunctionEdit
                                        , m_FunctionCut
                                        , m_FunctionCopy
                                        , m_FunctionDelete
                                        , m_FunctionMultipleAction
                                        , m_FunctionValidate
                                        , m_FunctionTransferData);
                    // These buttons always need a current row, so with no active row they are
                    // turned off directly instead of through the Function registry.
                    ActivateControls(false, cmdAddInspection, cmdAddNewRevertInspection);

                    // activate new functions if allowed
                    if (m_WizardEnabled)
                        Function.Activate(m_FunctionNew, m_FunctionWizard);
                    else
                        Function.Activate(m_FunctionNew);

                    // Work orders still evaluate catalog queries when there is no row, because the
                    // query depends on the planning panel and not on the selection. m_DataType is
                    // null-checked here but not in the row branch.
                    if (m_DataType != null && m_DataType.Equals(typeof(JOBPOS)))
                        ActivateLogicQueries();
                }
                else
                {
                    if (m_WizardEnabled)
                        Function.Activate(m_FunctionNew,
                                          m_FunctionWizard,
                                          m_FunctionEdit,
                                          m_FunctionCut,
                                          m_FunctionCopy);
                    else
                        Function.Activate(m_FunctionNew,
                                          m_FunctionEdit,
                                          m_FunctionCut,
                                          m_FunctionCopy);

                    Function.Activate(m_FunctionDelete, m_FunctionMultipleAction, m_FunctionTransferData);

                    // In this branch m_DataType is dereferenced without a null check. An active
                    // row means a data type has already been set.
                    if (m_DataType.Equals(typeof(JOBPOS)))
                    {
                        // Delete is activated again here, which repeats the call above. Validate
                        // is turned on only for work-order positions.
                        Function.Activate(m_FunctionDelete, m_FunctionValidate);
                        ActivateLogicQueries();
                    }
                }

                // Check if the clipboard has something in it
                // to enable Paste button
                if (ClipboardLikeObject.Objects.Count > 0)
                    Function.Activate(m_FunctionPaste);
                else
                    Function.Deactivate(m_FunctionPaste);

                // Hide New and MultipleAction button if NOT in WorkOrders Window
                if (m_DataType == typeof(JOB) && this.ParentForm.GetType() != typeof(WorkOrdersForm))
                    Function.Hide(m_FunctionNew, m_FunctionMultipleAction);
                else if (m_DataType == typeof(JOBPX))
                    Function.Hide(m_FunctionNew);

                // Only enable Cut, Copy and Paste funtionality for given list
                if (m_DataType != typeof(SECTION)
                  && m_DataType != typeof(NODE)
                  && m_DataType != typeof(PARTICIPANT))
                {
                    // For all other types Cut, Copy and Paste are hidden, so their buttons are
                    // shuffled left to close the gap. Edit moves into Paste's slot, and New moves
                    // to Edit's or Copy's slot depending on wizard mode.
                    Function.Hide(m_FunctionCut, m_FunctionCopy, m_FunctionPaste);
                    cmdListEdit.Left = cmdListPaste.Left;
                    if (m_WizardMode)
                        cmdListNew.Left = cmdListEdit.Left;
                    else
                        cmdListNew.Left = cmdListCopy.Left;
                }

                // This if for that "An object reference is not set to an
                // instance of an object" don't happen when import sewer data
                // Also if user go to other grid first import will happen so it wont
                // have side effects if someone want to use it again
                if (m_DataType == typeof(SECTION) || m_DataType == typeof(NODE))
                {
                    SetNavigationButtonsVisibility();
                    // Transfer is only shown for a valid licence. Without one it is neither shown
                    // nor hidden here, so it keeps whatever visibility it had before.
                    if (WCProject.CurrentProject.IsLicenseValid == true)
                        Function.Show(m_FunctionTransferData);
                }
                else
                    Function.Hide(m_FunctionTransferData);
            }

            // only enable buttons, if edit is visible
            if (pnlEdit.Visible)
                // only save is possible, because undo is too complex
                Function.Activate(m_FunctionSave, m_FunctionCancel);
        }

        /// <summary>
        /// Checks whether the work order has logic query association and whether the user has license
        /// to use additional features, and enables/disables GUI components based on the findings.
        /// </summary>
        private void ActivateLogicQueries()
        {
            var sectionForm = WCProject.CurrentProject.SectionForm as SectionForm;

            // Any missing link in the chain (no SectionForm, no planning panel, no catalog header)
            // gives a null Pk. In that case the provider is never queried and hasQueryAsscociation
            // is false.
            var workOrderPlanningPanelPk = sectionForm?.CurrentWorkOrderPlanningPanel?.CatalogHeader?.Pk;
            bool hasQueryAsscociation = workOrderPlanningPanelPk.HasValue
                && new RehabLogicQueriesProvider().CheckExistenceOfCatalogPk(workOrderPlanningPanelPk.Value, WCProject.CurrentProject.ActiveTabSewerType);
            // The feature must come back as exactly licValid. Any other licence result counts as
            // no subscription.
            bool studyHasRelevantSubscription = ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeature(TORLATIX.Core.LicFeature.DLL_CANALYSIS).Value == LicResult.licValid;

            ActivateLogicQueries(hasQueryAsscociation, studyHasRelevantSubscription);
        }

        /// <summary>
        /// Method to activate GUI components based on the license subscriotion to use additional features and 
        /// whether the current project has any queries to be performed in the associated inspection.
        /// </summary>
        /// <param name="hasQuery"></param>
        /// <param name="hasSubscription"></param>
        public void ActivateLogicQueries(bool hasQuery, bool hasSubscription)
        {
            // Execute Query needs both a licence feature and a catalog query for the current sewer
            // type. Either one missing disables it.
            if (hasSubscription && hasQuery)
            {
                Function.Activate(m_FunctionExecuteQuery);
            }
            else
            {
                Function.Deactivate(m_FunctionExecuteQuery);
            }
        }

        /// <summary>
        /// Updates the GUI list and edit because for old inspections no editing should be possible.
        /// </summary>
        private void UpdateGUIForOldInspection()
        {
            // There is no data type before a grid is bound, so there is nothing to lock.
            if (m_DataType == null)
                return;

            bool editNotAllowed = false;
            bool newDeleteNotAllowed = false;

            // The view-only state is reset on every call. Switching from an old inspection to a
            // current one then unlocks the list again.
            grdList.ViewOnly = false;
            BaseObjects currentInspection = WCProject.CurrentProject.GetActiveInspectionObject();
            // Old imported section inspections lock their own fields. Their observations are also
            // locked against new, multiple-action and delete, because both must stay as imported.
            if (currentInspection is SecInspection secInspection && secInspection.Data.V_INS_Old)
            {
                // The inspection record itself may still be deleted from the edit view. Only
                // writing is blocked.
                if (m_DataType.Equals(typeof(SECINSP)))
                {
                    // only disable write operation but don't disable delete in Edit
                    editNotAllowed = true;
                }
                else if (m_DataType.Equals(typeof(SECOBS)))
                {
                    editNotAllowed = true;
                    newDeleteNotAllowed = true;
                }
            }
            else if (currentInspection is NodeInspection nodeInspection && nodeInspection.Data.V_INS_Old)
            {
                if (m_DataType.Equals(typeof(NODINSP)))
                {
                    editNotAllowed = true;
                }
                else if (m_DataType.Equals(typeof(NODOBS)))
                {
                    editNotAllowed = true;
                    newDeleteNotAllowed = true;
                }
            }

            if (editNotAllowed)
            {
                // AllowUpdate False blocks cell edits in the grid itself, even if the edit panel
                // is reached some other way than through the Edit function.
                grdEdit.UltraGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
                Function.Deactivate(m_FunctionEdit);
            }
            else
            {
                // Only the re-enable path checks DisplayLayout for null. The disable path above
                // assumes a layout already exists.
                if (grdEdit.UltraGrid.DisplayLayout != null)
                    grdEdit.UltraGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.True;
            }

            // for imported sections deactivate new and delete features for certain classes
            if (newDeleteNotAllowed)
            {
                // Only deactivations are done here. Re-activation is left to ActiveButtons, so
                // this method must run after it to take effect.
                Function.Deactivate(m_FunctionNew);
                Function.Deactivate(m_FunctionMultipleAction);
                Function.Deactivate(m_FunctionDelete);
                grdList.ViewOnly = true;
            }
        }

        /// <summary>
        /// Helper to indicate if any items exist in a certain section. This method is used to determine if
        /// the right click context would be active as it's not in
        /// the selection stack, for example, for renumbering.
        /// </summary>
        /// <param name="parentForm">SectionForm form.</param>
        /// <returns>Success of operation.</returns>
        private bool AreAnyDataInSection(Form parentForm)
        {
            GridContainer gridContainer = GetInstance(m_WCProject, typeof(SECTION), parentForm);
            if (gridContainer != null)
            {
                return gridContainer.GridList.ActiveRow != null;
            }
            return false;
        }

        /// <summary>
        /// Helper to indicate if any items exist in a certain node. This method is used to determine if
        /// the right click context would be active as it's not in
        /// the selection stack, for example, for renumbering.
        /// </summary>
        /// <param name="parentForm">NodeForm form.</param>
        /// <returns>Success of operation.</returns>
        private bool AreAnyDataInNode(Form parentForm)
        {
            // NodeForm keeps nodes in its own model rather than in a grid, so it is checked by
            // count before the grid lookup.
            if (parentForm is NodeForm newViewNodeForm)
            {
                return newViewNodeForm.Model.Nodes.Count > 0;
            }

            GridContainer gridContainer = GetInstance(m_WCProject, typeof(NODE), parentForm);
            if (gridContainer != null)
            {
                return gridContainer.GridList.ActiveRow != null;
            }
            return false;
        }

        /// <summary>
        /// Helper method to activate or deactivate a set of controls.
        /// </summary>
        /// <param name="state">Activation state.</param>
        /// <param name="controls">List of controls.</param>
        private void ActivateControls(bool state, params Control[] controls)
        {
            foreach (Control control in controls)
                control.Enabled = state;
        }
    }
}
