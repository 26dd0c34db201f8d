/*
 * Hosts a single edit model in an Infragistics grid shown as one card, where each template column
 * becomes a labelled field, and adds Save and Cancel actions, autocomplete reference editors and
 * conditional column rules. Edit loads the object into the one-row bound list, and
 * UpdateEditColumns configures the columns and wires the autocomplete editor events. The grid
 * events then drive typing, validation, reference resolution and date repair. Conditional actions
 * registered through SetOrAddConditionalActions are re-evaluated when a row activates or when a
 * cell they depend on changes. Each applied rule stores an altered column definition in
 * _changedColumnInfos, which the Columns property lays over the data source's columns; values that
 * neither the grid nor the data object can supply are requested through
 * RequestExternalDataObjectValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Permissions;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.LightTemplateEditor;
using TORLATIX.ValvaRia.Template;
using ValvaRia.Core.Models;
using ValvaRia.Core.Models.Conditions;
using TORLATIX.ValvaRia.UI;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Extensions;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Layout;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView
{
    /// <summary>
    /// Generic over the edit model: T is the type that GetObject casts the first row's list object
    /// to, and the DataSource cast expects a GridModelBindingList&lt;T&gt;.
    /// </summary>
    public class ObjectEditControl<T> : UserControl where T : EditModelBase
    {
        #region Private members

        /// <summary>
        /// Scope passed to every Translation call in this control, so captions and messages are
        /// looked up under this key.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.GridContainer";

        /// <summary>
        /// Row count that autocomplete lists are padded to in Editor_BeforeDropDown, and the value
        /// given to AutoCompleteEditor.MaximumNumberOfItemsToDisplay.
        /// </summary>
        private readonly int MAX_DISPLAY_ITEMS = 15;

        /// <summary>
        /// Caller-controlled edit switch; CanEdit reports true only when this is set and the
        /// permission check also passes.
        /// </summary>
        private bool _canEdit = true;

        /// <summary>
        /// Caret position carried from Editor_KeyDown to Editor_AfterCloseUp, so the caret lands
        /// where the key press left it once the dropdown closes; it can drop to -1 after Backspace
        /// at position 0, which Editor_AfterCloseUp clamps to 0.
        /// </summary>
        private int _selectionStart;

        /// <summary>
        /// Column definitions altered by conditional actions, at most one per BoundColumn because
        /// ApplyConditionalAction removes the old entry before adding; Edit clears the list
        /// whenever a new object is loaded.
        /// </summary>
        private List<GridColumnInfo> _changedColumnInfos = new List<GridColumnInfo>();

        private static readonly Logger _logger = Logger.Get<ObjectEditControl<T>>(VXComponent.UI);

        /// <summary>
        /// Pairs of a target property and its conditional actions, built from template views; this
        /// stays null until SetOrAddConditionalActions first stores a result, and both readers
        /// treat null as having no rules.
        /// </summary>
        private List<KeyValuePair<TemplateBoundProperty, List<TemplateColumnAction>>> _conditionalActionCollection;

        #endregion

        #region Properties

        #region Public Properties

        public UltraGrid Grid => actionGrid.Grid;

        public ActionButtonsControl ActionPanel => actionGrid.ActionPanel;

        /// <summary>
        /// Assumes the grid is bound to a GridModelBindingList&lt;T&gt;, because the cast throws
        /// for any other source; GetColumn checks Grid.DataSource for null before it uses this.
        /// </summary>
        protected GridModelBindingList<T> DataSource => (GridModelBindingList<T>)Grid.DataSource;

        public bool CanEdit
        {
            // Each read runs HasValidPermissions again, so the license and the user's edit
            // permission are checked at the moment of the read, not cached.
            get => _canEdit && HasValidPermissions();
            set => _canEdit = value;
        }

        public bool IsObjectEditSource
        {
            get => actionGrid.IsObjectEditSource;
            set => actionGrid.IsObjectEditSource = value;
        }

        /// <summary>
        /// The effective column definitions: without overlays this is a copy of the data source's
        /// list; otherwise each changed definition replaces the column with the same BoundColumn at
        /// that column's position. For example, a rule that made column X read-only yields the
        /// original order with X's entry swapped for the read-only copy.
        /// </summary>
        public IEnumerable<GridColumnInfo> Columns
        {
            get
            {
                if (_changedColumnInfos.Count == 0)
                {
                    return DataSource.Columns.ToList();
                }
                var columns = DataSource.Columns.ToList();
                foreach (var changedColumnInfo in _changedColumnInfos)
                {
                    // First throws when a changed definition has no matching column, so every
                    // overlay must come from a column of the current data source.
                    int index = columns.IndexOf(columns.First(t => t.BoundColumn == changedColumnInfo.BoundColumn));
                    columns[index] = changedColumnInfo;
                }

                return columns;
            }
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Raised by TryGetExternalDataObjectValue for a value that neither the grid cells nor the
        /// edited data object expose; the handler returns the value and reports through the ref
        /// flag whether it found one.
        /// </summary>
        internal event ExternalDataObjectRequestHandler? RequestExternalDataObjectValue;

        /// <summary>
        /// Raised by ApplyConditionalActions when a fulfilled rule targets a property with no cell
        /// in this grid, so a host can apply that rule elsewhere.
        /// </summary>
        internal event ExternalConditionalActionApplyRequestHandler? RequestExternalConditionalActionApply;

        #endregion

        internal delegate object? ExternalDataObjectRequestHandler(
            object sender,string boundObjectName, string boundPropertyName, ref bool success);

        internal delegate void ExternalConditionalActionApplyRequestHandler();

        #endregion

        #region Constructor

        /// <summary>
        /// Styling, command creation and event wiring all work on actionGrid, which
        /// InitializeComponent creates, so it must run first; the context menu is attached to the
        /// grid after the Save and Cancel menu items have been added.
        /// </summary>
        public ObjectEditControl()
        {
            InitializeComponent();
            SetGridStyle();
            InitializeCommands();
            AttachEventHandlers();
            actionGrid.ActionPanel.AssignContextMenu(Grid);
        }

        /// <summary>
        /// Replaces the empty placeholder action of the Save item. The pending row edit is
        /// committed first, so the bound object holds the value still being typed before the
        /// callback runs.
        /// </summary>
        public void SetOnSave(Action action)
        {
            actionGrid.ActionPanel["ACTION_SAVE"].Action = new Action(() =>
            {
                Grid.PerformAction(UltraGridAction.CommitRow);
                action();
            });
        }

        /// <summary>
        /// Replaces the empty placeholder action of the Cancel item; the edited object's tracked
        /// changes are discarded before the callback runs.
        /// </summary>
        public void SetOnCancel(Action action)
        {
            actionGrid.ActionPanel["ACTION_CANCEL"].Action = () =>
            {
                ClearChanges();
                action();
            };
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Reads the one row this control holds. It expects a loaded object: after Edit(null) or
        /// ReleaseObject the list is empty and there is no row 0.
        /// </summary>
        public T GetObject()
        {
            return (T)Grid.Rows[0].ListObject;
        }

        /// <summary>
        /// A null font leaves the grid font unchanged; otherwise name, size and every style flag
        /// are copied onto the layout appearance.
        /// </summary>
        public void UpdateFont(FontData? font)
        {
            if (font != null)
            {
                Grid.DisplayLayout.Appearance.FontData.Name = font.Name;
                Grid.DisplayLayout.Appearance.FontData.SizeInPoints = font.SizeInPoints;
                Grid.DisplayLayout.Appearance.FontData.Bold = font.Bold;
                Grid.DisplayLayout.Appearance.FontData.Italic = font.Italic;
                Grid.DisplayLayout.Appearance.FontData.Strikeout = font.Strikeout;
                Grid.DisplayLayout.Appearance.FontData.Underline = font.Underline;
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Built fresh for each column update, so the current application configuration and the
        /// current user's level are used each time; ForceReadOnly stays off, and Edit controls
        /// editing through AllowUpdate instead.
        /// </summary>
        protected static GridConfig GetGridConfig()
        {
            return new GridConfig
            {
                ApplicationConfig = TORLATIXCommon.Application.Configuration,
                UserPermissions = TORLATIXCommon.Application.CurrentUser.UserLevel,
                ForceReadOnly = false
            };
        }

        #endregion

        #region Public virtual methods

        /// <summary>
        /// Rebuilds every band-0 column from its template definition: the column is reset and
        /// reconfigured, and reference-selection columns get an autocomplete editor wired to this
        /// control's dropdown, close-up, exit and key handlers. ReleaseComboEditorEvents detaches
        /// the same five editor handlers.
        /// </summary>
        public virtual void UpdateEditColumns(bool addEvents = true)
        {
            UltraGridBand dataLayout = Grid.DisplayLayout.Bands[0];
            foreach (var columnInfo in DataSource.Columns)
            {
                UltraGridColumn gridColumn = dataLayout.Columns[columnInfo.BoundColumn];
                // Reset returns the grid column to its defaults before the template definition is
                // applied again.
                gridColumn.Reset();
                Grid.UpdateEditColumn(dataLayout, gridColumn, columnInfo, GetGridConfig());

                if (columnInfo.IsReferenceSelection)
                {
                    var editor = new AutoCompleteEditor(columnInfo.ValueList)
                    {
                        ClearTextOnDelete = true,
                        MaximumNumberOfItemsToDisplay = MAX_DISPLAY_ITEMS,
                    };
                    // The job column's list is filtered by the INS_Type of the loaded object. With
                    // an empty list there is no object to read, so the unfiltered handler is used;
                    // OnCellChange filters the list again when INS_Type is edited.
                    if(columnInfo.BoundColumn == "INS_Job_FK|JOB_Key" && DataSource.Count > 0 )
                    {

                        editor.SetSourceUpdateHandler(columnInfo, (string?)DataSource[0].DataObject?.GetValueFromObject("INS_Type"));
                    }
                    else
                    {
                        editor.SetSourceUpdateHandler(columnInfo);
                    }
                    // A missing MaxLength becomes 0 through GetValueOrDefault.
                    gridColumn.MaxLength = columnInfo.MaxLength.GetValueOrDefault();
                    gridColumn.EditorComponent = editor;
                    // The grid's own autocomplete is switched off, so only AutoCompleteEditor
                    // completes the text.
                    gridColumn.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
                    gridColumn.Editor.BeforeExitEditMode += OnBeforeExitEditModeInEditor;
                    gridColumn.Editor.AfterCloseUp += Editor_AfterCloseUp;
                    gridColumn.Editor.BeforeDropDown += Editor_BeforeDropDown;
                    gridColumn.Editor.AfterDropDown += Editor_AfterDropDown;
                    (gridColumn.Editor as EditorWithCombo)!.TextBox!.KeyDown += Editor_KeyDown;
                }
            }
            // Attached on each call; before a row activates, it copies that row's cell values into
            // the autocomplete editors.
            Grid.BeforeRowActivate += Grid_BeforeRowActivate;
        }

        /// <summary>
        /// Mirrors the subscriptions made in UpdateEditColumns for each reference-selection column,
        /// and does nothing when no data source is bound.
        /// </summary>
        private void ReleaseComboEditorEvents()
        {
            if (DataSource != null)
            {
                foreach (var columnInfo in DataSource.Columns.Where(c => c.IsReferenceSelection))
                {
                    Grid.DisplayLayout.Bands[0].Columns[columnInfo.BoundColumn].Editor.BeforeExitEditMode -= OnBeforeExitEditModeInEditor;
                    Grid.DisplayLayout.Bands[0].Columns[columnInfo.BoundColumn].Editor.AfterCloseUp -= Editor_AfterCloseUp;
                    Grid.DisplayLayout.Bands[0].Columns[columnInfo.BoundColumn].Editor.BeforeDropDown -= Editor_BeforeDropDown;
                    Grid.DisplayLayout.Bands[0].Columns[columnInfo.BoundColumn].Editor.AfterDropDown -= Editor_AfterDropDown;
                    (Grid.DisplayLayout.Bands[0].Columns[columnInfo.BoundColumn].Editor as EditorWithCombo)!.TextBox!.KeyDown -= Editor_KeyDown;
                }
            }
        }

        /// <summary>
        /// Undoes the padding added by Editor_BeforeDropDown by removing entries that have neither
        /// a value nor text. The loop walks backwards so a removal doesn't shift entries it has yet
        /// to visit; for example, 4 real items padded to 15 lose their 11 blanks here.
        /// </summary>
        private void Editor_AfterDropDown(object sender, EventArgs e)
        {
            if (sender is EditorWithCombo editor)
            {
                var items = ((ValueList)editor.ValueList).ValueListItems;
                for (int i = items.Count - 1; i >= 0; i--)
                {
                    var listItem = items[i];
                    if (listItem.DataValue == null && string.IsNullOrEmpty(listItem.DisplayText))
                        items.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// When the active cell uses an AutoCompleteEditor, blank entries are appended until the
        /// list holds MAX_DISPLAY_ITEMS, so 4 items get 11 blanks. Lists that already hold 15 or
        /// more entries are left as they are.
        /// </summary>
        private void Editor_BeforeDropDown(object sender, CancelEventArgs e)
        {
            if (sender is EditorWithCombo editor)
            {
                if (Grid.ActiveCell?.EditorComponentResolved is AutoCompleteEditor)
                {
                    var items = ((ValueList)editor.ValueList).ValueListItems;
                    for (int i = items.Count; i < MAX_DISPLAY_ITEMS; i++)
                    {
                        items.Add(new ValueListItem(null, ""));
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the candidate list open while the user types in an autocomplete cell. Return is
        /// ignored here, so HandleEnterClick alone decides what Enter does. The caret is saved
        /// before DropDown and put back afterwards with nothing selected.
        /// </summary>
        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender is EmbeddableTextBox embeddableTextBox)
            {
                if (Grid.ActiveCell?.EditorComponentResolved is AutoCompleteEditor autoCompleteEditor)
                {
                    if (e.KeyCode != Keys.Return)
                    {
                        _selectionStart = embeddableTextBox.SelectionStart;
                        if (!Grid.ActiveCell.EditorResolved.IsDroppedDown && autoCompleteEditor.Items.Count > 0)
                        {
                            Grid.ActiveCell.EditorResolved.DropDown();
                            embeddableTextBox.SelectionStart = _selectionStart;
                            embeddableTextBox.SelectionLength = 0;
                        }

                        // Backspace in an empty cell changes nothing, so the method returns before
                        // querying is switched on.
                        if (string.IsNullOrEmpty(Grid.ActiveCell.Text) && e.KeyCode == Keys.Back)
                            return;

                        // Predicts the caret position after this key for Editor_AfterCloseUp: with
                        // the caret at 5, Backspace gives 4, Delete keeps 5 and any other key
                        // gives 6.
                        _selectionStart = e.KeyCode == Keys.Back ? embeddableTextBox.SelectionStart - 1 :
                            e.KeyCode == Keys.Delete ? embeddableTextBox.SelectionStart : embeddableTextBox.SelectionStart + 1;

                        // Switches on querying for the text change this key causes;
                        // Grid_BeforeRowActivate and UpdateAutoCompleteEditor switch it off again.
                        autoCompleteEditor.QueryDataOnTextChange = true;
                    }
                }
            }
        }

        /// <summary>
        /// Restores the caret position predicted in Editor_KeyDown and clears any selection; a
        /// negative value left by Backspace at position 0 becomes 0.
        /// </summary>
        private void Editor_AfterCloseUp(object? sender, EventArgs e)
        {
            if (sender is EditorWithCombo editor)
            {
                editor.SelectionStart = _selectionStart >= 0 ? _selectionStart : 0;
                editor.SelectionLength = 0;
            }
        }

        /// <summary>
        /// Loads one object, or none for null, into the single-row list and sets whether it can be
        /// edited. Save is enabled only when CanEdit is true, and AllowUpdate follows the same
        /// check, so a user without edit rights sees a read-only card. Overlays left by a previous
        /// object are dropped first, so its conditional changes do not carry over.
        /// </summary>
        public void Edit(T sourceObject)
        {
            _changedColumnInfos.Clear();
            bool canEdit = CanEdit;
            actionGrid.ActionPanel["ACTION_SAVE"].Enabled = CanEdit;
            Grid.DisplayLayout.Override.AllowUpdate = canEdit ? DefaultableBoolean.True : DefaultableBoolean.False;
            if (sourceObject != null)
            {
                DataSource.ReplaceWith(new List<T>() { sourceObject });
                // The autocomplete editors can be primed with cell texts only once the row exists.
                RefreshAutoCompleteEditorsLists();
            }
            else
            {
                DataSource.ReplaceWith(new List<T>());
            }
        }

        /// <summary>
        /// Applies the effective column definitions, conditional overlays included, to the grid
        /// columns whose key matches each BoundColumn exactly.
        /// </summary>
        protected virtual void ResetGridColumnInfos()
        {
            Columns.ForEach(t => Grid.UpdateEditColumn(
                Grid.DisplayLayout.Bands[0],
                Grid.DisplayLayout.Bands[0].Columns.All.Cast<UltraGridColumn>().FirstOrDefault(x => x.Key == t.BoundColumn),
                t,
                GetGridConfig()));
        }

        /// <summary>
        /// Setting Text while querying is temporarily on makes each autocomplete editor load
        /// candidates for the cell's current text; the editor's own setting is restored afterwards.
        /// This reads row 0, so a row must exist.
        /// </summary>
        private void RefreshAutoCompleteEditorsLists()
        {
            foreach (UltraGridCell x in Grid.Rows[0].Cells)
            {
                if (x.EditorComponentResolved is AutoCompleteEditor editor)
                {
                    bool setting = editor.QueryDataOnTextChange;
                    editor.QueryDataOnTextChange = true;
                    editor.Text = x.Text;
                    editor.QueryDataOnTextChange = setting;
                }
            }
        }

        /// <summary>
        /// Returns the template definition from the data source, not the conditional overlay from
        /// Columns; the result is null when no source is bound or the key is unknown.
        /// </summary>
        public GridColumnInfo? GetColumn(string boundColumn)
        {
            if (Grid.DataSource == null)
            return null;
            return DataSource.Columns.FirstOrDefault(col => col.BoundColumn == boundColumn);
        }

        /// <summary>
        /// Detaches the editor handlers while the columns still exist, then empties the list;
        /// GetObject fails until Edit loads another object.
        /// </summary>
        public void ReleaseObject()
        {
            ReleaseComboEditorEvents();
            DataSource.ReplaceWith(new List<T>());
        }

        /// <summary>
        /// Works on the object in row 0, calling Merge before SaveChanges.
        /// </summary>
        public void SaveChanges()
        {
            T currentObject = GetObject();
            currentObject.Merge();
            currentObject.SaveChanges();
        }

        #endregion

        #region Private methods

        private void ClearChanges()
        {
            var currentObject = GetObject();
            currentObject.ClearChanges();
        }

        /// <summary>
        /// Both the project license and the CanEditData permission must hold; because &amp;&amp;
        /// short-circuits, the permission helper runs only when the license is valid.
        /// </summary>
        private bool HasValidPermissions()
        {
            return WCProject.CurrentProject.IsLicenseValid &&
                   TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.HasRequiredPermissionWithNotification(TORLATIXCommon.Application.CurrentUser, PermissionType.CanEditData);
        }

        /// <summary>
        /// Attaches the grid-level handlers, which are not detached anywhere in this control;
        /// editor-level handlers are attached per column in UpdateEditColumns.
        /// </summary>
        private void AttachEventHandlers()
        {
            Grid.Resize += OnGridResize;
            Grid.ClickCell += OnClickCell;
            Grid.DoubleClickCell += OnDoubleClickCell;
            Grid.BeforeCellUpdate += OnBeforeCellUpdate;
            Grid.AfterCellUpdate += OnAfterCellUpdate;
            Grid.CellChange += OnCellChange;
            Grid.AfterCellListCloseUp += OnAfterCellListCloseUp;
            Grid.BeforeEnterEditMode += OnBeforeEnterEditModeInCell;
            Grid.CellDataError += OnCellDataError;
            Grid.KeyPress += OnKeyPress;
            Grid.KeyUp += OnKeyUp;
            Grid.GotFocus += OnGotFocus;
            Grid.AfterRowActivate += OnAfterRowActivate;
        }

        /// <summary>
        /// Column definitions are restored before the rules run, so the conditional changes are
        /// worked out again for the row that has just become active.
        /// </summary>
        private void OnAfterRowActivate(object? sender, EventArgs e)
        {
            ResetGridColumnInfos();
            ApplyConditionalActions();
        }

        /// <summary>
        /// Vetoes grid edits before they reach the object. Clearing V_INS_DateOfStart is refused,
        /// an edit of a locked to-node cell is refused, and numeric dropdown columns refuse text
        /// that does not parse as their type, while empty text is allowed.
        /// </summary>
        private void OnBeforeCellUpdate(object? sender, BeforeCellUpdateEventArgs e)
        {
            var gridColumnInfo = GetColumn(e.Cell.Column.Key);
            if( gridColumnInfo.BoundColumn == "V_INS_DateOfStart" &&  e.NewValue == null )
            {
                e.Cancel = true;
                return;
            }

            // Unlike the date case above, this does not return, so the numeric check below still
            // runs.
            if (IsLowerNodeConnected())
            {
                e.Cancel = true;
            }

            if (e.Cell == null || !IsDropDownWithNumericValues(gridColumnInfo))
                return;
            
            string cellText = e.NewValue?.ToString() ?? string.Empty;

            if (cellText == string.Empty)
                return;

            // For example, typing "abc" into an int dropdown cell cancels the update while "12"
            // passes; parsing uses the current culture.
            if (gridColumnInfo.TemplateType == typeof(int) && !int.TryParse(cellText, out _))
            {
                e.Cancel = true;
                return;
            }

            if (gridColumnInfo.TemplateType == typeof(decimal) && !decimal.TryParse(cellText, out _))
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// True for columns that have a value list and an int or decimal template type.
        /// </summary>
        private bool IsDropDownWithNumericValues(GridColumnInfo columnInfo)
        {
            return columnInfo.ValueList != null && (columnInfo.TemplateType == typeof(int) ||
                columnInfo.TemplateType == typeof(decimal));
        }

        /// <summary>
        /// Entering the grid with no active cell activates the first cell, so key presses have a
        /// target.
        /// </summary>
        private void OnGotFocus(object? sender, EventArgs e)
        {
            if (Grid.ActiveCell == null)
            {
                TryActivateFirstCell();
            }
        }

        /// <summary>
        /// Shows the row as a single card with merged labels, with no caption and no scroll bars.
        /// Adding, deleting, filtering and row selection are switched off, and editing stays on
        /// until Edit sets AllowUpdate.
        /// </summary>
        private void SetGridStyle()
        {
            UltraGridBand gridLayout = Grid.DisplayLayout.Bands[0];
            // Card view settings
            gridLayout.CardView = true;
            // With the designer width of 626, the label and the card each become 313 wide;
            // OnGridResize works both widths out again.
            gridLayout.CardSettings.LabelWidth = Grid.Width / 2;
            gridLayout.CardSettings.Width = Grid.Width / 2;
            gridLayout.CardSettings.CardScrollbars = CardScrollbars.None;
            gridLayout.CardSettings.AutoFit = true;
            gridLayout.CardSettings.ShowCaption = false;
            gridLayout.CardSettings.Style = CardStyle.MergedLabels;
            gridLayout.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
            gridLayout.Expandable = false;
            gridLayout.Override.CellAppearance.BorderColor = Color.Gray;
            gridLayout.Override.CellClickAction = CellClickAction.CellSelect;

            Grid.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.False;
            Grid.DisplayLayout.Override.ActiveCellAppearance.BackColor = Color.PaleGreen;
            Grid.DisplayLayout.Override.ActiveCellAppearance.ForeColor = Color.Black;
            Grid.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
            Grid.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            Grid.DisplayLayout.Override.AllowRowLayoutCellSizing = RowLayoutSizing.None;
            Grid.DisplayLayout.Override.AllowRowLayoutCellSpanSizing = GridBagLayoutAllowSpanSizing.None;
            Grid.DisplayLayout.Override.AllowRowLayoutColMoving = GridBagLayoutAllowMoving.AllowWithinGroup;
            Grid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.True;
            Grid.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Solid;
            Grid.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Solid;
            Grid.DisplayLayout.Appearance.BorderColor = SystemColors.InactiveCaption;
            Grid.DisplayLayout.Override.CellAppearance.BorderColor = Color.Gray;
            Grid.DisplayLayout.Override.CellAppearance.TextTrimming = TextTrimming.Word;
            Grid.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            Grid.DisplayLayout.Override.CellPadding = 0;
            Grid.DisplayLayout.Override.GroupByRowAppearance.BackColor = SystemColors.Control;
            Grid.DisplayLayout.Override.GroupByRowAppearance.BackColor2 = SystemColors.ControlDark;
            Grid.DisplayLayout.Override.GroupByRowAppearance.BackGradientAlignment = GradientAlignment.Element;
            Grid.DisplayLayout.Override.GroupByRowAppearance.BackGradientStyle = GradientStyle.Vertical;
            Grid.DisplayLayout.Override.GroupByRowAppearance.BorderColor = SystemColors.Window;
            Grid.DisplayLayout.Override.HeaderAppearance.TextHAlignAsString = "Left";
            Grid.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.Select;
            Grid.DisplayLayout.Override.HeaderStyle = HeaderStyle.WindowsVista;
            Grid.DisplayLayout.Override.ReadOnlyCellAppearance.BackColor = Color.LightGray;
            Grid.DisplayLayout.Override.ReadOnlyCellAppearance.BackColor2 = Color.LightGray;
            Grid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            Grid.DisplayLayout.Override.SelectTypeCell = SelectType.Single;
            Grid.DisplayLayout.Override.SelectTypeCol = SelectType.None;
            Grid.DisplayLayout.Override.SelectTypeRow = SelectType.None;
            Grid.DisplayLayout.Override.TemplateAddRowAppearance.BackColor = SystemColors.ControlLight;
            Grid.DisplayLayout.Scrollbars = Scrollbars.None;
            Grid.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;
            Grid.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            Grid.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
        }

        /// <summary>
        /// Creates right-aligned 24x24 Cancel and Save buttons with empty actions, which
        /// SetOnCancel and SetOnSave later replace, and also adds both to the context menu. The
        /// toolbar receives Cancel before Save, while the context menu lists Save first.
        /// </summary>
        private void InitializeCommands()
        {
            ItemOptions actionOptions = new ItemOptions
            {
                AcceptFocus = false,
                Align = Alignment.Right,
                Size = new Size(24, 24),
                Margin = new Padding(0, 0, 6, 0)
            };
            var cancelButton = ActionItem.CreateCancelItem(
                Translation.Txt(CLASS_NAME, "ContextMenuEdit_Cancel",
                    "Cancel"), () => { });
            cancelButton.Options = actionOptions;
            actionGrid.ActionPanel.Add(cancelButton, addToContextMenu: false);

            var okButton = ActionItem.CreateSaveItem(
                Translation.Txt(CLASS_NAME, "ContextMenuEdit_Save",
                    "Save"), () => { });
            okButton.Options = actionOptions;
            actionGrid.ActionPanel.Add(okButton, addToContextMenu: false);

            // add submenu to context menu
            actionGrid.ActionPanel.AddMenuItem(okButton);
            actionGrid.ActionPanel.AddMenuItem(cancelButton);
        }

        /// <summary>
        /// Opens the text editor dialog for the active cell while grid painting is suspended. Rich
        /// text is stored as the cell value together with a one-entry value list that maps it to
        /// its plain text; rich text whose plain form is empty clears the cell, and non-rich
        /// results change nothing here. The finally block resumes painting and commits the row even
        /// if the dialog throws.
        /// </summary>
        private void ShowTextEditorForCell()
        {
            Grid.BeginUpdate();
            try
            {
                using var textEditor = new TextEditorDialog($"({TORLATIXCommon.Application.Title})", Grid, true);
                textEditor.ShowDialog();
                if (textEditor.IsRtf)
                {
                    var plain = CoreLib.ToPlainText(textEditor.NewText);
                    var vl = new ValueList();
                    vl.ValueListItems.Add(textEditor.NewText, plain);
                    Grid.ActiveCell.ValueList = vl;
                    Grid.ActiveCell.Value = string.IsNullOrEmpty(plain) ? string.Empty : textEditor.NewText;
                }
            }
            finally
            {
                Grid.EndUpdate();
                Grid.PerformAction(UltraGridAction.CommitRow);
            }
        }

        /// <summary>
        /// Expands a short year. Values of 100 or more pass through unchanged; otherwise years
        /// below the current two-digit year plus 10 go into the current century and the rest into
        /// the previous one. With a current year of 2037: 45 becomes 2045, 47 becomes 1947 and 9
        /// becomes 2009.
        /// </summary>
        private static int ConvertToLongYear(int shortYear)
        {
            // Das Jahrhundert
            int currentYear = DateTime.Now.Year;
            // Holds the year within the century, for example 37 for 2037.
            int currentCentury = currentYear - ((currentYear / 100) * 100);


            if (shortYear >= 100)
                return shortYear;

            // Jahrhundert abschneiden
            currentYear = currentYear - currentCentury;

            // Wenn das Jahr kleiner ist alls das aktuelle Jahr + 10
            if (shortYear < (currentCentury + 10))
                return shortYear = shortYear + (currentYear + 0);

            // sonst so tun als wäre es im letzten Jahrhundert
            return shortYear = shortYear + ((currentYear + 0) - 100);
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Sets both label width and card width to half the grid width minus one vertical scroll
        /// bar width; a 626-pixel grid with a 17-pixel scroll bar gives 296.
        /// </summary>
        private void OnGridResize(object? sender, EventArgs e)
        {
            // update card width
            var gridLayout = Grid.DisplayLayout.Bands[0];
            gridLayout.CardSettings.LabelWidth = (Grid.Width / 2) - SystemInformation.VerticalScrollBarWidth;
            gridLayout.CardSettings.Width = (Grid.Width / 2) - SystemInformation.VerticalScrollBarWidth;
        }

        /// <summary>
        /// Turns the text left in an autocomplete cell into a referenced object id before edit mode
        /// ends. Cancel is set for forced exits, and a locked to-node cell is left as it is. The id
        /// is found in this order: the editor's selected value; then, in a project where IsStrang
        /// is set, a NODE that matches group and asset number; then TrySetOrUpdateNewReference on
        /// the edited object. The result, possibly null, is written into the cell.
        /// </summary>
        private void OnBeforeExitEditModeInEditor(object? sender, BeforeExitEditModeEventArgs e)
        {
            if (e.IsForcingExit)
            {
                e.Cancel = true;
                return;
            }

            if (IsLowerNodeConnected())
                return;

            if (Grid.ActiveCell == null || Grid.ActiveCell.Disposed)
                return;

            Guid? objectIdValue = null;

            if (Grid.ActiveCell.EditorComponentResolved is AutoCompleteEditor editor)
            {
                // If the editor's text is empty but the combo still holds typed text, that text is
                // copied back so it can be resolved.
                if (string.IsNullOrEmpty(editor.Text))
                {
                    if (!string.IsNullOrEmpty((sender as EditorWithCombo)?.CurrentEditText))
                    {
                        editor.Text = (sender as EditorWithCombo)?.CurrentEditText;
                    }
                }

                objectIdValue = (Guid?)editor.Value;

                if (!objectIdValue.HasValue && !string.IsNullOrEmpty(editor.Text))
                {
                    if (WCProject.CurrentProject.IsStrang)
                    {
                        // For example, when the user edits the asset number column, the editor
                        // text is used as the asset number and the OBJ_FromNode_REF|OBJ_Group cell
                        // supplies the group.
                        string? group = GetColumn(Grid.ActiveCell.Column.Key)?.RefDisplayPropertyName == "OBJ_Group"
                            ? editor.Text
                            : (Grid.ActiveRow.Cells.All.FirstOrDefault(x => x is UltraGridCell && (x as UltraGridCell)?.Column.Key == "OBJ_FromNode_REF|OBJ_Group") as UltraGridCell)?.Text;
                        string? assetNumber = GetColumn(Grid.ActiveCell.Column.Key)?.RefDisplayPropertyName == "OBJ_AssetNumber"
                            ? editor.Text
                            : (Grid.ActiveRow.Cells.All.FirstOrDefault(x => x is UltraGridCell && (x as UltraGridCell)?.Column.Key == "OBJ_FromNode_REF|OBJ_AssetNumber") as UltraGridCell)?.Text;

                        objectIdValue = WCProject.CurrentProject.UserDatabase.ExecuteFunc(
                            (context) =>
                            {
                                // Only nodes without a deletion mark match; with no match the id
                                // stays null, so a new reference is tried next.
                                var node = context.NODE.FirstOrDefault(
                                    n => n.OBJ_AssetNumber == assetNumber && n.OBJ_Group == group && n.OBJ_Deleted == null);
                                return node!= null ? node.OBJ_PK : null as Guid?;
                            });
                    }

                    if (!objectIdValue.HasValue)
                    {
                        GetObject().TrySetOrUpdateNewReference(GetColumn(Grid.ActiveCell.Column.Key), editor.Text, out Guid successId);
                        objectIdValue = successId;
                    }
                }
            }

            // Runs when nothing above produced an id and the combo still holds typed text, passing
            // that text to TrySetOrUpdateNewReference.
            if (!objectIdValue.HasValue && (sender is EditorWithCombo comboEditor) &&
                !string.IsNullOrEmpty(comboEditor.CurrentEditText))
            {
                GetObject().TrySetOrUpdateNewReference(GetColumn(Grid.ActiveCell.Column.Key), comboEditor.CurrentEditText, out Guid successId);
                objectIdValue = successId;
            }
            Grid.ActiveCell.Value = objectIdValue;
        }

        /// <summary>
        /// True only for a lateral section row whose active cell is the to-node key column, when
        /// the to-node has type CON and the section is connected with observations.
        /// OnBeforeCellUpdate and OnBeforeExitEditModeInEditor use it to keep that reference
        /// unchanged.
        /// </summary>
        public bool IsLowerNodeConnected()
        {
            if (GetObject() is SectionRowModel sectionRowModel && sectionRowModel.IsLateral)
            {
                if (Grid?.ActiveCell?.Column?.Key == "OBJ_ToNode_REF|OBJ_Key")
                {
                    if (sectionRowModel.ToNodeId_NODE?.OBJ_Type == "CON" && sectionRowModel.IsConnectedWithObservations()) 
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Before another row becomes active, each autocomplete editor receives that row's cell
        /// value as text, with null giving an empty string. Querying is then switched off until
        /// Editor_KeyDown switches it on again.
        /// </summary>
        private void Grid_BeforeRowActivate(object? sender, RowEventArgs e)
        {
            foreach (var x in e.Row.Cells)
            {
                if (x.EditorComponentResolved is AutoCompleteEditor editor)
                {
                    editor.Text = x.Value?.ToString() ?? "";
                    editor.QueryDataOnTextChange = false;
                }
            }
        }

        /// <summary>
        /// Sets the autocomplete dropdown to the card width before editing begins.
        /// </summary>
        private void OnBeforeEnterEditModeInCell(object? sender, CancelEventArgs e)
        {
            if (Grid.ActiveCell == null)
                return;

            if (Grid.ActiveCell.EditorComponentResolved is AutoCompleteEditor autoComplete)
            {
                autoComplete.SetWidth(Grid.DisplayLayout.Bands[0].CardSettings.Width);
            }
        }

        /// <summary>
        /// Keeps an autocomplete editor in step with the cell's selected index and text. When
        /// INS_Type changes, the job column's list is filtered by the new type and the job cell is
        /// set to that type's default job, or null if there is none.
        /// </summary>
        private void OnCellChange(object? sender, CellEventArgs e)
        {
            if (e.Cell == null)
                return;

            if (e.Cell.EditorComponentResolved is AutoCompleteEditor autoComplete)
            {
                UpdateAutoCompleteEditor(autoComplete, (e.Cell.EditorResolved as EditorWithCombo)?.SelectedIndex, e.Cell.Text);
            }

            
            if (e.Cell.Column.Key == "INS_Type")
            {
                string? insType = (string?)e.Cell.EditorResolved.Value;

                var columnInfo = GetColumn("INS_Job_FK|JOB_Key");
                if (columnInfo != null)
                {
                    if (Grid.DisplayLayout.Bands[0].Columns["INS_Job_FK|JOB_Key"].EditorComponent is AutoCompleteEditor insJobEditor)
                    {
                        insJobEditor.SetSourceUpdateHandler(columnInfo, insType);
                        var cell = GetGridCell("INS_Job_FK|JOB_Key");
                        if (cell != null)
                        {
                            cell.Value = WCProject.CurrentProject.GetDefaultJob(insType)?.JOB_PK;
                        }
                    }
                }


            }
        }

        private void OnAfterCellUpdate(object? sender, CellEventArgs e)
        {
            CheckCellAndApplyConditionalActions(e.Cell);
        }

        private void OnAfterCellListCloseUp(object? sender, CellEventArgs e)
        {
            CheckCellAndApplyConditionalActions(e.Cell);
        }

        /// <summary>
        /// Called both after a cell update and after a cell's list closes; the rules run again only
        /// when the column is a target of a rule or is read by one of its conditions.
        /// </summary>
        private void CheckCellAndApplyConditionalActions(UltraGridCell? cell)
        {
            if (cell == null)
                return;

            if (IsColumnPartOfConditionalActions(cell.Column.Key))
                ApplyConditionalActions();
        }

        /// <summary>
        /// Nothing changes when text and index already match. Otherwise the index is copied, with
        /// null becoming -1; if nothing is selected and the texts differ, the editor takes the cell
        /// text. If the editor text still differs from the cell, it is written into the cell and
        /// the caret is placed at its end. Querying ends switched off on every path.
        /// </summary>
        private void UpdateAutoCompleteEditor(AutoCompleteEditor autoComplete, int? index, string text)
        {
            if (autoComplete.Text == text && autoComplete.SelectedIndex == index)
            {
                autoComplete.QueryDataOnTextChange = false;
                return;
            }

            autoComplete.SelectedIndex = index ?? -1;
            if (autoComplete.Text != text && autoComplete.SelectedIndex == -1)
            {
                autoComplete.Text = Grid.ActiveCell.Text;
            }

            if (autoComplete.Text != Grid.ActiveCell.Text)
            {
                Grid.ActiveCell.SelText = autoComplete.Text;
                autoComplete.SelectionStart = autoComplete.Text.Length;
                autoComplete.SelectionLength = 0;
            }

            autoComplete.QueryDataOnTextChange = false;
        }

        /// <summary>
        /// A single click opens or closes the list of a dropdown-list cell or an autocomplete cell;
        /// OnDoubleClickCell toggles dropdown lists and enters edit mode for other cells.
        /// </summary>
        private void OnClickCell(object sender, ClickCellEventArgs e)
        {
            if (e.Cell.Column.Style == Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList ||
                e.Cell.EditorComponentResolved is AutoCompleteEditor)
            {
                Grid.PerformAction(UltraGridAction.ToggleDropdown);
            }
        }

        private void OnDoubleClickCell(object? sender, DoubleClickCellEventArgs e)
        {
            if (e.Cell.Column.Style == Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList)
            {
                Grid.PerformAction(UltraGridAction.ToggleDropdown);
            }
            else
            {
                Grid.PerformAction(UltraGridAction.EnterEditMode);
            }
        }

        /// <summary>
        /// Repairs dates the grid could not parse and reports other bad input. Without an active
        /// cell, the error is swallowed and edit mode ends. For date columns, date errors never
        /// reach the grid's error event, and the editor is always left.
        /// </summary>
        private void OnCellDataError(object? sender, CellDataErrorEventArgs e)
        {
            if (Grid.ActiveCell == null)
            {
                e.RaiseErrorEvent = false;
                e.StayInEditMode = false;
                return;
            }

            var col = Grid.ActiveCell.Column;
            var columnInfo = GetColumn(col.Key);

            if (col.DataType.Equals(typeof(DateTime)) || col.DataType.Equals(typeof(DateTime?)))
            {
                // Mask prompt characters '_' are removed before parsing, and years come from two-
                // or four-digit masks through ConvertToLongYear, giving 1 January of that year.
                string datePart = Grid.ActiveCell.Text.Replace("_", "");
                var year = 0;
                DateTime date = DateTime.MinValue;
                if (col.MaskInput.Contains(":") || col.MaskInput.ContainsCaseLess("time")
                    || (columnInfo.InputFormat?.Contains(":") ?? false))
                {
                    // A time value is written to the cell directly; date stays MinValue, so the
                    // year check below is skipped.
                    if (DateTime.TryParse(datePart + ":00", out var parsedTime))
                        Grid.ActiveCell.Value = parsedTime;
                }
                else if (col.MaskInput == "99" || col.MaskInput == "9999")
                {
                    // year only
                    year = ConvertToLongYear(Convert.ToInt32(datePart));
                    date = new DateTime(year, 1, 1);
                }
                else if (DateTime.TryParse(datePart, out date))
                {
                    year = date.Year;
                }

                if (date != DateTime.MinValue)
                {
                    // Years before 1753 are refused: a notice quotes the entered text and the
                    // column caption, and the cell update is cancelled.
                    if (year < 1753)
                    {
                        ProgressNotification.ProgressSimple(this, 0, Translation.Msg(CLASS_NAME, "Grid_CellDataError_Year", "The value '{0}' for '{1}' is unlogical. It can't be stored into the database and has been therefore ignored.", Grid.ActiveCell.Text.Replace("_", ""), col.Header.Caption));
                        Grid.ActiveCell.CancelUpdate();
                    }
                    else
                    {
                        Grid.ActiveCell.Value = date;
                    }
                }
                e.StayInEditMode = false;
                e.RaiseErrorEvent = false;
            }

            // Only non-date errors reach this point, because the date branch has cleared
            // StayInEditMode.
            if (e.StayInEditMode)
            {
                ProgressNotification.ProgressException(this, ExceptionHandling.CreateException("TORLATIX.ValvaRia.GridEdit", "Grid_CellDataError", -1,
                            Translation.Msg(CLASS_NAME, "Grid_CellDataError", "Error updating data. Please correct your entry.")));
                e.RaiseErrorEvent = false;

                // Range and length hints are shown only for free-entry columns without a value
                // list.
                if (col.ValueList == null)
                {
                    string min = "";
                    string max = "";
                    // Bounds are formatted to the column's precision: an int column gives "0",
                    // precision 2 gives "0.00" so a bound of 1.5 shows as 1.50, and without a
                    // precision three decimals are shown.
                    string format = "0.000";
                    if (columnInfo.TemplateType == typeof(int))
                    {
                        format = "0";
                    }
                    else if (columnInfo.Precision is not null)
                    {
                        format = columnInfo.Precision == 0 ? "0" : "0." + new string('0', (int)columnInfo.Precision!);
                    }


                    if (columnInfo.RangeFrom.HasValue)
                    {
                        min = columnInfo.RangeFrom.Value.ToString(format);
                    }
                    if (columnInfo.RangeTo.HasValue)
                    {
                        max = columnInfo.RangeTo.Value.ToString(format);
                    }
                    // Text shorter than the template minimum triggers a warning and restores the
                    // original value, and the range messages are then skipped.
                    if (col.MinLength > 0)
                    {
                        if (columnInfo.MinLength is not null && columnInfo.MinLength > 0)
                        {
                            if (Grid.ActiveCell.Text.Length < columnInfo.MinLength)
                            {
                                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "Grid_CellDataError4", "For {0} a minimum text length of {1} is required", columnInfo.Caption, col.MinLength),
                                    TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                e.RestoreOriginalValue = true;
                                return;
                            }
                        }
                    }

                    // With both bounds set the editor is left after the message; with only one
                    // bound the cell stays in edit mode.
                    if (columnInfo.RangeFrom.HasValue && columnInfo.RangeTo.HasValue)
                    {
                        VXMessageBox.Show(Translation.Msg(CLASS_NAME, "Grid_CellDataError2", "For {0} a value between {1} and {2} is allowed", columnInfo.Caption, min, max),
                            TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.StayInEditMode = false;
                    }
                    else if (columnInfo.RangeFrom.HasValue)
                    {
                        VXMessageBox.Show(Translation.Msg(CLASS_NAME, "Grid_CellDataError3", "For {0} a minimum value of {1} is allowed", columnInfo.Caption, min),
                            TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (columnInfo.RangeTo.HasValue)
                    {
                        VXMessageBox.Show(Translation.Msg(CLASS_NAME, "Grid_CellDataError3", "For {0} a maximum value of {1} is allowed", columnInfo.Caption, max),
                            TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Starts editing when a printable key is pressed on a cell that is not yet in edit mode.
        /// Text-area columns open the text dialog instead. Cells with a value list open their
        /// dropdown and other cells enter edit mode. The typed character then replaces the
        /// selection so the key that started editing is not lost; mask editors are skipped.
        /// </summary>
        private void OnKeyPress(object? sender, KeyPressEventArgs e)
        {
            // Passes the key on to this control's own KeyPress subscribers before the grid
            // handling below.
            base.OnKeyPress(e);

            var cell = Grid.ActiveCell;
            if (cell != null &&
                !char.IsControl(e.KeyChar) &&
                !cell.IsInEditMode &&
                cell.CanEnterEditMode)
            {
                if (GetColumn(cell.Column.Key).ControlType == BaseInputType.TextArea)
                {
                    ShowTextEditorForCell();
                    return;
                }

                if (cell.ValueListResolved != null ||
                    cell.ValueList != null)
                    Grid.PerformAction(UltraGridAction.ToggleDropdown);
                else
                    Grid.PerformAction(UltraGridAction.EnterEditMode);

                if (cell.EditorResolved.SupportsSelectableText && cell.EditorResolved is not EditorWithMask && cell.IsInEditMode)
                {
                    cell.EditorResolved.SelectedText = new string(e.KeyChar, 1);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Makes sure a cell is active, returning when none can be activated. Enter goes to
        /// HandleEnterClick, Tab while editing moves to the previous cell, and a Delete with no
        /// modifier on an editable cell that is not being edited clears the value to DBNull.
        /// </summary>
        private void OnKeyUp(object? sender, KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (Grid.ActiveCell == null && !TryActivateFirstCell())
                return;

            if (e.KeyCode == Keys.Return)
            {
                HandleEnterClick(e);
            }
            else if (e.KeyCode == Keys.Tab && Grid.ActiveCell!.IsInEditMode)
            {
                Grid.PerformAction(UltraGridAction.PrevCell);
            }
            else if (e.KeyCode == Keys.Delete && Grid.ActiveCell!.CanEnterEditMode && !Grid.ActiveCell.IsInEditMode && !e.Shift && !e.Alt && !e.Control)
            {
                Grid.ActiveCell.SetValue(System.DBNull.Value, true);
                if (Grid.ActiveCell.IsInEditMode)
                    Grid.PerformAction(UltraGridAction.ExitEditMode);
            }
        }

        /// <summary>
        /// Decides what Enter does on the active cell. With Shift, Alt or Control held, a text-area
        /// cell opens its dialog and nothing else happens.
        /// </summary>
        private void HandleEnterClick(KeyEventArgs e)
        {
            if (Grid.ActiveCell == null)
                return;

            var columnInfo = GetColumn(Grid.ActiveCell.Column.Key);
            if (e.Shift || e.Alt || e.Control)
            {
                if (columnInfo.ControlType == BaseInputType.TextArea)
                {
                    ShowTextEditorForCell();
                    return;
                }
            }

            // When the user setting keeps Enter from leaving a field, a cell in edit mode stays
            // where it is.
            if (Grid.ActiveCell.IsInEditMode && UISettings.Current.GeneralSettings_GridEnterDontMoveToNextField)
                return;

            // A logo-picker button cell takes the chosen file name; cancelling the picker leaves
            // the value unchanged.
            if (Grid.ActiveCell.StyleResolved == Infragistics.Win.UltraWinGrid.ColumnStyle.EditButton && columnInfo.ControlType == BaseInputType.LogoPicker)
            {
                string fileName = OpenFilePicker(columnInfo);
                if (!string.IsNullOrEmpty(fileName))
                    Grid.ActiveCell.Value = fileName;
            }

            // A cell that is being edited, or cannot be edited, moves down one cell and opens the
            // next cell if that one can be edited, using its dropdown when it has a list.
            if (Grid.ActiveCell.IsInEditMode || Grid.ActiveCell.Activation != Activation.AllowEdit || !Grid.ActiveCell.CanEnterEditMode)
            {
                Grid.PerformAction(UltraGridAction.BelowCell);
                if (Grid.ActiveCell?.Activation == Activation.AllowEdit && Grid.ActiveCell.CanEnterEditMode)
                {
                    if (Grid.ActiveCell.Column.ValueList != null || Grid.ActiveCell.EditorComponentResolved is AutoCompleteEditor)
                        Grid.PerformAction(UltraGridAction.ToggleDropdown);
                    else
                        Grid.PerformAction(UltraGridAction.EnterEditMode);
                }
            }
            else
            {
                bool result;
                if (Grid.ActiveCell.Column.ValueList != null || Grid.ActiveCell.EditorComponentResolved is AutoCompleteEditor)
                {
                    result = Grid.PerformAction(UltraGridAction.ToggleDropdown);
                }
                else
                {
                    result = Grid.PerformAction(UltraGridAction.EnterEditMode);
                    e.Handled = true;
                }

                // If the dropdown or edit mode could not be started on an idle editable cell,
                // Enter moves down instead.
                if (!result)
                    Grid.PerformAction(UltraGridAction.BelowCell);
            }

            // A text-area cell reached by Enter without modifiers also opens the text dialog.
            if (columnInfo.ControlType == BaseInputType.TextArea)
            {
                ShowTextEditorForCell();
            }
        

        }

        /// <summary>
        /// Returns only the chosen file's name without its folder, or an empty string on cancel.
        /// For the participant logo column, a file picked outside the logo folder is copied into
        /// that folder unless a file with the same name already exists there; the prefix test
        /// ignores case.
        /// </summary>
        private string OpenFilePicker(GridColumnInfo columnInfo)
        {
            string result = "";
            using var ofd = new OpenFileDialog();
            ofd.Filter = "All files (*.*)|*.*";

            ofd.InitialDirectory = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common\\Logo");
            ofd.CheckFileExists = true;
            ofd.Title = Translation.Txt(CLASS_NAME, "Grid_ClickCellButton_FilePicker", "Select a file");
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Everything after the last backslash is kept, so a path ending in
                // "\\Logos\\a.png" gives "a.png".
                result = ofd.FileName.Substring(ofd.FileName.LastIndexOf("\\") + 1);
                if (columnInfo.ValueSourceObjectType == typeof(PARTICIPANT) &&
                    columnInfo.BoundColumn.ToUpperInvariant() == "P_LOGOFILE" &&
                    !ofd.FileName.ToUpperInvariant().StartsWith(ofd.InitialDirectory.ToUpperInvariant()) &&
                    !File.Exists(Path.Combine(ofd.InitialDirectory, result))
                    )
                {
                    File.Copy(ofd.FileName, Path.Combine(ofd.InitialDirectory, result));
                }
            }
            return result;
        }

        /// <summary>
        /// Makes row 0 active if no row is active, then moves to the first cell. Returns whether a
        /// cell became active, which is false for an empty grid.
        /// </summary>
        private bool TryActivateFirstCell()
        {
            if (Grid.ActiveRow == null && Grid.Rows.Count > 0)
            {
                Grid.ActiveRow = Grid.Rows[0];
            }
            Grid.PerformAction(UltraGridAction.FirstCellInGrid);
            return Grid.ActiveCell != null;
        }

        /// <summary>
        /// Adds a Show hidden fields menu item only for users allowed to open the template editor,
        /// and only when at least one column counts as hidden. The dialog lists those columns for
        /// the given view; if it reports updates, the user is told to reopen the project.
        /// </summary>
        internal void PrepareHiddenFieldsButton(Guid viewId)
        {           
            if (TORLATIXCommon.Application.CurrentUser.HasRequiredPermission(PermissionType.CanOpenTemplateEditor) &&
                Columns.Any(IsHiddenColumn))
            {
                string label = Translation.Txt(CLASS_NAME, "ShowHiddenFields", "Show hidden fields");
                var showHidden = new ActionItem("SHOW_HIDDEN", label, true, true, null, () =>
                {
                    using (var showHiddenForm = new HiddenColumnsForm(Columns.Where(IsHiddenColumn).Select(x => new HiddenColumnRowModel(x)).ToList() , viewId))
                    {
                        showHiddenForm.ShowDialog();
                        if (showHiddenForm.UpdatedCount > 0)
                        {
                            VXMessageBox.Show(Translation.Msg(CLASS_NAME, "ReopenToApplyChangesMessage", "To see applied changes, you must reopen project."), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                });

                ActionPanel.AddMenuItem(showHidden);
            }
        }

        /// <summary>
        /// A column counts as hidden only when it is top-level (GroupLevel null or 0), not visible,
        /// and marked Modified. An invisible column with GroupLevel 1, or with Modified false, is
        /// not listed.
        /// </summary>
        private bool IsHiddenColumn(GridColumnInfo columnInfo)
        {
            bool result = false;
            if (columnInfo.GroupLevel == null || columnInfo.GroupLevel == 0)
            {
                result = !columnInfo.Visible;
            }
            if (!columnInfo.Modified)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Returns the active row, else the first row, else null for an empty grid.
        /// </summary>
        private UltraGridRow GetCurrentGridRow()
        {
            var row = Grid.ActiveRow;
            if (row == null)
            {
                if (Grid.Rows.Count == 0)
                    return null;

                row = Grid.Rows[0];
            }

            return row;
        }

        /// <summary>
        /// Finds a cell in the current row by exact key, ignoring case, and then by key suffix. A
        /// property name such as OBJ_Key therefore also matches a composite key like
        /// OBJ_ToNode_REF|OBJ_Key, and the first suffix match wins when several columns share the
        /// ending.
        /// </summary>
        protected UltraGridCell GetGridCell(string columnKey)
        {
            var row = GetCurrentGridRow();
            if (row == null)
                return null;

            var cell = row.Cells.All.Cast<UltraGridCell>().FirstOrDefault(t => t.Column.Key.EqualsCaseLess(columnKey));
            if (cell == null)
            {
                cell = row.Cells.All.Cast<UltraGridCell>().FirstOrDefault(t => t.Column.Key.EndsWith(columnKey, StringComparison.OrdinalIgnoreCase));
            }
            return cell;
        }

        /// <summary>
        /// The first call stores the view's rules and later calls append to them, so rules from
        /// several views are evaluated together and duplicates are kept.
        /// </summary>
        public void SetOrAddConditionalActions(TemplateView view)
        {
            List<KeyValuePair<TemplateBoundProperty, List<TemplateColumnAction>>> newCollection = GetConditionalActions(view);
            if (_conditionalActionCollection == null)
            {
                _conditionalActionCollection = newCollection;
            }
            else
            {
                _conditionalActionCollection.AddRange(newCollection);
            }
        }

        /// <summary>
        /// Pairs each template column's bound property with its action list, keeping only columns
        /// that have at least one action; a null view or a null column list gives null.
        /// </summary>
        private List<KeyValuePair<TemplateBoundProperty, List<TemplateColumnAction>>> GetConditionalActions(TemplateView view)
        {
            if (view == null)
                return null;

            var columns = view.Columns;

            if (columns == null)
                return null;

            return columns.Select(t => new KeyValuePair<TemplateBoundProperty, List<TemplateColumnAction>>(
            t.BoundProperty,
            t.ColumnActions.Actions)).Where(t => t.Value.Count > 0).ToList();
        }

        /// <summary>
        /// True when the column is a rule target or is read by any rule condition; names are
        /// compared without regard to case.
        /// </summary>
        private bool IsColumnPartOfConditionalActions(string column)
        {
            if (_conditionalActionCollection == null)
                return false;

            return _conditionalActionCollection.Any(t => t.Key.PropertyName.EqualsCaseLess(column)) ||
                _conditionalActionCollection.Any(t =>
                t.Value.Any(x => x.Conditions.Any(y => y.BoundProperty.PropertyName.EqualsCaseLess(column))));
        }

        /// <summary>
        /// Runs every rule whose conditions hold for the current row. ApplyConditionalAction
        /// returns false when the target has no cell in this grid; a single such result keeps
        /// containsOnlyLocalProperties false for the rest of the pass, and the host is then asked
        /// once to apply the rules externally.
        /// </summary>
        public void ApplyConditionalActions()
        {
            if (_conditionalActionCollection == null || GetCurrentGridRow() == null)
                return;

            bool containsOnlyLocalProperties = true;
            foreach (var boundProperty in _conditionalActionCollection)
            {
                foreach (var columnAction in boundProperty.Value)
                {
                    if (AreConditionsFulfilled(columnAction))
                    {
                        containsOnlyLocalProperties &= ApplyConditionalAction(boundProperty.Key, columnAction.Actions);
                    }
                }
            }

            if (!containsOnlyLocalProperties)
                RequestExternalConditionalActionApply?.Invoke();
        }

        /// <summary>
        /// Every condition must hold, and the first one that fails ends the check with false. A
        /// value is read from the grid or the data object first, then through the external handler.
        /// </summary>
        private bool AreConditionsFulfilled(TemplateColumnAction columnAction)
        {
            foreach (var condition in columnAction.Conditions)
            {
                // A Contains test against the text NULL is rewritten to Equal on the condition
                // object itself, so the change persists for every later evaluation.
                if (condition.Compare.Type == ConditionCompareType.Contains)
                {
                    if (condition.Compare.Value?.ToUpper().Trim() == "NULL")
                    {
                        condition.Compare.Type = ConditionCompareType.Equal;
                    }
                }
                if (!TryGetValue(condition.BoundProperty.ObjectName, condition.BoundProperty.PropertyName, out var value) &&
                    !TryGetExternalDataObjectValue(condition.BoundProperty.ObjectName, condition.BoundProperty.PropertyName, out value))
                {
                    _logger.Error($"Edit template for \"{GetObject()?.DataObject?.GetType().Name}\" has a condition specified, trying to test the value of {condition.BoundProperty.ObjectName}.{condition.BoundProperty.PropertyName}, but that value can't be found");
                    // A condition whose value cannot be found in the grid, the data object or
                    // through the external handler counts as fulfilled; only an error is logged
                    // and the remaining conditions are still checked.
                    continue;
                }

                if (!condition.IsFulfilled(value))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Prefers the cell value in the current row; without a matching cell it reads a property
        /// of the edited data object by name, ignoring case, and it fails when neither exists. A
        /// value that is found may still be null.
        /// </summary>
        internal bool TryGetValue(string boundObjectName, string boundPropertyName, out object value)
        {
            value = null;
            UltraGridCell gridCell = GetGridCell(boundPropertyName);
            if (gridCell != null)
            {
                value = gridCell.Value;
            }
            else
            {
                var @object = GetObject().DataObject;
                if (@object != null && @object.GetType().GetProperties().Any(t => t.Name.EqualsCaseLess(boundPropertyName)))
                {
                    value = @object.GetValueFromObject(boundPropertyName);
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// With no subscriber the value is null and false is returned; otherwise the handler's ref
        /// flag decides the result.
        /// </summary>
        internal virtual bool TryGetExternalDataObjectValue(string boundObjectName, string boundPropertyName, out object? value)
        {
            var success = false;
            value = RequestExternalDataObjectValue?.Invoke(this, boundObjectName, boundPropertyName, ref success);
            return success;
        }

        /// <summary>
        /// Builds a column overlay from a copy of the target cell's definition and applies each
        /// action's specified settings in order, so later actions win. It records the overlay in
        /// _changedColumnInfos in place of any earlier one and applies it to the grid. Reset and
        /// value actions change the cell value directly.
        /// </summary>
        private bool ApplyConditionalAction(TemplateBoundProperty boundProperty, List<TemplateConditionAction> actions)
        {
            var gridCell = GetGridCell(boundProperty.PropertyName);
            if (gridCell == null)
                return false;

            // Cloning leaves the data source's definition untouched, and starting from GetColumn
            // means the overlay is built from the template, not from an earlier overlay for this
            // column.
            var columnInfo = (GetColumn(gridCell.Column.Key).Clone() as GridColumnInfo)!;
            columnInfo.Ordinal = -1;
            Grid.UpdateEditColumn(gridCell.Band, gridCell.Column, columnInfo,
                GetGridConfig());

            foreach (var action in actions)
            {
                if (action.IsMandatorySpecified)
                    columnInfo.Mandatory = action.Mandatory;

                if (action.IsReadOnlySpecified)
                    columnInfo.ReadOnly = action.ReadOnly;

                if (action.IsVisibleSpecified)
                    columnInfo.Visible = action.Visible;

                if (action.IsCaptionSpecified)
                    columnInfo.Caption = action.Caption;

                if (action.IsColorExpressionSpecified)
                {
                    var color = action.GetColorFromExpression();
                    if (color != null)
                        columnInfo.BackColor = color.Value;
                }

                if (action.IsResetValueSpecified && action.ResetValue && gridCell.Value != null)
                {
                    gridCell.SetValue(null, true);
                }

                if (action.IsValueSetSpecified)
                {
                    // The comparison ignores case, so a ValueSet of "Yes" does not overwrite a
                    // cell that already holds "yes"; a null cell value always differs.
                    if (gridCell.Value?.ToString().ToLower() != action.ValueSet.ToLower())
                    {
                        gridCell.SetValue(action.ValueSet, true);
                    }
                }
            }

            _changedColumnInfos.RemoveAll(t => t.BoundColumn == columnInfo.BoundColumn);
            _changedColumnInfos.Add(columnInfo);
            Grid.UpdateEditColumn(gridCell.Band, gridCell.Column, columnInfo,
                GetGridConfig());

            // When the cell's own Activation differs from the resolved one it is set to the
            // resolved value, and the cell is then repainted.
            if (gridCell.Activation != gridCell.ActivationResolved)
            {
                gridCell.Activation = gridCell.ActivationResolved;
            }
            gridCell.Refresh();
            return true;
        }

        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer's components container when disposing, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated")]
        private IContainer? components = null;
        /// <summary>
        /// The grid and action panel that host the card; every access to Grid and ActionPanel goes
        /// through this field.
        /// </summary>
        private ActionGrid actionGrid;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.actionGrid = new TORLATIX.Core.UI.ActionGrid();
            this.SuspendLayout();
            // 
            // actionGrid
            // 
            this.actionGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actionGrid.Location = new System.Drawing.Point(0, 0);
            this.actionGrid.Name = "actionGrid";
            this.actionGrid.Size = new System.Drawing.Size(626, 366);
            this.actionGrid.TabIndex = 0;
            // 
            // ObjectEditControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.actionGrid);
            this.Name = "ObjectEditControl";
            this.Size = new System.Drawing.Size(626, 366);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
