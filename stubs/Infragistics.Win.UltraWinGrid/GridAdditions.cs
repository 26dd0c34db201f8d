// Stand-in for Infragistics.Win.UltraWinGrid (not served by any registry): row scrolling by action, the grid's
// state flags, a cell's resolved editor, and the operator that joins the filters of several columns.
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

        public object EditorComponentResolved => Column.EditorComponent;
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
