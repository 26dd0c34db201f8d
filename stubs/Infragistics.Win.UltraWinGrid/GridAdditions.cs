// Stand-in for Infragistics.Win.UltraWinGrid (not served by any registry): row scrolling by action, the grid's
// state flags, a cell's resolved editor and style, the operator that joins the filters of several columns, a new
// row added to the bound list, rows moved and columns swapped. Tab navigation, the column chooser and the column
// sizing area are kept as set (the grid's own WinForms view decides those).
using System;
using System.Linq;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    public enum RowScrollAction { LineUp, LineDown, PageUp, PageDown, Top, Bottom, ScrollToBeginning, ScrollToEnd, LastRow, LastVisibleRow, CellIntoView }

    [Flags]
    public enum UltraGridState { None = 0, InEdit = 1, ActiveRowFirstInBand = 2, ActiveRowLastInBand = 4, Row = 8, Cell = 16 }

    public partial class RowScrollRegion
    {
        /// <summary>Scrolls the rows as the action says (a line, to the beginning or end, the active cell into view).</summary>
        public void Scroll(RowScrollAction action)
        {
            if (action == RowScrollAction.CellIntoView)
            {
                if (_grid.ActiveRow != null) _grid.ScrollRowIntoView(_grid.ActiveRow);
                return;
            }
            _grid.ScrollRows(action);
        }
    }

    public abstract partial class UltraGridBase
    {
        internal virtual void ScrollRows(RowScrollAction action) { }

        internal UltraGridRow AddNewRow()
        {
            if (_list == null || _list.IsReadOnly || _list.IsFixedSize) return null;
            object item;
            if (_bindingList != null && _bindingList.AllowNew)
            {
                item = _bindingList.AddNew();
                (item as System.ComponentModel.IEditableObject)?.EndEdit();
            }
            else
            {
                var type = _list.GetType().GetInterfaces().Concat(new[] { _list.GetType() })
                    .FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IList<>))?.GetGenericArguments()[0];
                if (type == null) return null;
                item = Activator.CreateInstance(type);
                _list.Add(item);
            }
            if (_bindingList == null) SyncRows();
            var row = Rows.GetRowWithListIndex(_list.IndexOf(item));
            if (row != null) ActiveRow = row;
            return row;
        }

        /// <summary>Where the grid stands: editing, and whether the active row is the first or last row shown.</summary>
        public UltraGridState CurrentState
        {
            get
            {
                var state = UltraGridState.None;
                if (IsInEditMode) state |= UltraGridState.InEdit;
                if (ActiveCell != null) state |= UltraGridState.Cell;
                var rows = VisibleRows;
                if (ActiveRow != null)
                {
                    state |= UltraGridState.Row;
                    if (rows.Count > 0 && rows[0] == ActiveRow) state |= UltraGridState.ActiveRowFirstInBand;
                    if (rows.Count > 0 && rows[rows.Count - 1] == ActiveRow) state |= UltraGridState.ActiveRowLastInBand;
                }
                return state;
            }
        }
    }

    public partial class UltraGridCell
    {
        public EmbeddableEditorBase EditorResolved => Column.Editor;

        public ColumnStyle StyleResolved => Style != ColumnStyle.Default ? Style : Column.Style;

        public object EditorComponentResolved => Column.EditorComponent;

        /// <summary>Whether the cell's row has left the grid (deleted or rebound away).</summary>
        public bool Disposed => Row.Band.Layout?.Grid.Rows.List.Contains(Row) != true;
    }

    public enum TabNavigation { NextCell, NextControl, NextControlOnLastCell }

    public enum ColumnSizingArea { Default, HeadersOnly, CellsOnly, EntireColumn }

    public partial class UltraGridLayout
    {
        public TabNavigation TabNavigation { get; set; }
        public DefaultableBoolean ColumnChooserEnabled { get; set; }
    }

    public partial class UltraGridOverride
    {
        public ColumnSizingArea ColumnSizingArea { get; set; }
    }

    public partial class UltraGridColumn
    {
        public Appearance CellButtonAppearance { get; set; } = new Appearance();

        /// <summary>Swaps the header positions of two columns.</summary>
        public void Swap(UltraGridColumn other)
        {
            int position = Header.VisiblePosition;
            Header.VisiblePosition = other.Header.VisiblePosition;
            other.Header.VisiblePosition = position;
            Band.Layout?.Grid.OnColumnsChanged();
        }
    }

    public partial class UltraGridBand
    {
        /// <summary>Adds a new item to the bound list and returns its row, made the active row.</summary>
        public UltraGridRow AddNew() => Layout?.Grid.AddNewRow();
    }

    public partial class RowsCollection
    {
        /// <summary>Moves a row to another position among the rows shown.</summary>
        public void Move(UltraGridRow row, int index)
        {
            if (!InnerList.Contains(row)) return;
            InnerList.Remove(row);
            InnerList.Insert(System.Math.Max(0, System.Math.Min(index, InnerList.Count)), row);
            row.Band.Layout?.Grid.RefreshView();
        }
    }

    public partial class ColumnFiltersCollection
    {
        /// <summary>How the filters of several columns join: a row passes all of them (And) or any one with conditions (Or).</summary>
        public FilterLogicalOperator LogicalOperator { get; set; }

        internal bool Passes(UltraGridRow row)
        {
            var active = this.Where(f => f.FilterConditions.Count > 0).ToList();
            if (active.Count == 0) return true;
            return LogicalOperator == FilterLogicalOperator.Or ? active.Any(f => f.Passes(row)) : active.All(f => f.Passes(row));
        }
    }
}

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>A child band of a row; the flat grid stand-in has no child rows, so a row's child bands are empty.</summary>
    public class UltraGridChildBand
    {
        public UltraGridBand Band { get; internal set; }
    }

    public partial class UltraGridRow
    {
        public System.Collections.Generic.IEnumerable<UltraGridChildBand> ChildBands => System.Linq.Enumerable.Empty<UltraGridChildBand>();
    }
}
