/*
 * Lets the user build rows of "field, current value, replacement value" in a grid bound to the
 * model's Replacements list, and then applies them to the user database on a background task.
 * Picking a search field looks it up in SearchColumns, which InitializeLayout fills from
 * m_searchAndReplace, and then sets the editors of the two value cells by reference, list or data
 * type. cmdReplace_Click reads the rows to execute from the model. A worker task counts the
 * matches, asks for confirmation on the UI thread, runs the update while a progress bar moves, and
 * then sends ObjectsUpdated messages for SECTION and NODE objects in batches. The Replace button
 * is enabled only while at least one row exists and every row has a field chosen.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinProgressBar;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.Data.EF;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using Nullable = Infragistics.Win.UltraWinGrid.Nullable;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
	public partial class SearchAndReplaceDialog : TORLATIX.Core.UI.DialogBase
	{
		/// <summary>
		/// Scope passed to every Translation.Txt call in this class.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.SearchAndReplaceDialog";

		/// <summary>
		/// Key of the layout value list that holds the selectable search fields; InitializeLayout
		/// creates it only once.
		/// </summary>
		private const string VALUE_LIST_SEARCH = "ColumnSearchList";
		/// <summary>
		/// These keys match the designer's column names. InitializeTranslations compares them with
		/// header captions, so it renames only the headers whose caption still equals the key.
		/// </summary>
		private const string COLUMN_SEARCH_FIELD = "SearchField";
		private const string COLUMN_REPLACE_ALWAYS = "ReplaceAlways";
		private const string COLUMN_SEARCH_VALUE = "SearchValue";
		private const string COLUMN_REPLACE_VALUE = "ReplaceValue";
		private const string COLUMN_ACTIONS = "Actions";

		#region private vars

		/// <summary>
		/// Loads the columns, supplies value lists, counts matches and runs the SQL; its
		/// IsNodeActive also decides whether the section checkbox is shown.
		/// </summary>
		private readonly SearchAndReplace m_searchAndReplace;
		/// <summary>
		/// Replacements is bound to the grid; SearchColumns is filled in InitializeLayout and is
		/// what every search-field lookup reads.
		/// </summary>
		private readonly SearchAndReplaceModel m_searchAndReplaceModel;
		/// <summary>
		/// Created on first use and swapped with m_lblSummary inside panelBottomControl.
		/// </summary>
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar m_progress;
		private Label m_lblSummary;
		/// <summary>
		/// One-shot timer; TimerFocus_Tick turns it off after its first tick.
		/// </summary>
		private Timer m_timerFocus;
		/// <summary>
		/// Makes a second Dispose call return at once.
		/// </summary>
		private bool m_isDisposed;
		#endregion

		#region public vars
		/// <summary>
		/// Set only when the update reports more than zero affected rows. It is written from the
		/// worker task.
		/// </summary>
		public bool ValuesReplaced { get; private set; }
		#endregion

		#region constructors 

		public SearchAndReplaceDialog()
		{
			// Both helpers must exist before SetDataBinding, because binding raises
			// InitializeLayout and InitializeRow, and those handlers use them.
			m_searchAndReplace = new SearchAndReplace();
			m_searchAndReplaceModel = new SearchAndReplaceModel();
			InitializeComponent();

			// In the designer the dialog skips binding, translations and resource loading.
			if (DesignMode) return;

			// The last argument hides item properties that have no column in the designer band.
			// Rows already in the model get their editors through InitializeRow here.
			gridReplacements.SetDataBinding(m_searchAndReplaceModel.Replacements, null, true);

			InitializeTranslations();

			btnAddReplacement.Appearance.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("New");
			// The open-file button is shown only when the model already starts with rows.
			cmdOpenFile.Visible = m_searchAndReplaceModel.Replacements.Count > 0;
			// Stays disabled until ValidateSaveButtonState finds at least one complete row.
			cmdReplace.Enabled = false;
			cmdReplace.Appearance.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("SearchAndReplace");
			cmdOk.Visible = false;
			cmdDelete.Visible = false;
			cmdHelp.Visible = false;
			cmdSave.Visible = false;
			chkIncludeAllSectionObjects.Checked = false;
			chkIncludeAllSectionObjects.Visible = !m_searchAndReplace.IsNodeActive;
			// The tick runs on the UI thread about 100 ms after the constructor has returned, when
			// the form can take focus and edit mode.
			m_timerFocus = new Timer();
			m_timerFocus.Tick += TimerFocus_Tick;
			m_timerFocus.Interval = 100;
			m_timerFocus.Enabled = true;
		}

		#endregion


		#region private event handlers

		/// <summary>
		/// Applies only to rows whose field is OBJ_Size1 or OBJ_Size2. Typing 'a' sets Handled and
		/// plays a sound, while '5' or Backspace (a control char) passes through.
		/// </summary>
		private void GridReplacements_KeyPress(object sender, KeyPressEventArgs e)
		{
			var selectedItemFieldName = gridReplacements.ActiveRow?.Cells[COLUMN_SEARCH_FIELD].Value as string;
			if (string.IsNullOrEmpty(selectedItemFieldName)) return;

			if (selectedItemFieldName == "OBJ_Size1" || selectedItemFieldName == "OBJ_Size2")
			{
				e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);

				if (e.Handled)
				{
					System.Media.SystemSounds.Asterisk.Play();
				}
			}
		}

		/// <summary>
		/// With an empty model this adds the first row, which also focuses it. Otherwise it focuses
		/// the last row's field cell and refreshes the button state. Either way the timer is then
		/// stopped, so this runs once.
		/// </summary>
		protected void TimerFocus_Tick(object sender, EventArgs e)
		{
			if (m_searchAndReplaceModel.Replacements.Count == 0)
			{
				btnAddReplacement_Click(null, null);
			}
			else
			{
				FocusFirstCellOfTheNewRow();
				ValidateSaveButtonState();
			}

			m_timerFocus.Enabled = false;
		}

		/// <summary>
		/// Re-initializations, such as those after ReloadData, are skipped so editors are set once
		/// per row. clearValue is false so values loaded from the model are kept. ReplaceAlways is
		/// cast to bool, so it must not be null.
		/// </summary>
		private void GridReplacementsOnInitializeRow(object sender, InitializeRowEventArgs e)
		{
			if (e.ReInitialize) return;

			var searchField = GetSearchFieldColumn(e.Row.Cells[COLUMN_SEARCH_FIELD].Value);
			SetCellsActivationStyle(e.Row.Cells, (bool)e.Row.Cells[COLUMN_REPLACE_ALWAYS].Value, searchField != null);

			if (searchField == null) return;

			SetValueCellsEditorAndValue(e.Row.Cells, searchField, false);

			ValidateSaveButtonState();
		}

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnAddReplacement_Click(object sender, EventArgs e)
		{
			m_searchAndReplaceModel.Replacements.Add(new SearchAndReplaceItem());
			// ReloadData makes the new item appear as a grid row before FocusFirstCellOfTheNewRow
			// reads Rows.Last().
			gridReplacements.Rows.Refresh(RefreshRow.ReloadData);
			FocusFirstCellOfTheNewRow();
			ValidateSaveButtonState();
		}

		/// <summary>
		/// Rows.Last() throws on an empty grid, so callers call this only after adding a row or
		/// when the model has rows.
		/// </summary>
		private void FocusFirstCellOfTheNewRow()
		{
			gridReplacements.ActiveCell = gridReplacements.Rows.Last().Cells[COLUMN_SEARCH_FIELD];
			gridReplacements.Focus();
			gridReplacements.PerformAction(UltraGridAction.EnterEditMode);
		}

		private void gridReplacements_ClickCellButton(object sender, CellEventArgs e)
		{
			// Only the Actions column has a cell button, the delete icon.
			if (e.Cell.Column.Key != COLUMN_ACTIONS) return;

			RemoveReplacements();
			ValidateSaveButtonState();
		}

		/// <summary>
		/// Selected rows take precedence over the active row. The selection is copied with ToList
		/// before deleting, because each delete changes that collection. Delete(false) skips the
		/// confirmation prompt. With no selection and no active row nothing is removed.
		/// </summary>
		private void RemoveReplacements()
		{
			if (gridReplacements.Selected.Rows.Count > 0)
			{
				foreach (var row in gridReplacements.Selected.Rows.All.Cast<UltraGridRow>().ToList())
				{
					row.Delete(false);
				}

				gridReplacements.Rows.Refresh(RefreshRow.ReloadData);
				return;
			}

			if (gridReplacements.ActiveRow == null) return;

			gridReplacements.ActiveRow.Delete(false);
			gridReplacements.Rows.Refresh(RefreshRow.ReloadData);
		}

		private void gridReplacements_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			e.Layout.Bands[0].Columns[COLUMN_ACTIONS].CellButtonAppearance.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon16x16("Delete");
			// SearchColumns is filled only together with creating the list, so a repeated layout
			// pass does not add the columns twice.
			if (!e.Layout.ValueLists.Exists(VALUE_LIST_SEARCH))
			{
				var searchList = e.Layout.ValueLists.Add(VALUE_LIST_SEARCH);
				m_searchAndReplaceModel.SearchColumns.AddRange(m_searchAndReplace.LoadColumns(true, false));
				RemoveUnreplaceableColumns();
				foreach (var column in m_searchAndReplaceModel.SearchColumns)
				{
					// Each item stores BoundColumn as its data value, so a SearchField cell holds
					// the bound column name that GetSearchFieldColumn matches.
					searchList.ValueListItems.Add(column.BoundColumn, column.DisplayText);
				}
			}

			e.Layout.Bands[0].Columns[COLUMN_SEARCH_FIELD].ValueList = e.Layout.ValueLists[VALUE_LIST_SEARCH];
		}

		/// <summary>
		/// CellChange fires while the user is still editing, so the new value is read from
		/// EditorResolved rather than from the cell's committed Value.
		/// </summary>
		private void gridReplacements_CellChange(object sender, CellEventArgs e)
		{
			if (e.Cell.Column.Key == COLUMN_REPLACE_ALWAYS)
			{
				SetCellsActivationStyle(e.Cell.Row.Cells, (bool)e.Cell.EditorResolved.Value, GetSearchFieldColumn(e.Cell.Row.Cells[COLUMN_SEARCH_FIELD].Value) != null);
			}
			else if (e.Cell.Column.Key == COLUMN_SEARCH_FIELD)
			{
				// Editor text that matches no list item counts as no field, which disables both
				// value cells.
				var searchFieldValue = e.Cell.EditorResolved.IsValid ? e.Cell.EditorResolved.Value : null;
				var searchField = GetSearchFieldColumn(searchFieldValue);
				SetCellsActivationStyle(e.Cell.Row.Cells, (bool)e.Cell.Row.Cells[COLUMN_REPLACE_ALWAYS].Value, searchField != null);
				if (searchField == null) return;
				// Choosing a different field clears both values, because old values may not fit
				// the new editor.
				SetValueCellsEditorAndValue(e.Cell.Row.Cells, searchField);
				ValidateSaveButtonState();
			}
		}

		private void RemoveUnreplaceableColumns()
		{
			// INS_Template_REF is never offered as a search field.
			m_searchAndReplaceModel.SearchColumns.RemoveAll(column => column.BoundColumn.Equals("INS_Template_REF"));
		}

		private SearchColumn GetSearchFieldColumn(object searchFieldValue)
		{
			if (searchFieldValue == null) return null;

			// Returns null when no column matches. SingleOrDefault throws if two columns share a
			// BoundColumn.
			return m_searchAndReplaceModel.SearchColumns.SingleOrDefault(f => f.BoundColumn == searchFieldValue.ToString());
		}

		/// <summary>
		/// With a field chosen and ReplaceAlways off, both value cells are editable. With
		/// ReplaceAlways on, only the replacement cell is editable. With no field chosen, both are
		/// disabled.
		/// </summary>
		private void SetCellsActivationStyle(CellsCollection rowCells, bool replaceAlways, bool searchFieldSelected)
		{
			rowCells[COLUMN_SEARCH_VALUE].Activation = searchFieldSelected && !replaceAlways ? Activation.AllowEdit : Activation.Disabled;
			rowCells[COLUMN_REPLACE_VALUE].Activation = searchFieldSelected ? Activation.AllowEdit : Activation.Disabled;
		}

		private void SetValueCellsEditorAndValue(CellsCollection rowCells, SearchColumn column)
		{
			SetValueCellsEditorAndValue(rowCells, column, true);
		}

		/// <summary>
		/// The checks run in order: reference columns first, then columns with a list, then the
		/// data type. Each earlier match returns before the later ones.
		/// </summary>
		private void SetValueCellsEditorAndValue(CellsCollection rowCells, SearchColumn column, bool clearValue)
		{
			if (clearValue)
			{
				rowCells[COLUMN_SEARCH_VALUE].Value = string.Empty;
				rowCells[COLUMN_REPLACE_VALUE].Value = string.Empty;
			}

			if (m_searchAndReplace.IsReferenceColumn(column.BoundColumn))
			{
				SetReferenceCellEditor(rowCells, column);
				return;
			}

			if (column.HasList)
			{
				// The search side is always a DropDown. The replace side is a DropDownList unless
				// free text is allowed.
				rowCells[COLUMN_SEARCH_VALUE].Style = ColumnStyle.DropDown;
				rowCells[COLUMN_SEARCH_VALUE].ValueList = EnsureThatValueListHaveDataValue(m_searchAndReplace.GetListForColumn(column));

				if (m_searchAndReplace.AllowUserToTypeInFreeText(column))
				{
					rowCells[COLUMN_REPLACE_VALUE].Style = ColumnStyle.DropDown;
				}
				else
				{
					rowCells[COLUMN_REPLACE_VALUE].Style = ColumnStyle.DropDownList;
				}

				rowCells[COLUMN_REPLACE_VALUE].ValueList = EnsureThatValueListHaveDataValue(m_searchAndReplace.GetListForColumn(column));

				return;
			}

			// Masks and lists from a previous list or time field are cleared first. MaskInput is
			// set on the column, not the cell, so it applies to every row in that column.
			rowCells[COLUMN_SEARCH_VALUE].Column.MaskInput = string.Empty;
			rowCells[COLUMN_REPLACE_VALUE].Column.MaskInput = string.Empty;
			rowCells[COLUMN_SEARCH_VALUE].ValueList = null;
			rowCells[COLUMN_REPLACE_VALUE].ValueList = null;

			// A data type not listed here keeps whatever style the cells already had, though masks
			// and lists are still cleared.
			switch (column.DataType)
			{
				case "TXT":
				case "GUI":
				case "UKN":
					rowCells[COLUMN_SEARCH_VALUE].Style = ColumnStyle.Default;
					rowCells[COLUMN_REPLACE_VALUE].Style = ColumnStyle.Default;
					break;
				case "DAT":
					rowCells[COLUMN_SEARCH_VALUE].Style = ColumnStyle.Date;
					rowCells[COLUMN_REPLACE_VALUE].Style = ColumnStyle.Date;
					break;
				case "BOL":
					rowCells[COLUMN_SEARCH_VALUE].Style = ColumnStyle.CheckBox;
					rowCells[COLUMN_REPLACE_VALUE].Style = ColumnStyle.CheckBox;
					break;
				case "INT":
					rowCells[COLUMN_SEARCH_VALUE].Style = ColumnStyle.Integer;
					rowCells[COLUMN_REPLACE_VALUE].Style = ColumnStyle.Integer;
					break;
				case "DEC":
					rowCells[COLUMN_SEARCH_VALUE].Style = ColumnStyle.Double;
					rowCells[COLUMN_REPLACE_VALUE].Style = ColumnStyle.Double;
					break;
				case "TIM":
					rowCells[COLUMN_SEARCH_VALUE].Style = ColumnStyle.Time;
					rowCells[COLUMN_SEARCH_VALUE].Column.MaskInput = "hh:mm:ss";
					rowCells[COLUMN_REPLACE_VALUE].Style = ColumnStyle.Time;
					rowCells[COLUMN_REPLACE_VALUE].Column.MaskInput = "hh:mm:ss";
					break;
			}
		}

		/// <summary>
		/// A null list becomes a new empty list. If every item lacks a DataValue, DisplayText is
		/// copied into it, so items ("A", null) and ("B", null) get data values "A" and "B". A list
		/// where any item has a data value is returned unchanged. An empty list passes the All
		/// check and is returned as is.
		/// </summary>
		private static IValueList EnsureThatValueListHaveDataValue(ValueList currentValueList)
		{
			if (currentValueList == null) return new ValueList();

			if (!currentValueList.ValueListItems.Cast<ValueListItem>().All(valueListItem => valueListItem.DataValue == null))
				return currentValueList;

			foreach (var valueListItem in currentValueList.ValueListItems)
			{
				valueListItem.DataValue = valueListItem.DisplayText;
			}

			return currentValueList;
		}

		/// <summary>
		/// Both cells share one list with an added empty item (null data, "" text) that lets the
		/// user pick "empty", sorted ascending. The Nullable and NullText settings act on the whole
		/// columns.
		/// </summary>
		private void SetReferenceCellEditor(CellsCollection rowCells, SearchColumn column)
		{
			rowCells[COLUMN_SEARCH_VALUE].Style = ColumnStyle.DropDown;
			rowCells[COLUMN_SEARCH_VALUE].Column.Nullable = Nullable.EmptyString;
			rowCells[COLUMN_SEARCH_VALUE].Column.NullText = string.Empty;

			rowCells[COLUMN_REPLACE_VALUE].Style = ColumnStyle.DropDownList;
			rowCells[COLUMN_REPLACE_VALUE].Column.Nullable = Nullable.EmptyString;
			rowCells[COLUMN_REPLACE_VALUE].Column.NullText = string.Empty;

			var valueList = m_searchAndReplace.GetOptionsForReference(column);
			valueList.ValueListItems.Add(new ValueListItem(null, ""));
			valueList.SortStyle = ValueListSortStyle.Ascending;
			rowCells[COLUMN_SEARCH_VALUE].ValueList = valueList;
			rowCells[COLUMN_REPLACE_VALUE].ValueList = valueList;
		}

		private void InitializeTranslations()
		{
			Title = Translation.Txt(CLASS_NAME, "Title", "Search and replace");

			foreach (var column in gridReplacements.DisplayLayout.Bands[0].Columns)
			{
				switch (column.Header.Caption)
				{
					case COLUMN_SEARCH_FIELD:
						column.Header.Caption = Translation.Txt(CLASS_NAME, "SearchFieldCaption", "Field");
						break;
					case COLUMN_REPLACE_ALWAYS:
						column.Header.Caption = Translation.Txt(CLASS_NAME, "ReplaceAlwaysCaption", "Replace always");
						break;
					case COLUMN_SEARCH_VALUE:
						column.Header.Caption = Translation.Txt(CLASS_NAME, "SearchValueCaption", "Current value");
						column.NullText = Translation.Txt(CLASS_NAME, "CellGridEmptyValue", "-- Empty --");
						break;
					case COLUMN_REPLACE_VALUE:
						column.Header.Caption = Translation.Txt(CLASS_NAME, "ReplaceValueCaption", "Replacement value");
						column.NullText = Translation.Txt(CLASS_NAME, "CellGridEmptyValue", "-- Empty --");
						break;
				}
			}

			gridReplacements.Text = Translation.Txt(CLASS_NAME, "GridTitle", "Replacements");
			chkIncludeAllSectionObjects.Text = Translation.Txt(CLASS_NAME, "chkIncludeAllSectionObjectsCaption", "Include all Section type objects");
			cmdReplace.Text = Translation.Txt(CLASS_NAME, "ReplaceButtonCaption", "Replace");
		}

		/// <summary>
		/// Example: with two rows where only the first has a field, the button ends up disabled.
		/// With no rows it is also disabled.
		/// </summary>
		private void ValidateSaveButtonState()
		{
			cmdReplace.Enabled = true;

			if (gridReplacements.Rows.Any() is false)
			{
				cmdReplace.Enabled = false;
				return;
			}

			if (gridReplacements.Rows.Any(item => string.IsNullOrEmpty(item.Cells[COLUMN_SEARCH_FIELD].Text)))
			{
				cmdReplace.Enabled = false;
				return;
			}
		}

		private void DisplaySummary(int rowsAffected)
		{
			if (rowsAffected == 0)
			{
				DisplaySummary(Translation.Txt(CLASS_NAME, "DisplaySummaryFailure", "No replacement was made. No matching records."));
				return;
			}

			DisplaySummary(Translation.Txt(CLASS_NAME, "DisplaySummarySuccess", "Replace operation ended with success."));
		}

		/// <summary>
		/// Can be called from the worker task, so each control change goes through Invoke when
		/// needed. The progress bar is removed here only when the call comes from another thread.
		/// The label is created once and reused.
		/// </summary>
		private void DisplaySummary(string message)
		{
			if (m_progress != null && panelBottomControl.Controls.Contains(m_progress) && panelBottomControl.InvokeRequired)
			{
				panelBottomControl.Invoke(new MethodInvoker(() =>
				{
					panelBottomControl.Controls.Remove(m_progress);
				}));
			}

			if (m_lblSummary == null)
			{
				m_lblSummary = new Label
				{
					BorderStyle = BorderStyle.Fixed3D,
					Anchor = AnchorStyles.Left,
					Dock = DockStyle.Fill
				};
			}

			if (m_lblSummary.InvokeRequired)
			{
				m_lblSummary.Invoke(new MethodInvoker(() =>
				{
					m_lblSummary.Text = message;
				}));
			}
			else
			{
				m_lblSummary.Text = message;
			}

			if (panelBottomControl.InvokeRequired)
			{
				panelBottomControl.Invoke(new MethodInvoker(() =>
				{
					panelBottomControl.Controls.Add(m_lblSummary);
				}));
				return;
			}

			panelBottomControl.Controls.Add(m_lblSummary);
		}

		/// <summary>
		/// Removes the summary label and resets the bar to zero with the new maximum. The bar is
		/// added to the panel only when the call is off the UI thread and show is true.
		/// cmdReplace_Click first calls (0, false) on the UI thread to create the bar, then calls
		/// again from the worker to show it.
		/// </summary>
		private void DisplayProgressBar(int maxValue, bool show = true)
		{
			if (m_lblSummary != null && panelBottomControl.Controls.Contains(m_lblSummary))
			{
				panelBottomControl.Controls.Remove(m_lblSummary);
			}

			if (m_progress == null)
			{
				m_progress = new UltraProgressBar
				{
					Dock = DockStyle.Fill,
					Minimum = 0
				};
			}

			m_progress.Maximum = maxValue;
			m_progress.Value = 0;
			if (panelBottomControl.InvokeRequired & show)
			{
				panelBottomControl.Invoke(new MethodInvoker(() =>
				{
					panelBottomControl.Controls.Add(m_progress);
				}));
			}
		}

		private int ExecuteUpdateSql(IEnumerable<SearchAndReplaceItem> replacements)
		{
			// The callback gets a count to add to the bar, and it updates the bar only by
			// marshalling onto the UI thread.
			return m_searchAndReplace.ExecuteUpdateSql(replacements, (currentlyAffectedRowsCount) =>
			{
				if (m_progress.InvokeRequired)
				{
					m_progress.Invoke(new MethodInvoker(() =>
					{
						m_progress.IncrementValue(currentlyAffectedRowsCount);
					}));
				}
			});
		}

		private void gridReplacements_BeforeCellDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
		{

		}

		private void gridReplacements_KeyDown(object sender, KeyEventArgs e)
		{
			// Delete clears value cells to an empty string, not to null.
			if (e.KeyCode == Keys.Delete && gridReplacements.ActiveCell != null)
			{
				if (gridReplacements.ActiveCell.Column.Key == COLUMN_SEARCH_VALUE || gridReplacements.ActiveCell.Column.Key == COLUMN_REPLACE_VALUE)
				{
					gridReplacements.ActiveCell.Value = string.Empty;
				}
			}

			// Tab or Enter without Shift on the last row's ReplaceValue cell adds a new row.
			// Handled then stops the grid's own navigation.
			if (e.KeyCode != Keys.Tab && e.KeyCode != Keys.Return) return;
			if (e.Shift) return;

			var lastRow = gridReplacements.Rows.LastOrDefault();
			if (lastRow is null) return;

			var lastCellInLastRow = lastRow?.Cells.Cast<UltraGridCell>().LastOrDefault(c => c.Column.Key == COLUMN_REPLACE_VALUE);
			if (lastCellInLastRow is null) return;

			if (lastCellInLastRow != gridReplacements.ActiveCell) return;

			btnAddReplacement_Click(null, null);
			e.Handled = true;
		}

		private void cmdReplace_Click(object sender, EventArgs e)
		{
			// The checkbox is read on the UI thread before any worker starts.
			m_searchAndReplace.IncludeAllSectionObjects = chkIncludeAllSectionObjects.Checked;
			this.cmdSave.Enabled = false;
			this.cmdOk.Visible = false;
			this.cmdCancel.Visible = false;
			// The body runs only when the current user has Edit permission.
			TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.ExecuteIfHasPermission(TORLATIXCommon.Application.CurrentUser, PermissionType.Edit, () =>
			{
				var replacements = m_searchAndReplaceModel.GetReplacementsToExecute();

				// The model's list holds only executable rows; the message says search and replace
				// values must differ.
				if (replacements.Count <= 0)
				{
					DisplaySummary(Translation.Txt(CLASS_NAME, "NoValidReplacements", "There is no valid replacements to perform. Search and replace value has to be different."));
					this.cmdOk.Visible = true;
					this.cmdSave.Enabled = true;
					return;
				}

				// Creates and resets the bar on the UI thread without showing it yet.
				DisplayProgressBar(0, false);
				this.cmdReplace.Enabled = false;
				// Runs off the UI thread. Controls are touched only through the Invoke-aware
				// helpers or the Invoke below.
				Task.Run(() =>
				{
					(int toReplaceCount, Dictionary<string, HashSet<Guid>> updatedPrimaryKeys) = m_searchAndReplace.CalculateItemsToReplace(replacements);

					if (toReplaceCount == 0)
					{
						DisplaySummary(toReplaceCount);
						return;
					}

					// Invoke runs the dialog on the UI thread and blocks the worker until the user
					// answers. It returns true when the user did not press OK.
					if ((bool)Invoke(new Func<bool>(() =>
					{
						var title = Translation.Txt(CLASS_NAME, "ConfirmReplaceMessageTitle", "Search and replace");

						var message = Translation.Txt(CLASS_NAME, "ConfirmReplaceMessage", "{0} record(s) found to replace. Do you want to continue?", toReplaceCount);
						return VXMessageBox.Show(this, message, title, MessageBoxButtons.OKCancel) != DialogResult.OK;
					})))
					{
						DisplaySummary(Translation.Txt(CLASS_NAME, "OperationCanceledSummaryMessage", "Operation canceled. No replacement was made."));
						return;
					}

					DisplayProgressBar(toReplaceCount);
					var rowsAffected = ExecuteUpdateSql(replacements);
					if (rowsAffected > 0)
					{
						ValuesReplaced = true;
					}

					DisplaySummary(rowsAffected);

					// Runs only after the update has finished, so listeners see committed data.
					SendUpdateMessages(updatedPrimaryKeys);
				}).ContinueWith(x =>
				{
					if (x.IsFaulted)
					{
						panelBottomControl.Controls.Remove(m_progress);
						DisplaySummary(Translation.Txt(CLASS_NAME, "ReplaceFailedSummaryMessage", "Replace operation failed. {0}", x.Exception.GetBaseException().Message));
					}

					this.cmdOk.Visible = true;
					this.cmdSave.Enabled = true;
					ValidateSaveButtonState();
				}, TaskScheduler.FromCurrentSynchronizationContext());
			}, true);

			// Runs as soon as the permission call returns, without waiting for the background
			// task.
			m_searchAndReplaceModel.SaveCurrentOptions();
		}

		private void SendUpdateMessages(Dictionary<string, HashSet<Guid>> updatedPrimaryKeys)
		{
			// Keys are grouped by type name, for example "SECTION" and "NODE", and are queried at
			// most 500 at a time.
			const int batchSize = 500;
			SendUpdateMessagesOfGivenType(typeof(SECTION), (context, sectionsBatch) => context.SECTION.Where(s => sectionsBatch.Contains(s.OBJ_PK)).AsEnumerable().OfType<object>().ToList(), updatedPrimaryKeys, batchSize);
			SendUpdateMessagesOfGivenType(typeof(NODE), (context, sectionsBatch) => context.NODE.Where(s => sectionsBatch.Contains(s.OBJ_PK)).AsEnumerable().OfType<object>().ToList(), updatedPrimaryKeys, batchSize);
		}

		private void SendUpdateMessagesOfGivenType(Type type, Func<WCUSEREntities, HashSet<Guid>, List<object>> getObjects, Dictionary<string, HashSet<Guid>> updatedPrimaryKeys, int batchSize)
		{
			if (getObjects == null || updatedPrimaryKeys == null || batchSize <= 0 || !updatedPrimaryKeys.TryGetValue(type.Name, out var sectionPks))
				return;

			// For 1200 keys this gives 3 batches of 500, 500 and 200. For 1000 keys it also gives
			// 3, and the third batch is empty, so its query returns nothing and sections.Any()
			// skips the message.
			var batchCount = sectionPks.Count / batchSize + 1;

			for (var i = 0; i < batchCount; i++)
			{
				var sectionsBatch = sectionPks.Skip(batchSize * i).Take(batchSize).ToHashSet();
				// Each batch is read in its own ExecuteFunc call against the current project's
				// user database.
				var sections = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => getObjects(context, sectionsBatch));
				if (sections.Any())
				{
					// Broadcasts the loaded objects so other views can refresh them.
					Messaging.SpreadMessage(this, Messages.ObjectsUpdated, Guid.Empty, new List<Type> { type }, sections);
				}
			}
		}

		private void cmdOk_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}
		#endregion

		#region protected functions

		/// <summary>
		/// Unhooks every handler attached in the designer and in the constructor before the grid
		/// and components are disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (m_isDisposed) return;

			m_isDisposed = true;

			if (disposing)
			{
				cmdCancel.Click -= cmdCancel_Click;
				cmdOk.Click -= cmdOk_Click;
				gridReplacements.KeyPress -= GridReplacements_KeyPress;
				gridReplacements.InitializeLayout -= gridReplacements_InitializeLayout;
				gridReplacements.InitializeRow -= GridReplacementsOnInitializeRow;
				gridReplacements.CellChange -= gridReplacements_CellChange;
				gridReplacements.ClickCellButton -= gridReplacements_ClickCellButton;
				gridReplacements.BeforeCellDeactivate -= gridReplacements_BeforeCellDeactivate;
				gridReplacements.KeyDown -= gridReplacements_KeyDown;
				btnAddReplacement.Click -= btnAddReplacement_Click;
				cmdReplace.Click -= cmdReplace_Click;
				m_timerFocus.Tick -= TimerFocus_Tick;

				gridReplacements.Dispose();
				components?.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
