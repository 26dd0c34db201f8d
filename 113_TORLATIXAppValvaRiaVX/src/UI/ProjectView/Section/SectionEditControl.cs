/*
 * Hosts the combined editor for one sewer section or lateral: a section detail grid, a detail grid
 * for its current inspection, a list of all its inspections, and a collapsible validation panel.
 * The Model setter must run before CreateNew or Edit, because it builds the grids and the
 * inspections binding list that those methods fill. Edit or CreateNew load row models into the two
 * edit grids, and selecting another row in the list swaps the inspection edit. The two edits
 * answer each other's requests for bound values and conditional actions. Saving accepts pending
 * cell edits, validates both objects, saves the section and then every listed inspection, runs
 * report naming and plugins, and updates the row in the parent sections grid.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.ReportNaming;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.UI.Model;
using TORLATIX.Core.UI.Nodes.ActionGrid;
using INS = TORLATIX.ValvaRia.Data.EF.SECINSP;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.EF.CommandExtensions;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Permissions;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Template;
using Infragistics.Win;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Validation;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.SharedFeatures;
using TORLATIX.App.ValvaRia.VX.SpecialModules;
using TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming;
using Values = global::ValvaRia.VideoInterfaces.Values;
using ValvaRia.SharedResources;
using TORLATIX.ValvaRia.LOGIC;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section
{
  public class SectionEditControl : MainObjectEditControlCommonLogic
  {
    /// <summary>
    /// Scope passed to every Translation lookup in this control, so each caption, tooltip and
    /// message is found under this key.
    /// </summary>
    private const String CLASS_NAME = "TORLATIX.App.ValvaRia.VX.GridContainer";

    /// <summary>
    /// Is Lateral
    /// </summary>
    public Boolean IsLateral { get; private set; }

    /// <summary>
    /// Provides an appropriate cancel button text depending on whether or not
    /// the <c>ValidationPanel</c> is visible.
    /// </summary>
    private readonly string _cancelButtonTooltip = Translation.Tip(CLASS_NAME, "ActionPanelCancelButton", "Cancel");

    /// <summary>
    /// Provides an appropriate exit button text depending on whether or not
    /// the <c>ValidationPanel</c> is visible.
    /// </summary>
    private readonly string _exitButtonTooltip = Translation.Tip(CLASS_NAME, "ActionPanelExitButton", "Exit");

    /// <summary>
    /// Action item code for toggling the <c>ValidationPanel</c>.
    /// </summary>
    private const string ToogleValidationPanelActionName = "VALIDATION_RESULT";

    /// <summary>
    /// Created once per control against the current project's user database; ApplyReportNaming uses
    /// it after each successful save.
    /// </summary>
    private readonly ReportNamingUpdater _reportNamingUpdater;

    /// <summary>
    /// Taken from the model in the Model setter. PrepareGrid looks up its views by name, and
    /// validation, auto-naming and the plugin context read it, so it must be set before any of
    /// those run.
    /// </summary>
    public WCTemplate Template { get; set; }

    /// <summary>
    /// Set only through the Model setter and cleared in Dispose; almost every method reads it
    /// without a null check.
    /// </summary>
    private ISectionObjectModel _model;

    /// <summary>
    /// This gets initialized with the attach of the first <c>SectionRowModel</c> created.
    /// </summary>
    private GridModelBindingList<SecInspRowModel> _inspectionsListBinding;

    /// <summary>
    /// The binding list for the inspections which will be shown so that
    /// consumer can update the specific row on Show Events List button hit event.
    /// </summary>
    public override IGridModelBindingList InspectionsListBinding => _inspectionsListBinding;

    /// <summary>
    /// The inspections grid of the parent control to be updated on List button hit event.
    /// </summary>
    public override ActionGrid InspectionsList => inspectionsList;

    /// <summary>
    ///  The id of the currently edited <c>SectionRowModel</c>
    /// </summary>
    private Guid? _sectionShownId;

    /// <summary>
    /// Grid from which the row was selected
    /// </summary>
    private Infragistics.Win.UltraWinGrid.UltraGrid _sectionsGrid;

    /// <summary>
    /// Write-only entry point that wires this control to its model. It subscribes to both font
    /// change events, which Dispose detaches again, copies the template, and builds every grid
    /// through PrepareGrid. Assigning a second model would leave the first one's font handlers
    /// attached.
    /// </summary>
    internal ISectionObjectModel Model
    {
      set
      {
        _model = value;
        _model.GridListFontChanged += OnGridListFontChanged;
        _model.GridEditFontChanged += OnGridEditFontChanged;

        // Copied before PrepareGrid, because PrepareGrid reads Template.Views to find the view of
        // each edit grid.
        this.Template = _model.Template;
        PrepareGrid();
      }
    }

    /// <summary>
    /// Computed at the end of PrepareGrid and copied onto each inspection row model before it is
    /// edited. It is false when the inspection edit has an INS_Job_FK column that is a reference
    /// selection, and true otherwise.
    /// </summary>
    private bool _autoCreateJobOnEdit;

    /// <summary>
    /// Checks whether the <c>ValidationPanel</c> is visible.
    /// </summary>
    private bool ValidationPanelVisible => panelForValidation1?.Visible ?? false;

    /// <summary>
    /// Set by SaveChanges when either the section or its inspection row model reports changes
    /// before the save; it is not cleared elsewhere in this class.
    /// </summary>
    public bool HasChanges { get; private set; }
    /// <summary>
    /// Set after an inspection is created or deleted from the list, and reset by CreateNew and
    /// Edit. UpdateUI reads it to refresh the inspection and document counts of the parent row.
    /// </summary>
    private bool _inspectionCountChanged;
    /// <summary>
    /// Set by CreateNew or ShowSetDistanceOnSave and cleared by CloseEdit; ShowSetDistance opens
    /// the camera distance dialog after a save only while it is true.
    /// </summary>
    private bool _showSetDistance;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.SplitContainer secAndInspSplitter;
    private System.Windows.Forms.SplitContainer inspAndInspListSplitter;
    private UltraTabControl ultraTabControl;
    private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
    private UltraTabPageControl sectionEditTabPage;
    private SectionObjectEditDesignerControl sectionEdit;
    private SecInspectionObjectEditDesignerControl inspectionEdit;
    private ActionGrid inspectionsList;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private PanelForValidation panelForValidation1;
    private PanelForValidation panelForValidation2;

    /// <summary>
    /// The child controls must exist before commands and handlers attach to them, so
    /// InitializeComponent runs first. The sections grid is kept for navigation, row updates and
    /// selection.
    /// </summary>
    public SectionEditControl(bool isLateral, UltraGrid sectionsGrid)
    {
      IsLateral = isLateral;

      // The same control edits both object kinds; this value is the one the base class sees, while
      // IsLateral drives the lateral-only node rules below.
      MainObjectType = IsLateral ? SewerItemType.Lateral : SewerItemType.Section;
      InitializeComponent();
      InitializeCommands();
      AttachEventHandlers();
      _sectionsGrid = sectionsGrid;

      _reportNamingUpdater = new ReportNamingUpdater(WCProject.CurrentProject.UserDatabase);
    }

    /// <summary>
    /// Each edit grid and the list share the base double-click and key handlers. The request events
    /// let each of the two edits read values from, and trigger conditional actions on, the other.
    /// </summary>
    private void AttachEventHandlers()
    {
      inspectionsList.Grid.AfterSelectChange += OnSelectedInspectionChanged;
      sectionEdit.Grid.DoubleClickCell += OnDoubleClickCell;
      sectionEdit.Grid.KeyDown += Grid_KeyDown;
      inspectionEdit.Grid.KeyDown += Grid_KeyDown;
      inspectionEdit.Grid.DoubleClickCell += OnDoubleClickCell;
      inspectionsList.Grid.DoubleClickCell += OnDoubleClickCell;
      inspectionsList.Grid.InitializeRow += OnInitializeInspectionRow;

      sectionEdit.RequestExternalDataObjectValue += OnSectionEdit_RequestExternalDataObjectValue;
      inspectionEdit.RequestExternalDataObjectValue += OnInspectionEdit_RequestExternalDataObjectValue;

      sectionEdit.RequestExternalConditionalActionApply += OnSectionEdit_RequestExternalConditionalActionApply;
      inspectionEdit.RequestExternalConditionalActionApply += OnInspectionEdit_RequestExternalConditionalActionApply;
    }

    /// <summary>
    /// Applies the inspection edit's conditional actions when the section edit asks for it. The
    /// inspection's own request handler is detached during the call, so any request it raises in
    /// turn cannot call back into the section edit and loop between the two.
    /// </summary>
    private void OnSectionEdit_RequestExternalConditionalActionApply()
    {
      inspectionEdit.RequestExternalConditionalActionApply -= OnInspectionEdit_RequestExternalConditionalActionApply;
      inspectionEdit.ApplyConditionalActions();
      inspectionEdit.RequestExternalConditionalActionApply += OnInspectionEdit_RequestExternalConditionalActionApply;
    }

    /// <summary>
    /// Mirror of the handler above: the section edit's request handler is detached while its
    /// actions run, which stops the two edits from triggering each other endlessly.
    /// </summary>
    private void OnInspectionEdit_RequestExternalConditionalActionApply()
    {
      sectionEdit.RequestExternalConditionalActionApply -= OnSectionEdit_RequestExternalConditionalActionApply;
      sectionEdit.ApplyConditionalActions();
      sectionEdit.RequestExternalConditionalActionApply += OnSectionEdit_RequestExternalConditionalActionApply;
    }

    /// <summary>
    /// Lets the section edit resolve a bound object and property it does not hold by asking the
    /// inspection edit. On a hit, success is set to true and the value returned; on a miss, success
    /// stays untouched and null is returned.
    /// </summary>
    private object OnSectionEdit_RequestExternalDataObjectValue(object sender, string boundObjectName, string boundPropertyName, ref bool success)
    {
      if (inspectionEdit?.TryGetValue(boundObjectName, boundPropertyName, out object value) ?? false) {
        success = true;
        return value;
      }
      return null;
    }

    /// <summary>
    /// Same lookup in the other direction: the inspection edit reads values held by the section
    /// edit, with success set only when the section edit finds the value.
    /// </summary>
    private object OnInspectionEdit_RequestExternalDataObjectValue(object sender, string boundObjectName, string boundPropertyName, ref bool success)
    {
      if (sectionEdit?.TryGetValue(boundObjectName, boundPropertyName, out object value) ?? false) {
        success = true;
        return value;
      }
      return null;
    }

    /// <summary>
    /// Runs only when the panel's visibility changes; RefreshValidationPanel still skips the work
    /// when the panel is hidden.
    /// </summary>
    private void OnPanelForValidationVisibleChanged(object sender, EventArgs e)
    {
      RefreshValidationPanel();
    }

    /// <summary>
    /// Refreshes the <c>ValidationPanel</c> if it is visible.
    /// </summary>
    private void RefreshValidationPanel(bool forceRun = false)
    {
      // forceRun lets a caller validate even while the panel is collapsed. The first selected list
      // row supplies the inspection key, so a row must be selected when this runs.
      if (forceRun || ValidationPanelVisible)
      {
        var insp = inspectionsList.Grid.Selected.Rows[0].ListObject as SecInspRowModel;
        panelForValidation1.InspPk = insp.Id;
        panelForValidation1.RunValidation(false);
      }
    }

    /// <summary>
    /// Keeps the inspection edit in step with the list selection. It records the chosen inspection
    /// on the model, copies the auto-create-job flag onto the row, and allows edits only outside
    /// viewer mode for rows not marked old. An empty selection or a row of another type is ignored.
    /// </summary>
    private void OnSelectedInspectionChanged(object sender, AfterSelectChangeEventArgs e)
    {
      if (inspectionsList.Grid.Selected.Rows.Count == 0)
        return;
      SecInspRowModel inspectionRowModel = inspectionsList.Grid.Selected.Rows[0].ListObject as SecInspRowModel;
      if (inspectionRowModel == null)
        return;
      // Compared first so the model is only written when the chosen inspection actually differs
      // from the stored one.
      if (_model.InspectionId != inspectionRowModel.Id) {
        _model.InspectionId = inspectionRowModel.Id;
      }
      inspectionRowModel.AutoCreateJobOnEdit = _autoCreateJobOnEdit;
      inspectionEdit.CanEdit = !Super.ViewerMode && !inspectionRowModel.IsOld;
      inspectionEdit.Edit(inspectionRowModel);
      if (inspectionEdit.CanEdit) {
        INS ins = inspectionRowModel.DataObject as INS;
        // When INS_Control is 0 on an editable inspection, start date and time are set to now, cut
        // to whole seconds: a time of 10:15:42.738 becomes 10:15:42 with the same DateTimeKind.
        if (ins?.INS_Control == 0) {
          DateTime now = DateTime.Now;
          now = new DateTime(now.Ticks - now.Ticks % TimeSpan.TicksPerSecond, now.Kind);
          ins.INS_StartDate = now;
          ins.INS_StartTime = now;
        }
      }
      // Runs after the new inspection is in the edit, so an open validation panel shows results
      // for the newly selected inspection.
      RefreshValidationPanel();
    }

    /// <summary>
    /// Creates unique commands for this view. Note that navigation commands are disabled initially and they only get enabled after first Edit,
    /// as is the behavior in the DataViews from the previous generation.
    /// </summary>
    protected virtual void InitializeCommands()
    {
      // A single options instance is shared by the navigation, flip and list buttons, so changing
      // it later affects all of them together.
      var commonItemOptions = new ItemOptions
      {
        Align = Alignment.Right,
        Size = new Size(24, 24),
        AcceptFocus = false,
        Margin = new Padding(0, 0, 6, 0)
      };

      // Each navigation button passes its grid action to NavigateTo, which moves through the
      // parent sections grid together with the current inspection rows.
      var buttonNavigationLast = ActionItem.MoveToLastItem(Translation.Txt(CLASS_NAME, "ButtonNavigation_Last", "Last"), () => NavigateTo(UltraGridAction.LastRowInGrid));
      buttonNavigationLast.Options = commonItemOptions;
      sectionEdit.ActionPanel.Add(buttonNavigationLast);

      var buttonNavigationNext = ActionItem.MoveToNextItem(Translation.Txt(CLASS_NAME, "ButtonNavigation_Next", "Next"), () => NavigateTo(UltraGridAction.NextRow));
      buttonNavigationNext.Options = commonItemOptions;
      sectionEdit.ActionPanel.Add(buttonNavigationNext);

      var buttonNavigationPrevious = ActionItem.MoveToPreviousItem(Translation.Txt(CLASS_NAME, "ButtonNavigation_Previous", "Previous"), () => NavigateTo(UltraGridAction.PrevRow));
      buttonNavigationPrevious.Options = commonItemOptions;
      sectionEdit.ActionPanel.Add(buttonNavigationPrevious);

      var buttonNavigationFirst = ActionItem.MoveToFirstItem(Translation.Txt(CLASS_NAME, "ButtonNavigation_First", "First"), () => NavigateTo(UltraGridAction.FirstRowInGrid));
      buttonNavigationFirst.Options = commonItemOptions;
      sectionEdit.ActionPanel.Add(buttonNavigationFirst);

      var flipDirectionButton = ActionItem.FlipDirection(Translation.Txt(CLASS_NAME, "FlipDirection", "Flip Direction"), OnFlipDirectionClicked);
      flipDirectionButton.Options = commonItemOptions;
      sectionEdit.ActionPanel.Add(flipDirectionButton);

      // The validation toggle is the only button aligned left. Its callback collapses or expands
      // the validation panel and swaps the cancel buttons' caption and icon.
      var toggleValidationPanel = new ActionItem(ToogleValidationPanelActionName,
                                                        Translation.Txt(CLASS_NAME, "ToogleValidationResultPanel", "Show/hide validation results"),
                                                        true,
                                                        true,
                                                        Resources.Icon16x16("data_validator"),
                                                        ToggleValidationPanel);
      toggleValidationPanel.Options = new ItemOptions
      {
        Align = Alignment.Left,
        Size = new Size(24, 24),
        AcceptFocus = false,
        Margin = new Padding(0, 0, 6, 0)
      };
      sectionEdit.ActionPanel.Add(toggleValidationPanel);

      // Both edits share the same cancel and save callbacks, so saving from either grid saves the
      // section together with all of its inspections.
      sectionEdit.SetOnCancel(CloseEdit);
      sectionEdit.SetOnSave(OnSave);

      inspectionEdit.SetOnCancel(CloseEdit);
      inspectionEdit.SetOnSave(OnSave);

      // Delete, New and Multiple Action exist only outside viewer mode with a valid license. The
      // later lookups of ACTION_ADD and ACTION_MULTIPLE assume these items were added.
      if (!Super.ViewerMode && WCProject.CurrentProject.IsLicenseValid)
      {

        ActionItem inspectionContexDelete = ActionItem.CreateDeleteItem(Translation.Txt(CLASS_NAME, "ContextMenuList_Delete", "Delete"), OnInspectionDeleteClick);
        inspectionContexDelete.Options = commonItemOptions;
        inspectionsList.ActionPanel.Add(inspectionContexDelete, null, true);

        ActionItem inspectionContexNew = ActionItem.CreateAddItem(Translation.Txt(CLASS_NAME, "ContextMenuList_New", "New"), OnInspectionCreateClick);
        inspectionContexNew.Options = commonItemOptions;
        inspectionsList.ActionPanel.Add(inspectionContexNew, null, true);

        ActionItem inspectioMultipleAction = ActionItem.CreateMultipleItem(Translation.Txt(CLASS_NAME, "contextMenuList_MultipleAction", "Multiple Action"), OnInspectionMultipleActionClick);
        inspectioMultipleAction.Options = commonItemOptions;
        inspectionsList.ActionPanel.Add(inspectioMultipleAction, null, true);

        // Each argument is true when the current user lacks the permission, so the list restricts
        // add, edit and delete to match.
        inspectionsList.ApplyUserPermission(
          !TORLATIXCommon.Application.CurrentUser.HasRequiredPermission(PermissionType.CanAddData),
          !TORLATIXCommon.Application.CurrentUser.HasRequiredPermission(PermissionType.CanEditData),
          !TORLATIXCommon.Application.CurrentUser.HasRequiredPermission(PermissionType.CanDelete)
          );
      }
      // Runs whether or not the list actions were added, so the list always gets the action panel
      // as its context menu.
      inspectionsList.ActionPanel.AssignContextMenu(inspectionsList.Grid);

    }

    /// <summary>
    /// After a successful save the editor stays open and the validation results are rerun while the
    /// panel is shown; otherwise the editor closes. A failed save leaves everything as it is.
    /// </summary>
    private void OnSave()
    {
      if (SaveAndApplyFilters())
      {
        if (ValidationPanelVisible)
        {
          RefreshValidationPanel();
        }
        else
        {
          CloseEdit();
        }
      }
    }

    /// <summary>
    /// Lets a caller ask for the camera distance dialog after the next successful save of an
    /// existing section; CreateNew sets the same flag itself.
    /// </summary>
    internal void ShowSetDistanceOnSave()
    {
      _showSetDistance = true;
    }

    /// <summary>
    /// Builds all three grids from the model's column definitions. The list uses display columns,
    /// while both edits use editable columns with their fonts, hidden-field buttons and template
    /// views. The conditional actions of each view are added to both edits, so a rule in one view
    /// can act across both grids. Template must already be set.
    /// </summary>
    private void PrepareGrid()
    {
      _inspectionsListBinding = new GridModelBindingList<SecInspRowModel>(_model.GetSecInspColumnsInfo(false, false));
      inspectionsList.Grid.DataSource = _inspectionsListBinding;
      inspectionsList.Grid.UpdateGridLayout(_model.GridListFont, Color.PaleGreen);

      var config = new GridConfig()
      {
        Columns = _inspectionsListBinding.Columns,
        ApplicationConfig = TORLATIXCommon.Application.Configuration,
        UserPermissions = TORLATIXCommon.Application.CurrentUser.UserLevel
      };
      inspectionsList.Grid.UpdateColumns(config);

      var columns = _model.GetSectionColumnsInfo(true);
      UpdateColumnsSettings(columns);
      sectionEdit.Grid.DataSource = new GridModelBindingList<SectionRowModel>(columns);
      sectionEdit.Grid.BeforeExitEditMode += OnBeforeExitEditMode;
      sectionEdit.Grid.KeyDown += OnGrid_KeyDown;
      sectionEdit.UpdateFont(_model.GridEditFont);
      sectionEdit.UpdateEditColumns();

      // The view name comes from GetViewBasedOnSender, so the section grid maps to the "detail_s"
      // view; that view must exist in the template, or the Id read below fails.
      TemplateView viewToUpdate = Template.Views.FirstOrDefault(x => x.Name == GetViewBasedOnSender(sectionEdit.Grid));
      sectionEdit.PrepareHiddenFieldsButton(viewToUpdate.Id);
      sectionEdit.SetOrAddConditionalActions(viewToUpdate);
      inspectionEdit.SetOrAddConditionalActions(viewToUpdate);

      // Sets up the value list for the flow-direction column of the section grid.
      sectionEdit.Grid.SetFlowDirValueList();

      var inspectionsColumns = _model.GetSecInspColumnsInfo(true, false);

      inspectionEdit.Grid.DataSource = new GridModelBindingList<SecInspRowModel>(inspectionsColumns);
      inspectionEdit.Grid.BeforeRowActivate += OnBeforeRowActivate;
      inspectionEdit.UpdateFont(_model.GridEditFont);
      inspectionEdit.UpdateEditColumns();

      // Same setup for the inspection edit, using the "detail_s_inspection" view.
      viewToUpdate = Template.Views.FirstOrDefault(x => x.Name == GetViewBasedOnSender(inspectionEdit.Grid));
      inspectionEdit.PrepareHiddenFieldsButton(viewToUpdate.Id);
      inspectionEdit.SetOrAddConditionalActions(viewToUpdate);
      sectionEdit.SetOrAddConditionalActions(viewToUpdate);

      // When the job can be picked directly in the inspection grid, inspections do not auto-create
      // a job on edit.
      _autoCreateJobOnEdit = !inspectionEdit.Columns.Any(col => col.Reference == "INS_Job_FK" && col.IsReferenceSelection);
    }

    /// <summary>
    /// Handles Shift+Tab in the sectionEdit grid of a lateral so that the To Node cells are skipped
    /// when the lower node is connected.
    /// </summary>
    private void OnGrid_KeyDown(object sender, KeyEventArgs e)
    {
      // Applies only to laterals and only to Shift+Tab. The previous visible, activatable cell is
      // found first; if it is a To Node cell while the lower node is connected, the focus jumps
      // past it and the key press is dropped.
      if (e.Shift && e.KeyCode == Keys.Tab && IsLateral)
      {
        UltraGridCell previousCell = GetNextValidCell(sectionEdit.Grid.ActiveCell, null, true);
        e.SuppressKeyPress = !CheckAndActivateNextValidCell(previousCell, true);
      }
    }

    /// <summary>
    /// Handles the BeforeExitEditMode event of the sectionEdit grid.
    /// Prevents changing the To Node of a section if it is connected to another section or lateral.
    /// </summary>
    private void OnBeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
    {
      // Nothing to check when another handler has already cancelled leaving edit mode.
      if (e.Cancel)
        return;

      if (IsLateral)
      {
        // The node's current key and PK act as the values to restore if the edit must be undone.
        SectionRowModel sectionRow = sectionEdit.GetObject();
        string toNodeCodeOriginalValue = sectionRow.ToNodeId_NODE?.OBJ_Key;
        Guid? toNodePkOriginalValue = sectionRow.ToNodeId_NODE?.OBJ_PK;

        // Triggers only when the lateral's To Node key cell is being left with a text different
        // from a non-empty stored key while the lower node is connected. The warning is shown, and
        // then both the combo and the auto-complete editor are reset to the stored key and PK.
        if (sectionEdit.Grid.ActiveCell.Column.Key == "OBJ_ToNode_REF|OBJ_Key"
          && !string.IsNullOrEmpty(toNodeCodeOriginalValue)
          && sectionEdit.Grid.ActiveCell.Text != toNodeCodeOriginalValue
          && sectionEdit.IsLowerNodeConnected())
        {
          VXMessageBox.Show(Translation.Msg(CLASS_NAME, "OnBeforeCellActivate_ToNodeIsCONAndConnected", "You cannot change the lateral lower node when it is connected to a section or another lateral.\r\nYou must first disconnect it from the section or lateral and then reconnected to the required section or lateral."));
          if (sectionEdit.Grid.ActiveCell.EditorComponentResolved is AutoCompleteEditor editor)
          {
            if (sectionEdit.Grid.ActiveCell.EditorResolved is EditorWithCombo editorWithCombo)
            {
              editorWithCombo.TextBox.Text = toNodeCodeOriginalValue;
              editorWithCombo.Value = toNodePkOriginalValue;
            }

            editor.UpdateSource(toNodeCodeOriginalValue);
            editor.Text = toNodeCodeOriginalValue;
            editor.Value = toNodePkOriginalValue;
          }

          // The edit-mode exit itself is not cancelled; only the editor contents are put back.
          return;
        }

        // For laterals, the To Node type and connection type combos are put back to the stored
        // values whenever they differ; this runs whether or not the node is connected.
        ReturnToOryginalValueAtComboBox(sectionRow.ToNodeId_NODE?.OBJ_Type, e, "OBJ_ToNode_REF|OBJ_Type");
        ReturnToOryginalValueAtComboBox(sectionRow.ToNodeId_NODE?.OBJ_ConnectionType, e, "OBJ_ToNode_REF|OBJ_ConnectionType");
      }
    }

    /// <summary>
    /// Restores a combo cell to a stored string value. It acts only when the active cell has the
    /// given key, the stored value is non-empty, and the editor is a combo whose value differs, for
    /// example reverting a changed type code to the one held on the node.
    /// </summary>
    private void ReturnToOryginalValueAtComboBox(string nodeObjOryginalValue, BeforeExitEditModeEventArgs e, string cellKey)
    {
      if (sectionEdit.Grid.ActiveCell.Column.Key == cellKey
              && !string.IsNullOrEmpty(nodeObjOryginalValue))
      {

        if (sectionEdit.Grid.ActiveCell.EditorResolved is EditorWithCombo comboBox && (String)comboBox.Value != nodeObjOryginalValue)
        {
          comboBox.TextBox.Text = nodeObjOryginalValue;
          comboBox.Value = nodeObjOryginalValue;
        }
      }
    }

    /// <summary>
    /// Checks if the cell to be activated is not disabled due to business logic
    /// and moves the focus to the next valid cell if it is.
    /// </summary>
    private bool CheckAndActivateNextValidCell(UltraGridCell cell, bool backwards = false)
    {
      // Refuses any To Node cell while the lower node is connected: it warns, activates the
      // nearest cell outside the To Node columns in the given direction, and returns false so the
      // caller can drop the key press.
      if (cell?.Column.Key?.Contains("OBJ_ToNode_REF") == true && sectionEdit.IsLowerNodeConnected())
      {
        VXMessageBox.Show(Translation.Msg(CLASS_NAME, "OnBeforeCellActivate_ToNodeIsCONAndConnected", "You cannot change the lateral lower node when it is connected to a section or another lateral.\r\nYou must first disconnect it from the section or lateral and then reconnected to the required section or lateral."));
        GetNextValidCell(cell, c => c.Column.Key?.Contains("OBJ_ToNode_REF") == false, backwards)?.Activate();
        return false;
      }

      return true;
    }

    /// <summary>
    /// Walks the section grid row by row from the given cell, skipping the starting cell, and
    /// returns the first cell that passes the predicate (any cell when null), is in a visible
    /// column and can be activated or edited. It returns null for a null start or when it runs past
    /// the first or last row.
    /// </summary>
    private UltraGridCell GetNextValidCell(UltraGridCell cell, Func<UltraGridCell, bool> predicate, bool backwards = false)
    {
      if (cell == null) return null;

      int rowIndex = cell.Row.Index;
      int columnIndex = cell.Column.Index;

      while (rowIndex >= 0 && rowIndex < sectionEdit.Grid.Rows.Count)
      {
        int step = backwards ? -1 : 1;
        columnIndex += step;

        // Stepping off a row's end moves to the neighbouring row: going backwards from column 0 of
        // row 2 continues at the last column of row 1, and going forwards from the last column
        // continues at column 0 of the next row. The column count is taken from the starting
        // cell's row.
        if (columnIndex < 0 || columnIndex >= cell.Row.Cells.Count)
        {
          rowIndex += step;
          columnIndex = backwards ? cell.Row.Cells.Count - 1 : 0;

          if (rowIndex < 0 || rowIndex >= sectionEdit.Grid.Rows.Count)
          {
            break;
          }
        }

        UltraGridCell nextCell = sectionEdit.Grid.Rows[rowIndex].Cells[columnIndex];

        if ((predicate == null || predicate(nextCell)) && !nextCell.Column.Hidden && nextCell.Column.CellActivation.In(Activation.ActivateOnly, Activation.AllowEdit))
        {
          return nextCell;
        }
      }

      return null;
    }

    /// <summary>
    /// Rebuilds the inspection edit's binding list with the column set for cleaning or normal
    /// inspections. The edited object is carried over, so only the shown columns change, and the
    /// direction lookup is then rebuilt for the new columns.
    /// </summary>
    private void PrepareInspectionGrid(bool cleaning = false)
    {

      var editedObject = (GridModelBindingList<SecInspRowModel>)inspectionEdit.Grid.DataSource;
      var columns = _model.GetSecInspColumnsInfo(true, cleaning);
      var newBindingList = new GridModelBindingList<SecInspRowModel>(columns);
      newBindingList.ReplaceWith(editedObject);
      inspectionEdit.Grid.DataSource = newBindingList;
      inspectionEdit.UpdateEditColumns(false);
      UpdateInspectionDirLookup();
    }

    /// <summary>
    /// Before an inspection row activates, both edit grids get fresh columns; the cleaning set is
    /// used when the row's inspection has INS_Type "CLN".
    /// </summary>
    private void OnBeforeRowActivate(object sender, RowEventArgs e)
    {
      ResetControl();
      PrepareInspectionGrid((e.Row.ListObject as SecInspRowModel)?.DataObject is INS ins && ins.INS_Type == "CLN");
    }

    /// <summary>
    /// Rebuilds the section grid's columns, with the node reference columns read-only, while
    /// keeping the edited section row, and then reapplies the section's conditional actions to the
    /// new columns.
    /// </summary>
    internal void ResetControl()
    {
      GridModelBindingList<SectionRowModel> editedObject = (GridModelBindingList<SectionRowModel>)sectionEdit.Grid.DataSource;
      var columns = _model.GetSectionColumnsInfo(true);
      UpdateColumnsSettings(columns);
      var newBindingList = new GridModelBindingList<SectionRowModel>(columns);
      newBindingList.ReplaceWith(editedObject);
      sectionEdit.Grid.DataSource = newBindingList;
      sectionEdit.UpdateEditColumns(false);
      sectionEdit.ApplyConditionalActions();
    }

    /// <summary>
    /// Starts editing a new section or lateral together with its first inspection. Navigation is
    /// disabled, the set-distance dialog will follow the first save, and the list holds only the
    /// new inspection, with Add and Multiple Action switched off.
    /// </summary>
    public void CreateNew()
    {
      DisableNavigationCommands();
      _showSetDistance = true;
      _inspectionCountChanged = false;

      sectionEdit.IsObjectEditSource = true;
      inspectionEdit.IsObjectEditSource = true;
      inspectionsList.IsObjectEditSource = true;

      inspectionsList.ActionPanel["ACTION_ADD"].Enabled = false;
      inspectionsList.ActionPanel["ACTION_MULTIPLE"].Enabled = false;

      SectionRowModel sectionModel = _model.CreateSectionRowModel(IsLateral, true, true);
      sectionModel.InspectionDirUpdateHandler = UpdateInspectionDirLookup;
      sectionModel.IsStrang = WCProject.CurrentProject.IsStrang;
      
      SecInspRowModel insRowModel = sectionModel.GetCurrentInspectionRowModel();
      insRowModel.AutoCreateJobOnEdit = _autoCreateJobOnEdit;
      sectionEdit.Edit(sectionModel);
      inspectionEdit.CanEdit = !Super.ViewerMode && !insRowModel.IsOld;
      inspectionEdit.Edit(insRowModel);
      // The list binding is filled directly, so the list shows just this unsaved inspection and no
      // database lookup happens.
      _inspectionsListBinding.ReplaceWith(new SecInspRowModel[] { insRowModel });

      UpdateInspectionDirLookup();
      PrepareStrangColumns();
    }

    /// <summary>
    /// Loads an existing section by id into both edits. The inspection edit is writable only for
    /// rows not marked old, flow flipping needs a full LocationConfiguration license, and the list
    /// is either reloaded from the section or, for a new current inspection, holds only that
    /// inspection.
    /// </summary>
    public override void Edit(Guid sectionId)
    {
      // Recorded so CloseEdit can tell whether navigation moved to a different section while the
      // editor was open.
      _sectionShownId = sectionId;
      _inspectionCountChanged = false;
      UpdateNavigationCommands();

      sectionEdit.IsObjectEditSource = true;
      sectionEdit.CanEdit = !Super.ViewerMode;
      inspectionEdit.IsObjectEditSource = true;
      inspectionsList.IsObjectEditSource = true;

      SectionRowModel sectionModel = _model.GetSectionRowModel(sectionId);
      sectionModel.InspectionDirUpdateHandler = UpdateInspectionDirLookup;
      sectionModel.IsStrang = WCProject.CurrentProject.IsStrang;
      SecInspRowModel insRowModel = sectionModel.GetCurrentInspectionRowModel();
      insRowModel.AutoCreateJobOnEdit = _autoCreateJobOnEdit;

      bool isFlipFlowDirectionLicsensed = ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Net.Enums.Modules.LocationConfiguration).Value == Net.Enums.LicResult.Full;
      sectionEdit.ActionPanel["ACTION_FLIP_DIRECTION"].Enabled = isFlipFlowDirectionLicsensed;

      sectionEdit.Edit(sectionModel);
      inspectionEdit.CanEdit = !insRowModel.IsOld;
      inspectionEdit.Edit(insRowModel);

      // A new current inspection is not yet stored, so the list cannot be reloaded for it and
      // shows only that row.
      if (insRowModel.IsNew)
        _inspectionsListBinding.ReplaceWith(new SecInspRowModel[] { insRowModel });
      else
        RefreshInspectionsList();

      UpdateInspectionDirLookup();
      PrepareStrangColumns();

      if (sectionEdit.CanFocus)
      {
        sectionEdit.Focus();
      }
    }

    /// <summary>
    /// Sets value list if Strang active
    /// </summary>
    private void PrepareStrangColumns()
    {
      // Does nothing unless the current project uses the Strang option; otherwise the node group
      // and asset number columns keep their default editors.
      if (!WCProject.CurrentProject.IsStrang)
      {
        return;
      }

      ReadStrangData();

      UpdateStrangColumnsValueLists();
    }

    /// <summary>
    /// Filled by ReadStrangData and used only to build the node columns' drop-down lists; each
    /// starts empty until a Strang project is edited.
    /// </summary>
    List<String> _strangGroups = new List<string>();
    List<String> _strangAssetNumbers = new List<string>();

    /// <summary>
    /// collects distinct existing group and asset number for node plugin to assist data entering with autocompleted value lists
    /// </summary>
    private void ReadStrangData()
    {

      // Grouping by the value yields each distinct non-null group or asset number of the nodes
      // that are not deleted, read fresh on every Edit or CreateNew.
      WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
      {

        _strangGroups = context.NODE.Where(node => node.OBJ_Deleted == null && node.OBJ_Group != null).GroupBy(node => node.OBJ_Group).Select(nodGroup => nodGroup.Key)
          .ToList();

        _strangAssetNumbers = context.NODE.Where(node => node.OBJ_Deleted == null && node.OBJ_AssetNumber != null).GroupBy(node => node.OBJ_AssetNumber).Select(nodGroup => nodGroup.Key)
        .ToList();

      });

    }

    /// <summary>
    /// sets <see cref="Infragistics.Win.ValueList"/> for
    /// <see cref="_strangGroups">group</see> and <see cref="_strangAssetNumbers">asset number</see> columns of the nodes
    /// </summary>
    private void UpdateStrangColumnsValueLists()
    {
      // The From and To node columns for group share one list of values, and the From and To asset
      // number columns share the other. The DropDown style lets the user pick a listed value or
      // type another.
      foreach (UltraGridColumn column in sectionEdit.Grid.DisplayLayout.Bands[0].Columns)
      {
        if (column.Key == "OBJ_FromNode_REF|OBJ_Group" || column.Key == "OBJ_ToNode_REF|OBJ_Group")
        {
          column.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDown;
          ValueList valueListGroup = new ValueList();
          valueListGroup.ValueListItems.AddRange(_strangGroups.Select(group => new ValueListItem(group)).ToArray());
          column.ValueList = valueListGroup;
        }
        else if(column.Key == "OBJ_FromNode_REF|OBJ_AssetNumber" ||  column.Key == "OBJ_ToNode_REF|OBJ_AssetNumber")
        {
          column.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDown;
          ValueList valueListAssetNumber = new ValueList();
          valueListAssetNumber.ValueListItems.AddRange(_strangAssetNumbers.Select(assetNumber => new ValueListItem(assetNumber)).ToArray());
          column.ValueList = valueListAssetNumber;
        }
      }
    }

    /// <summary>
    /// Chooses the value list for the inspection direction column, if the inspection grid shows it.
    /// The setting defaults to true outside New Zealand; when true, the list is built by the
    /// section row model from the template list, otherwise the template list is cloned unchanged.
    /// </summary>
    private void UpdateInspectionDirLookup()
    {
      if (!inspectionEdit.Grid.DisplayLayout.Bands[0].Columns.Exists("INS_InspectionDir")) return;

      UltraGridColumn column = inspectionEdit.Grid.DisplayLayout.Bands[0].Columns["INS_InspectionDir"];

      GridColumnInfo columnInfo = inspectionEdit.Columns.FirstOrDefault(col => col.BoundColumn == "INS_InspectionDir");
      bool showNodeNames = TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_ManholeNamesInInspDir", !CountryLanguageHelper.IsNewZealand);

      if (showNodeNames)
      {
        column.ValueList = sectionEdit.GetObject().GetInspDirValueList(columnInfo.ValueList);
      }
      else
      {
        column.ValueList = columnInfo.ValueList?.Clone();
      }
    }

    private void DisableNavigationCommands()
    {
      DisableNavigationCommands(sectionEdit.ActionPanel);
    }

    /// <summary>
    /// The base navigation receives the current inspection rows together with both edits and the
    /// parent sections grid.
    /// </summary>
    private void NavigateTo(UltraGridAction navigationAction)
    {
      IEnumerable<SecInspRowModel> modelRows = inspectionsList.Grid.Rows.Select(i => i.ListObject).Cast<SecInspRowModel>();
      NavigateTo(sectionEdit, inspectionEdit, modelRows, _sectionsGrid, navigationAction);
    }

    protected override void UpdateNavigationCommands()
    {
      UpdateNavigationCommands(_sectionsGrid, sectionEdit.ActionPanel);
    }

    /// <summary>
    /// Reloads the list from the edited section and reselects the inspection stored on the model,
    /// falling back to the first row when that id is not found. An empty list leaves nothing
    /// selected.
    /// </summary>
    private void RefreshInspectionsList()
    {
      _inspectionsListBinding.ReplaceWith(sectionEdit.GetObject().GetInspections());

      if (inspectionsList.Grid.Rows.Count > 0)
      {
        for (int iRow = 0; iRow < inspectionsList.Grid.Rows.Count; iRow++)
        {
          Guid? insID = (inspectionsList.Grid.Rows[iRow].ListObject as SecInspRowModel)?.Id;
          if (insID == _model.InspectionId)
          {
            inspectionsList.Grid.Rows[iRow].Selected = true;
            break;
          }
        }

        if (inspectionsList.Grid.Selected.Rows.Count == 0)
          inspectionsList.Grid.Rows[0].Selected = true;
      }
    }

    /// <summary>
    /// Order matters. Pending cell edits are committed first, so the row models hold what is on
    /// screen. Auto-naming runs before validation, and a failed validation reloads the section rows
    /// and stops. The section is saved before its inspections, then report naming and plugins run,
    /// and the parent grid is updated last.
    /// </summary>
    protected override bool SaveChanges()
    {
      sectionEdit.Grid.PerformAction(UltraGridAction.AcceptAllChangesAllRows);
      inspectionEdit.Grid.PerformAction(UltraGridAction.AcceptAllChangesAllRows);

      RunPreValidationOperations();

      if (!ValidateData())
      {
        sectionEdit.Grid.Rows.Refresh(RefreshRow.ReloadData);
        return false;
      }

      SectionRowModel modifiedSectionRow = sectionEdit.GetObject();
      // Read before the save calls below, so a renamed existing section can offer to rename its
      // connected laterals afterwards.
      bool sectionKeyChanged = !modifiedSectionRow.IsNew && modifiedSectionRow.IsFieldChanged("OBJ_Key");
      HasChanges = modifiedSectionRow.HasChanges() || inspectionEdit.GetObject().HasChanges();

      bool isNewSection;
      // A duplicate key the user does not accept stops the save here, before any inspection is
      // written.
      if (!UpdateAndSaveChangesForSection(modifiedSectionRow, out isNewSection))
        return false;

      modifiedSectionRow.ConnectTolateral();

      SaveChangesForAllInspections(modifiedSectionRow, isNewSection, out bool hasAnyNewInspection);

      ApplyReportNaming((SECTION)modifiedSectionRow.DataObject);
      RunPluginsAfterSavingSection((SECTION)modifiedSectionRow.DataObject);

      if (sectionKeyChanged)
      {
        var sectionID = ((SECTION)modifiedSectionRow.DataObject).OBJ_PK;
        bool shouldUpdateLaterals = UpdateObjectNamingOnSectionNameChange.ShouldUpdate(sectionID);
        // Asked only when the naming service finds laterals to update. Yes, No and Cancel are
        // offered with Cancel as the default, and only Yes renames them.
        if (shouldUpdateLaterals)
        {
          var reslut = VXMessageBox.Show(Translation.Msg(CLASS_NAME, "SaveChanges_AskToRenameConnectedLaterals", "Would you like to rename the connected laterals as well?"),
            TORLATIXCommon.Application.Title,
            MessageBoxButtons.YesNoCancel,
            MessageBoxIcon.Question,
            MessageBoxDefaultButton.Button3);

          if (reslut == DialogResult.Yes)
            UpdateObjectNamingOnSectionNameChange.UpdateWithNewName(sectionID);
        }
      }

      UpdateUI(isNewSection, hasAnyNewInspection, modifiedSectionRow);
      ShowSetDistance();
      return true;
    }

    /// <summary>
    /// Subscribes for one notification: OnSectionChanged detaches itself before reloading.
    /// </summary>
    protected override void RegisterOnBaseObjectChanged()
    {
      _model.BaseObjectChanged += OnSectionChanged;
    }

    /// <summary>
    /// One-shot handler that detaches itself and then reloads the edits from the parent grid's
    /// selected row.
    /// </summary>
    private void OnSectionChanged(object sender, Guid id)
    {
      _model.BaseObjectChanged -= OnSectionChanged;
      SetNewEditedObjects();
    }

    /// <summary>
    /// Every inspection row in the list is merged, auto-named and saved, not just the one in the
    /// edit. The out flag becomes true if any of them was new before its save.
    /// </summary>
    private void SaveChangesForAllInspections(SectionRowModel modifiedSection, bool isNewSection, out bool hasAnyNewInspection) {
        IEnumerable<SecInspRowModel> inspectionRows = inspectionsList.Grid.Rows.Select(i => i.ListObject).Cast<SecInspRowModel>();
        hasAnyNewInspection = false;
        SECTION section = (SECTION)modifiedSection.DataObject;

        foreach (var modifiedInspection in inspectionRows) {
            SECINSP insp = (SECINSP)modifiedInspection.DataObject;
            bool isNewInspection = modifiedInspection.IsNew;
            hasAnyNewInspection = hasAnyNewInspection || isNewInspection;
            modifiedInspection.Merge();
            PerformInspectionAutoNaming(section, insp);

            
            modifiedInspection.SaveChanges();
            // The new state read before SaveChanges is used here, like the flag that feeds
            // hasAnyNewInspection.
            SendNotifications(section, insp, isNewSection, isNewInspection);
        }
    }

    /// <summary>
    /// Performs autonaming on inserting changes before save procedure.
    /// </summary>
    /// <param name="section"></param>
    /// <param name="inspection"></param>
    private void PerformInspectionAutoNaming(SECTION section, SECINSP inspection)
    {
      // Auto-naming runs only when the service allows renaming section inspections; it uses the
      // template's id.
      if (AutoNamingService.CanRenameSectionInspections())
      {
        AutoNamingService.PerformInspectionAutoNaming(inspection, section,
          Template.Id());
      }
    }

    /// <summary>
    /// isNewSection is captured before Merge and SaveChanges, so callers still know whether an
    /// insert happened. Failed pre-save checks reload the grid rows and return false without
    /// saving.
    /// </summary>
    private bool UpdateAndSaveChangesForSection(SectionRowModel modifiedSection, out bool isNewSection)
    {
      isNewSection = modifiedSection.IsNew;
      modifiedSection.Merge();

      if (!UpdateObjectsBeforeSave(modifiedSection))
      {
        sectionEdit.Grid.Rows.Refresh(RefreshRow.ReloadData);
        return false;
      }

      modifiedSection.UpdateCreatedReferenceNodesSortOrder();
      modifiedSection.SaveChanges();
      return true;
    }

    /// <summary>
    /// Adds to the base notifications a type-change message when the saved object no longer matches
    /// this editor's kind, for example a section now marked as lateral.
    /// </summary>
    protected void SendNotifications(SECTION modifiedSection, SECINSP modifiedInspection, bool isNewSection, bool isNewInspection)
    {
      base.SendNotifications(modifiedSection, modifiedInspection, isNewSection, isNewInspection);
      if (SectionTypeNotMatchingCurrentView(modifiedSection))
      {
        Messaging.SpreadMessage(this, Messages.SECTION_TYPE_CHANGE_NOTIFY, modifiedSection);
      }
    }

    /// <summary>
    /// Leaves the parent grid alone when the saved object changed kind. An existing section's
    /// selected row is updated, regrouped, sorted and scrolled into view; for a new section the
    /// selected row is only regrouped and scrolled. Counts are refreshed only through the updated
    /// existing row.
    /// </summary>
    private void UpdateUI(bool isNewSection, bool isNewInspection, SectionRowModel modifiedSection)
    {
      UltraGridRow row = null;
      if (SectionTypeNotMatchingCurrentView(modifiedSection.DataObject as SECTION))
      {
        return;
      }

      if (!isNewSection)
      {
        row = UpdateGridRow();
        SetCustomGroupingData(row);
        row.RefreshSortPosition();

        row.ExpandAncestors();
        _sectionsGrid.ActiveRowScrollRegion.ScrollRowIntoView(row);
      }
      else if (isNewSection && _sectionsGrid.Selected.Rows.Count > 0)
      {
        SetCustomGroupingData(_sectionsGrid.Selected.Rows[0]);
        _sectionsGrid.Selected.Rows[0].RefreshSortPosition();

        _sectionsGrid.Selected.Rows[0].ExpandAncestors();
        _sectionsGrid.ActiveRowScrollRegion.ScrollRowIntoView(_sectionsGrid.Selected.Rows[0]);
      }

      if (isNewInspection || _inspectionCountChanged)
      {
        if (row != null)
        {
          row.UpdateInspectionsCount(modifiedSection);
          row.UpdateDocumentsCount(modifiedSection);
        }
      }
    }

    /// <summary>
    /// True when the model's kind and the section's lateral flag disagree in either direction.
    /// </summary>
    private bool SectionTypeNotMatchingCurrentView(SECTION modifiedSection)
    {
        return (_model.IsLateral && !modifiedSection.V_OBJ_IsLateral) || (!_model.IsLateral && modifiedSection.V_OBJ_IsLateral);
    }

    /// <summary>
    /// Auto-names the section, given the list binding with its inspections, before validation, so
    /// generated values are checked too.
    /// </summary>
    private void RunPreValidationOperations()
    {
      sectionEdit.GetObject().PerformAutonaming(_inspectionsListBinding);
    }

    /// <summary>
    /// Opens the camera distance dialog only when asked for, with an on-screen display panel
    /// present, the device link up and the camera reporting connected.
    /// </summary>
    private void ShowSetDistance()
    {
      if (_showSetDistance && Super.CurrentOSDPanel != null && Super.ValvaRiaCOMM != null && Super.ValvaRiaCOMM.GetDeviceConnectionStatusCombined())
      {
        Super.ValvaRiaCOMM.GetValue(Values.camera, out bool connected);
        if (connected)
        {
          Super.ValvaRiaCOMM.SetDistanceDlg(Super.TheMainForm, Values.camera);
        }
      }
    }

    /// <summary>
    /// Maps a grid to its template view name; any grid other than the two edit grids, including the
    /// inspection list, gets "grid_s_inspection".
    /// </summary>
    protected override string GetViewBasedOnSender(object sender)
    {
      if (sender == sectionEdit.Grid)
      {
        return "detail_s";
      }

      if (sender == inspectionEdit.Grid)
      {
        return "detail_s_inspection";
      }

      return "grid_s_inspection";
    }

    protected override EditModelBase GetMainObjectEdited()
    {
      return sectionEdit.GetObject();
    }

    /// <summary>
    /// Tabbing past the last cell of one edit moves to the other edit's grid.
    /// </summary>
    protected override UltraGrid GetGridToSwitchAfterLastCellTab(Control currentGrid)
    {
      return currentGrid != sectionEdit ? sectionEdit.Grid : inspectionEdit.Grid;
    }

    /// <summary>
    /// Updates the currently selected row of the parent grid
    /// </summary> 
    private UltraGridRow UpdateGridRow()
    {
      UltraGridRow selectedRow = _sectionsGrid.Selected.Rows[0];
      SectionRowModel sectionRow = (SectionRowModel)selectedRow.ListObject;
      sectionRow.Update(this.sectionEdit.GetObject().DataObject);

      selectedRow.UpdateInspectionsCount(sectionRow);
      selectedRow.UpdateDocumentsCount(sectionRow);
      return selectedRow;
    }

    /// <summary>
    /// Validates the section and its current inspection against the template together; ValidateList
    /// decides on both before the save goes on.
    /// </summary>
    private bool ValidateData()
    {
      var validationList = new List<ObjectEditValidation>()
                {
                    new ObjectEditValidation(Template, this.sectionEdit.Columns, this.sectionEdit.GetObject()),
                    new ObjectEditValidation(Template, this.inspectionEdit.Columns, this.inspectionEdit.GetObject())
                };

      return ObjectEditValidation.ValidateList(validationList);
    }

    /// <summary>
    /// Applies the report number format set for laterals or sections. A missing or unparsable
    /// setting, or the USER format, leaves the report number untouched.
    /// </summary>
    private void ApplyReportNaming(SECTION section)
    {
      ProgramConfig config = TORLATIXCommon.Application.Configuration;
      string reportNumberKey = IsLateral ?
        "GeneralSettings_ReportNumberNamingLat" :
        "GeneralSettings_ReportNumberNamingSec";

      if (!Enum.TryParse(Convert.ToString(config.GetSetting(reportNumberKey).FirstOrDefault()), out ReportNamingFormat selectedReportNumberNaming) ||
          selectedReportNumberNaming == ReportNamingFormat.USER)
      {
        return;
      }

      _reportNamingUpdater.UpdateReportNumber(selectedReportNumberNaming, new[] { section.OBJ_PK }, DateTime.Now);
    }

    /// <summary>
    /// Builds a report number from today's date as day, month and two-digit year, followed by a
    /// counter that continues after the numbers already used by this section's inspections that are
    /// not deleted.
    /// </summary>
    private string PrepareDateAndContNumberNamingFormat(SECTION section)
    {
      string reportNumber = DateTime.Now.Date.ToString(@"ddMMyy");
      List<string> existedReportNames = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
        context.SECINSP.Where(insp => insp.INS_Deleted == null && insp.INS_Section_FK == section.OBJ_PK
        && insp.INS_RapportNumber.StartsWith(reportNumber)).Select(x => x.INS_RapportNumber).ToList());

      reportNumber = SettleReportNameForDateAndContNumber(reportNumber, existedReportNames);

      return reportNumber;
    }

    /// <summary>
    /// Takes the highest number after the six date characters and adds one; with no existing names
    /// the counter is 1. Names ending in 03 and 07 give 8, so a result like the date followed by
    /// "08". Non-numeric suffixes are ignored.
    /// </summary>
    private string SettleReportNameForDateAndContNumber(string reportNumber,
      IReadOnlyCollection<string> existedReportNames)
    {
      int number = 1;

      // if no one has the same report number then skip
      if (existedReportNames.Any())
      {
        foreach (string reportName in existedReportNames)
        {
          if (int.TryParse(reportName.Substring(6), out int possibleNumber) &&
              possibleNumber > number)
          {
            number = possibleNumber;
          }
        }

        number++;
      }

      return reportNumber + number.ToString(@"00");
    }

    /// <summary>
    /// Runs the save-section plugins with both project databases, the section id, and the
    /// template's name and first supported identifier.
    /// </summary>
    private void RunPluginsAfterSavingSection(SECTION section)
    {
      var context = new PluginContext(
        new PluginModelSaveProjectData
        {
          CurrentUserDatabase = WCProject.CurrentProject.UserDatabase,
          SystemDatabase = WCProject.CurrentProject.SystemDatabase,
          CurrentSectionId = section.OBJ_PK,
          CurrentTemplateKey = this.Template.Name,
          CurrentTemplateId = this.Template.SupportedIdentifiers[0].Id
        },
        PluginExecutionType.SaveSection);

      PluginRunner.RunPlugins(context, null, null);
    }

    #region Save and validate

    /// <summary>
    /// Pre-save work for the section. It sets the profile text, asks the user about duplicate keys,
    /// and moves an object whose kind changed to the end of its new type's sort order. Finally it
    /// hands node and inspection fields to the last inspection in the list.
    /// </summary>
    private bool UpdateObjectsBeforeSave(SectionRowModel modifiedSectionRow)
    {
      this.UpdateProfileText(modifiedSectionRow);
      var modifiedSection = (SECTION)modifiedSectionRow.DataObject;
      // Stops the save only when duplicates exist and ProceedWithDuplicates returns false.
      if (DuplicatesExist(modifiedSection, out List<int> duplicatesSortOrder) &&
          !ProceedWithDuplicates(modifiedSection.OBJ_Key, duplicatesSortOrder))
      {
        return false;
      }

      if (SectionTypeNotMatchingCurrentView(modifiedSection))
      {
        // The new sort order is one past the highest among non-deleted objects of the same type: a
        // maximum of 41 gives 42, and no existing value gives 1.
        WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
          modifiedSection.OBJ_SortOrder = context.SECTION.Where(sec =>
          sec.OBJ_Deleted == null && sec.OBJ_Type == modifiedSection.OBJ_Type)
            .Max(sec => sec.OBJ_SortOrder).GetValueOrDefault() + 1);
      }

      // With no inspections in the list there is nothing to pass the node and inspection fields
      // to.
      if (_inspectionsListBinding.Count == 0)
      {
        return true;
      }

      // now the row model is not referencing the property of object itself (directly) but delegates it to newest inspection in columns
      modifiedSectionRow.TransferToNodesAndInspections((SECINSP)_inspectionsListBinding.Last().DataObject);
      return true;
    }

    private void UpdateProfileText(SectionRowModel modifiedSectionRow)
    {
      PipeProfileHelper.SetProfile((SECTION)modifiedSectionRow.DataObject, Template);
    }

    /// <summary>
    /// Looks for other non-deleted sections with the same key; under the Strang concept the number
    /// must also match, with a null number matching only null. An empty key is never a duplicate.
    /// The sort orders found, with null read as 0, go back to the caller.
    /// </summary>
    private static bool DuplicatesExist(SECTION modifiedSection, out List<int> duplicatesSortOrder)
    {
      duplicatesSortOrder = new List<int>();
      if (string.IsNullOrEmpty(modifiedSection.OBJ_Key))
      {
        return false;
      }

      duplicatesSortOrder = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
      {
        var valuesToCheck = context.SECTION.Where(sec => sec.OBJ_Deleted == null && sec.OBJ_PK != modifiedSection.OBJ_PK && sec.OBJ_Key == modifiedSection.OBJ_Key);
        if (SpecialModules.WrcAndDmsFeatures.IsGDMSStrangConcept())
        {
          valuesToCheck = modifiedSection.OBJ_Number == null ? valuesToCheck.Where(sec => sec.OBJ_Number == null) : valuesToCheck.Where(sec => sec.OBJ_Number == modifiedSection.OBJ_Number);
          
        }
        return valuesToCheck.Select(sec => sec.OBJ_SortOrder ?? 0).ToList();
      });
      return duplicatesSortOrder.Count > 0;
    }

    #endregion

    /// <summary>
    /// Ends editing. When navigation moved to another section, the model's selected section is
    /// updated first. The Strang view update message is sent even if closing throws, and both edits
    /// then release their objects.
    /// </summary>
    protected override void CloseEdit()
    {
      try {
        if (_showSetDistance) {
          _showSetDistance = false;
        }
        if (_sectionShownId != null && _sectionShownId != sectionEdit.GetObject().Id)
          _model.SectionId = sectionEdit.GetObject().Id;

        FormBase.ActiveForm.CloseEdit();
        sectionEdit.IsObjectEditSource = false;
        inspectionEdit.IsObjectEditSource = false;
        inspectionsList.IsObjectEditSource = false;
      } finally {
        Messaging.SpreadMessage(this, Messages.UPDATE_STRANG_GCV_VIEW);
      }

      sectionEdit.ReleaseObject();
      inspectionEdit.ReleaseObject();
      _sectionShownId = null;
    }

    /// <summary>
    /// Reloads the edits from the parent grid's selected row, descending through group-by rows to
    /// the first data row, and reselects that row. The inspection direction lookup is rebuilt after
    /// the section edit but before the inspection edit loads.
    /// </summary>
    protected override void SetNewEditedObjects() {
      UltraGridRow selectedRow = _sectionsGrid.Selected.Rows[0];

      while (selectedRow is UltraGridGroupByRow groupByRow)
      {
        selectedRow = groupByRow.Rows[0];
      }

      selectedRow.Selected = true;

      SectionRowModel sectionModel = _model.GetSectionRowModel(((SectionRowModel)selectedRow.ListObject).Id);
      sectionModel.InspectionDirUpdateHandler = UpdateInspectionDirLookup;

      SecInspRowModel insRowModel = sectionModel.GetCurrentInspectionRowModel();
      insRowModel.AutoCreateJobOnEdit = _autoCreateJobOnEdit;

      sectionEdit.Edit(sectionModel);

      UpdateInspectionDirLookup();

      inspectionEdit.CanEdit = !insRowModel.IsOld;
      inspectionEdit.Edit(insRowModel);

      RefreshInspectionsList();
    }

    /// <summary>
    /// Flips flow direction as a preview and asks to save. Both nodes and an inspection direction
    /// are required. OK saves the section and every inspection in the list with the switched
    /// direction; Cancel reverts the section and the current inspection. Both edits are refreshed
    /// after each step.
    /// </summary>
    private void OnFlipDirectionClicked() {

      SectionRowModel section = sectionEdit.GetObject();
      SecInspRowModel inspection = inspectionEdit.GetObject();

      string flipDirectionClickedCaption = Translation.Msg(CLASS_NAME, "FlipDirectionClickedCaption", "Flow Direction Change");

      if (section.FromNodeId == null ||
            section.ToNodeId == null ||
            inspection?.GetValue("INS_InspectionDir") == null) {
        VXMessageBox.Show(Translation.Msg(CLASS_NAME, "FlipDirectionErrorMsg", "Unable to flip flow direction. Please ensure that the Upstream node, Downstream node, and inspection direction are provided."),
                          flipDirectionClickedCaption,
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Stop);

        return;
      }

      section.SetFlowDirFlipped();
      inspection.SetFlowDirFlipped();

      sectionEdit.Refresh();
      inspectionEdit.Refresh();

      if (VXMessageBox.Show(Translation.Msg(CLASS_NAME, "FlipDirectionClickedMsg", "The flow direction has been flipped. Do you want to save the changes?"),
                            flipDirectionClickedCaption,
                            MessageBoxButtons.OKCancel) == DialogResult.OK) {

        section.SwitchFlowDirAndSave();

        inspectionsList.Grid.Rows.Select(i => i.ListObject).Cast<SecInspRowModel>()
                            .ForEach(insp => insp.SwitchFlowDirAndSave());
      } else {

        section.CancelDirectionFlip();
        inspection.CancelDirectionFlip();
      }

      sectionEdit.Refresh();
      inspectionEdit.Refresh();
    }

    /// <summary>
    /// Toggles multiple-action mode on the list; while it is on, Add is disabled and the grid shows
    /// the column for choosing rows.
    /// </summary>
    private void OnInspectionMultipleActionClick()
    {
      inspectionsList.ActionPanel["ACTION_MULTIPLE"].Checked = !inspectionsList.ActionPanel["ACTION_MULTIPLE"].Checked;

      if(inspectionsList.ActionPanel["ACTION_MULTIPLE"].Checked )
      {
        inspectionsList.ActionPanel["ACTION_ADD"].Enabled = false;
      }
      else
      {
        inspectionsList.ActionPanel["ACTION_ADD"].Enabled = true;
      }

      inspectionsList.Grid.SwitchMultipleActionColumn(inspectionsList.ActionPanel["ACTION_MULTIPLE"].Checked);
    }

    /// <summary>
    /// Deletes the checked rows in multiple-action mode, or otherwise the single selected row.
    /// After a deletion the list reloads and the count change is flagged. The cursor and loading
    /// box are reset either way.
    /// </summary>
    private void OnInspectionDeleteClick()
    {
      bool deleted;
      if (inspectionsList.ActionPanel["ACTION_MULTIPLE"].Checked)
      {
        deleted = MultipleInspectionDelete();
      }
      else
      {
        deleted = SingleInspectionDelete();
      }

      if (deleted)
      {
        RefreshInspectionsList();
        _inspectionCountChanged = true;
      }

      Cursor.Current = Cursors.Default;
      LoadingBoxGateway.Close(false);
    }

    /// <summary>
    /// Opens the new-inspection dialog seeded with the current inspection's key and the section id;
    /// only OK reloads the list and flags the count change.
    /// </summary>
    private void OnInspectionCreateClick()
    {
      SectionRowModel sectionModel = sectionEdit.GetObject();
      using (var dlgNewInspection = new NewInspectionDialog(((SECINSP)sectionModel.GetCurrentInspectionRowModel().DataObject).INS_PK,
                                                        sectionModel.Id,
                                                        ObjectType.SectionOrLateral))
      {
        if (dlgNewInspection.ShowDialog() != DialogResult.OK)
        {
          return;
        }

        RefreshInspectionsList();
        _inspectionCountChanged = true;
      }
    }

    private void OnGridListFontChanged(object sender, FontData e)
    {
      inspectionsList.Grid.UpdateGridLayout(_model.GridListFont);
    }

    private void OnGridEditFontChanged(object sender, FontData e)
    {
      sectionEdit.UpdateFont(_model.GridEditFont);
      inspectionEdit.UpdateFont(_model.GridEditFont);
    }

    /// <summary>
    /// Marks the node references bound through the section reference as read-only in the given
    /// column definitions, before the section grid is built from them.
    /// </summary>
    private void UpdateColumnsSettings(IEnumerable<GridColumnInfo> columns)
    {
      foreach (GridColumnInfo column in columns)
      {
        if (column.BoundColumn == "OBJ_Section_REF|OBJ_FromNode_REF" || column.BoundColumn == "OBJ_Section_REF|OBJ_ToNode_REF")
        {
          column.ReadOnly = true;
        }
      }
    }

    /// <summary>
    /// Detaches the font handlers attached in the Model setter, so the model no longer holds this
    /// control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }

        if (_model != null)
        {
          _model.GridEditFontChanged -= OnGridEditFontChanged;
          _model.GridListFontChanged -= OnGridListFontChanged;
          _model = null;
        }

      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Toggles a visibility of the <c>ValidationPanel</c>.
    /// </summary>
    private void ToggleValidationPanel()
    {
      splitContainer1.Panel1Collapsed = !splitContainer1.Panel1Collapsed;

      string tooltip = _cancelButtonTooltip;
      Image image = Resources.ButtonIcon16x16("Cancel");

      if (!splitContainer1.Panel1Collapsed)
      {
        // The panel is shown
        RefreshValidationPanel();
        tooltip = _exitButtonTooltip;
        image = Resources.Icon16x16("general_exit");
      }

      UpdateSecEditControlCancelButton(tooltip, image);
      UpdateInspEditControlCancelButton(tooltip, image);
    }

    private void UpdateSecEditControlCancelButton(string tooltip, Image image)
    {
      UpdateObjectEditControlButton(sectionEdit, "ACTION_CANCEL", tooltip, image);
    }

    private void UpdateInspEditControlCancelButton(string tooltip, Image image)
    {
      UpdateObjectEditControlButton(inspectionEdit, "ACTION_CANCEL", tooltip, image);
    }

    /// <summary>
    /// Changes an action button's text and image; a null control or a missing action is ignored.
    /// </summary>
    private void UpdateObjectEditControlButton<T>(ObjectEditControl<T> objectEditControl, string actionCode, string tooltip, Image image)
      where T : EditModelBase
    {
      ActionItem button = objectEditControl?.ActionPanel[actionCode];
      if (button != null)
      {
        button.Text = tooltip;
        button.Image = image;
      }
    }

    #region Component Designer generated code

    /// <summary>
    /// Builds the layout: an outer split holds the validation panel, collapsed at start, beside a
    /// split with the section tab on the left and, on the right, the inspection edit stacked above
    /// the inspection list.
    /// </summary>
    private void InitializeComponent()
    {
      UltraTab sectionTab = new UltraTab();
      this.sectionEditTabPage = new UltraTabPageControl();
      this.sectionEdit = new SectionObjectEditDesignerControl();
      this.secAndInspSplitter = new System.Windows.Forms.SplitContainer();
      this.ultraTabControl = new UltraTabControl();
      this.ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
      this.inspAndInspListSplitter = new System.Windows.Forms.SplitContainer();
      this.inspectionEdit = new SecInspectionObjectEditDesignerControl();
      this.inspectionsList = new ActionGrid();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.panelForValidation1 = new PanelForValidation();
      this.panelForValidation2 = new PanelForValidation();
      this.sectionEditTabPage.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.secAndInspSplitter)).BeginInit();
      this.secAndInspSplitter.Panel1.SuspendLayout();
      this.secAndInspSplitter.Panel2.SuspendLayout();
      this.secAndInspSplitter.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl)).BeginInit();
      this.ultraTabControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.inspAndInspListSplitter)).BeginInit();
      this.inspAndInspListSplitter.Panel1.SuspendLayout();
      this.inspAndInspListSplitter.Panel2.SuspendLayout();
      this.inspAndInspListSplitter.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.SuspendLayout();
      // 
      // sectionEditTabPage
      // 
      this.sectionEditTabPage.Controls.Add(this.sectionEdit);
      this.sectionEditTabPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.sectionEditTabPage.Location = new System.Drawing.Point(1, 20);
      this.sectionEditTabPage.Name = "sectionEditTabPage";
      this.sectionEditTabPage.Size = new System.Drawing.Size(524, 536);
      // 
      // sectionEdit
      // 
      this.sectionEdit.Dock = System.Windows.Forms.DockStyle.Fill;
      this.sectionEdit.IsObjectEditSource = false;
      this.sectionEdit.Location = new System.Drawing.Point(0, 0);
      this.sectionEdit.Name = "sectionEdit";
      this.sectionEdit.Size = new System.Drawing.Size(524, 536);
      this.sectionEdit.TabIndex = 0;
      // 
      // secAndInspSplitter
      // 
      this.secAndInspSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
      this.secAndInspSplitter.Location = new System.Drawing.Point(0, 0);
      this.secAndInspSplitter.Name = "secAndInspSplitter";
      this.secAndInspSplitter.Panel1.Controls.Add(this.ultraTabControl);
      this.secAndInspSplitter.Panel2.Controls.Add(this.inspAndInspListSplitter);
      this.secAndInspSplitter.Size = new System.Drawing.Size(896, 557);
      this.secAndInspSplitter.SplitterDistance = 526;
      this.secAndInspSplitter.TabIndex = 0;
      // 
      // ultraTabControl
      // 
      this.ultraTabControl.Controls.Add(this.ultraTabSharedControlsPage1);
      this.ultraTabControl.Controls.Add(this.sectionEditTabPage);
      this.ultraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ultraTabControl.Location = new System.Drawing.Point(0, 0);
      this.ultraTabControl.Name = "ultraTabControl";
      this.ultraTabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
      this.ultraTabControl.Size = new System.Drawing.Size(526, 557);
      this.ultraTabControl.Style = UltraTabControlStyle.PropertyPage2003;
      this.ultraTabControl.TabIndex = 1;
      sectionTab.TabPage = this.sectionEditTabPage;
      sectionTab.Text = "Section";
      this.ultraTabControl.Tabs.AddRange(new UltraTab[] {
            sectionTab});
      // 
      // ultraTabSharedControlsPage1
      // 
      this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
      this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
      this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(524, 536);
      // 
      // inspAndInspListSplitter
      // 
      this.inspAndInspListSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
      this.inspAndInspListSplitter.Location = new System.Drawing.Point(0, 0);
      this.inspAndInspListSplitter.Name = "inspAndInspListSplitter";
      this.inspAndInspListSplitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
      this.inspAndInspListSplitter.Panel1.Controls.Add(this.inspectionEdit);
      this.inspAndInspListSplitter.Panel2.Controls.Add(this.inspectionsList);
      this.inspAndInspListSplitter.Size = new System.Drawing.Size(366, 557);
      this.inspAndInspListSplitter.SplitterDistance = 390;
      this.inspAndInspListSplitter.TabIndex = 0;
      // 
      // inspectionEdit
      // 
      this.inspectionEdit.Dock = System.Windows.Forms.DockStyle.Fill;
      this.inspectionEdit.IsObjectEditSource = false;
      this.inspectionEdit.Location = new System.Drawing.Point(0, 0);
      this.inspectionEdit.Name = "inspectionEdit";
      this.inspectionEdit.Size = new System.Drawing.Size(366, 390);
      this.inspectionEdit.TabIndex = 0;
      // 
      // inspectionsList
      // 
      this.inspectionsList.AllowDrop = true;
      this.inspectionsList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.inspectionsList.IsEnabled = true;
      this.inspectionsList.IsObjectEditSource = false;
      this.inspectionsList.Location = new System.Drawing.Point(0, 0);
      this.inspectionsList.Name = "inspectionsList";
      this.inspectionsList.Size = new System.Drawing.Size(366, 163);
      this.inspectionsList.TabIndex = 0;
      // 
      // splitContainer1
      // 
      this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer1.Location = new System.Drawing.Point(0, 0);
      this.splitContainer1.Name = "splitContainer1";
      this.splitContainer1.Panel1.Controls.Add(this.panelForValidation1);
      this.splitContainer1.Panel1Collapsed = true;
      this.splitContainer1.Panel2.Controls.Add(this.secAndInspSplitter);
      this.splitContainer1.Size = new System.Drawing.Size(896, 557);
      this.splitContainer1.SplitterDistance = 298;
      this.splitContainer1.TabIndex = 0;
      // 
      // panelForValidation1
      // 
      this.panelForValidation1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelForValidation1.InspPk = null;
      this.panelForValidation1.IsJobPosOnly = false;
      this.panelForValidation1.Location = new System.Drawing.Point(0, 0);
      this.panelForValidation1.MinimumSize = new System.Drawing.Size(285, 0);
      this.panelForValidation1.Name = "panelForValidation1";
      this.panelForValidation1.Size = new System.Drawing.Size(298, 557);
      this.panelForValidation1.TabIndex = 0;
      // 
      // panelForValidation2
      // 
      this.panelForValidation2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelForValidation2.InspPk = null;
      this.panelForValidation2.IsJobPosOnly = false;
      this.panelForValidation2.Location = new System.Drawing.Point(3, 16);
      this.panelForValidation2.MinimumSize = new System.Drawing.Size(285, 0);
      this.panelForValidation2.Name = "panelForValidation2";
      this.panelForValidation2.Size = new System.Drawing.Size(292, 81);
      this.panelForValidation2.TabIndex = 0;
      // 
      // SectionEditControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.splitContainer1);
      this.Name = "SectionEditControl";
      this.Size = new System.Drawing.Size(896, 557);
      this.sectionEditTabPage.ResumeLayout(false);
      this.secAndInspSplitter.Panel1.ResumeLayout(false);
      this.secAndInspSplitter.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.secAndInspSplitter)).EndInit();
      this.secAndInspSplitter.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl)).EndInit();
      this.ultraTabControl.ResumeLayout(false);
      this.inspAndInspListSplitter.Panel1.ResumeLayout(false);
      this.inspAndInspListSplitter.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.inspAndInspListSplitter)).EndInit();
      this.inspAndInspListSplitter.ResumeLayout(false);
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
      this.splitContainer1.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
