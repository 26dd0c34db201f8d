// Stand-in for Infragistics.Win.UltraWinGrid (not served by any registry): the data-bound part
// shared by UltraGrid and UltraCombo. It binds a data source (IList, IListSource, DataSet with
// DataMember), makes the band's columns from the item properties and one row per item, keeps
// the rows in step with IBindingList changes, sorts, filters and selects, and raises the grid
// events (InitializeLayout, InitializeRow, sort, cell update, selection, activation).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public abstract partial class UltraGridBase : UltraControlBase
    {
        private object _dataSource;
        private string _dataMember = string.Empty;
        private IList _list;
        private IBindingList _bindingList;
        private UltraGridRow _activeRow;
        private UltraGridCell _activeCell;
        private int _updating;
        private bool _inListChange;

        protected UltraGridBase()
        {
            DisplayLayout = new UltraGridLayout(this);
            Rows = new RowsCollection(this);
            Selected = new Selected(this);
            ActiveRowScrollRegion = new RowScrollRegion(this);
        }

        public event InitializeLayoutEventHandler InitializeLayout;
        public event InitializeRowEventHandler InitializeRow;
        public event BeforeSortChangeEventHandler BeforeSortChange;
        public event BandEventHandler AfterSortChange;
        public event BeforeCellUpdateEventHandler BeforeCellUpdate;
        public event CellEventHandler AfterCellUpdate;
        public event CellEventHandler CellChange;
        public event CellEventHandler ClickCellButton;
        public event CellEventHandler CellListSelect;
        public event CellEventHandler AfterCellListCloseUp;
        public event ClickCellEventHandler ClickCell;
        public event DoubleClickCellEventHandler DoubleClickCell;
        public event DoubleClickRowEventHandler DoubleClickRow;
        public event RowEventHandler BeforeRowActivate;
        public event CancelEventHandler BeforeEnterEditMode;
        public event EventHandler AfterExitEditMode;
        public event CancelEventHandler SelectionDrag;
        public event EventHandler AfterRowActivate;
        public event EventHandler AfterCellActivate;
        public event CancelableCellEventHandler BeforeCellActivate;
        /// <summary>Raised with the leaving cell's CancelableCellEventArgs; a handler may keep the cell active.</summary>
        public event CancelEventHandler BeforeCellDeactivate;
        public event RowEventHandler AfterRowUpdate;
        public event CancelableRowEventHandler BeforeRowUpdate;
        public event RowEventHandler AfterRowExpanded;
        public event RowEventHandler AfterRowCollapsed;
        public event BeforeSelectChangeEventHandler BeforeSelectChange;
        public event AfterSelectChangeEventHandler AfterSelectChange;
        public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;
        public event EventHandler AfterRowsDeleted;
        public event AfterRowFilterChangedEventHandler AfterRowFilterChanged;

        public UltraGridLayout DisplayLayout { get; }

        /// <summary>Rows of the first band in display (sorted) order.</summary>
        public RowsCollection Rows { get; }

        public Selected Selected { get; }

        public RowScrollRegion ActiveRowScrollRegion { get; }

        public string DataMember
        {
            get => _dataMember;
            set { _dataMember = value ?? string.Empty; Rebind(); }
        }

        public object DataSource
        {
            get => _dataSource;
            set { _dataSource = value; Rebind(); }
        }

        public void SetDataBinding(object dataSource, string dataMember)
        {
            _dataSource = dataSource;
            _dataMember = dataMember ?? string.Empty;
            Rebind();
        }

        /// <summary>
        /// The hideNewColumns argument is ignored in this stub, and binding works as with two
        /// arguments. In Infragistics, true hides columns that are not already in the layout.
        /// </summary>
        public void SetDataBinding(object dataSource, string dataMember, bool hideNewColumns) => SetDataBinding(dataSource, dataMember);

        public bool IsUpdating => _updating > 0;

        /// <summary>
        /// Gives false in this stub unless a derived control overrides it. The Infragistics grid
        /// reports true while a cell is in edit mode.
        /// </summary>
        public virtual bool IsInEditMode => false;

        /// <summary>Rows a user sees: not hidden and not filtered out.</summary>
        internal List<UltraGridRow> VisibleRows => Rows.List.Where(r => !r.Hidden && !r.IsFilteredOut).ToList();

        public virtual UltraGridRow ActiveRow
        {
            get => _activeRow;
            set
            {
                if (_activeRow == value) return;
                if (value != null)
                    BeforeRowActivate?.Invoke(this, new RowEventArgs(value));
                _activeRow = value;
                if (_activeCell != null && _activeCell.Row != value) _activeCell = null;
                ShowActive();
                AfterRowActivate?.Invoke(this, EventArgs.Empty);
            }
        }

        public virtual UltraGridCell ActiveCell
        {
            get => _activeCell;
            set
            {
                if (_activeCell == value) return;
                if (_activeCell != null && BeforeCellDeactivate != null)
                {
                    var leaving = new CancelableCellEventArgs(_activeCell);
                    BeforeCellDeactivate(this, leaving);
                    if (leaving.Cancel) return;
                }
                if (value != null && BeforeCellActivate != null)
                {
                    var args = new CancelableCellEventArgs(value);
                    BeforeCellActivate(this, args);
                    if (args.Cancel) return;
                }
                _activeCell = value;
                if (value != null) ActiveRow = value.Row;
                ShowActive();
                AfterCellActivate?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Binds the data source again.</summary>
        public void DataBind() => Rebind();

        /// <summary>Sets the layout back to its defaults, keeping the data source.</summary>
        public void ResetDisplayLayout()
        {
            DisplayLayout.Reset();
            Rebind();
        }

        protected bool OnBeforeEnterEditMode()
        {
            var args = new CancelEventArgs();
            BeforeEnterEditMode?.Invoke(this, args);
            return !args.Cancel;
        }

        protected void OnAfterExitEditMode() => AfterExitEditMode?.Invoke(this, EventArgs.Empty);

        public void BeginUpdate() => _updating++;

        public void EndUpdate() => EndUpdate(true);

        public void EndUpdate(bool invalidate)
        {
            if (_updating > 0 && --_updating == 0 && invalidate)
                RefreshView();
        }

        /// <summary>Commits the cell being edited to its item.</summary>
        public virtual void UpdateData() => CommitEntry();

        /// <summary>The list the data source and data member name.</summary>
        private IList ResolveList()
        {
            if (_dataSource == null) return null;
            return ListResolver.GetList(_dataSource, _dataMember);
        }

        /// <summary>Builds columns and rows again from the data source.</summary>
        internal void Rebind()
        {
            if (_bindingList != null) _bindingList.ListChanged -= OnListChanged;
            _list = ResolveList();
            _bindingList = _list as IBindingList;
            if (_bindingList != null) _bindingList.ListChanged += OnListChanged;

            var band = DisplayLayout.Bands[0];
            // Only the first band is built here. Item properties whose type is a list (other than
            // string and byte[]) are dropped, so no child band and no column is made for them. In
            // Infragistics, such properties become child bands.
            var props = _dataSource == null
                ? new List<PropertyDescriptor>()
                : ListResolver.GetItemProperties(_list).Cast<PropertyDescriptor>()
                    .Where(p => !typeof(IList).IsAssignableFrom(p.PropertyType) || p.PropertyType == typeof(string) || p.PropertyType == typeof(byte[])).ToList();
            band.Columns.SetBound(props);

            _activeRow = null;
            _activeCell = null;
            Selected.Rows.SetInternal(Enumerable.Empty<UltraGridRow>());
            var rows = new List<UltraGridRow>();
            if (_list != null)
                for (int i = 0; i < _list.Count; i++)
                    rows.Add(new UltraGridRow(band, _list[i], i));
            Rows.Set(rows);

            _updating++;
            try
            {
                InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs(DisplayLayout));
                foreach (var row in rows)
                    FireInitializeRow(row, false);
                ApplyFiltersCore();
                SortRowsCore();
            }
            finally { _updating--; }
            OnColumnsChanged();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (_inListChange) return;
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
                || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
            {
                Rebind();
                return;
            }
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < _list.Count)
            {
                var changed = Rows.GetRowWithListIndex(e.NewIndex);
                if (changed != null)
                {
                    changed.ListObject = _list[e.NewIndex];
                    FireInitializeRow(changed, true);
                    RefreshView();
                    return;
                }
            }
            SyncRows();
        }

        /// <summary>Brings the rows in step with the list when the row at index is not (yet) the list's item there.</summary>
        internal void CatchUp(int index)
        {
            if (_list == null || index < 0 || index >= _list.Count || _inListChange)
                return;
            var data = Rows.List;
            var row = index < data.Count ? data[index] : null;
            if (row == null || data.Count != _list.Count || row.ListIndex >= _list.Count || !ReferenceEquals(_list[row.ListIndex], row.ListObject))
                SyncRows();
        }

        /// <summary>Brings the rows in step with the list: rows of remaining items stay, new items get rows.</summary>
        private void SyncRows()
        {
            var band = DisplayLayout.Bands[0];
            var old = Rows.List;
            var byItem = new Dictionary<object, Queue<UltraGridRow>>(new ReferenceComparer());
            foreach (var r in old)
            {
                if (r.ListObject == null) continue;
                if (!byItem.TryGetValue(r.ListObject, out var q)) byItem[r.ListObject] = q = new Queue<UltraGridRow>();
                q.Enqueue(r);
            }
            var rows = new List<UltraGridRow>();
            var added = new List<UltraGridRow>();
            for (int i = 0; i < (_list?.Count ?? 0); i++)
            {
                var item = _list[i];
                if (item != null && byItem.TryGetValue(item, out var q) && q.Count > 0)
                {
                    var r = q.Dequeue();
                    r.ListIndex = i;
                    rows.Add(r);
                }
                else
                {
                    var r = new UltraGridRow(band, item, i);
                    rows.Add(r);
                    added.Add(r);
                }
            }
            Rows.Set(rows);
            Selected.Rows.SetInternal(Selected.Rows.Where(rows.Contains).ToList());
            if (_activeRow != null && !rows.Contains(_activeRow)) { _activeRow = null; _activeCell = null; }
            foreach (var r in added) FireInitializeRow(r, false);
            ApplyFiltersCore();
            SortRowsCore();
            RefreshView();
        }

        internal void FireInitializeRow(UltraGridRow row, bool reInitialize) =>
            InitializeRow?.Invoke(this, new InitializeRowEventArgs(row, reInitialize));

        /// <summary>The cell whose entry CellChange is telling of, and the entry (committed after the event, or by UpdateData in it).</summary>
        private UltraGridCell _entering;
        private object _entry;

        /// <summary>The cell's value, or while CellChange tells of its entry, the entry.</summary>
        internal object EnteredValue(UltraGridCell cell) => cell == _entering ? _entry : cell.Value;

        /// <summary>The cell being entered while CellChange runs, else the active cell.</summary>
        internal UltraGridCell EditedCell => _entering ?? ActiveCell;

        internal void SetCellValue(UltraGridCell cell, object value)
        {
            // the value list's selected item is the entry the cell takes
            if (cell.ValueListResolved is ValueList list) list.SelectedIndex = list.ValueListItems.IndexOf(list.FindByDataValue(value));
            // as the real grid, CellChange comes while the cell is in edit, before its value is committed: the cell's Text
            // and its editor's Value are the entry, its Value still the one it had
            var (entering, entry) = (_entering, _entry);
            (_entering, _entry) = (cell, value);
            bool committedInHandler;
            try { CellChange?.Invoke(this, new CellEventArgs(cell)); }
            finally
            {
                committedInHandler = _entering == null;
                (_entering, _entry) = (entering, entry);
            }
            if (!committedInHandler) CommitCellValue(cell, value);
        }

        /// <summary>Commits the entry CellChange is telling of (UpdateData in its handler); false when there is none.</summary>
        protected bool CommitEntry()
        {
            if (_entering == null) return false;
            var cell = _entering;
            _entering = null;
            CommitCellValue(cell, _entry);
            return true;
        }

        private void CommitCellValue(UltraGridCell cell, object value)
        {
            if (BeforeCellUpdate != null)
            {
                var args = new BeforeCellUpdateEventArgs(cell, value);
                BeforeCellUpdate(this, args);
                if (args.Cancel) return;
            }
            _inListChange = true;
            try { cell.Store(value); }
            finally { _inListChange = false; }
            AfterCellUpdate?.Invoke(this, new CellEventArgs(cell));
            if (BeforeRowUpdate != null)
            {
                var args = new CancelableRowEventArgs(cell.Row);
                BeforeRowUpdate(this, args);
                if (args.Cancel) return;
            }
            AfterRowUpdate?.Invoke(this, new RowEventArgs(cell.Row));
            RefreshView();
        }

        /// <summary>Raised by the view when a cell's button is clicked.</summary>
        protected void OnClickCellButton(UltraGridCell cell) => ClickCellButton?.Invoke(this, new CellEventArgs(cell));

        protected void OnClickCell(UltraGridCell cell) => ClickCell?.Invoke(this, new ClickCellEventArgs(cell));

        protected void OnDoubleClickCell(UltraGridCell cell)
        {
            DoubleClickCell?.Invoke(this, new DoubleClickCellEventArgs(cell));
            DoubleClickRow?.Invoke(this, new DoubleClickRowEventArgs(cell.Row));
        }

        /// <summary>A header click: sorts by the column, ascending first, then toggling.</summary>
        internal void UserSort(UltraGridColumn column, bool multi)
        {
            var band = column.Band;
            var action = band.Resolve(o => o.HeaderClickAction, HeaderClickAction.Default);
            if (action == HeaderClickAction.Select || column.SortIndicator == SortIndicator.Disabled) return;
            bool external = action == HeaderClickAction.ExternalSortSingle || action == HeaderClickAction.ExternalSortMulti;
            multi &= action == HeaderClickAction.SortMulti || action == HeaderClickAction.ExternalSortMulti;

            var newIndicator = column.SortIndicator == SortIndicator.Ascending ? SortIndicator.Descending : SortIndicator.Ascending;
            var newColumns = multi ? band.SortedColumns.Where(c => c != column).ToList() : new List<UltraGridColumn>();
            newColumns.Add(column);

            var args = new BeforeSortChangeEventArgs(band, newColumns.ToArray());
            BeforeSortChange?.Invoke(this, args);
            if (args.Cancel) return;

            foreach (var c in band.Columns)
                if (!newColumns.Contains(c) && c.SortIndicator != SortIndicator.Disabled) c.SortIndicator = SortIndicator.None;
            column.SortIndicator = newIndicator;
            band.SortedColumns.SetInternal(newColumns);
            if (!external) SortRowsCore();
            AfterSortChange?.Invoke(this, new BandEventArgs(band));
            RefreshView();
        }

        internal void SortRows()
        {
            SortRowsCore();
            RefreshView();
        }

        private void SortRowsCore()
        {
            var band = DisplayLayout.Bands[0];
            var sorted = band.SortedColumns.ToList();
            IEnumerable<UltraGridRow> rows = Rows.List.OrderBy(r => r.ListIndex);
            if (sorted.Count > 0)
            {
                IOrderedEnumerable<UltraGridRow> ordered = null;
                foreach (var col in sorted)
                {
                    var c = col;
                    // A column's own comparer compares the cells; otherwise the values (value lists: their texts).
                    var cmp = c.SortComparer != null ? Comparer<object>.Create(c.SortComparer.Compare) : Comparer<object>.Create(FilterCondition.CompareValues);
                    bool desc = c.SortIndicator == SortIndicator.Descending;
                    Func<UltraGridRow, object> key = c.SortComparer != null ? (Func<UltraGridRow, object>)(r => r.Cells[c]) : r => SortValue(r.Cells[c]);
                    ordered = ordered == null
                        ? (desc ? rows.OrderByDescending(key, cmp) : rows.OrderBy(key, cmp))
                        : (desc ? ordered.ThenByDescending(key, cmp) : ordered.ThenBy(key, cmp));
                }
                rows = ordered;
            }
            Rows.Set(rows.ToList());
        }

        /// <summary>
        /// The rows a rows collection holds for its data rows: in the OutlookGroupBy view style with group-by columns, one
        /// group-by row per value of the first group-by column (the data rows are sorted by it), holding the group-by rows of
        /// the next or the data rows; otherwise the data rows. A group keeps its expansion when the rows are grouped again.
        /// </summary>
        internal List<UltraGridRow> GroupRows(List<UltraGridRow> data)
        {
            var band = DisplayLayout.Bands[0];
            var columns = DisplayLayout.ViewStyleBand == ViewStyleBand.OutlookGroupBy ? band.SortedColumns.GroupByColumns : new List<UltraGridColumn>();
            var expanded = new HashSet<string>();
            foreach (var old in Rows.Top) Expanded(old, "", expanded);
            foreach (var row in data) row.ParentRow = null;
            return Group(band, columns, 0, null, "", data, expanded);
        }

        private static void Expanded(UltraGridRow row, string path, HashSet<string> expanded)
        {
            if (!(row is UltraGridGroupByRow group)) return;
            path += "\u0001" + group.Column.Key + "=" + group.Value;
            if (group.Expanded) expanded.Add(path);
            foreach (var child in group.Rows.Top) Expanded(child, path, expanded);
        }

        private List<UltraGridRow> Group(UltraGridBand band, List<UltraGridColumn> columns, int level, UltraGridRow parent, string path, List<UltraGridRow> data, HashSet<string> expanded)
        {
            if (level >= columns.Count)
            {
                foreach (var row in data) row.ParentRow = parent;
                return data;
            }
            var column = columns[level];
            var groups = new List<UltraGridRow>();
            for (int i = 0; i < data.Count;)
            {
                var first = data[i].Cells[column];
                int end = i + 1;
                while (end < data.Count && (column.SortComparer != null ? column.SortComparer.Compare(first, data[end].Cells[column]) : FilterCondition.CompareValues(SortValue(first), SortValue(data[end].Cells[column]))) == 0)
                    end++;
                var members = data.GetRange(i, end - i);
                var group = new UltraGridGroupByRow(band, column, first.Value) { ParentRow = parent };
                string groupPath = path + "\u0001" + column.Key + "=" + first.Value;
                group.Rows = new RowsCollection(this, Group(band, columns, level + 1, group, groupPath, members, expanded), members);
                group.KeepExpanded(expanded.Contains(groupPath));
                int count = members.Count(r => !r.HiddenResolved);
                group.Description = string.Format("{0} : {1} ({2} {3})", column.Header.Caption, first.Text, count, count == 1 ? "item" : "items");
                groups.Add(group);
                i = end;
            }
            return groups;
        }

        /// <summary>Value lists sort by their display text, other cells by their value.</summary>
        private static object SortValue(UltraGridCell cell)
        {
            var value = cell.Value;
            return cell.Column.ValueList != null ? (object)cell.Text : value;
        }

        internal void ApplyFilters(ColumnFilter changed = null)
        {
            ApplyFiltersCore();
            Rows.Set(Rows.List);
            if (changed != null)
                AfterRowFilterChanged?.Invoke(this, new AfterRowFilterChangedEventArgs(changed.Column, changed));
            RefreshView();
        }

        private void ApplyFiltersCore()
        {
            var filters = DisplayLayout.Bands[0].ColumnFilters;
            foreach (var row in Rows.List)
                row.IsFilteredOut = !filters.Passes(row);
        }

        internal bool DeleteRows(UltraGridRow[] rows)
        {
            if (BeforeRowsDeleted != null)
            {
                var args = new BeforeRowsDeletedEventArgs(rows, false);
                BeforeRowsDeleted(this, args);
                if (args.Cancel) return false;
            }
            if (_list == null || _list.IsReadOnly || _list.IsFixedSize) return false;
            foreach (var row in rows)
                if (row.ListObject != null) _list.Remove(row.ListObject);
            if (_bindingList == null) SyncRows();
            AfterRowsDeleted?.Invoke(this, EventArgs.Empty);
            return true;
        }

        public bool DeleteSelectedRows() => DeleteSelectedRows(true);

        /// <summary>
        /// The displayPrompt argument is ignored in this stub, and no confirmation is shown. In
        /// Infragistics, true shows a prompt before the selected rows are deleted.
        /// </summary>
        public bool DeleteSelectedRows(bool displayPrompt) => Selected.Rows.Count > 0 && DeleteRows(Selected.Rows.ToArray());

        internal void SetRowSelected(UltraGridRow row, bool selected)
        {
            if (selected == Selected.Rows.Contains(row)) return;
            if (BeforeSelectChange != null)
            {
                var args = new BeforeSelectChangeEventArgs(typeof(UltraGridRow), Selected);
                BeforeSelectChange(this, args);
                if (args.Cancel) return;
            }
            var type = DisplayLayout.Bands[0].Resolve(o => o.SelectTypeRow, SelectType.Default);
            if (selected && type != SelectType.Extended && type != SelectType.ExtendedAutoDrag)
                Selected.Rows.SetInternal(Enumerable.Empty<UltraGridRow>());
            if (selected) Selected.Rows.AddInternal(row); else Selected.Rows.RemoveInternal(row);
            ShowSelection();
            AfterSelectChange?.Invoke(this, new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
        }

        internal void ClearSelection()
        {
            if (Selected.Rows.Count == 0) return;
            Selected.Rows.SetInternal(Enumerable.Empty<UltraGridRow>());
            ShowSelection();
            AfterSelectChange?.Invoke(this, new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
        }

        /// <summary>The view took a selection from the user.</summary>
        protected void SelectionFromView(IEnumerable<UltraGridRow> rows)
        {
            var list = rows.ToList();
            if (list.Count == Selected.Rows.Count && list.All(Selected.Rows.Contains)) return;
            Selected.Rows.SetInternal(list);
            AfterSelectChange?.Invoke(this, new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
        }

        /// <summary>Draws the rows again (the view of the derived control).</summary>
        public virtual void RefreshView() { }

        /// <summary>Columns were added, removed or changed: the view builds its columns again.</summary>
        internal protected virtual void OnColumnsChanged() => RefreshView();

        protected virtual void ShowSelection() { }

        protected virtual void ShowActive() { }

        internal virtual void ScrollRowIntoView(UltraGridRow row) { }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _bindingList != null) _bindingList.ListChanged -= OnListChanged;
            base.Dispose(disposing);
        }

        private sealed class ReferenceComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y) => ReferenceEquals(x, y);
            public int GetHashCode(object obj) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
        }
    }
}
