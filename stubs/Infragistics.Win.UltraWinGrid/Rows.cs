// Stand-in for Infragistics.Win.UltraWinGrid (not served by any registry): rows (one per list
// item, and the group-by rows over them when grouped), their cells, the rows collection and the selection.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGridRow : Infragistics.Shared.SubObjectBase
    {
        internal readonly Dictionary<UltraGridColumn, object> UnboundValues = new Dictionary<UltraGridColumn, object>();
        private bool _hidden;

        internal UltraGridRow(UltraGridBand band, object listObject, int listIndex)
        {
            Band = band;
            ListObject = listObject;
            ListIndex = listIndex;
            Cells = new CellsCollection(this);
        }

        public UltraGridBand Band { get; }

        /// <summary>The item of the data source this row shows.</summary>
        public object ListObject { get; internal set; }

        /// <summary>Position of the item in the data source.</summary>
        public int ListIndex { get; internal set; }

        /// <summary>Position of the row in the (sorted) rows collection.</summary>
        public int Index => Band.Layout.Grid.Rows.IndexOf(this);

        /// <summary>Position among the rows that are shown.</summary>
        public int VisibleIndex => Band.Layout.Grid.VisibleRows.IndexOf(this);

        public CellsCollection Cells { get; }

        public Appearance Appearance { get; set; } = new Appearance();

        public Appearance CellAppearance { get; set; } = new Appearance();

        public Appearance RowSelectorAppearance { get; set; } = new Appearance();

        public string Description { get; set; }

        public bool IsGroupByRow => this is UltraGridGroupByRow;

        public bool IsDataRow => !IsGroupByRow;

        /// <summary>
        /// A fixed false in this stub, unlike Infragistics, where IsAddRow is true for a row being
        /// added through the grid's add row.
        /// </summary>
        public bool IsAddRow => false;

        /// <summary>
        /// A fixed false in this stub, unlike Infragistics, where IsFilterRow is true for the
        /// filter row a band shows when row filtering uses a filter row.
        /// </summary>
        public bool IsFilterRow => false;

        /// <summary>The group-by row the row is grouped under, or null.</summary>
        public UltraGridRow ParentRow { get; internal set; }

        public bool IsFilteredOut { get; internal set; }

        public bool Hidden
        {
            get => _hidden;
            set { _hidden = value; Band.Layout.Grid.RefreshView(); }
        }

        public bool IsActiveRow => Band.Layout.Grid.ActiveRow == this;

        public bool Selected
        {
            get => Band.Layout.Grid.Selected.Rows.Contains(this);
            set => Band.Layout.Grid.SetRowSelected(this, value);
        }

        /// <summary>Moves the row to where the band's sorting puts it.</summary>
        public void RefreshSortPosition() => Band.Layout.Grid.SortRows();

        /// <summary>Expands the group-by rows the row is grouped under.</summary>
        public void ExpandAncestors()
        {
            for (var parent = ParentRow; parent != null; parent = parent.ParentRow) parent.Expanded = true;
        }

        public bool Activate()
        {
            Band.Layout.Grid.ActiveRow = this;
            return true;
        }

        /// <summary>Commits pending edits of the row; values are written to the item at once here.</summary>
        public bool Update() => true;

        public void Refresh() => Band.Layout.Grid.RefreshView();

        public void Refresh(RefreshRow action)
        {
            if (action == RefreshRow.FireInitializeRow)
                Band.Layout.Grid.FireInitializeRow(this, true);
            Band.Layout.Grid.RefreshView();
        }

        /// <summary>Removes the item from the data source list.</summary>
        public bool Delete() => Delete(true);

        /// <summary>
        /// displayPrompt is ignored in this stub, so no confirmation is ever asked before the item
        /// is removed. In Infragistics, passing true shows a prompt before the row is deleted.
        /// </summary>
        public bool Delete(bool displayPrompt) => Band.Layout.Grid.DeleteRows(new[] { this });

        public object GetCellValue(UltraGridColumn column) => Cells[column].Value;

        public string GetCellText(UltraGridColumn column) => Cells[column].Text;

        public override string ToString() => ListObject?.ToString() ?? base.ToString();
    }

    public enum RefreshRow { None, RefreshDisplay, FireInitializeRow, ReloadData }

    public partial class UltraGridCell : Infragistics.Shared.SubObjectBase
    {
        private AccessibleObject _accessibilityObject;

        internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
        {
            Row = row;
            Column = column;
        }

        public UltraGridRow Row { get; }

        public UltraGridColumn Column { get; }

        public UltraGridBand Band => Row.Band;

        public Appearance Appearance { get; set; } = new Appearance();

        public Activation Activation { get; set; }

        /// <summary>The strictest of the cell's, its row's and the column's activation.</summary>
        public Activation ActivationResolved => (Activation)System.Math.Max(System.Math.Max((int)Activation, (int)Row.Activation), (int)Column.CellActivation);

        public ColumnStyle Style { get; set; }

        public string ToolTipText { get; set; }

        public EmbeddableEditorBase Editor => Column.Editor;

        public IValueList ValueList { get; set; }

        public AccessibleObject AccessibilityObject => _accessibilityObject ??= new CellAccessibleObject(this);

        public object OriginalValue { get; private set; }

        public bool DataChanged { get; private set; }

        public bool IsInEditMode => Row.Band.Layout.Grid.ActiveCell == this && Row.Band.Layout.Grid.IsInEditMode;

        public bool Selected { get; set; }

        /// <summary>The value: read from and written to the row's item for a bound column.</summary>
        public object Value
        {
            get
            {
                if (Column.PropertyDescriptor != null && Row.ListObject != null)
                    return Column.PropertyDescriptor.GetValue(Row.ListObject);
                return Row.UnboundValues.TryGetValue(Column, out var v) ? v : Column.DefaultCellValue;
            }
            set => Row.Band.Layout.Grid.SetCellValue(this, value);
        }

        internal void Store(object value)
        {
            OriginalValue = Value;
            if (Column.PropertyDescriptor != null && Row.ListObject != null)
                Column.PropertyDescriptor.SetValue(Row.ListObject, ConvertTo(value, Column.PropertyDescriptor.PropertyType));
            else
                Row.UnboundValues[Column] = value;
            DataChanged = true;
        }

        internal static object ConvertTo(object value, Type type)
        {
            if (value == null || value is DBNull)
                return type.IsValueType && System.Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : (type == typeof(object) ? value : null);
            var target = System.Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value)) return value;
            if (value is string s && string.IsNullOrEmpty(s) && target != typeof(string))
                return System.Nullable.GetUnderlyingType(type) != null || !type.IsValueType ? null : Activator.CreateInstance(type);
            if (target.IsEnum) return value is string es ? Enum.Parse(target, es) : Enum.ToObject(target, value);
            if (target == typeof(Guid)) return Guid.Parse(value.ToString());
            var converter = TypeDescriptor.GetConverter(target);
            if (value is string str && converter.CanConvertFrom(typeof(string)))
                return converter.ConvertFromString(null, System.Globalization.CultureInfo.CurrentCulture, str);
            return Convert.ChangeType(value, target);
        }

        /// <summary>The text shown in the cell.</summary>
        public string Text => EditText ?? Column.GetDisplayText(Row.Band.Layout.Grid.EnteredValue(this));

        /// <summary>The text typed into the cell while its edit is being closed.</summary>
        internal string EditText { get; set; }

        public void Activate() => Row.Band.Layout.Grid.ActiveCell = this;

        public void Refresh() => Row.Band.Layout.Grid.RefreshView();

        /// <summary>
        /// An empty body in this stub, so a changed value stays stored. In Infragistics,
        /// CancelUpdate drops the cell's pending change and puts back the value it had before the
        /// edit.
        /// </summary>
        public void CancelUpdate() { }

        /// <summary>The accessible object of a cell, which names the cell it stands for.</summary>
        public sealed class CellAccessibleObject : AccessibleObject
        {
            internal CellAccessibleObject(UltraGridCell cell) { Cell = cell; }

            public UltraGridCell Cell { get; }

            private string _name;

            public override string Name { get => _name; set => _name = value; }
        }
    }

    public partial class CellsCollection : Infragistics.Shared.SubObjectsCollectionBase, IEnumerable<UltraGridCell>
    {
        private readonly UltraGridRow _row;
        private readonly Dictionary<UltraGridColumn, UltraGridCell> _cells = new Dictionary<UltraGridColumn, UltraGridCell>();

        internal CellsCollection(UltraGridRow row) { _row = row; }

        public new int Count => _row.Band.Columns.Count;

        public UltraGridCell this[UltraGridColumn column]
        {
            get
            {
                if (!_cells.TryGetValue(column, out var cell))
                    _cells[column] = cell = new UltraGridCell(_row, column);
                return cell;
            }
        }

        public UltraGridCell this[string key] => this[_row.Band.Columns[key]];

        public UltraGridCell this[int index] => this[_row.Band.Columns[index]];

        public bool Exists(string key) => _row.Band.Columns.Exists(key);

        /// <summary>The row's cells, one a column (they are kept by column, not in the base's list).</summary>
        public new object[] All => this.Cast<object>().ToArray();

        public new IEnumerator<UltraGridCell> GetEnumerator() => _row.Band.Columns.Select(c => this[c]).ToList().GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class RowsCollection : Infragistics.Shared.SubObjectsCollectionBase, IEnumerable<UltraGridRow>
    {
        private readonly UltraGridBase _grid;
        private List<UltraGridRow> _data = new List<UltraGridRow>();

        internal RowsCollection(UltraGridBase grid) { _grid = grid; }

        /// <summary>The rows of a group-by row: its child rows (groups or data rows) and the data rows under it.</summary>
        internal RowsCollection(UltraGridBase grid, IEnumerable<UltraGridRow> rows, List<UltraGridRow> data)
        {
            _grid = grid;
            _data = data;
            InnerList.AddRange(rows.ToList());
        }

        public UltraGridBand Band => _grid.DisplayLayout.Bands[0];

        public UltraGridRow this[int index]
        {
            get
            {
                // a handler of the bound list's change that ran before the grid's own sees the rows of the list as it is now
                if (_grid.Rows == this) _grid.CatchUp(index);
                return (UltraGridRow)GetItem(index);
            }
        }

        /// <summary>Takes the data rows in their order; grouped, the collection holds the group-by rows made of them.</summary>
        internal void Set(IEnumerable<UltraGridRow> rows)
        {
            _data = rows.ToList();
            var top = _grid.GroupRows(_data);
            InnerList.Clear();
            InnerList.AddRange(top);
        }

        /// <summary>The data rows (under the group-by rows when grouped), in display order.</summary>
        internal List<UltraGridRow> List => _data;

        /// <summary>The rows the collection holds itself (group-by rows when grouped).</summary>
        internal List<UltraGridRow> Top => InnerList.Cast<UltraGridRow>().ToList();

        public int IndexOf(UltraGridRow row) => row is UltraGridGroupByRow ? InnerList.IndexOf(row) : _data.IndexOf(row);

        public int VisibleRowCount => _grid.VisibleRows.Count;

        public int FilteredInRowCount => InnerList.Cast<UltraGridRow>().Count(r => r is UltraGridGroupByRow g ? g.Rows.FilteredInRowCount > 0 : !r.IsFilteredOut);

        public UltraGridRow[] GetFilteredInNonGroupByRows() => _data.Where(r => !r.IsFilteredOut).ToArray();

        public UltraGridRow[] GetFilteredOutNonGroupByRows() => _data.Where(r => r.IsFilteredOut).ToArray();

        public UltraGridRow[] GetAllNonGroupByRows() => _data.ToArray();

        public UltraGridRow GetRowWithListIndex(int listIndex) => _data.FirstOrDefault(r => r.ListIndex == listIndex);

        public void Refresh(RefreshRow action)
        {
            if (action == RefreshRow.FireInitializeRow)
                foreach (var row in List) _grid.FireInitializeRow(row, true);
            else if (action == RefreshRow.ReloadData)
                _grid.Rebind();
            _grid.RefreshView();
        }

        public void ExpandAll(bool recursive) => Expand(true, recursive);

        public void CollapseAll(bool recursive) => Expand(false, recursive);

        private void Expand(bool expanded, bool recursive)
        {
            foreach (var group in InnerList.OfType<UltraGridGroupByRow>())
            {
                group.Expanded = expanded;
                if (recursive) group.Rows.Expand(expanded, true);
            }
        }

        public new IEnumerator<UltraGridRow> GetEnumerator() => Top.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class SelectedRowsCollection : Infragistics.Shared.SubObjectsCollectionBase, IEnumerable<UltraGridRow>
    {
        private readonly UltraGridBase _grid;

        internal SelectedRowsCollection(UltraGridBase grid) { _grid = grid; }

        public UltraGridRow this[int index] => (UltraGridRow)GetItem(index);

        public void Add(UltraGridRow row) => _grid.SetRowSelected(row, true);

        public void AddRange(UltraGridRow[] rows)
        {
            foreach (var row in rows) _grid.SetRowSelected(row, true);
        }

        public void Remove(UltraGridRow row) => _grid.SetRowSelected(row, false);

        public void Clear() => _grid.ClearSelection();

        internal void SetInternal(IEnumerable<UltraGridRow> rows)
        {
            InnerList.Clear();
            InnerList.AddRange(rows);
        }

        internal void AddInternal(UltraGridRow row)
        {
            if (!InnerList.Contains(row)) InnerList.Add(row);
        }

        internal void RemoveInternal(UltraGridRow row) => InnerList.Remove(row);

        public new IEnumerator<UltraGridRow> GetEnumerator() => InnerList.Cast<UltraGridRow>().ToList().GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class SelectedCellsCollection : Infragistics.Shared.SubObjectsCollectionBase, IEnumerable<UltraGridCell>
    {
        public UltraGridCell this[int index] => (UltraGridCell)GetItem(index);

        public void Clear() => InternalClear();

        /// <summary>The number of rows the cells lie in.</summary>
        public int RowCount => InnerList.Cast<UltraGridCell>().Select(c => c.Row).Distinct().Count();

        public new IEnumerator<UltraGridCell> GetEnumerator() => InnerList.Cast<UltraGridCell>().ToList().GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class Selected
    {
        internal Selected(UltraGridBase grid) { Rows = new SelectedRowsCollection(grid); }

        public SelectedRowsCollection Rows { get; }

        public SelectedCellsCollection Cells { get; } = new SelectedCellsCollection();
    }
}
