/*
 * Hosts a list grid and an edit grid for one entity type of a project, and ties the shared command
 * Functions (new, edit, copy, paste, delete, save, cancel and others) to this panel's buttons and
 * context menu items. A static registry keyed by project, entity type and owning form lets callers
 * find an already open panel through GetInstance. RegisterFunction routes each Function by its
 * general id to its button and menu item and stores it in a field. UpdateFunctionState then
 * enables or disables those Functions from the project license, the module license of the hosting
 * form and the current list or edit view name. Validation collects missing mandatory fields from
 * the edit grid and asks the user whether invalid data may be saved, and Dispose detaches the
 * controls from their Functions, unhooks handlers and leaves the registry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Xml;
using TORLATIX.ValvaRia.DataExchange;
using TORLATIX.ValvaRia.DataExchange.UI.DataExchange;
using TORLATIX.ValvaRia.DataExchange.UI.TransferTORLATIX_XML;
using TORLATIX.ValvaRia.DataExchange.UI.TransferExcel;
using TORLATIX.ValvaRia.Inclination.UI;
using TORLATIX.ValvaRia.Reporting.UI;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Transfer.UI;
using TORLATIX.ValvaRia.Unfolding;

using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;

using ValvaRia.SharedResources;

using EntityObject = System.Data.Entity.Core.Objects.DataClasses.EntityObject;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class GridContainer : UserControl, TORLATIX.Core.UI.IGridContainer
    {
        #region Constants
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.GridContainer";
        #endregion Constants

        #region Fields

        private static bool m_xxxHasCoverInsert = false;

        private bool m_isTemplateVer2;
        
        /// <summary>
        /// Silences the IDE1006 naming-style rule for the lower-camel field that follows.
        /// </summary>
        [SuppressMessage("Style", "IDE1006:Benennungsstile", Justification = "<Ausstehend>")]
        private bool generalSettingsOpenPicturePreviewDialog = false;

        /// <summary>
        /// Set on the first Dispose call so that any later call returns at once and handlers,
        /// timers and child controls are not released a second time.
        /// </summary>
        private bool IsDisposed_GridContainer = false;
        #region Functions

        //The functions are set at the MainFrm "FoundOwner", depending on the stage of creation.
        //The mechanism responsible for that is the GridContainer.SwitchToView (list event)
        // All the functions are disabled in GridContainer ctor.
        // Fillfunctions is called in their ctor and their present state passed down to controls.
        // Their state out of Workflow tasks and out of license check is handled locally in GridContainer in UpdateFunctionState.
        private Function m_FunctionNew;
        /// <summary>
        /// ModifyControlsOfFunction has no case for the Wizard or Cut ids, so RegisterFunction
        /// never fills this field or m_FunctionCut; UpdateFunctionState still passes both to
        /// Function.Activate and Deactivate as they are.
        /// </summary>
        private Function m_FunctionWizard;
        private Function m_FunctionEdit;
        private Function m_FunctionDelete;
        private Function m_FunctionSave;
        private Function m_FunctionCancel;
        private Function m_FunctionCut;
        private Function m_FunctionCopy;
        private Function m_FunctionPaste;
        private Function m_FunctionMultipleAction;
        private Function m_FunctionValidate;
        private Function m_FunctionExecuteQuery;
        private Function m_FunctionTransferData;
        /// <summary>
        /// While true, UpdateFunctionState returns before doing anything, so every Function, button
        /// and menu item keeps whatever state it had.
        /// </summary>
        public bool SuppressUpdateFunctionState = false;
        #endregion Functions

        /// <summary>
        /// Cleared at the start of each UpdateFunctionState run. It becomes true only when the
        /// license check fails in list mode and the edit view is grid_so or grid_no; in that case
        /// Edit is left out of the deactivation list, so records can still be opened.
        /// </summary>
        private bool _onEditAllowOnlyMediaPlayback = false;
        private bool m_InstanceSet = false;
        private ObjectQuery<EntityObject> m_CurrentRecords;
        public object m_TheNewRecord; // Attention: This names will be bound to, don't change!
        public bool EditAsNew;
        private WCTemplate m_Template;

        private WCProject m_WCProject;

        private EntityObject[] m_DataSource;
        private Type m_DataType;
        private bool m_WizardEnabled;
        private bool m_WizardMode;
        private bool m_ListOnly;
        private bool m_EditOnly;
        private Timer m_TimerNoRecords;
        public bool IsLoadingData;
        public Type RelatedRecordType;
        private bool m_DontFireRecordChange;
        private bool m_Lateral;
        private GridContainer m_NextGridContainer;
        private ToolTip m_ToolTip;
        private bool m_IgnoreValidationFailures;
        private TORLATIX.Core.ProgressNotification m_Progress;
        private Timer m_TimerBlinkHeaders;
        private List<GridColumn> m_BlinkColumnHeaders;
        private int m_BlinkValueCurrent;
        private int m_BlinkValueStart;
        private int m_BlinkValueEnd;
        private int m_BlinkValueStep;
        private int m_BlinkCounterCurrent;
        private int m_BlinkCounterTarget;

        #region Controls
        private IContainer components;
        private ContextMenuStrip contextMenuList;
        private ToolStripMenuItem contextMenuList_New;
        private ToolStripMenuItem contextMenuList_Edit;
        private ToolStripMenuItem contextMenuList_Delete;
        private ContextMenuStrip contextMenuEdit;
        private ToolStripMenuItem contextMenuEdit_Save;
        private ToolStripMenuItem contextMenuEdit_Cancel;
        private ToolStripMenuItem contextMenuList_Copy;
        private ToolStripMenuItem contextMenuList_Paste;
        private ToolStripMenuItem contextMenuList_MultipleAction;
        private ColorDialog colorDialog1;
        private Panel panel1;
        private UltraButton cmdLiveVideoPA;
        private UltraButton ultraButton2;
        private ToolStripMenuItem contextMenuList_DeleteContext;
        private ToolStripSeparator contextMenuList_AddDeleteContext_Separator;
        private Panel pnlEdit;
        private SplitContainer splitPanelEdit;
        private Panel panelNoRecords;
        private Label lblNoRecords;
        private TORLATIX.ValvaRia.GridEdit grdEdit;
        private SplitContainer splitPanelEditBottom;
        private Panel pnlEditFunctions;
        private UltraButton cmdEditCancel;
        private UltraButton cmdEditSave;
        private Panel pnlList;
        private SplitContainer splitPanelList;
        private GridList grdList;
        private SplitContainer splitPanelListBottom;
        private FlowLayoutPanel pnlListFunctions;
        private UltraButton cmdListDelete;
        private UltraButton cmdListPaste;
        private UltraButton cmdListCopy;
        private UltraButton cmdListEdit;
        private UltraButton cmdListNew;
        private UltraButton cmdListMultipleAction;
        private UltraCombo cboInspection;
        private ToolStripSeparator contextMenuList_Meta_Separator;
        private UltraButton cmdListSetDefault;
        private ToolStripMenuItem contextMenuList_SetDefault;
        private UltraButton cmdMoveLast;
        private UltraButton cmdMoveFirst;
        private UltraButton cmdMovePrevious;
        private UltraButton cmdGoToMainSection;
        private UltraButton cmdMoveNext;
        private UltraButton cmdAddNewRevertInspection;
        private ToolStripMenuItem contextMenuList_AddNewRevertInspection;
        private UltraButton cmdAddInspection;
        private UltraButton cmdGoToMain;
        private ToolStripMenuItem contextMenuList_CopyFileName;
        private ToolStripMenuItem contextMenuList_CopyFilePath;
        private ToolStripMenuItem contextMenuList_OpenContainingFolder;
        private UltraButton cmdListMoveLast;
        private UltraButton cmdListMoveNext;
        private UltraButton cmdListMovePrevious;
        private UltraButton cmdListMoveFirst;
        private ToolStripMenuItem contextMenuList_Validate;
        private ToolStripMenuItem contextMenuList_ExecuteQuery;
        private UltraButton cmdListValidate;
        private UltraButton cmdListExecuteQuery;
        private ToolStripMenuItem contextMenuList_AddContext;
        private ToolStripMenuItem contextMenuList_TransferData;
        private UltraButton cmdTransferData;
        #endregion Controls
        #endregion Fields

        #region Methods
        #region public methods

        /// <summary>
        /// Builds one message from the missing-field part and the validation-error part and shows
        /// it. It returns true only when the model allows saving invalid data and the user presses
        /// OK in the OK/Cancel box.
        /// </summary>
        public bool CanSaveInvalidData(ValidateGridContainerModel validationResults)
        {
            const bool SKIP_YES_NO_CANCEL = false;
            
            System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder();
            // Example: two missing fields plus one rule error give the caption, the missing-field
            // list, an empty line, the error header and the error text, in that order.
            if (validationResults.HasMissingFields)
            {
                messageBuilder.AppendLine(missingMandatoryFieldCaption);
                messageBuilder.AppendLine(validationResults.GetMissingMandatoryFields());
                if (validationResults.HasValidationErrors)
                {
                    // The empty line is added only when both sections follow each other, so a
                    // message with a single section has no trailing gap.
                    messageBuilder.AppendLine("");
                }
            }

            if (validationResults.HasValidationErrors)
            {
                messageBuilder.AppendLine(validationErrorMessage);
                messageBuilder.AppendLine(validationResults.GetValidationErrors());
            }
            
            // Starts as Cancel, so the branch that only informs the user always makes the method
            // return false, whichever button closes the box.
            DialogResult result = DialogResult.Cancel;
            if (validationResults.CanUserSaveInvalidData)
            {
                result = TORLATIX.Core.UI.LongTextMessageBox.Show(messageBuilder.ToString(), 
                    validationFailedTitle, 
                    validationFailedAskForSave,
                    MessageBoxButtons.OKCancel, 
                    null, 
                    SKIP_YES_NO_CANCEL); //SaveChanges?, Your input has missing fields.
            }
            else
            {
                // Saving is not allowed here, so the box has only an OK button and its result is
                // ignored.
                TORLATIX.Core.UI.LongTextMessageBox.Show(messageBuilder.ToString(), 
                    validationFailedTitle,
                    validationFailedNoSave,  
                    MessageBoxButtons.OK,null, 
                    SKIP_YES_NO_CANCEL); 
            }

            return result == DialogResult.OK;
        }
       
        /// <summary>
        /// Callers may pass event args they already built. Without them, the current state of the
        /// edit grid is read. Returns true when every mandatory field is filled; otherwise the
        /// missing fields are handed to the model and false is returned.
        /// </summary>
        public bool ValidateEditRecord(ValidateGridContainerModel validationResult, GridEdit.EditRecordEventArgs validationData = null)
        {
            if (validationData == null)
            {
                // Builds the args from the edit grid as it is now, so the check reflects values
                // entered but not yet saved.
                validationData = grdEdit.CreateEditRecordEventArgs();
            }
            return ValidateAllMandatoryFields(validationData, validationResult);
        }
        
        /// <summary>
        /// Reads only AllMandatoryFieldsFilled from the args. The list of missing fields is always
        /// fetched from grdEdit itself, not from the args.
        /// </summary>
        private bool ValidateAllMandatoryFields(TORLATIX.ValvaRia.GridEdit.EditRecordEventArgs validationData, ValidateGridContainerModel validationResult)
        {
            if (validationData.AllMandatoryFieldsFilled)
            {
                return true;
            }
            // The model is touched only on failure, so a successful check leaves validationResult
            // unchanged.
            validationResult.AddMissingMandatoryFields(grdEdit.GetMissingMandatoryFields());
            return false;
        }
        
        #endregion

        /// <summary>
        /// Runs its cleanup once. When called from the finalizer path (disposing false), only the
        /// flag is set and the base class is called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (IsDisposed_GridContainer)
            {
                return;
            }
            // The flag is set before any cleanup, so a Dispose triggered again from inside one of
            // the child disposals returns at once.
            IsDisposed_GridContainer = true;
            if (disposing)
            {
                // Removes every registry entry pointing at this panel, so GetInstance can no
                // longer hand out a disposed control.
                m_Instances.RemoveAll(inst => inst.GridContainerInstance.Equals(this));

                // Each call detaches the Function's button and menu item and sets the field to
                // null, so after Dispose the FunctionX properties return null.
                RemoveControlsFromFunction(ref m_FunctionNew);
                RemoveControlsFromFunction(ref m_FunctionWizard);
                RemoveControlsFromFunction(ref m_FunctionEdit);
                RemoveControlsFromFunction(ref m_FunctionDelete);
                RemoveControlsFromFunction(ref m_FunctionSave);
                RemoveControlsFromFunction(ref m_FunctionCancel);
                RemoveControlsFromFunction(ref m_FunctionCut);
                RemoveControlsFromFunction(ref m_FunctionCopy);
                RemoveControlsFromFunction(ref m_FunctionPaste);
                RemoveControlsFromFunction(ref m_FunctionMultipleAction);
                RemoveControlsFromFunction(ref m_FunctionValidate);
                RemoveControlsFromFunction(ref m_FunctionExecuteQuery);
                RemoveControlsFromFunction(ref m_FunctionTransferData);

                // The handlers that follow are detached one by one because they are wired to this
                // control, its split panels and its grids.
                this.RemoveEventHandlers();
                
                this.DragDrop -= GridContainer_DragDrop;
                this.DragEnter -= GridContainer_DragEnter;
                this.DragOver -= GridContainer_DragOver;

                this.contextMenuList_CopyFileName.Click -= this.contextMenuList_CopyFileName_Click;
                this.contextMenuList_CopyFilePath.Click -= this.contextMenuList_CopyFilePath_Click;
                this.contextMenuList_AddContext.Click -= this.contextMenuList_AddContext_Click;
                this.contextMenuList_DeleteContext.Click -= this.contextMenuList_DeleteContext_Click;
                this.contextMenuList_OpenContainingFolder.Click -= this.contextMenuList_OpenContainingFolder_Click;

                // The edit-view and list-view navigation buttons share the same move handlers, so
                // both sets are unhooked; the list set follows below.
                this.cmdMoveFirst.Click -= cmdMoveFirst_Click;
                this.cmdMovePrevious.Click -= cmdMovePrevious_Click;
                this.cmdGoToMainSection.Click -= cmdGoToMainSection_Click;
                this.cmdMoveNext.Click -= cmdMoveNext_Click;
                this.cmdMoveLast.Click -= cmdMoveLast_Click;

                // The same three split-panel drag handlers are attached to both halves and to the
                // split container itself, so all nine subscriptions are removed.
                this.splitPanelList.Panel1.DragDrop -= this.SplitPanel1_DragDrop;
                this.splitPanelList.Panel1.DragEnter -= this.SplitPanel1_DragEnter;
                this.splitPanelList.Panel1.DragOver -= this.SplitPanel1_DragOver;
                this.splitPanelList.Panel2.DragDrop -= this.SplitPanel1_DragDrop;
                this.splitPanelList.Panel2.DragEnter -= this.SplitPanel1_DragEnter;
                this.splitPanelList.Panel2.DragOver -= this.SplitPanel1_DragOver;
                this.splitPanelList.DragDrop -= this.SplitPanel1_DragDrop;
                this.splitPanelList.DragEnter -= this.SplitPanel1_DragEnter;
                this.splitPanelList.DragOver -= this.SplitPanel1_DragOver;
                this.grdList.DragDrop -= this.grdList_DragDrop;
                this.grdList.DragEnter -= this.grdList_DragEnter;
                this.grdList.DragOver -= this.grdList_DragOver;
                this.pnlList.DragDrop -= this.pnlList_DragDrop;
                this.pnlList.DragEnter -= this.pnlList_DragEnter;
                this.pnlList.DragOver -= this.pnlList_DragOver;
                this.cmdAddInspection.Click -= cmdAddInspection_Click;

                this.cmdListMoveLast.Click -= cmdMoveLast_Click;
                this.cmdListMoveNext.Click -= cmdMoveNext_Click;
                this.cmdGoToMain.Click -= cmdGoToMain_Click;
                this.cmdListMovePrevious.Click -= cmdMovePrevious_Click;
                this.cmdListMoveFirst.Click -= cmdMoveFirst_Click;
                
                // Both timers are stopped before disposal so that no tick can reach a control that
                // is already half torn down.
                this.TimerNoRecords_Stop_Dispose();
                this.TimerBlinkHeaders_Stop_Dispose();

                // The grids are checked for null with ?. while cboInspection is disposed directly.
                grdList?.Dispose();
                grdEdit?.Dispose();
                this.cboInspection.Dispose();

                if(m_ToolTip != null)
                {
                    m_ToolTip.RemoveAll();
                    m_ToolTip.Dispose();
                }
                // Drops the project reference so the disposed panel does not keep the project
                // reachable.
                m_WCProject = null;
                components?.Dispose();
            }
            // Reached on the first call in both modes, so the base control releases its window
            // handle even when disposing is false.
            base.Dispose(disposing);
        }

        public bool ReloadDataOnVisibleChanged { get; set; }

        /// <summary>
        /// Appends without checking for duplicates. If the same project, type and form are
        /// registered twice, GetInstance returns the earlier entry because it takes the first
        /// match.
        /// </summary>
        public static void RegisterInstance(GridContainer gridContainer, Type efObjectType, WCProject wcProject, bool lateral)
        {
            m_Instances.Add(new Instance(gridContainer, efObjectType, wcProject, lateral));
        }

        public static GridContainer GetInstance(WCProject wcProject, Type efObjectType, Form ownerForm)
        {
            GridContainer gridContainerInstance = null;
            // A panel counts as the same one only if project, entity type and owning form all
            // match; a floating panel also matches the form that hosts its dock manager. The same
            // record type opened in another form gets its own panel. Returns null when nothing
            // matches.
            var instance = m_Instances.Where(item => item.WCProject.Equals(wcProject)
                                    && item.EFObjectType.Equals(efObjectType)
                                    && (object.Equals(item.GridContainerInstance.ParentForm, ownerForm)
                                        || object.Equals(item.GridContainerInstance.GetParentForm(), ownerForm)))
                                    .FirstOrDefault();
            if (instance != null)
            {
                gridContainerInstance = instance.GridContainerInstance;
            }
            return gridContainerInstance;
        }

        /// <summary>
        /// Events raised toward the hosting form for grid clicks, cache loading, record changes and
        /// deletions, view switches, function calls and refresh requests.
        /// </summary>
        public event DoubleClickCellEventHandler DoubleClickCell;
        public event ClickCellDataHandler ClickCell;

        public event CacheDataLoad RequestCacheDataLoad;

        public event RecordChangeHandler NewRecord;
        public event RecordChangeHandlerType BeforeRecordChange;
        public event RecordChangeHandler AfterRecordChange;
        public event RecordDeleteHandler BeforeRecordDelete;

        public event RecordChangeHandler SwitchToEdit;
        public event RecordChangeWithSenderHandler SwitchToEditWithSender;
        public event RecordChangeHandler SwitchToList;
        public event FunctionCallHandler FunctionCall;
        public event RequestRefreshDataHandler RequestRefreshData;

        /// <summary>
        /// This property and the Function getters below return null until RegisterFunction is
        /// called with the matching general id, and again after Dispose.
        /// </summary>
        public Function FunctionNew
        {
            get
            {
                return m_FunctionNew;
            }
        }

        public Function FunctionCancel
        {
            get
            {
                return m_FunctionCancel;
            }
        }

        public Function FunctionEdit
        {
            get
            {
                return m_FunctionEdit;
            }
        }

        public Function FunctionDelete
        {
            get
            {
                return m_FunctionDelete;
            }
        }

        public Function FunctionSave
        {
            get
            {
                return m_FunctionSave;
            }
        }

        public Function FunctionCut
        {
            get
            {
                return m_FunctionCut;
            }
        }

        public Function FunctionCopy
        {
            get
            {
                return m_FunctionCopy;
            }
        }

        public Function FunctionPaste
        {
            get
            {
                return m_FunctionPaste;
            }
        }

        /// <summary>
        /// Returns the Function registered for DataObjectMultipleAction.
        /// </summary>
        public Function FunctionFunctionMultipleAction
        {
            get
            {
                return m_FunctionMultipleAction;
            }
        }

        /// <summary>
        /// Add to ListOfFunctions, so that it's referenced later for state change.
        /// </summary>
        /// <param name="function"></param>
        public void RegisterFunction(Function function)
        {
            // Uses the shared switch to find the Function's button and context menu item, attach
            // both, and store the Function in its typed field.
            this.ModifyControlsOfFunction(function, (ctrl, menuItem) =>  
            {
                function.AssignControl(ctrl);
                function.AssignControl(menuItem);
            });
            // Every newly registered Function starts disabled, including one whose id matches no
            // case and so has no controls; UpdateFunctionState enables it later.
            function.Deactivate();
        }
        
        /// <summary>
        /// Remove function from GridContainer instance 
        /// (used in Dispose)
        /// </summary>
        /// <param name="function"></param>
        private void RemoveControlsFromFunction(ref Function function)
        {
            // Fields that were never registered are null and are skipped.
            if (function == null)
            {
                return;
            }
            // A ref parameter cannot be captured in a lambda in C#, so a local copy is used inside
            // the callback.
            Function f = function;
            this.ModifyControlsOfFunction(function, (ctrl,menuItem) =>
            {
                f.RemoveControl(ctrl);
                f.RemoveControl(menuItem);
            });
            // Trace: the switch first assigns the same Function back to its field, for example
            // m_FunctionSave; then this ref assignment clears that field, because function is an
            // alias of it. The field therefore ends up null.
            function = null;
        }

        /// <summary>
        /// The single mapping from general function id to button, menu item and field, shared by
        /// registration and removal so both always touch the same pair. Ids without a case do
        /// nothing: the action is not invoked and no field is set.
        /// </summary>
        private void ModifyControlsOfFunction(Function function, Action<Control, ToolStripMenuItem> action) 
        {
            // Take Buttons and ContextMenuItems from each method for the function.
            switch ((NamedGeneralFunctions)function.GeneralId)
            {
                // Save and Cancel are mapped to the edit panel's button and context menu. Every
                // other id is mapped to controls of the list panel.
                case NamedGeneralFunctions.DataObjectNew:
                    action(this.cmdListNew, this.contextMenuList_New);
                    m_FunctionNew = function;
                    break;
                case NamedGeneralFunctions.DataObjectEdit:
                    action(this.cmdListEdit, this.contextMenuList_Edit);
                    m_FunctionEdit = function;
                    break;
                case NamedGeneralFunctions.DataObjectCopy:
                    action(this.cmdListCopy, this.contextMenuList_Copy);
                    m_FunctionCopy = function;
                    break;
                case NamedGeneralFunctions.DataObjectPaste:
                    action(this.cmdListPaste, this.contextMenuList_Paste);
                    m_FunctionPaste = function;
                    break;
                case NamedGeneralFunctions.DataObjectDelete:
                    action(this.cmdListDelete, this.contextMenuList_Delete);
                    m_FunctionDelete = function;
                    break;
                case NamedGeneralFunctions.DataObjectSave:
                    action(this.cmdEditSave, this.contextMenuEdit_Save);
                    m_FunctionSave = function;
                    break;
                case NamedGeneralFunctions.DataObjectCancel:
                    action(this.cmdEditCancel, this.contextMenuEdit_Cancel);
                    m_FunctionCancel = function;
                    break;
                case NamedGeneralFunctions.DataObjectMultipleAction:
                    action(this.cmdListMultipleAction, this.contextMenuList_MultipleAction);
                    m_FunctionMultipleAction = function;
                    break;
                case NamedGeneralFunctions.DataObjectValidate:
                    action(this.cmdListValidate, this.contextMenuList_Validate);
                    m_FunctionValidate = function;
                    break;
                case NamedGeneralFunctions.DataObjectTransferData:
                        action(this.cmdTransferData, this.contextMenuList_TransferData);
                    m_FunctionTransferData = function;
                    break;               
                case NamedGeneralFunctions.DataObjectExecuteQuery:
                    action(this.cmdListExecuteQuery, this.contextMenuList_ExecuteQuery);
                    m_FunctionExecuteQuery = function;
                    break;
            }
        }

        /// <summary>
        /// Returns the form that logically owns this panel. When the panel floats in a dock
        /// manager's floating window, that window is not the owner, so the form hosting the dock
        /// manager is used instead.
        /// </summary>
        private Form GetParentForm()
        {
            var containerWindow = this.ParentForm as Infragistics.Win.UltraWinDock.FloatingWindowContainer;
            if (containerWindow != null)
            {
                // The dock manager's host control can itself be a form or a control placed on one.
                // In the second case its ParentForm is taken.
                Form owner = containerWindow.Manager.HostControl as Form;
                if (owner != null) return owner;
                return containerWindow.Manager.HostControl.ParentForm;
            }
            return this.ParentForm;
        }

        /// <summary>
        /// Recomputes which Functions and buttons are usable. First it works out a license flag for
        /// the hosting form, then it applies view-specific rules when that flag is false, and
        /// finally it hides or shows buttons and activates the allowed ones.
        /// </summary>
        private void UpdateFunctionState()
        {
            if (this.SuppressUpdateFunctionState)
            {
                return;
            }

            // Starts from the project-wide license. The form-specific module checks below run only
            // when that license is valid, so a project without a valid license is never upgraded
            // by a module check.
            bool workflowLicenseValid = WCProject.CurrentProject.IsLicenseValid;
            
            Form parentForm = this.GetParentForm();
            // Without a parent form or a project, no form-specific rule applies and the project
            // license decides alone.
            if (workflowLicenseValid && parentForm != null && m_WCProject != null)
            {
                // For the section form, the license flag becomes the result of the section-survey
                // module check, and the add-inspection buttons need both that module and at least
                // one record.
                if (parentForm == m_WCProject.SectionForm)
                {
                    workflowLicenseValid = ValvaRiaCommon.Application.Environment.CurrentLicense
                                              .CheckModule(TORLATIX.Net.Enums.Modules.Survey_OutsideInspect_Sections)
                                              .Value == TORLATIX.Net.Enums.LicResult.Valid;
                    // Example: with a valid module but an empty section list, data is false, so
                    // both add-inspection buttons and the matching menu item are disabled.
                    bool data = this.AreAnyDataInSection(parentForm);
                    ActivateControls(workflowLicenseValid && data, cmdAddInspection, cmdAddNewRevertInspection);
                    // The menu item copies the button's resulting Enabled value, so the two cannot
                    // drift apart.
                    this.contextMenuList_AddNewRevertInspection.Enabled = this.cmdAddNewRevertInspection.Enabled;
                }
                else if (parentForm == m_WCProject.LSForm)
                {
                    // The lateral-survey form uses the same pattern, with its own module check.
                    workflowLicenseValid = ValvaRiaCommon.Application.Environment.CurrentLicense
                                              .CheckModule(TORLATIX.Net.Enums.Modules.LateralSurvey)
                                              .Value == TORLATIX.Net.Enums.LicResult.Valid;
                    bool data = this.AreAnyDataInSection(parentForm);
                    ActivateControls(workflowLicenseValid && data, cmdAddInspection, cmdAddNewRevertInspection);
                    this.contextMenuList_AddNewRevertInspection.Enabled = this.cmdAddNewRevertInspection.Enabled;
                }
                else if (parentForm == m_WCProject.NodeForm)
                {
                    // The node form checks the node module, and AreAnyDataInNode replaces the
                    // section data test.
                    workflowLicenseValid = ValvaRiaCommon.Application.Environment.CurrentLicense
                                              .CheckModule(TORLATIX.Net.Enums.Modules.Survey_OutsideInspect_Nodes)
                                              .Value == TORLATIX.Net.Enums.LicResult.Valid;
                    bool data = this.AreAnyDataInNode(parentForm);
                    ActivateControls(workflowLicenseValid && data, cmdAddInspection, cmdAddNewRevertInspection);
                    this.contextMenuList_AddNewRevertInspection.Enabled = this.cmdAddNewRevertInspection.Enabled;
                }
                else if (parentForm is GlobalMetaForm && this.EFObjectType == typeof(TORLATIX.ValvaRia.Data.EF.PARTICIPANT))
                {
                    // For participants shown in the global meta form, Copy and Paste are enabled
                    // regardless of module, and the license flag stays as the project license
                    // returned it.
                    ActivateControls(true, this.cmdListCopy, this.cmdListPaste);
                    contextMenuList_Copy.Enabled = this.cmdListCopy.Enabled;
                    contextMenuList_Paste.Enabled = this.cmdListPaste.Enabled;
                }
                else
                {
                    // Any other form keeps the project-wide license result.
                    workflowLicenseValid = WCProject.CurrentProject.IsLicenseValid;
                }
            }

            // Cleared here so that the media-playback-only mode holds only when the branch below
            // sets it again in this run.
            _onEditAllowOnlyMediaPlayback = false;

            // Grid is in List or Edit mode?
            if (!workflowLicenseValid)
            {
                if (!GridEdit.Visible)
                {
                    // For these list views the buttons are hidden or shown by license and then
                    // activated, and the method returns early. HideButtonsIfNoLicense and
                    // ActiveButtons run here, and UpdateGUIForOldInspection is skipped.
                    if (m_ProgViewListName == "grid_s" || m_ProgViewListName == "grid_n" || m_ProgViewListName == "grid_participant")
                    {
                        HideButtonsIfNoLicense(m_ProgViewEditName, workflowLicenseValid);
                        this.ActiveButtons();
                        return;
                    }

                    // For these two edit views Edit is left out of the list below, while New,
                    // Delete, Save and the rest are disabled.
                    if (m_ProgViewEditName == "grid_so" || m_ProgViewEditName == "grid_no")
                    {
                        _onEditAllowOnlyMediaPlayback = true;
                        Function.Deactivate(m_FunctionNew,
                                                    m_FunctionWizard,
                                                    m_FunctionCut,
                                                    m_FunctionCopy,
                                                    m_FunctionPaste,
                                                    m_FunctionDelete,
                                                    m_FunctionSave,
                                                    m_FunctionCancel,
                                                    m_FunctionMultipleAction,
                                                    m_FunctionValidate,
                                                    m_FunctionTransferData);
                    }
                    else
                    {
                        // Any other list view loses every Function including Edit.
                        Function.Deactivate(m_FunctionNew,
                                                    m_FunctionWizard,
                                                    m_FunctionEdit,
                                                    m_FunctionCut,
                                                    m_FunctionCopy,
                                                    m_FunctionPaste,
                                                    m_FunctionDelete,
                                                    m_FunctionSave,
                                                    m_FunctionCancel,
                                                    m_FunctionMultipleAction,
                                                    m_FunctionValidate,
                                                    m_FunctionTransferData);
                    }
                    // Adding an inspection is never possible without a valid license, so both
                    // buttons and the revert menu item are disabled together.
                    ActivateControls(false, cmdAddInspection, cmdAddNewRevertInspection);
                    this.contextMenuList_AddNewRevertInspection.Enabled = false;
                }
                else
                {
                    // Edit mode: the node detail views and the participant list are treated as
                    // licensed. Because the flag becomes true again, the final steps below show
                    // and activate their buttons as usual.
                    if (m_ProgViewEditName == "detail_n" || m_ProgViewEditName == "detail_n_inspection" || m_ProgViewListName == "grid_participant")
                    {
                        // From here the method continues as if the license were valid, so
                        // ActiveButtons and UpdateGUIForOldInspection run for these views.
                        workflowLicenseValid = true;
                    }
                    else if ((m_ProgViewEditName == "detail_s" || m_ProgViewEditName == "detail_s_inspection")
                             && this.GridEdit.DataSource != null)
                    {
                        // A section detail with a loaded record becomes read-only. Only Cancel is
                        // activated so the user can leave the edit view.
                        this.SetViewOnlyOnGridEdit();
                        Function.Activate(m_FunctionCancel);
                    }
                    else
                    {
                        // Any other edit view loses every Function except Cancel.
                        Function.Deactivate(m_FunctionNew,
                                                    m_FunctionWizard,
                                                    m_FunctionEdit,
                                                    m_FunctionCut,
                                                    m_FunctionCopy,
                                                    m_FunctionPaste,
                                                    m_FunctionDelete,
                                                    m_FunctionSave,
                                                    m_FunctionMultipleAction,
                                                    m_FunctionValidate,
                                                    m_FunctionTransferData );
                       
                        //escape has some incorrect states
                        Function.Activate(m_FunctionCancel);
                    }
                }
            }

            // Runs for every path that did not return early, with the final license flag, so
            // buttons for unlicensed features are hidden before activation is attempted.
            this.HideButtonsIfNoLicense(m_ProgViewEditName, workflowLicenseValid);

            // With no valid license the Functions stay in the state set above, and the buttons are
            // not activated again.
            if (!workflowLicenseValid)
            {
                return;
            }

            // Only reached with a valid license: enables the buttons, then adjusts the GUI for
            // older inspections.
            this.ActiveButtons();
            this.UpdateGUIForOldInspection();
        }
        #endregion Methods
    }
}
