/*
 * Shared base UserControl for editors that show a main object next to its inspections, handling
 * record navigation, save prompts, deletes and grid events that subclasses wire to their own
 * grids. Subclasses supply the edited objects and actions through virtual hooks such as
 * SaveChanges, GetMainObjectEdited, Edit and CloseEdit, and through the inspection list
 * properties; the base versions return false or null, or do nothing. Navigation first commits
 * pending cell edits and, if anything changed, asks the user and saves before moving the selection
 * in the main grid. User filters are reapplied only after a successful save. Inspection deletes
 * pass a series of guards that keep at least one inspection and one read-only inspection, then
 * confirm and hand the entities to the current project for deletion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.SharedFeatures;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.ViewModel;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.UI.Model;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LightTemplateEditor;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.UI;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView
{
	public class MainObjectEditControlCommonLogic : UserControl
	{
		/// <summary>
		/// Translation scope for the prompts built at call time; the message fields below pass the
		/// same scope as a literal and are translated once, when the control is constructed.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.GridContainer";
		protected readonly string _deleteSingleMessage = Translation.Msg("TORLATIX.App.ValvaRia.VX.GridContainer", "ExecuteDelete", "Are you sure you want to delete this record?");
		protected readonly string _deleteMultipleMessage = Translation.Txt("TORLATIX.App.ValvaRia.VX.GridContainer", "ConfirmMultipleDeleteMessage", "Are you sure you want to delete selected records?");
		protected readonly string _disallowDeleteLastInspectionMessage = Translation.Msg("TORLATIX.App.ValvaRia.VX.GridContainer", "DisallowDeleteLastInspection", "Deleting last inspection is not allowed.");
		protected readonly string _disallowDeleteMultipleInspectionsWithLastInspectionMessage = Translation.Txt("TORLATIX.App.ValvaRia.VX.GridContainer", "DisallowMultipleDeleteLastInspection", "You can't delete all inspections. At least one inspection is required.");

		/// <summary>
		/// When false, UpdateNavigationCommands(grid, panel) disables all four go-to buttons,
		/// whatever row is active.
		/// </summary>
		public bool NavigationCommandsEnabled { get; internal set; } = true;

		public MainObjectEditControlCommonLogic()
		{
			InitializeComponent();
		}

		public SewerItemType MainObjectType { get; protected set; }

		/// <summary>
		/// Base returns null, and both inspection delete paths then return false without prompting,
		/// so subclasses that allow deletes must override this and InspectionsList.
		/// </summary>
		public virtual IGridModelBindingList InspectionsListBinding { get; }

		public virtual ActionGrid InspectionsList { get; }

		#region Navigation logic

		protected void UpdateNavigationCommands(UltraGrid mainObjectsGrid, ActionButtonsControl actionPanel)
		{
			if (!NavigationCommandsEnabled)
			{
				actionPanel.GetItem("ACTION_GOTO_FIRST").Enabled = false;
				actionPanel.GetItem("ACTION_GOTO_PREVIOUS").Enabled = false;
				actionPanel.GetItem("ACTION_GOTO_LAST").Enabled = false;
				actionPanel.GetItem("ACTION_GOTO_NEXT").Enabled = false;

				return;
			}

			// Needs at least one visible non-group-by row, because First() throws on an empty
			// sequence. With a single row, the active row matches First(), so First/Previous are
			// disabled while Last/Next stay enabled.
			if (mainObjectsGrid.ActiveRow == mainObjectsGrid.Rows.GetFilteredInNonGroupByRows().First())
			{
				actionPanel.GetItem("ACTION_GOTO_FIRST").Enabled = false;
				actionPanel.GetItem("ACTION_GOTO_PREVIOUS").Enabled = false;
				actionPanel.GetItem("ACTION_GOTO_LAST").Enabled = true;
				actionPanel.GetItem("ACTION_GOTO_NEXT").Enabled = true;
			}
			else if (mainObjectsGrid.ActiveRow == mainObjectsGrid.Rows.GetFilteredInNonGroupByRows().Last())
			{
				actionPanel.GetItem("ACTION_GOTO_FIRST").Enabled = true;
				actionPanel.GetItem("ACTION_GOTO_PREVIOUS").Enabled = true;
				actionPanel.GetItem("ACTION_GOTO_LAST").Enabled = false;
				actionPanel.GetItem("ACTION_GOTO_NEXT").Enabled = false;
			}
			else
			{
				actionPanel.GetItem("ACTION_GOTO_FIRST").Enabled = true;
				actionPanel.GetItem("ACTION_GOTO_PREVIOUS").Enabled = true;
				actionPanel.GetItem("ACTION_GOTO_LAST").Enabled = true;
				actionPanel.GetItem("ACTION_GOTO_NEXT").Enabled = true;
			}
		}

		protected void DisableNavigationCommands(ActionButtonsControl actionPanel)
		{
			actionPanel.GetItem("ACTION_GOTO_FIRST").Enabled = false;
			actionPanel.GetItem("ACTION_GOTO_PREVIOUS").Enabled = false;
			actionPanel.GetItem("ACTION_GOTO_LAST").Enabled = false;
			actionPanel.GetItem("ACTION_GOTO_NEXT").Enabled = false;
		}

		/// <summary>
		/// Convenience overload that checks only the single inspection currently loaded in
		/// inspectionEdit for unsaved changes.
		/// </summary>
		protected void NavigateTo<MainRowType, InspectionRowType>(ObjectEditControl<MainRowType> mainObjectEdit, ObjectEditControl<InspectionRowType> inspectionEdit, UltraGrid mainObjectsGrid, UltraGridAction navigationAction)
			where MainRowType : EditModelBase
			where InspectionRowType : EditModelBase
		{
			NavigateTo(mainObjectEdit, inspectionEdit, new List<InspectionRowType>() { inspectionEdit.GetObject() }, mainObjectsGrid, navigationAction);
		}

		protected void NavigateTo<MainRowType, InspectionRowType>(ObjectEditControl<MainRowType> mainObjectEdit, ObjectEditControl<InspectionRowType> inspectionEdit, IEnumerable<InspectionRowType> inspectionObjects, UltraGrid mainObjectsGrid, UltraGridAction navigationAction)
			where MainRowType : EditModelBase
			where InspectionRowType : EditModelBase
		{
			bool applyFilter = false;

			// Leaving edit mode first pushes the typed value into the bound object, so the
			// HasChanges checks below see it.
			if (mainObjectEdit.Grid.ActiveCell != null && mainObjectEdit.Grid.ActiveCell.IsInEditMode)
			{
				// commit editing to be able to get IsChanged flag
				mainObjectEdit.Grid.PerformAction(UltraGridAction.ExitEditMode);
			}

			if (inspectionEdit.Grid.ActiveCell != null && inspectionEdit.Grid.ActiveCell.IsInEditMode)
			{
				// commit editing to be able to get IsChanged flag
				inspectionEdit.Grid.PerformAction(UltraGridAction.ExitEditMode);
			}

			// check if there are any changes before navigation
			if (mainObjectEdit.GetObject().HasChanges(false) || inspectionObjects.Any(i => i.HasChanges(false)))
			{
				// Both No and Cancel leave applyFilter false and stop navigation, so the edited
				// record stays current. Only Yes followed by a successful save continues.
				applyFilter = HandleChanges();

				if (!applyFilter)
				{
					// save was not done or was cancelled - don't navigate
					return;
				}
			}

			// Hooks run in this order: the subclass registers for the change of base object, the
			// selection moves, and the subclass then refreshes its buttons for the new row.
			RegisterOnBaseObjectChanged();
			NavigateTo(mainObjectsGrid, navigationAction);
			UpdateNavigationCommands();

			// Filters are reapplied only after a save, because the saved values may change which
			// rows pass the user filter.
			if (applyFilter)
			{
				ApplyFilters();
			}
		}

		/// <summary>
		/// handle changes in main object and/or inspection
		/// </summary>
		/// <returns>'true' when software should decide whether filter should be applied; 'false' otherwise</returns>
		private bool HandleChanges()
		{
			if (VXMessageBox.Show
				(
				Translation.Msg(CLASS_NAME, "GridList_BeforeRecordChange_DataModified", "Current record has been changed.\r\nDo you wish to save these changes?"),
				TORLATIXCommon.Application.Title,
				MessageBoxButtons.YesNoCancel,
				MessageBoxIcon.Warning,
				MessageBoxDefaultButton.Button3
				) != DialogResult.Yes)
			{
				return false;
			}

			// The result of the subclass save decides whether navigation goes ahead. The base
			// SaveChanges returns false, so without an override a changed record never lets
			// navigation proceed.
			return SaveChanges();
		}

		private void NavigateTo(UltraGrid mainObjectsGrid, UltraGridAction navigationAction)
		{
			// Position of the first selected row among visible non-group-by rows. If that row is
			// filtered out or is a group row, IndexOf gives -1, and NextRow then targets index 0.
			var selectedRowId = (mainObjectsGrid.Selected.Rows.Count > 0) ? new int?(Array.IndexOf(mainObjectsGrid.Rows.GetFilteredInNonGroupByRows(), mainObjectsGrid.Selected.Rows[0])) : null;

			if (!selectedRowId.HasValue)
			{
				return;
			}

			var visibleObjectRows = mainObjectsGrid.Rows.GetFilteredInNonGroupByRows();

			var targetRowId = GetRowToSelectId(navigationAction, selectedRowId.Value, visibleObjectRows.Length);

			// Null comes from an action other than the four supported moves, and the selection is
			// left as it is.
			if (!targetRowId.HasValue)
			{
				return;
			}

			// Moves past either end are dropped silently. For example, with 10 visible rows and
			// row 9 selected, NextRow gives 10, which fails this check. With no rows,
			// LastRowInGrid gives -1.
			if (targetRowId >= 0 && targetRowId < visibleObjectRows.Length)
			{
				var targetObjectRow = visibleObjectRows.ElementAt(targetRowId.Value);
				// Clearing the old selection first keeps exactly one selected row, which the next
				// navigation reads as Selected.Rows[0].
				mainObjectsGrid.Selected.Rows.Clear();
				targetObjectRow.Selected = true;

				// set grid focus to this row
				targetObjectRow.Activate();
			}
		}

		/// <summary>
		/// Returns an unclamped target index, and the caller does the bounds check. For example,
		/// with index 4 of 10 rows, PrevRow gives 3, NextRow gives 5, FirstRowInGrid gives 0 and
		/// LastRowInGrid gives 9.
		/// </summary>
		private int? GetRowToSelectId(UltraGridAction navigationAction, int selectedRowIndex, int rowCount)
		{
			switch (navigationAction)
			{
				case UltraGridAction.NextRow:
					return selectedRowIndex + 1;
				case UltraGridAction.PrevRow:
					return selectedRowIndex - 1;
				case UltraGridAction.FirstRowInGrid:
					return 0;
				case UltraGridAction.LastRowInGrid:
					return rowCount - 1;
				default:
					return null;
			}
		}

		#endregion

		#region Save

		/// <summary>
		/// Returns true only if the user answers Yes to two warnings in a row, each defaulting to
		/// No. A configuration setting can skip both prompts and allow duplicates at once.
		/// </summary>
		protected bool ProceedWithDuplicates(string mainObjectKeys, List<int> duplicatesSortOrders)
		{
			if (TORLATIXCommon.Application.Configuration.GetFirstSettingBool("Duplicates_DisableSecondConfirmation", false))
			{
				return true;
			}
			// The translated template gets the keys, the duplicate count and the comma-joined sort
			// orders as format arguments. For example, sort orders [2, 5] give a count of 2 and
			// the text "2, 5".
			bool duplicateAllowed = VXMessageBox.Show(
				 string.Format(
					 TranslationsCompatibility.TranslationsFromDataUpdateHandler.DuplicatesMessage(MainObjectType),
					 mainObjectKeys,
					 duplicatesSortOrders.Count,
					 string.Join(", ", duplicatesSortOrders)),
				 TORLATIXCommon.Application.Title,
				 MessageBoxButtons.YesNo,
				 MessageBoxIcon.Warning,
				 MessageBoxDefaultButton.Button2) == DialogResult.Yes;
			if (duplicateAllowed)
			{
				duplicateAllowed = VXMessageBox.Show(
					TranslationsCompatibility.TranslationsFromDataUpdateHandler.DuplicatesConfirmationMessage(MainObjectType),
					TORLATIXCommon.Application.Title,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button2) == DialogResult.Yes;
			}

			return duplicateAllowed;
		}

		/// <summary>
		/// Fills the grid row's hidden grouping cells from the just-edited main object, so custom
		/// group-by can place the row without reloading the grid. It does nothing when custom
		/// grouping is off or has no definition for this object type.
		/// </summary>
		protected void SetCustomGroupingData(UltraGridRow row)
		{
			if (!FormBase.ActiveForm.IsCustomGroupingEnabled())
			{
				return;
			}

			List<GroupByItem> groupBy = FormBase.ActiveForm.CustomGroupBy[MainObjectType];
			if (groupBy == null)
			{
				return;
			}
			EditModelBase mainObjectEdit = GetMainObjectEdited();
			EntityObject mainObjectEdited = mainObjectEdit.DataObject as EntityObject;
			// Plain properties that are not shown on the grid are copied straight from the entity,
			// with each group item's bound column used as both the property name and the cell key.
			foreach (GroupByItem groupKeyItem in groupBy.Where(item => !item.ValueFromReference && !item.IsVisibleOnGrid))
			{
				row.Cells[groupKeyItem.BoundColumn].Value = mainObjectEdited.GetValue(groupKeyItem.BoundColumn);
			}

			// we need to find values to the grouping
			if (groupBy.Any(t => t.ValueFromReference))
			{
				List<IGroupByDataStrategy> groupingStrategies = FormBase.ActiveForm.CustomGroupBy.GetDataLoadingStrategies(MainObjectType);
				CustomGroupByData groupByData = new CustomGroupByData();
				// Values that come through references are loaded by each strategy inside one
				// user-database action, for just this object's id. The strategies fill groupByData
				// keyed by object id.
				WCProject.CurrentProject.UserDatabase.ExecuteAction((Action<WCUSEREntities>)delegate (WCUSEREntities context)
				{
					IEnumerable<Guid> mainObjectId = new[] { mainObjectEdited.GetId() };
					groupingStrategies.ForEach(
						delegate (IGroupByDataStrategy groupingStrategy)
						{
							groupingStrategy.LoadData(mainObjectId, context, groupByData, isLateral: MainObjectType == SewerItemType.Lateral);
						});
				});
				// Each loaded entry is written to the cell whose key matches the entry name. If
				// nothing was loaded for this id, the cells are left unchanged.
				if (groupByData.TryGetValue(mainObjectEdited.GetId(), out Dictionary<string, object> targetGroupByData))
				{
					foreach (KeyValuePair<string, object> pair in targetGroupByData)
					{
						row.Cells[pair.Key].Value = pair.Value;
					}
				}
			}
		}

		/// <summary>
		/// Only inserts are broadcast. Changes to existing objects send no message from here.
		/// </summary>
		protected void SendNotifications(EntityObject modifiedMainObject, EntityObject modifiedInspection, bool isNewMainObject, bool isNewInspection)
		{
			// this is for Notifications
			if (isNewMainObject)
			{
				Messaging.SpreadMessage(this, Messages.MSG_OBJECT_INSERTED, modifiedMainObject);
			}

			if (isNewInspection)
			{
				Messaging.SpreadMessage(this, Messages.MSG_OBJECT_INSERTED, modifiedInspection);
			}
		}

		protected void ApplyFilters()
		{
			Super.TheMainForm.ApplyUserFilter();
		}

		#endregion

		#region Common functionalities

		protected void OpenLightTemplateEditor(string columnKey, string view)
		{
			// Strips a three-character prefix unless the first underscore sits at index 1 or 3.
			// For example, "ABCDEF_x" has its underscore at 6 and becomes "DEF_x", while "A_B" is
			// kept as it is.
			if (columnKey.IndexOf("_", System.StringComparison.Ordinal) != 1 && columnKey.IndexOf("_", System.StringComparison.Ordinal) != 3)
			{
				columnKey = columnKey.Substring(3);
			}

			// Keys beginning with "$" after that step have no template to edit, and no dialog is
			// opened.
			if (columnKey.StartsWith("$"))
			{
				return;
			}

			DataConnector connector = DataConnectorProvider.GetGlobalMetaConnector();
			DataConnector localConnector = DataConnectorProvider.GetLocalMetaConnector(WCProject.CurrentProject);

			// Pipe separators in grid keys become dots before the key is passed to the template
			// editor.
			columnKey = columnKey.Replace('|', '.');
			using (LightTemplateEditorView f = new LightTemplateEditorView(view, columnKey, connector, localConnector))
			{
				f.ShowDialog();
			}
		}

		protected void OnSaveClick()
		{
			// The editor closes only when the save succeeded. A failed or declined save leaves it
			// open.
			if (SaveAndApplyFilters())
			{
				CloseEdit();
			}
		}

		#endregion

		#region Delete

		/// <summary>
		/// Guards run in this order: lists present, more than one inspection, a target row (the
		/// passed model or else the first selected row), not the last read-only inspection, then an
		/// entity behind it. Each failure returns false before any confirmation is shown.
		/// </summary>
		protected bool SingleInspectionDelete(InspectionBaseRowModel inspRowModel = null)
		{
			if (InspectionsList == null || InspectionsListBinding == null)
			{
				return false;
			}

			if (InspectionsListBinding.Count == 1)
			{
				VXMessageBox.Show(
					_disallowDeleteLastInspectionMessage,
					TORLATIXCommon.Application.Title,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);

				return false;
			}

			if (inspRowModel == null)
			{
				if (InspectionsList.Grid.Selected.Rows.Count == 0)
				{
					return false;
				}
				inspRowModel = InspectionsList.Grid.Selected.Rows[0].ListObject as InspectionBaseRowModel;
			}

			// A new inspection may still be deleted when only one read-only inspection is left.
			// Only deleting that read-only inspection itself is blocked.
			if (inspRowModel?.IsOld == true &&
				InspectionsList.Grid.Rows.Select(t => t.ListObject as InspectionBaseRowModel).Count(t => t?.IsOld ?? false) == 1
				)
			{
				VXMessageBox.Show(
					Translation.Msg(CLASS_NAME, "SingleDelete_OnlyOldInspectionDisallowed",
						"It is not allowed to delete the last read only inspection"),
					TORLATIXCommon.Application.Title,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);

				return false;
			}

			EntityObject objectToDelete = inspRowModel?.DataObject as EntityObject;
			if (objectToDelete == null)
			{
				return false;
			}

			return SingleDelete(objectToDelete);
		}

		/// <summary>
		/// Returns false only when the user declines. Otherwise it shows the loading box and wait
		/// cursor, marks the entity deleted and saves it through the current project, then returns
		/// true.
		/// </summary>
		protected bool SingleDelete(EntityObject toDelete)
		{
			if (VXMessageBox.Show(
				_deleteSingleMessage,
				TORLATIXCommon.Application.Title,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Warning) != DialogResult.Yes)
			{
				return false;
			}

			LoadingBoxGateway.Show((Form)WCProject.MainForm, null, 0);
			Cursor.Current = Cursors.WaitCursor;
			WCProject.CurrentProject.MarkDeletedAndSave(toDelete);

			return true;
		}

		protected bool MultipleInspectionDelete()
		{
			if (InspectionsList == null || InspectionsListBinding == null)
			{
				return false;
			}

			List<InspectionBaseRowModel> selectedItems = InspectionsList.Grid.GetMultipleSelected<InspectionBaseRowModel>();
			// A single selection takes the single-delete path, so it gets the read-only and
			// last-inspection guards with a row model given and no fallback to the grid selection.
			if (selectedItems.Count == 1)
			{
				return SingleInspectionDelete(selectedItems[0]);
			}

			if (selectedItems.Count == InspectionsList.Grid.Rows.Count)
			{
				//cannot delete all inspections
				VXMessageBox.Show(
					_disallowDeleteMultipleInspectionsWithLastInspectionMessage,
					TORLATIXCommon.Application.Title,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);

				return false;
			}

			// When every read-only inspection is selected, the one with the latest INS_TimeStamp
			// is taken out of the delete list. For example, with three read-only inspections and
			// one new one all selected except a fourth unselected row, the newest read-only one
			// survives. When no read-only rows exist, both counts are 0, newestOld is null and
			// Remove changes nothing.
			List<InspectionBaseRowModel> itemsOld = InspectionsList.Grid.Rows
				.Select(t => t.ListObject as InspectionBaseRowModel)
				.Where(t => t?.IsOld ?? false)
				.ToList();
			// when all read only inspections are selected, the most recent one is kept
			if (itemsOld.Count == selectedItems.Count(t => t.IsOld))
			{
				InspectionBaseRowModel newestOld = itemsOld
					.OrderByDescending(t => (t.DataObject as IObjectInspection)?.INS_TimeStamp)
					.FirstOrDefault();
				selectedItems.Remove(newestOld);
			}

			List<EntityObject> objectsToDelete = selectedItems
				.Select(rowModel => rowModel.DataObject as EntityObject)
				.ToList();

			return MultipleDelete(objectsToDelete);
		}

		protected bool MultipleDelete(List<EntityObject> toDelete)
		{
			// An empty list, which can happen with no selection, returns false without any prompt.
			if (toDelete.Count == 0)
			{
				return false;
			}
			// The prompt wording follows the final count, so a multi-selection reduced to one
			// entity by the read-only rule gets the single-record question.
			if (VXMessageBox.Show(
				toDelete.Count > 1 ? _deleteMultipleMessage : _deleteSingleMessage,
				TORLATIXCommon.Application.Title,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Warning) != DialogResult.Yes)
			{
				return false;
			}

			LoadingBoxGateway.Show((Form)WCProject.MainForm, null, 0);
			Cursor.Current = Cursors.WaitCursor;
			WCProject.CurrentProject.MarkDeletedAndSave(toDelete, false);

			return true;
		}

		#endregion

		#region Common Events

		protected void Grid_KeyDown(object sender, KeyEventArgs e)
		{
			if (UISettings.SkipShortcut())
			{
				return;
			}

			UltraGrid grid = sender as UltraGrid;
			if (grid == null)
			{
				return;
			}
			// Tab or Return while a cell is being edited moves focus to another grid chosen by the
			// subclass from the control three parents up. A null from the base
			// GetGridToSwitchAfterLastCellTab would throw at Focus(), so subclasses using this
			// handler must override it.
			if ((e.KeyCode == Keys.Tab || e.KeyCode == Keys.Return)
				&& grid.CurrentState.HasFlag(UltraGridState.InEdit))
			{
				grid.PerformAction(UltraGridAction.ExitEditMode);
				var grdToFocus = GetGridToSwitchAfterLastCellTab(grid.Parent.Parent.Parent);
				grdToFocus.Focus();
				// Stepping back a cell and then forward again gives the target grid an active cell
				// after it receives focus.
				grdToFocus.PerformAction(UltraGridAction.PrevCell);
				grdToFocus.PerformAction(UltraGridAction.NextCell);
				return;
			}
			UISettings.RegisteredKeyActions keyAction = UISettings.Current.CheckKeyboardEntryMapping(e);
			switch (keyAction)
			{
				case UISettings.RegisteredKeyActions.Close:
					CloseEdit();
					break;
				case UISettings.RegisteredKeyActions.Save:
					OnSaveClick();
					break;
				case UISettings.RegisteredKeyActions.TransferData:
					OnTransferDataClick();
					break;
				// Only the image indicator shortcuts are marked handled. Close, Save and
				// TransferData leave the key event as it is.
				case UISettings.RegisteredKeyActions.ImageIndicatorPhoto:
				case UISettings.RegisteredKeyActions.ImageIndicatorMovie:
				case UISettings.RegisteredKeyActions.ImageIndicatorSketch:
					UserCounter.OnShortCutPressed(keyAction);
					UISettings.SetKeyEventAsHandled(e, true);
					break;
			}
		}

		protected void OnTransferDataClick()
		{
			EditModelBase mainObjectEdit = GetMainObjectEdited();

			// Unsaved new objects are skipped, and nothing is transferred for them. Needs
			// GetMainObjectEdited to return an object, since the base version returns null.
			if (mainObjectEdit.IsNew)
			{
				return;
			}

			if (WCProject.CurrentProject != null)
			{
				using (DIALOGS.TransferDataDialog transferDataDialog = new DIALOGS.TransferDataDialog())
				{
					if (transferDataDialog.ShowDialog() == DialogResult.OK)
					{
						// refresh selected part
						// note that when switching Edit([ ID ]) all edited subobject are reverted (node changed!)
						Edit(mainObjectEdit.Id);
					}
				}
			}
		}

		protected void OnDoubleClickCell(object sender, DoubleClickCellEventArgs e)
		{
			// Exact comparison, so only Ctrl alone opens the template editor, and Ctrl+Shift falls
			// through to the date handling. The editor opens only for users with the template
			// editor permission.
			if (ModifierKeys == Keys.Control)
			{
				var view = GetViewBasedOnSender(sender);

				TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.ExecuteIfHasPermission(TORLATIXCommon.Application.CurrentUser, PermissionType.TemplateEditor,
					() => OpenLightTemplateEditor(e.Cell.Column.Key, view), true);

				return;
			}

			// A double-click on an empty editable date cell fills it with the current local date
			// and time. Cells that already hold a value are not changed.
			if (e.Cell.Activation == Activation.AllowEdit)
			{
				if (e.Cell.Column.DataType == typeof(DateTime) || e.Cell.Column.DataType == typeof(DateTime?))
				{
					if (e.Cell.Value == null || e.Cell.Value == DBNull.Value)
					{
						e.Cell.Value = DateTime.Now;
					}
				}
			}
		}

		protected void OnInitializeInspectionRow(object sender, InitializeRowEventArgs e)
		{
			if (e.Row == null)
			{
				return;
			}

			// Every inspection row's first cell shows an image built from its inspection entity.
			// The row's list object must be an EditModelBase, or the cast throws.
			Image image = CellImages.GetInspectionCombinedAbandonedCompletedImage(((EditModelBase)e.Row.ListObject).DataObject as IObjectInspection);
			e.Row.Cells[0].Appearance.Image = image;
		}

		#endregion

		#region Virtual methods

		protected virtual void CloseEdit() { }

		public virtual void Edit(Guid id) { }

		/// <summary>
		/// Filters are reapplied only when the subclass save reports success, and that result is
		/// returned for callers such as OnSaveClick.
		/// </summary>
		protected bool SaveAndApplyFilters()
		{
			bool saveResult = SaveChanges();
			if (saveResult)
			{
				ApplyFilters();
			}

			return saveResult;
		}

		/// <summary>
		/// Base returns false, so save-on-navigate, OnSaveClick and SaveAndApplyFilters never
		/// succeed unless a subclass overrides this.
		/// </summary>
		protected virtual bool SaveChanges()
		{
			return false;
		}

		protected virtual void SetNewEditedObjects()
		{

		}

		protected virtual void UpdateNavigationCommands()
		{
		}

		protected virtual void RegisterOnBaseObjectChanged()
		{
		}

		protected virtual string GetViewBasedOnSender(object sender)
		{
			return "";
		}

		protected virtual EditModelBase GetMainObjectEdited()
		{
			return null;
		}

		protected virtual UltraGrid GetGridToSwitchAfterLastCellTab(Control currentGrid)
		{
			return null;
		}

		#endregion Virtual methods

		#region Code created by WinForms designer

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			AutoScaleMode = AutoScaleMode.Font;
		}

		private IContainer components;
		#endregion
	}
}
