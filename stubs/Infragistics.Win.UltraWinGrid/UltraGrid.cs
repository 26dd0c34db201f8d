// Stand-in for Infragistics.Win.UltraWinGrid.UltraGrid (not served by any registry): the grid
// control, shown with a WinForms DataGridView in virtual mode over the rows of UltraGridBase.
// Header clicks sort, cells of editable columns take edits, clicks select and activate rows; a
// group-by row is drawn across the row with its value and count, and a click on it shows or hides its rows.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGrid : UltraGridBase
    {
        private readonly DataGridView _view;
        private List<UltraGridRow> _shown = new List<UltraGridRow>();
        private List<UltraGridColumn> _shownColumns = new List<UltraGridColumn>();
        private bool _syncing;

        public UltraGrid()
        {
            _view = new DataGridView
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                AutoGenerateColumns = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                BackgroundColor = SystemColors.Window,
                ShowCellToolTips = true,
            };
            _view.CellValueNeeded += OnCellValueNeeded;
            _view.CellValuePushed += OnCellValuePushed;
            _view.CellFormatting += OnCellFormatting;
            _view.ColumnHeaderMouseClick += (s, e) => UserSort(ColumnAt(e.ColumnIndex), (ModifierKeys & Keys.Control) != 0);
            _view.CellClick += OnViewCellClick;
            _view.CellDoubleClick += (s, e) => { var c = CellAt(e.RowIndex, e.ColumnIndex); if (c != null) OnDoubleClickCell(c); };
            _view.CellContentClick += (s, e) => { var c = CellAt(e.RowIndex, e.ColumnIndex); if (c != null && _view.Columns[e.ColumnIndex] is DataGridViewButtonColumn) OnClickCellButton(c); };
            _view.CurrentCellChanged += OnViewCurrentCellChanged;
            _view.SelectionChanged += OnViewSelectionChanged;
            _view.CellToolTipTextNeeded += OnCellToolTipTextNeeded;
            _view.RowPostPaint += OnRowPostPaint;
            _view.DataError += (s, e) => e.ThrowException = false;
            _view.CellBeginEdit += (s, e) => e.Cancel = CellAt(e.RowIndex, e.ColumnIndex)?.ActivationResolved > Activation.AllowEdit || !OnBeforeEnterEditMode();
            _view.CellValidating += OnViewCellValidating;
            _view.EditingControlShowing += (s, e) =>
            {
                var edited = _view.CurrentCell == null ? null : CellAt(_view.CurrentCell.RowIndex, _view.CurrentCell.ColumnIndex);
                if (edited != null) (_editingEditor = edited.Column.Editor).EditingControl = e.Control;
                HookCellList(e.Control);
            };
            _view.CellEndEdit += (s, e) =>
            {
                if (_editingEditor != null) _editingEditor.EditingControl = null;
                _editingEditor = null;
                OnAfterExitEditMode();
            };
            _view.CurrentCellDirtyStateChanged += (s, e) => { if (_view.IsCurrentCellDirty && _view.CurrentCell is DataGridViewCheckBoxCell) _view.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            _view.KeyDown += (s, e) => OnKeyDown(e);
            _view.KeyUp += (s, e) => OnKeyUp(e);
            _view.KeyPress += (s, e) => OnKeyPress(e);
            _view.MouseDown += (s, e) => OnMouseDown(e);
            _view.MouseUp += (s, e) => OnMouseUp(e);
            _view.MouseMove += (s, e) => OnMouseMove(e);
            _view.MouseClick += (s, e) => { OnClick(e); OnMouseClick(e); };
            _view.MouseDoubleClick += (s, e) => { OnDoubleClick(e); OnMouseDoubleClick(e); };
            _view.Enter += (s, e) => OnEnter(e);
            _view.Leave += (s, e) => OnLeave(e);
            Controls.Add(_view);
            _footer = new Label { Dock = DockStyle.Bottom, Visible = false, TextAlign = ContentAlignment.MiddleRight };
            Controls.Add(_footer);
            _groupByBox = new Label { Dock = DockStyle.Top, Visible = false, Height = 24, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ControlDark, ForeColor = SystemColors.ControlLightLight };
            Controls.Add(_groupByBox);
        }

        private readonly Label _footer;
        private readonly Label _groupByBox;
        private EmbeddableEditorBase _editingEditor;

        public override bool IsInEditMode => _view.IsCurrentCellInEditMode;

        public override void UpdateData()
        {
            if (!CommitEntry() && _view.IsCurrentCellInEditMode) _view.EndEdit();
        }

        public override ContextMenuStrip ContextMenuStrip
        {
            get => base.ContextMenuStrip;
            set { base.ContextMenuStrip = value; _view.ContextMenuStrip = value; }
        }

        private UltraGridColumn ColumnAt(int index) => index >= 0 && index < _shownColumns.Count ? _shownColumns[index] : null;

        private UltraGridCell CellAt(int row, int col) =>
            row >= 0 && row < _shown.Count && col >= 0 && col < _shownColumns.Count && !_shown[row].IsGroupByRow ? _shown[row].Cells[_shownColumns[col]] : null;

        /// <summary>The grid cell shown at a point of the control, or null.</summary>
        public UltraGridCell CellFromPoint(Point clientPoint)
        {
            var hit = _view.HitTest(clientPoint.X, clientPoint.Y);
            return CellAt(hit.RowIndex, hit.ColumnIndex);
        }

        public UltraGridRow RowFromPoint(Point clientPoint)
        {
            var hit = _view.HitTest(clientPoint.X, clientPoint.Y);
            return hit.RowIndex >= 0 && hit.RowIndex < _shown.Count ? _shown[hit.RowIndex] : null;
        }

        internal protected override void OnColumnsChanged()
        {
            _columnsDirty = true;
            RefreshView();
        }
        private bool _columnsDirty = true;

        public override void RefreshView()
        {
            if (IsUpdating || _view == null) return;
            _syncing = true;
            try
            {
                // Columns, row selectors, selection type and summaries are all taken from the
                // first band only. UltraWinGrid gives each band of a hierarchy its own headers,
                // columns and settings.
                var band = DisplayLayout.Bands[0];
                if (_columnsDirty) BuildColumns(band);
                else
                    for (int i = 0; i < _shownColumns.Count; i++)
                        _view.Columns[i].HeaderCell.SortGlyphDirection = Glyph(_shownColumns[i].SortIndicator);

                _view.ColumnHeadersVisible = band.ColHeadersVisible;
                // Row selectors show only when the setting resolves to True, so a setting left at
                // Default hides them. UltraWinGrid shows row selectors by default.
                var rowSelectors = band.Resolve(o => o.RowSelectors, DefaultableBoolean.Default) == DefaultableBoolean.True;
                _view.RowHeadersVisible = rowSelectors;
                var selectorWidth = band.Resolve(o => o.RowSelectorWidth, 0);
                if (rowSelectors && selectorWidth > 3) _view.RowHeadersWidth = selectorWidth;
                var type = band.Resolve(o => o.SelectTypeRow, SelectType.Default);
                // A row select type left at Default gives single selection in this stub.
                // UltraWinGrid resolves Default to Extended, which lets the user select several
                // rows.
                _view.MultiSelect = type == SelectType.Extended || type == SelectType.ExtendedAutoDrag;
                _view.BackgroundColor = DisplayLayout.Appearance.BackColor.IsEmpty ? SystemColors.Window : DisplayLayout.Appearance.BackColor;
                if (DisplayLayout.Appearance.HasFontData) _view.Font = DisplayLayout.Appearance.GetFont(Font);

                _shown = new List<UltraGridRow>();
                Display(Rows.Top, _shown);
                _groupByBox.Visible = DisplayLayout.ViewStyleBand == ViewStyleBand.OutlookGroupBy && !DisplayLayout.GroupByBox.Hidden;
                var grouped = band.SortedColumns.GroupByColumns;
                _groupByBox.Text = grouped.Count > 0 ? string.Join("  >  ", grouped.Select(c => c.Header.Caption)) : DisplayLayout.GroupByBox.Prompt;
                if (_view.RowCount != _shown.Count)
                {
                    // (Mono's view moves its current cell off a removed row and scrolls to it, which fails in a view too
                    // low to show a whole row: the current cell goes first; ShowActiveCore sets it again)
                    _view.CurrentCell = null;
                    _view.RowCount = 0;
                    _view.RowCount = _shown.Count;
                }
                ShowSelectionCore();
                ShowActiveCore();
                ShowSummaries(band);
                _view.Invalidate();
            }
            finally { _syncing = false; }
        }

        /// <summary>The rows shown: the visible data rows; grouped, each group-by row with a visible row under it and the rows of the expanded ones.</summary>
        private static void Display(IEnumerable<UltraGridRow> rows, List<UltraGridRow> shown)
        {
            foreach (var row in rows)
            {
                if (row is UltraGridGroupByRow group)
                {
                    if (group.Rows.List.All(r => r.HiddenResolved)) continue;
                    shown.Add(group);
                    if (group.Expanded) Display(group.Rows.Top, shown);
                }
                else if (!row.HiddenResolved) shown.Add(row);
            }
        }

        private void BuildColumns(UltraGridBand band)
        {
            _columnsDirty = false;
            _view.RowCount = 0;
            _view.Columns.Clear();
            _shownColumns = band.VisibleColumns();
            foreach (var col in _shownColumns)
            {
                DataGridViewColumn vc;
                if (col.DataType == typeof(bool) || col.DataType == typeof(bool?) || col.Style == ColumnStyle.CheckBox)
                    vc = new DataGridViewCheckBoxColumn();
                else if (typeof(Image).IsAssignableFrom(col.DataType) || col.Style == ColumnStyle.Image)
                    vc = new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom, DefaultCellStyle = { NullValue = null } };
                else if (col.Style == ColumnStyle.Button)
                    vc = new DataGridViewButtonColumn();
                else
                    vc = new DataGridViewTextBoxColumn { CellTemplate = new EmbeddableTextBoxCell() };
                vc.Name = col.Key;
                vc.HeaderText = col.Header.Caption;
                vc.ToolTipText = col.Header.ToolTipText ?? string.Empty;
                vc.Width = Math.Max(col.Width, 5);
                vc.SortMode = DataGridViewColumnSortMode.Programmatic;
                vc.HeaderCell.SortGlyphDirection = Glyph(col.SortIndicator);
                vc.ReadOnly = !IsUserEditable(col);
                vc.Tag = col;
                if (!col.Header.Appearance.BackColor.IsEmpty)
                {
                    _view.EnableHeadersVisualStyles = false;
                    vc.HeaderCell.Style.BackColor = col.Header.Appearance.BackColor;
                }
                vc.HeaderCell.Style.Alignment = Align(col.Header.Appearance.TextHAlign);
                vc.DefaultCellStyle.Alignment = Align(col.CellAppearance.TextHAlign);
                _view.Columns.Add(vc);
            }
            // Only ResizeAllColumns is honoured, by filling the view's width; any other style
            // leaves column widths as set. UltraWinGrid's ExtendLastColumn widens the last column
            // to fill the grid, which has no effect here.
            _view.AutoSizeColumnsMode = DisplayLayout.AutoFitStyle == AutoFitStyle.ResizeAllColumns
                ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
        }

        /// <summary>A cell may be typed into when the column allows edits and a click does not only select the row.</summary>
        private bool IsUserEditable(UltraGridColumn col)
        {
            if (!col.IsEditable) return false;
            var click = col.CellClickAction != CellClickAction.Default ? col.CellClickAction
                : col.Band.Resolve(o => o.CellClickAction, CellClickAction.Default);
            return click != CellClickAction.RowSelect && click != CellClickAction.CellSelect && click != CellClickAction.ActivateOnly;
        }

        private static DataGridViewContentAlignment Align(HAlign align) =>
            align == HAlign.Center ? DataGridViewContentAlignment.MiddleCenter
            : align == HAlign.Right ? DataGridViewContentAlignment.MiddleRight
            : align == HAlign.Left ? DataGridViewContentAlignment.MiddleLeft : DataGridViewContentAlignment.NotSet;

        private static SortOrder Glyph(SortIndicator indicator) =>
            indicator == SortIndicator.Ascending ? SortOrder.Ascending : indicator == SortIndicator.Descending ? SortOrder.Descending : SortOrder.None;

        private void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            var cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell == null) return;
            var vc = _view.Columns[e.ColumnIndex];
            var value = cell.Value;
            if (vc is DataGridViewCheckBoxColumn)
                e.Value = value is bool b && b;
            else if (vc is DataGridViewImageColumn)
                e.Value = value as Image ?? (cell.Column.ValueList is ValueList vl ? vl.FindByDataValue(value)?.Appearance.Image as Image : null)
                    ?? cell.Appearance.Image as Image;
            else
                e.Value = cell.Text;
        }

        private void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            var cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell != null && TryConvert(cell, e.Value, out var value)) SetCellValue(cell, value);
        }

        /// <summary>The value an entry stands for in the cell's column: the data value of a value list's text, else the entry converted to the column's type.</summary>
        private static bool TryConvert(UltraGridCell cell, object entry, out object value)
        {
            value = entry;
            if (cell.Column.ValueList is ValueList list && entry is string text)
            {
                var item = list.FindByDisplayText(text);
                if (item != null) value = item.DataValue;
            }
            try { value = UltraGridCell.ConvertTo(value, cell.Column.DataType); return true; }
            catch (Exception) { return false; }
        }

        /// <summary>Before an edited cell takes its text: BeforeExitEditMode, then CellDataError for text the column cannot take.</summary>
        private void OnViewCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var cell = _view.IsCurrentCellInEditMode ? CellAt(e.RowIndex, e.ColumnIndex) : null;
            if (cell == null || !(e.FormattedValue is string text)) return;
            cell.EditText = text;
            try
            {
                if (!OnBeforeExitEditMode(cell, false)) { e.Cancel = true; return; }
                if (TryConvert(cell, text, out _)) return;
                var args = OnCellDataError(false);
                if (args.StayInEditMode) e.Cancel = true;
                else if (args.RestoreOriginalValue) _view.CancelEdit();
            }
            finally { cell.EditText = null; }
        }

        /// <summary>Shows the band's summaries in the footer line under the rows.</summary>
        private void ShowSummaries(UltraGridBand band)
        {
            var summaries = band.Summaries.Where(s => s.SummaryDisplayArea != SummaryDisplayAreas.None).ToList();
            _footer.Visible = summaries.Count > 0;
            if (summaries.Count == 0) return;
            // All summaries share one right-aligned footer line under the whole view, joined by
            // spaces. Only the first summary's appearance is used, and positions, position columns
            // and display-area flags other than None are ignored. UltraWinGrid places each summary
            // under its position column in the footer of its own rows.
            _footer.Text = string.Join("    ", summaries.Select(s => s.SummaryText));
            var back = DisplayLayout.Override.SummaryFooterAppearance.BackColor;
            _footer.BackColor = back.IsEmpty ? SystemColors.Control : back;
            var appearance = summaries[0].Appearance;
            if (!appearance.ForeColor.IsEmpty) _footer.ForeColor = appearance.ForeColor;
            if (appearance.HasFontData) _footer.Font = appearance.GetFont(Font);
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell == null) return;
            var o = DisplayLayout.Override;
            foreach (var a in new AppearanceBase[] { o.CellAppearance, o.RowAppearance, cell.Column.CellAppearance, cell.Row.Appearance, cell.Row.CellAppearance, cell.Appearance })
            {
                if (!a.BackColor.IsEmpty) e.CellStyle.BackColor = a.BackColor;
                if (!a.ForeColor.IsEmpty) e.CellStyle.ForeColor = a.ForeColor;
                if (a.HasFontData) e.CellStyle.Font = a.GetFont(e.CellStyle.Font ?? Font);
            }
            var selected = DisplayLayout.Bands[0].Override.SelectedRowAppearance;
            if (!selected.BackColor.IsEmpty) e.CellStyle.SelectionBackColor = selected.BackColor;
            if (!selected.ForeColor.IsEmpty) e.CellStyle.SelectionForeColor = selected.ForeColor;
            if (!cell.SelectedAppearance.BackColor.IsEmpty) e.CellStyle.SelectionBackColor = cell.SelectedAppearance.BackColor;
            if (!cell.SelectedAppearance.ForeColor.IsEmpty) e.CellStyle.SelectionForeColor = cell.SelectedAppearance.ForeColor;
        }

        private void OnCellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            var cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell?.ToolTipText != null) e.ToolTipText = cell.ToolTipText;
        }

        private void OnRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (e.RowIndex < _shown.Count && _shown[e.RowIndex] is UltraGridGroupByRow group)
            {
                // a group-by row: across the row, its expansion sign, then its value and count, indented by its level
                int level = 0;
                for (var parent = group.ParentRow; parent != null; parent = parent.ParentRow) level++;
                var back = DisplayLayout.Override.GroupByRowAppearance.BackColor;
                using (var brush = new SolidBrush(back.IsEmpty ? SystemColors.Control : back))
                    e.Graphics.FillRectangle(brush, e.RowBounds);
                var area = new Rectangle(e.RowBounds.Left + 4 + level * 16, e.RowBounds.Top, e.RowBounds.Width, e.RowBounds.Height);
                using (var bold = new Font(_view.Font, FontStyle.Bold))
                    TextRenderer.DrawText(e.Graphics, (group.Expanded ? "[-] " : "[+] ") + group.Description, bold, area,
                        SystemColors.ControlText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                return;
            }
            if (!_view.RowHeadersVisible || DisplayLayout.Override.RowSelectorNumberStyle == RowSelectorNumberStyle.None) return;
            var row = e.RowIndex < _shown.Count ? _shown[e.RowIndex] : null;
            if (row == null) return;
            int number = DisplayLayout.Override.RowSelectorNumberStyle == RowSelectorNumberStyle.ListIndex ? row.ListIndex + 1 : e.RowIndex + 1;
            var bounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, _view.RowHeadersWidth - 4, e.RowBounds.Height);
            var text = new TextUIElement(_view, number.ToString());
            if (CreationFilter != null)
            {
                // The row selector is handed to the creation filter, which may rewrite its number.
                var selector = new RowSelectorUIElement(_view, row);
                if (!CreationFilter.BeforeCreateChildElements(selector)) selector.AddChild(text);
                CreationFilter.AfterCreateChildElements(selector);
            }
            TextRenderer.DrawText(e.Graphics, text.Text, _view.Font, bounds, SystemColors.ControlText,
                TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        private void OnViewCellClick(object sender, DataGridViewCellEventArgs e)
        {
            // a click on a group-by row shows or hides its rows
            if (e.RowIndex >= 0 && e.RowIndex < _shown.Count && _shown[e.RowIndex] is UltraGridGroupByRow group)
            {
                group.Expanded = !group.Expanded;
                return;
            }
            var cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell == null) return;
            // A click on the cell the view already had current raises no CurrentCellChanged, so
            // the clicked cell and the view's selection are taken over here as well.
            ActiveCell = cell;
            OnViewSelectionChanged(sender, e);
            OnClickCell(cell);
        }

        private void OnViewCurrentCellChanged(object sender, EventArgs e)
        {
            if (_syncing) return;
            var current = _view.CurrentCell;
            var cell = current == null ? null : CellAt(current.RowIndex, current.ColumnIndex);
            if (cell != null) ActiveCell = cell;
        }

        private void OnViewSelectionChanged(object sender, EventArgs e)
        {
            // (Mono's view clears its selection as it is disposed with the grid: no change of the user's)
            if (_syncing || Disposing) return;
            SelectionFromView(_view.SelectedRows.Cast<DataGridViewRow>().Where(r => r.Index < _shown.Count)
                .OrderBy(r => r.Index).Select(r => _shown[r.Index]));
        }

        /// <summary>
        /// The view's selection, which Mono's view clears as it binds again when the grid moves to another parent, is not
        /// the user's: the grid keeps its selection and shows it again.
        /// </summary>
        protected override void OnBindingContextChanged(EventArgs e)
        {
            bool was = _syncing;
            _syncing = true;
            try { base.OnBindingContextChanged(e); }
            finally { _syncing = was; }
            ShowSelection();
        }

        protected override void ShowSelection()
        {
            bool was = _syncing;
            _syncing = true;
            try { ShowSelectionCore(); }
            finally { _syncing = was; }
        }

        private void ShowSelectionCore()
        {
            var selected = new HashSet<UltraGridRow>(Selected.Rows);
            for (int i = 0; i < _shown.Count && i < _view.RowCount; i++)
            {
                bool want = selected.Contains(_shown[i]);
                if (_view.Rows[i].Selected != want) _view.Rows[i].Selected = want;
            }
        }

        protected override void ShowActive()
        {
            bool was = _syncing;
            _syncing = true;
            try { ShowActiveCore(); }
            finally { _syncing = was; }
        }

        private void ShowActiveCore()
        {
            var row = ActiveRow;
            int index = row == null ? -1 : _shown.IndexOf(row);
            if (index < 0 || _view.ColumnCount == 0) return;
            int col = ActiveCell != null ? Math.Max(0, _shownColumns.IndexOf(ActiveCell.Column)) : (_view.CurrentCell?.ColumnIndex ?? 0);
            if (_view.CurrentCell == null || _view.CurrentCell.RowIndex != index)
            {
                try
                {
                    _view.CurrentCell = _view.Rows[index].Cells[Math.Min(col, _view.ColumnCount - 1)];
                    ShowSelectionCore();
                }
                catch (InvalidOperationException) { }
                // Mono's view moves from its old current cell, whose row may be gone from a list that changed a moment ago
                catch (ArgumentOutOfRangeException) { }
            }
        }

        protected override bool BeginEditActiveCell()
        {
            if (ActiveCell == null) return false;
            int row = _shown.IndexOf(ActiveCell.Row), col = _shownColumns.IndexOf(ActiveCell.Column);
            if (row < 0 || col < 0) return false;
            _view.CurrentCell = _view.Rows[row].Cells[col];
            return _view.BeginEdit(true);
        }

        protected override object ContextAt(Point point, Type type)
        {
            var cell = CellFromPoint(point);
            if (type == typeof(UltraGridCell)) return cell;
            if (type == typeof(UltraGridRow)) return cell?.Row ?? RowFromPoint(point);
            if (type == typeof(UltraGridColumn)) return cell?.Column;
            if (type == typeof(System.Windows.Forms.AccessibleObject)) return cell?.AccessibilityObject;
            return null;
        }

        internal override void ScrollRows(RowScrollAction action)
        {
            if (_view.RowCount == 0) return;
            int first = Math.Max(0, _view.FirstDisplayedScrollingRowIndex), shown = Math.Max(1, _view.DisplayedRowCount(false));
            int target =
                action == RowScrollAction.LineUp ? first - 1
                : action == RowScrollAction.LineDown ? first + 1
                : action == RowScrollAction.PageUp ? first - shown
                : action == RowScrollAction.PageDown || action == RowScrollAction.LastVisibleRow ? first + shown
                : action == RowScrollAction.Top || action == RowScrollAction.ScrollToBeginning ? 0
                : _view.RowCount - 1;
            _view.FirstDisplayedScrollingRowIndex = Math.Max(0, Math.Min(target, _view.RowCount - 1));
        }

        internal override void ScrollRowIntoView(UltraGridRow row)
        {
            int index = _shown.IndexOf(row);
            if (index >= 0 && index < _view.RowCount) _view.FirstDisplayedScrollingRowIndex = index;
        }
    }
}
