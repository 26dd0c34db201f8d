// Stand-in for Infragistics.Win.UltraWinGrid (not served by any registry): the keyboard-like
// actions a caller performs on a grid (edit mode, row moves, delete, commit), and the grid's
// element under a point.
using System;
using System.Drawing;
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
    public enum UltraGridAction
    {
        EnterEditMode, ExitEditMode, CommitRow, DeleteRows, ToggleDropdown, AcceptAllChangesAllRows,
        NextRow, PrevRow, NextRowInGrid, PrevRowInGrid, FirstRowInBand, LastRowInBand, FirstRowInGrid, LastRowInGrid,
        NextCell, PrevCell, AboveCell, BelowCell, FirstCellInGrid, FirstCellInGroupedRow, ExpandAllRows
    }

    /// <summary>How an empty value is stored in a cell.</summary>
    public enum Nullable { Automatic, Null, EmptyString, Nothing, Disallow }

    public partial class UltraGridBase
    {
        /// <summary>Performs an action as the keyboard does with those modifier keys (the stand-in's actions do not depend on them).</summary>
        public bool PerformAction(UltraGridAction action, bool shift, bool ctrl) => PerformAction(action);

        /// <summary>Performs an action as the keyboard does; returns whether it applied.</summary>
        public bool PerformAction(UltraGridAction action)
        {
            var rows = VisibleRows;
            int index = ActiveRow == null ? -1 : rows.IndexOf(ActiveRow);
            switch (action)
            {
                case UltraGridAction.EnterEditMode: return BeginEditActiveCell();
                case UltraGridAction.ExitEditMode:
                case UltraGridAction.CommitRow:
                case UltraGridAction.AcceptAllChangesAllRows:
                    UpdateData();
                    return true;
                case UltraGridAction.DeleteRows: return DeleteSelectedRows(false);
                case UltraGridAction.NextRow:
                case UltraGridAction.NextRowInGrid:
                case UltraGridAction.BelowCell:
                    return MoveTo(rows, index + 1);
                case UltraGridAction.PrevRow:
                case UltraGridAction.PrevRowInGrid:
                case UltraGridAction.AboveCell:
                    return MoveTo(rows, index - 1);
                case UltraGridAction.FirstRowInBand:
                case UltraGridAction.FirstRowInGrid:
                case UltraGridAction.FirstCellInGrid:
                case UltraGridAction.FirstCellInGroupedRow:
                    return MoveTo(rows, 0);
                case UltraGridAction.LastRowInBand:
                case UltraGridAction.LastRowInGrid:
                    return MoveTo(rows, rows.Count - 1);
                case UltraGridAction.NextCell:
                case UltraGridAction.PrevCell:
                    return MoveCell(action == UltraGridAction.NextCell ? 1 : -1);
                default:
                    return false;
            }
        }

        private bool MoveTo(System.Collections.Generic.List<UltraGridRow> rows, int index)
        {
            if (index < 0 || index >= rows.Count) return false;
            ActiveRow = rows[index];
            return true;
        }

        private bool MoveCell(int step)
        {
            if (ActiveRow == null) return false;
            var cols = ActiveRow.Band.VisibleColumns();
            int i = ActiveCell == null ? -1 : cols.IndexOf(ActiveCell.Column);
            i += step;
            if (i < 0 || i >= cols.Count) return false;
            ActiveCell = ActiveRow.Cells[cols[i]];
            return true;
        }

        protected virtual bool BeginEditActiveCell() => false;

        /// <summary>The grid's element; its context at a point is the row or cell there.</summary>
        public UIElement UIElement => new UIElement(this, ContextAt, Point.Empty);

        protected virtual object ContextAt(Point point, Type type) => null;
    }

    public partial class UltraGridLayout
    {
        public UIElement UIElement => Grid.UIElement;
    }
}

namespace Infragistics.Win.UltraWinGrid.DragDrop { internal static class NamespaceMarker { } }
namespace Infragistics.Win.UltraWinGrid.Scrolling { internal static class NamespaceMarker { } }
