/*
 * Hosts a list grid and an editor grid in the same area, showing only one at a time, for row
 * models of type T. The constructor builds both child controls and adjusts the list for GIS
 * licensing and for the main section and node views. AttachEventHandlers and InitializeCommands
 * are not called here, so grid events and action items take effect only once those methods run.
 * Action-panel items and keyboard shortcuts lead to virtual hooks for create, edit, delete and
 * copy, and ShowEdit and HideEdit switch between the list and the editor. Header filters go to the
 * VX filter for section and node views, custom grouping adds hidden sorted columns, and rehab
 * grouping clones rows so that each row carries one external id.
 */
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
using TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy;
using TORLATIX.App.ValvaRia.VX.UI.GIS_Integration;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Validation;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.UI.Model;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Database.Permissions;
using TORLATIX.ValvaRia.UserInterface.GIS;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Template;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.Scrolling;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView
{
  /// <summary>
  /// T must derive from EditModelBase, so each grid row's ListObject can be cast to read its Id,
  /// DataObject and GroupByExternalId.
  /// </summary>
  public class ListEditBaseControl<T> : UserControl
      where T : EditModelBase
  {
    /// <summary>
    /// Serves only as the translation scope key for every Translation.Msg and Translation.Txt
    /// lookup in this class.
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.GridContainer";

    /// <summary>
    /// Set only by EnableDragDrop. While it is false, OnAfterSortChange leaves AllowDrop untouched.
    /// </summary>
    protected bool _dragDropEnabled;
    /// <summary>
    /// Indexed by SewerItemType to get the ordered GroupByItem list. ToggleCustomGrouping sets it,
    /// and DisableCustomGrouping and EnableCustomGrouping read it.
    /// </summary>
    protected CustomGrouping _customGroupBy;
    private IContainer components;
    protected ActionGrid objectList;
    protected ObjectEditControl<T> editControl;
    /// <summary>
    /// Resolved once per instance. MultipleDelete also shows the single message when exactly one
    /// object is to be deleted.
    /// </summary>
    protected readonly string _deleteSingleMessage = Translation.Msg(CLASS_NAME, "ExecuteDelete", "Are you sure you want to delete this record?");
    protected readonly string _deleteMultipleMessage = Translation.Txt(CLASS_NAME, "ConfirmMultipleDeleteMessage", "Are you sure you want to delete selected records?");

    public WCTemplate Template { get; set; }
    public bool IsSimpleGroupBy { get; private set; }
    public bool IsCustomGroupBy { get; private set; }

    /// <summary>
    /// OnGridPrepared raises this event with the active form as sender, not this control.
    /// </summary>
    public event EventHandler GridPrepared;

    public ListEditBaseControl()
    {
      this.InitializeComponent();
      // The validation column is added only when both GIS modules report a valid license and T is
      // SectionRowModel or NodeRowModel. Other list types never get the column, so
      // OnDoubleClickRow's "Validation" checks fail for them and a double click goes straight to
      // editing.
      if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Net.Enums.Modules.GISViewCommon).Value == Net.Enums.LicResult.Valid &&
          ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Net.Enums.Modules.GISViewValvaRia).Value == Net.Enums.LicResult.Valid)
      {
        if (typeof(T) == typeof(SectionRowModel) ||
        typeof(T) == typeof(NodeRowModel))
        {
          this.objectList.Grid.AddValidationColumn(this.HandleValidationCellClick);
        }
      }
      // Only SectionsControl and NodesControl hide filtered-out rows. The other views keep all
      // rows in the grid and are only tinted by OnAfterRowFilterChanged.
      if (this.IsMainObjectView())
      {
        this.objectList.Grid.DisplayLayout.Override.RowFilterAction = RowFilterAction.HideFilteredOutRows;
      }
    }
    /// <summary>
    /// Marks the validation cell through its Tag. OnDoubleClickRow reads this flag to choose
    /// between sending validation results to the panel and opening the editor, then clears it.
    /// </summary>
    protected void HandleValidationCellClick(object sender, DoubleClickCellEventArgs e)
    {
      if (e.Cell.Column.Key == "Validation")
        e.Cell.Tag = true;
    }
    protected void OnGridPrepared()
    {
      this.GridPrepared?.Invoke((object)FormBase.ActiveForm, new EventArgs());
    }
    /// <summary>
    /// Wires the list grid's row, key and filter events plus the editor grid's cell double click.
    /// The constructor does not call this method, so none of these handlers run until a caller
    /// invokes it.
    /// </summary>
    protected virtual void AttachEventHandlers()
    {
      this.objectList.Grid.DoubleClickRow += new DoubleClickRowEventHandler(this.OnDoubleClickRow);
      this.objectList.Grid.KeyDown += new KeyEventHandler(this.OnListKeyDown);
      this.objectList.Grid.AfterRowFilterChanged += new AfterRowFilterChangedEventHandler(this.OnAfterRowFilterChanged);
      this.objectList.Grid.BeforeRowFilterDropDown += new BeforeRowFilterDropDownEventHandler(this.OnBeforeRowFilterDropDown);
      this.objectList.Grid.BeforeRowFilterDropDownPopulate += new BeforeRowFilterDropDownPopulateEventHandler(this.OnBeforeRowFilterDropDownPopulate);
      this.objectList.Grid.BeforeCustomRowFilterDialog += new BeforeCustomRowFilterDialogEventHandler(this.OnBeforeCustomRowFilterDialog);
      this.editControl.Grid.DoubleClickCell += new DoubleClickCellEventHandler(this.OnDoubleClickCell);
    }
    /// <summary>
    /// Undoes AttachEventHandlers and is called from Dispose. Removing a freshly created delegate
    /// works because delegates compare equal by target and method.
    /// </summary>
    protected virtual void DetachEventHandlers()
    {
      this.objectList.Grid.DoubleClickRow -= new DoubleClickRowEventHandler(this.OnDoubleClickRow);
      this.objectList.Grid.KeyDown -= new KeyEventHandler(this.OnListKeyDown);
      this.objectList.Grid.AfterRowFilterChanged -= new AfterRowFilterChangedEventHandler(this.OnAfterRowFilterChanged);
      this.objectList.Grid.BeforeRowFilterDropDown -= new BeforeRowFilterDropDownEventHandler(this.OnBeforeRowFilterDropDown);
      this.objectList.Grid.BeforeCustomRowFilterDialog -= new BeforeCustomRowFilterDialogEventHandler(this.OnBeforeCustomRowFilterDialog);
      this.objectList.Grid.BeforeRowFilterDropDownPopulate -= new BeforeRowFilterDropDownPopulateEventHandler(this.OnBeforeRowFilterDropDownPopulate);
      this.editControl.Grid.DoubleClickCell -= new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.OnDoubleClickCell);
    }
    protected virtual void InitializeCommands()
    {
      // All four action items share this one options instance: 24x24 left-aligned buttons that
      // take no focus, with a 6-pixel right margin.
      ItemOptions itemOptions = new ItemOptions()
      {
        Align = Alignment.Left,
        Size = new Size(24, 24),
        AcceptFocus = false,
        Margin = new Padding(0, 0, 6, 0)
      };
      ActionItem item1 = ActionItem.CreateAddItem(Translation.Txt(CLASS_NAME, "ContextMenuList_New", "New"), new Action(this.OnCreateClick));
      item1.Options = itemOptions;
      this.objectList.ActionPanel.Add(item1, new int?(), true);
      ActionItem item2 = ActionItem.CreateEditItem(Translation.Txt(CLASS_NAME, "ContextMenuList_Edit", "Edit"), new Action(this.OnEditClick));
      item2.Options = itemOptions;
      this.objectList.ActionPanel.Add(item2, new int?(), true);
      ActionItem item3 = ActionItem.CreateDeleteItem(Translation.Txt(CLASS_NAME, "ContextMenuList_Delete", "Delete"), new Action(this.OnDeleteClick));
      item3.Options = itemOptions;
      this.objectList.ActionPanel.Add(item3, new int?(), true);
      ActionItem item4 = ActionItem.CreateMultipleItem(Translation.Txt(CLASS_NAME, "contextMenuList_MultipleAction", "Multiple Action"), new Action(this.OnMultipleActionClick));
      item4.Options = itemOptions;
      this.objectList.ActionPanel.Add(item4, new int?(), true);

      // Both editor buttons end in HideEdit, which returns the view to the list. Save returns only
      // when validation allows it.
      this.editControl.SetOnCancel(new Action(this.OnEditCancel));
      this.editControl.SetOnSave(new Action(this.OnEditSave));
      // The same action items also serve as the grid's context menu, so enabling or disabling an
      // item applies to both the button and the menu entry.
      this.objectList.ActionPanel.AssignContextMenu((Control)this.objectList.Grid);
    }

    /// <summary>
    /// pks are the ids of the checked objects. An empty array only shows a hint and changes no
    /// filter.
    /// </summary>
    protected virtual void OnFilterSelectedClick(Guid[] pks)
    {
      if (pks.Length == 0)
      {
        VXMessageBox.Show(Translation.Msg(CLASS_NAME, "FilterSelected_None", "Please check those objects first, which you want to filter"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        return;
      }

      // The type defaults to Node. A SectionsControl chooses Lateral or Section from IsLateral, so
      // a NodesControl and any other subclass filter on nodes.
      SewerItemType type = SewerItemType.Node;

      if (this is SectionsControl)
      {
        if ((this as SectionsControl).IsLateral)
        {
          type = SewerItemType.Lateral;
        }
        else
        {
          type = SewerItemType.Section;
        }
      }

      var query = ExecuteFilterSelected(type, pks);

      // When the provider's filter is a VxFilter, the query replaces the active tab's filter.
      // Otherwise it is set per object type. In both cases the update is broadcast so that
      // listeners refresh.
      if ((VxFilterProvider.VxFilter) is VxFilter vxFilter)
      {
        vxFilter.ApplyFilterToActiveTab(query);
        Messaging.SpreadMessage(vxFilter, Messages.VX_FILTER_UPDATED);
      }
      else
      {
        VxFilterProvider.VxFilter.SetTabFilter(type, query);
        Messaging.SpreadMessage(VxFilterProvider.VxFilter, Messages.VX_FILTER_UPDATED);
      }

      // Toggles the multiple-action mode and clears the checkboxes before the main form reapplies
      // the user filter.
      this.OnMultipleActionClick();
      Super.TheMainForm.ApplyUserFilter();
    }

    private VXFilterQueryDefinition ExecuteFilterSelected(SewerItemType sewerItemType, Guid[] pks)
    {
      // Lateral and Section both map to the "SECTION" table, and only Node maps to "NODE". With
      // two ids, Value holds them joined as "id1,id2", and ValueIn holds the same two strings as
      // list items.
      var condition = new VXFilterQueryCondition
      {
        TableName = sewerItemType == SewerItemType.Node ? "NODE" : "SECTION",
        Column = "OBJ_PK",
        ColumnType = "Guid",
        Operator = "in",
        Value = string.Join(",", pks.Select(t => t.ToString())),
        ValueIn = pks.Select(t => t.ToString()).ToList()
      };
      var query = new VXFilterQueryDefinition();

      query.Extended = true;
      query.FilterType = sewerItemType;
      query.Conditions = new List<VXFilterQueryCondition>();
      query.Conditions.Add(condition);
      return query;
    }
    public void DisableSorting()
    {
      // Clears the sort on the first band. In Infragistics the group-by columns are part of
      // SortedColumns, so this also removes any grouping.
      this.objectList.Grid.DisplayLayout.Bands[0].ResetSortedColumns();
    }

    public void ToggleSimpleGrouping(bool enabled)
    {
      // Simple grouping always leaves the group-by box visible so the user can drag columns into
      // it. Custom grouping hides the box.
      this.objectList.Grid.DisplayLayout.ViewStyleBand = enabled ? ViewStyleBand.OutlookGroupBy : ViewStyleBand.Vertical;
      this.objectList.Grid.DisplayLayout.GroupByBox.Hidden = false;
      this.IsSimpleGroupBy = enabled;
      if (!enabled)
      {
        // Clearing SortedColumns on disable removes the user's group-by columns as well as any
        // sort.
        this.objectList.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();
      }
    }

    public void ToggleCustomGrouping(bool enabled, CustomGrouping customGroupBy, SewerItemType objectType)
    {
      UltraGridBand band = this.objectList.Grid.DisplayLayout.Bands[0];
      // If custom grouping is already on and is enabled again, the old grouping is torn down
      // first. This happens before _customGroupBy is replaced, so its hidden columns are removed
      // using the old item list.
      if (IsCustomGroupBy & enabled)
        this.DisableCustomGrouping(band, objectType);
      this.IsCustomGroupBy = enabled;
      this._customGroupBy = customGroupBy;
      this.objectList.Grid.DisplayLayout.ViewStyleBand = enabled ? ViewStyleBand.OutlookGroupBy : ViewStyleBand.Vertical;
      this.objectList.Grid.DisplayLayout.GroupByBox.Hidden = true;
      if (enabled)
      {
        this.EnableCustomGrouping(band, objectType);
      }
      else
      {
        // When disabling with nothing sorted, the method returns at once. IsCustomGroupBy is
        // already false, and _customGroupBy keeps the value assigned above.
        if (band.SortedColumns.Count <= 0)
          return;
        this.DisableCustomGrouping(band, objectType);
        this._customGroupBy = (CustomGrouping)null;
      }
    }

    protected void DisableCustomGrouping(UltraGridBand band, SewerItemType objectType)
    {
      // The clone rows made by PrepareRehabRowModels are removed. Passing null selects all ids.
      // BeginUpdate and EndUpdate make the grid repaint once, and the finally block ends the
      // update even if the removal throws.
      if (this.objectList.Grid.DataSource is IGridModelBindingList dataSource)
      {
        try
        {
          this.objectList.Grid.BeginUpdate();
          dataSource.RemoveCloneRows(null);
        }
        finally
        {
          objectList.Grid.EndUpdate();
        }
      }

      // Only columns added for grouping items that are not otherwise shown on the grid are
      // removed. Items marked visible stay as normal columns.
      foreach (GroupByItem customProperty in ((IEnumerable<GroupByItem>)this._customGroupBy[objectType]).Where<GroupByItem>((Func<GroupByItem, bool>)(item => !item.IsVisibleOnGrid)))
      {
        if (band.Columns.Exists(customProperty.BoundColumn))
          band.Columns.Remove(customProperty.BoundColumn);
      }

      // unsort
      band.SortedColumns.Clear();

      // move current selection to first element in the list
      UltraGridRow rowOrFirst = this.TryGetCurrentRowOrFirst();
      // In the base class TryGetCurrentRowOrFirst returns null, so reselecting and scrolling
      // happen only in subclasses that override it.
      if (rowOrFirst != null)
      {
        rowOrFirst.Selected = true;
        this.objectList.Grid.ActiveRowScrollRegion.ScrollRowIntoView(rowOrFirst);
      }
    }

    /// <summary>
    /// Hook for subclasses to name the row to select after grouping changes. Null means no row is
    /// selected.
    /// </summary>
    protected virtual UltraGridRow TryGetCurrentRowOrFirst()
    {
      return null;
    }

    /// <summary>
    /// Each missing bound column is added hidden. For items not taken from a reference, each
    /// filtered-in data row's cell is filled from the entity via GetValue with the column name.
    /// Columns that already exist keep their values.
    /// </summary>
    protected void EnableCustomGrouping(UltraGridBand band, SewerItemType objectType)
    {
      List<GroupByItem> groupByItemList = this._customGroupBy[objectType];
      foreach (GroupByItem groupByItem in groupByItemList)
      {
        if (!band.Columns.Exists(groupByItem.BoundColumn))
        {
          UltraGridColumn column = band.Columns.Add(groupByItem.BoundColumn, groupByItem.Caption);
          column.DataType = groupByItem.DataType;
          column.Hidden = true;
          if (!groupByItem.ValueFromReference)
            this.objectList.Grid.Rows.GetFilteredInNonGroupByRows().ForEach<UltraGridRow>((Action<UltraGridRow>)(row => row.Cells[groupByItem.BoundColumn].Value = ((EntityObject)((EditModelBase)row.ListObject).DataObject).GetValue(groupByItem.BoundColumn)));
        }
      }
      // The subclass hook fills the reference-based grouping values. It runs after the columns
      // exist and before the sort, so the groups form from filled cells.
      LoadExternalGroupingData();
      // Columns are added as ascending group-by sort columns in list order, so the first item is
      // the outer group. For example, items [A, B] group by A, then by B within each A group.
      foreach (GroupByItem groupByItem in groupByItemList)
        band.SortedColumns.Add(groupByItem.BoundColumn, false, true);
      UltraGridRow rowOrFirst = this.TryGetCurrentRowOrFirst();
      if (rowOrFirst == null)
        return;
      rowOrFirst.Selected = true;
      rowOrFirst.Activate();
    }
    protected virtual void LoadExternalGroupingData()
    {
    }
    /// <summary>
    /// Only filtered-in data rows are searched, so a row hidden by a filter returns false. Other
    /// selected rows stay selected. For rows inside groups, ExpandAncestors opens the enclosing
    /// group rows so the selected row can be seen.
    /// </summary>
    public virtual bool TrySelectRowWithId(Guid objectId)
    {
      UltraGridRow ultraGridRow = this.objectList.Grid.Rows.GetFilteredInNonGroupByRows().FirstOrDefault<UltraGridRow>((Func<UltraGridRow, bool>)(row => row.ListObject is EditModelBase listObject && listObject.Id == objectId));
      if (ultraGridRow == null)
        return false;
      this.objectList.Grid.ActiveRowScrollRegion.ScrollRowIntoView(ultraGridRow);
      ultraGridRow.Selected = true;
      if (ultraGridRow.ParentRow != null)
        ultraGridRow.ExpandAncestors();
      return true;
    }
    protected void CheckLicenseAndPermissions()
    {
      // In viewer mode or without a valid project license, everything is disabled except edit,
      // which stays available for opening objects.
      if (Super.ViewerMode
          || !WCProject.CurrentProject.IsLicenseValid)
      {
        this.objectList.ActionPanel.DisableAll(false);
        this.objectList.ActionPanel.Enable("ACTION_EDIT");
      }
      else
        this.objectList.ApplyUserPermission(!TORLATIXCommon.Application.CurrentUser.HasRequiredPermission(PermissionType.CanAddData), !TORLATIXCommon.Application.CurrentUser.HasRequiredPermission(PermissionType.Write), !TORLATIXCommon.Application.CurrentUser.HasRequiredPermission(PermissionType.CanDelete));
    }
    protected void OnAfterSortChange(object sender, BandEventArgs e)
    {
      if (!this._dragDropEnabled)
        return;
      // While drag-drop is enabled, dropping is allowed only when no column sort is active.
      this.objectList.Grid.AllowDrop = !this.objectList.Grid.IsSortingActive();
    }
    protected virtual void OnDoubleClickRow(object sender, DoubleClickRowEventArgs e)
    {
      // When the validation cell was flagged by a double click, the row's validation results go to
      // the panel and the flag is cleared. Otherwise the editor opens, but only while the edit
      // action is enabled.
      if (e.Row.Band.Columns.Exists("Validation") && e.Row.Cells["Validation"].Tag is bool && (bool)e.Row.Cells["Validation"].Tag)
      {
        ValidationHelper.SendValidationResultsToPanel(e.Row.Cells["Validation"]);
        e.Row.Cells["Validation"].Tag = (object)null;
      }
      else
      {
        if (!this.objectList.ActionPanel["ACTION_EDIT"].Enabled)
          return;
        this.OnEditClick();
      }
    }

    protected virtual void OnListKeyDown(object sender, KeyEventArgs e)
    {
      // Shortcuts are ignored when UISettings says to skip them or the project license is invalid.
      // In those cases the key is not marked handled.
      if (UISettings.SkipShortcut())
        return;

      if (!WCProject.CurrentProject.IsLicenseValid)
        return;

      UISettings.RegisteredKeyActions registeredKeyActions = UISettings.Current.CheckKeyboardEntryMapping(e);

      switch (registeredKeyActions)
      {
        case UISettings.RegisteredKeyActions.Add:
          OnCreateClick();
          UISettings.SetKeyEventAsHandled(e, true);
          break;
        case UISettings.RegisteredKeyActions.BezierApply:
          BaseOnRevertInspectionClick();
          UISettings.SetKeyEventAsHandled(e, true);
          break;
        // Delete and Edit respect the action panel's enabled state, so the limits from
        // CheckLicenseAndPermissions also apply to the keyboard. A disabled action returns without
        // marking the key handled. Add and CopyData do not check the panel.
        case UISettings.RegisteredKeyActions.Delete:
          if (!this.objectList.ActionPanel["ACTION_DEL"].Enabled)
            return;
          OnDeleteClick();
          UISettings.SetKeyEventAsHandled(e, true);
          break;
        case UISettings.RegisteredKeyActions.Edit:
          if (!this.objectList.ActionPanel["ACTION_EDIT"].Enabled)
            return;
          OnEditClick();
          UISettings.SetKeyEventAsHandled(e, true);
          break;
        case UISettings.RegisteredKeyActions.CopyData:
          OnCopyDataClick();
          UISettings.SetKeyEventAsHandled(e, true);
          break;
        // All three status shortcuts go to UserCounter with the action itself and are marked
        // handled.
        case UISettings.RegisteredKeyActions.SWeepCleanStatus:
        case UISettings.RegisteredKeyActions.SWeepBlockageStatus:
        case UISettings.RegisteredKeyActions.SWeepDamagedStatus:
          UserCounter.OnShortCutPressed(registeredKeyActions);
          UISettings.SetKeyEventAsHandled(e, true);
          break;
      }
    }
    private void OnBeforeRowFilterDropDown(object sender, BeforeRowFilterDropDownEventArgs e)
    {
      // Columns backed by the SQL query filter keep the "(Custom)" entry. For the other columns
      // the first "(Custom)" entry is removed, which keeps the built-in custom filter dialog out
      // of reach there.
      if (VxFilterNonSql.IsSqlQueryFilter<T>(this.objectList.Grid, e.Column.Key))
        return;
      for (int index = 0; index < e.ValueList.ValueListItems.Count; ++index)
      {
        if (e.ValueList.ValueListItems[index].DataValue.Equals((object)"(Custom)"))
        {
          e.ValueList.ValueListItems.RemoveAt(index);
          break;
        }
      }
    }
    private void OnBeforeRowFilterDropDownPopulate(object sender, BeforeRowFilterDropDownPopulateEventArgs e)
    {
      // Only the section and node views rewrite the dropdown. Other views keep the Infragistics
      // defaults.
      if (!this.IsMainObjectView())
        return;
      this.AddVXItemsToInfragisticsFilterOptions(e);
      // A column with its own value list offers that list's entries. Otherwise it offers the
      // distinct cell texts from GetFilterOptions, each with the cell value as data and the text
      // as display.
      if (e.Column.ValueList != null)
        ListEditBaseControl<T>.AddColumnPredefinedOptions(e);
      else
        e.ValueList.ValueListItems.AddRange(((IEnumerable<KeyValuePair<string, object>>)this.GetFilterOptions(e)).Select<KeyValuePair<string, object>, ValueListItem>((Func<KeyValuePair<string, object>, ValueListItem>)(option => new ValueListItem(option.Value, option.Key))).ToArray<ValueListItem>());
    }
    private bool IsMainObjectView()
    {
      return this is SectionsControl || this is NodesControl;
    }
    /// <summary>
    /// An entry with an image shows only the picture: its text is cleared and the dropdown switches
    /// to text-and-picture display so the image appears.
    /// </summary>
    private static void AddColumnPredefinedOptions(BeforeRowFilterDropDownPopulateEventArgs e)
    {
      foreach (ValueListItem visibleItem in ((ValueList)e.Column.ValueList).ValueListItems)
      {
        ValueListItem vxItem = new ValueListItem(visibleItem.DataValue, visibleItem.DisplayText);
        if (visibleItem.Appearance.Image != null)
        {
          vxItem.Appearance.Image = visibleItem.Appearance.Image;
          vxItem.DisplayText = "";
          e.ValueList.DisplayStyle = ValueListDisplayStyle.DisplayTextAndPicture;
        }
        e.ValueList.ValueListItems.Add(vxItem);
      }
    }
    private void AddVXItemsToInfragisticsFilterOptions(BeforeRowFilterDropDownPopulateEventArgs e)
    {
      // The loop runs backwards because "(All)" entries may be removed. Removing at the current
      // index leaves the lower indices still to be visited unchanged.
      for (int index = ((Infragistics.Shared.DisposableObjectCollectionBase)e.ValueList.ValueListItems).Count - 1; index >= 0; --index)
      {
        ValueListItem valueListItem = e.ValueList.ValueListItems[index];

        if (valueListItem.DisplayText == "(Custom)")
          valueListItem.DisplayText = Translation.Txt(CLASS_NAME, "HeaderFilterUserFilterOption", "User Filter");
        if (valueListItem.DisplayText == "(NonBlanks)")
          valueListItem.DisplayText = Translation.Txt(CLASS_NAME, "HeaderFilterNotEmptyOption", "(NotEmpty)");
        else if (valueListItem.DisplayText == "(All)")
        {
          // "(All)" is kept, renamed "All", only while the column has filter conditions to clear.
          // With no conditions it would do nothing, so it is removed.
          if (((Infragistics.Shared.DisposableObjectCollectionBase)this.objectList.Grid.DisplayLayout.Bands[0].ColumnFilters[e.Column.Key].FilterConditions).Count > 0)
            valueListItem.DisplayText = Translation.Txt(CLASS_NAME, "HeaderFilterAllOption", "All");
          else
            e.ValueList.ValueListItems.RemoveAt(index);
        }
      }
    }
    /// <summary>
    /// Covers all data rows, including those hidden by other filters. Empty texts are skipped, and
    /// for a repeated text the first row's value wins. The SortedList orders the options by display
    /// text using the default string comparer.
    /// </summary>
    private SortedList<string, object> GetFilterOptions(BeforeRowFilterDropDownPopulateEventArgs e)
    {
      SortedList<string, object> sortedList = new SortedList<string, object>();
      foreach (UltraGridRow allNonGroupByRow in this.objectList.Grid.Rows.GetAllNonGroupByRows())
      {
        UltraGridCell cell = allNonGroupByRow.Cells[e.Column.Key];
        if (!string.IsNullOrEmpty(cell.Text) && !sortedList.ContainsKey(cell.Text))
          sortedList.Add(cell.Text, cell.Value);
      }
      return sortedList;
    }
    private void OnBeforeCustomRowFilterDialog(object sender, BeforeCustomRowFilterDialogEventArgs e)
    {
      if (!this.IsMainObjectView())
        return;
      // Columns known to TryGetColumn open the VX filter dialog, and setting Cancel suppresses the
      // Infragistics dialog. Unknown columns fall through to the built-in dialog.
      if (!this.objectList.Grid.TryGetColumn<T>(e.Column.Key, out GridColumnInfo gridColumnInfo))
        return;
      VXFilterDialog.ShowFilters(gridColumnInfo, Super.TheMainForm);
      ((CancelEventArgs)e).Cancel = true;
    }
    protected virtual void OnAfterRowFilterChanged(object sender, AfterRowFilterChangedEventArgs e)
    {
      if (!this.IsMainObjectView())
      {
        // Secondary views show an active filter by tinting all cells light yellow. Color.Empty
        // restores the default once no filter is active.
        this.objectList.Grid.DisplayLayout.Override.CellAppearance.BackColor = this.objectList.Grid.IsFilterActive() ? Color.LightYellow : Color.Empty;
      }
      else
      {
        // Columns not known to the VX column info are filtered in memory by VxFilterNonSql. Known
        // columns are handed to the VX filter as a header filter.
        if (!this.objectList.Grid.TryGetColumn<T>(e.Column.Key, out GridColumnInfo gridColumnInfo))
        {
          VxFilterNonSql.ApplyFilter(this.objectList.Grid, e);
          return;
        }
        (VxFilterProvider.VxFilter as VxFilter).HandleHeaderFilter(e, gridColumnInfo);
      }

    }
    protected virtual void OnMultipleActionClick()
    {
      // Flips the checked state and shows or hides the checkbox column to match. All checkboxes
      // are cleared on every toggle.
      this.objectList.ActionPanel["ACTION_MULTIPLE"].Checked = !this.objectList.ActionPanel["ACTION_MULTIPLE"].Checked;
      this.objectList.Grid.SwitchMultipleActionColumn(this.objectList.ActionPanel["ACTION_MULTIPLE"].Checked);
      this.objectList.Grid.UnselectAllMultipleSelected();
    }
    protected virtual bool SelectObjectOnGrid(Guid entryId)
    {
      bool flag = false;
      // The selection handler is detached so that selecting and deselecting rows does not fire it
      // for each row. It is attached again afterwards, so it ends up attached even if it was not
      // attached before.
      this.objectList.Grid.AfterSelectChange -= new AfterSelectChangeEventHandler(this.OnAfterSelectChange);
      // Walks the top-level rows, selecting every row whose model Id matches and deselecting the
      // rest. If several rows match, all are selected and the last one is scrolled into view.
      foreach (UltraGridRow row in this.objectList.Grid.Rows)
      {
        EditModelBase listObject = (EditModelBase)row.ListObject;
        if (listObject != null && listObject.Id == entryId)
        {
          row.Selected = true;
          flag = true;
          this.objectList.Grid.ActiveRowScrollRegion.ScrollRowIntoView(row);
        }
        else
          row.Selected = false;
      }
      this.objectList.Grid.AfterSelectChange += new AfterSelectChangeEventHandler(this.OnAfterSelectChange);
      return flag;
    }

    protected virtual bool SingleDelete(EntityObject obj = null)
    {
      // Without a selected row or an explicit object there is nothing to delete. A "No" answer
      // also returns false.
      if (this.objectList.Grid.Selected.Rows.Count == 0 && obj == null)
        return false;
      if (VXMessageBox.Show(this._deleteSingleMessage, TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
        return false;
      // Without an explicit object, the first highlighted row's entity is deleted.
      if (obj == null)
        obj = ((T)this.objectList.Grid.Selected.Rows[0].ListObject).DataObject as EntityObject;
      // A loading box and wait cursor are shown while the object is marked deleted and the project
      // is saved. The previous cursor is restored afterwards.
      LoadingBoxGateway.Show((MainForm)WCProject.MainForm, (string)null);
      Cursor current = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;
      WCProject.CurrentProject.MarkDeletedAndSave(obj);
      Cursor.Current = current;
      LoadingBoxGateway.Close();
      return true;
    }
    protected virtual bool MultipleDelete(IEnumerable<EntityObject> toDelete = null, bool askUserForConfirmation = true)
    {
      // By default the checked rows from multiple-action mode are deleted, not the highlighted
      // ones.
      if (toDelete == null)
        toDelete = this.objectList.Grid.GetMultipleSelected<T>().Select<T, EntityObject>((Func<T, EntityObject>)(rowModel => rowModel.DataObject as EntityObject)).ToList<EntityObject>();
      if (toDelete.Count<EntityObject>() == 0)
        return false;
      // The prompt uses the multiple-record text only when more than one object is involved.
      // Callers deleting later batches pass false to skip it.
      if (askUserForConfirmation && VXMessageBox.Show(toDelete.Count<EntityObject>() > 1 ? this._deleteMultipleMessage : this._deleteSingleMessage, TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
        return false;
      LoadingBoxGateway.Show((MainForm)WCProject.MainForm, (string)null);
      Cursor current = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;
      WCProject.CurrentProject.MarkDeletedAndSave(toDelete, false);
      Cursor.Current = current;
      LoadingBoxGateway.Close();
      return true;
    }
    protected virtual void OnEditSave()
    {
      // The editor grid holds a single row. Its model is validated against the template and the
      // editor's columns.
      EditModelBase rowModel = (EditModelBase)((UltraGridBase)this.editControl.Grid).Rows[0].ListObject;
      ObjectEditValidation editValidation = new ObjectEditValidation(this.Template, this.editControl.Columns, rowModel);
      // Invalid data is saved only when CanSaveInvalidData allows it. Otherwise the editor stays
      // open with its changes.
      if (!editValidation.Validate() && !editValidation.CanSaveInvalidData())
        return;
      this.editControl.SaveChanges();
      this.HideEdit();
    }
    protected bool IsColumnChanged(string columnName)
    {
      // With the editor hidden, no field counts as changed.
      if (!this.editControl.Visible)
        return false;
      return ((EditModelBase)((UltraGridBase)this.editControl.Grid).Rows[0].ListObject).IsFieldChanged(columnName);
    }
    protected virtual void ShowEdit()
    {
      // Main-form functions stay disabled while editing. HideEdit enables them again, releases the
      // edited object and returns the status bar.
      Super.TheMainForm.DisableFunctions();
      objectList.Visible = false;
      editControl.Visible = true;
      editControl.IsObjectEditSource = true;
    }


    protected virtual void HideEdit()
    {
      Super.TheMainForm.EnableFunctions(true);
      this.editControl.ReleaseObject();
      objectList.Visible = true;
      editControl.Visible = false;
      Messaging.SpreadMessage(this, Messages.PANEL_VIEW_CHANGE_TO_STATUS_BAR);
      this.editControl.IsObjectEditSource = false;
    }
    protected virtual void OnEditCancel()
    {
      this.HideEdit();
    }
    protected virtual void OnCreateClick()
    {
    }
    protected virtual void OnEditClick()
    {
    }
    protected virtual void OnCopyDataClick()
    {
    }
    protected virtual void BaseOnRevertInspectionClick()
    {
    }
    protected virtual void OnDeleteClick()
    {
      if (this.objectList.Grid.Selected.Rows.Count == 0)
        return;
      // Even though the guard checks highlighted rows, the list is built from the checked rows.
      List<EntityObject> list = (from rowModel in this.objectList.Grid.GetMultipleSelected<T>()
                                 select rowModel.DataObject into obj
                                 select obj as EntityObject).ToList<EntityObject>();
      if (list.Count == 1)
      {
        this.SingleDelete(list[0]);
      }
      else
      {
        if (list.Count <= 1)
          return;
        // Deletion runs in batches of 10, each saved separately. For example, 23 objects give
        // Ceiling(2.3) = 3 batches of 10, 10 and 3. Only the first batch asks for confirmation,
        // and if it is declined nothing is deleted.
        int limit = 10;
        int num = (int)Math.Ceiling((double)list.Count / (double)limit);
        if (!this.MultipleDelete(list.Take<EntityObject>(limit)))
          return;
        for (int index = 1; index < num; ++index)
          this.MultipleDelete(list.Skip<EntityObject>(limit * index).Take<EntityObject>(limit), false);
      }
    }
    private void OnDoubleClickCell(object sender, DoubleClickCellEventArgs e)
    {
      // Applies only to editable cells in the editor grid. An empty DateTime or nullable DateTime
      // cell (null or DBNull) is set to the current time on double click.
      if (e.Cell.Activation != Activation.AllowEdit)
        return;
      if (e.Cell.Column.DataType == typeof (DateTime) || e.Cell.Column.DataType == typeof (DateTime?))
      {
        if (e.Cell.Value == null || e.Cell.Value == (object)DBNull.Value)
          e.Cell.Value = (object) DateTime.Now;
      }
    }
    protected virtual void OnAfterSelectChange(object sender, AfterSelectChangeEventArgs e)
    {
    }
    public virtual void ResetControl()
    {
    }
    protected virtual void DoRowDragDrop(UltraGrid grid, UltraGridRow droppedRow, UltraGridRow draggedRow)
    {
    }

    public void RefreshRehabGroupingForRow(Guid mainObjectId, SewerItemType type)
    {
      // Without a rehab strategy for the type, nothing is refreshed.
      IGroupByDataStrategy rehabStrategy = this._customGroupBy.GetRehabStrategy(type);
      if (rehabStrategy == null) return;
      CustomGroupByData groupByData = new CustomGroupByData();
      // The rehab grouping values for this one object are loaded inside a user-database context
      // into groupByData. The grid's data source is passed to the strategy, so it must be a
      // GridModelBindingList of T.
      WCProject.CurrentProject.UserDatabase.ExecuteAction((Action<WCUSEREntities>)(context => rehabStrategy.LoadRehabGroupingData<T>(new List<Guid>()
      {
        mainObjectId
      }, (GridModelBindingList<T>)this.objectList.Grid.DataSource, context, groupByData)));
      // Clone rows are rebuilt only for this object before the loaded values are written. Every
      // filtered-in row whose model Id matches then receives them.
      this.PrepareRehabRowModels((IEnumerable<Guid>)new List<Guid>()
      {
        mainObjectId
      });
      foreach (UltraGridRow row in ((IEnumerable<UltraGridRow>)this.objectList.Grid.Rows.GetFilteredInNonGroupByRows()).Where<UltraGridRow>((Func<UltraGridRow, bool>)(row =>
      {
        EditModelBase listObject = (EditModelBase)row.ListObject;
        if (listObject == null)
          return false;
        return listObject.Id == mainObjectId;
      })))
        this.SetRowCustomGroupByData(groupByData, row);
    }

    /// <summary>
    /// Clone rows for the given ids are removed first; null selects every row. Each model whose
    /// GroupByExternalId list is set is then split: the original keeps the first id, and every
    /// further id gets a clone added to the source. For example, [A, B, C] gives the original [A]
    /// plus clones [B] and [C], three rows in all.
    /// </summary>
    protected void PrepareRehabRowModels(IEnumerable<Guid> rowIds = null)
    {
      GridModelBindingList<T> dataSource = (GridModelBindingList<T>)this.objectList.Grid.DataSource;
      dataSource.RemoveCloneRows(rowIds);
      // ToArray takes a snapshot of the matching models, because clones are added to the same
      // source while the loop runs.
      foreach (T obj in rowIds == null ? dataSource.Where<T>((Func<T, bool>)(model => model.GroupByExternalId != null)).ToArray<T>() : dataSource.Where<T>((Func<T, bool>)(model => rowIds.Contains<Guid>(model.Id) && model.GroupByExternalId != null)).ToArray<T>())
      {
        bool flag = true;
        // The external id list is copied before iterating, since the first pass replaces the
        // model's list.
        foreach (Guid guid in obj.GroupByExternalId.ToArray<Guid>())
        {
          if (flag)
          {
            obj.GroupByExternalId = new List<Guid>()
            {
              guid
            };
            flag = false;
          }
          else
          {
            T clone = (T)obj.Clone();
            clone.GroupByExternalId = new List<Guid>()
            {
              guid
            };
            ((Collection<T>)dataSource).Add(clone);
          }
        }
      }
    }

    /// <summary>
    /// The values keyed by the row's own Id are applied first. The values keyed by its first
    /// external id then overwrite cells with the same names. A row with no entry for its own Id is
    /// left unchanged even if an external entry exists.
    /// </summary>
    protected void SetRowCustomGroupByData(CustomGroupByData groupByData, UltraGridRow row)
    {
      EditModelBase listObject = (EditModelBase)row.ListObject;
      Dictionary<string, object> dictionary1;
      if (!groupByData.TryGetValue(listObject.Id, out dictionary1))
        return;
      foreach (KeyValuePair<string, object> keyValuePair in dictionary1)
        row.Cells[keyValuePair.Key].Value = keyValuePair.Value;
      Dictionary<string, object> dictionary2;
      if (listObject.GroupByExternalId != null && groupByData.TryGetValue(listObject.GroupByExternalId[0], out dictionary2))
      {
        foreach (KeyValuePair<string, object> keyValuePair in dictionary2)
          row.Cells[keyValuePair.Key].Value = keyValuePair.Value;
      }
      // Moves the row to the sort and group position that matches its new cell values.
      row.RefreshSortPosition();
    }
    protected void EnableDragDrop()
    {
      // AllowDrop starts on. OnAfterSortChange then turns it off while a sort is active.
      this._dragDropEnabled = true;
      this.objectList.Grid.AllowDrop = true;
      this.objectList.Grid.SelectionDrag += new CancelEventHandler(this.OnSelectionDrag);
      this.objectList.Grid.DragOver += new DragEventHandler(this.OnDragOver);
      this.objectList.Grid.DragDrop += new DragEventHandler(this.OnDragDrop);
    }
    protected void SelectRow(int rowIndx)
    {
      // A null Rows collection or an index at or beyond Count returns without selecting anything.
      if (!(this.objectList.Grid.Rows?.Count > rowIndx))
        return;
      UltraGridRow row = this.objectList.Grid.Rows[rowIndx];
      this.objectList.Grid.ActiveRowScrollRegion.ScrollRowIntoView(row);
      row.Activate();
      row.Selected = true;
    }
    /// <summary>
    /// The drag payload is the grid's selected-rows collection. OnDragDrop reads only its first
    /// row.
    /// </summary>
    private void OnSelectionDrag(object sender, CancelEventArgs e)
    {
      ((Control)(sender as UltraGrid)).DoDragDrop((object)(sender as UltraGrid).Selected.Rows, DragDropEffects.Move);
    }
    private void OnDragOver(object sender, DragEventArgs e)
    {
      // The drop point is in screen coordinates. Within 20 pixels of the grid's top or bottom edge
      // the grid scrolls one line, so a drag can reach rows outside the view.
      e.Effect = DragDropEffects.Move;
      UltraGrid ultraGrid = sender as UltraGrid;
      Point client = ((Control)ultraGrid).PointToClient(new Point(e.X, e.Y));
      if (client.Y < 20)
        ultraGrid.ActiveRowScrollRegion.Scroll(RowScrollAction.LineUp);
      else if (client.Y > ((Control)ultraGrid).Height - 20)
        ultraGrid.ActiveRowScrollRegion.Scroll(RowScrollAction.LineDown);
    }
    private void OnDragDrop(object sender, DragEventArgs e)
    {
      UltraGrid ultraGrid = sender as UltraGrid;
      // The target row is found by hit-testing the element under the converted point and walking
      // up to its UltraGridRow context. The result is null when nothing under the point belongs to
      // a row, and null is passed on as is.
      UltraGridRow context = ((Infragistics.Win.UIElement)ultraGrid.DisplayLayout.UIElement).ElementFromPoint(((Control)ultraGrid).PointToClient(new Point(e.X, e.Y))).GetContext(typeof(UltraGridRow), true) as UltraGridRow;
      UltraGridRow draggedRow = (e.Data.GetData(typeof(SelectedRowsCollection)) as SelectedRowsCollection)[0];
      this.DoRowDragDrop(ultraGrid, context, draggedRow);
    }
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (this.components != null)
          this.components.Dispose();
        // Handlers are detached while disposing so the child grids no longer call into this
        // control.
        this.DetachEventHandlers();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Both children fill the control and overlap. The editor starts hidden, and ShowEdit and
    /// HideEdit swap which one is visible.
    /// </summary>
    private void InitializeComponent()
    {
      this.objectList = new ActionGrid();
      this.editControl = new ObjectEditControl<T>();
      this.SuspendLayout();
      this.objectList.Dock = DockStyle.Fill;
      this.objectList.Location = new Point(0, 0);
      this.objectList.Name = "actionGrid";
      this.objectList.Size = new Size(623, 230);
      this.objectList.TabIndex = 0;
      this.editControl.Dock = DockStyle.Fill;
      this.editControl.Location = new Point(0, 0);
      this.editControl.Name = "editControl";
      this.editControl.Size = new Size(623, 230);
      this.editControl.TabIndex = 1;
      this.editControl.Visible = false;
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.objectList);
      this.Controls.Add(this.editControl);
      this.Name = "ListEditBaseControl";
      this.Size = new Size(623, 230);
      this.ResumeLayout(false);
    }

  }
}
