// Stand-in for Infragistics.Win.UltraWinGrid (not served by any registry): what VX's project view lists and
// object edit grids use besides: the rows on screen, header and row heights, a row's collection, activation and
// accessible name, whether a row still belongs to its grid, a column's sort comparer (used when its rows are
// sorted) and reset, the cell edits of the object edit (entering edit mode, setting a value, replacing the
// selected text), the resolved value list, the filters of a rows collection, and the layout settings the
// designers give (card view, merged cells, row layout sizing: kept, not drawn).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public enum CardScrollbars { Default, None, Horizontal }
    public enum CardStyle { Default, StandardLabels, MergedLabels, Compressed, VariableHeight }
    public enum RowLayoutSizing { Default, None, Horizontal, Vertical, Both }
    public enum GridBagLayoutAllowSpanSizing { Default, None, AllowLabelSpanSizing, AllowCellSpanSizing, AllowAll }
    public enum GridBagLayoutAllowMoving { Default, None, AllowWithinGroup, AllowAll }
    public enum Scrollbars { Default, None, Horizontal, Vertical, Both, Automatic }
    public enum MergedCellStyle { Default, Never, Always, OnlyWhenSorted }
    public enum MergedCellContentArea { Default, VirtualRect, VisibleRect }
    public enum AutoResizeColumnWidthOptions { Default, IncludeHeader = 1, IncludeCells = 2, All = 3 }
    public enum GroupBySummaryDisplayStyle { Default, Text, SummaryCells, SummaryCellsAlwaysBelowDescription }
    public enum EditAreaDisplayStyle { Default, DisplayText, DisplayTextAndPicture }

    public partial class CardSettings
    {
        public bool AutoFit { get; set; }
        public CardScrollbars CardScrollbars { get; set; }
        public bool ShowCaption { get; set; } = true;
        public CardStyle Style { get; set; }
    }

    public partial class UltraGridBand
    {
        public bool CardView { get; set; }
        public ExcludeFromColumnChooser ExcludeFromColumnChooser { get; set; }
        public bool Expandable { get; set; } = true;
    }

    public partial class UltraGridOverride
    {
        public RowLayoutSizing AllowRowLayoutCellSizing { get; set; }
        public GridBagLayoutAllowSpanSizing AllowRowLayoutCellSpanSizing { get; set; }
        public GridBagLayoutAllowMoving AllowRowLayoutColMoving { get; set; }
        public AutoResizeColumnWidthOptions AutoResizeColumnWidthOptions { get; set; }
        public GroupBySummaryDisplayStyle GroupBySummaryDisplayStyle { get; set; }
        public MergedCellStyle MergedCellStyle { get; set; }
        public MergedCellContentArea MergedCellContentArea { get; set; }
        public Appearance ReadOnlyCellAppearance { get; set; } = new Appearance();
    }

    public partial class UltraGridLayout
    {
        public Scrollbars Scrollbars { get; set; }
    }

    public partial class HeaderBase
    {
        internal UltraGridBand OwnerBand { get; set; }

        /// <summary>The height of the grid's header row (a band's header shares it).</summary>
        public int Height => (OwnerColumn?.Band ?? OwnerBand)?.Layout?.Grid?.HeaderHeight ?? 0;
    }

    public abstract partial class UltraGridBase
    {
        internal virtual int HeaderHeight => 0;
        internal virtual int RowHeight => 0;
        internal virtual List<UltraGridRow> DisplayedRows() => new List<UltraGridRow>();
    }

    public partial class UltraGrid
    {
        internal override int HeaderHeight => _view.ColumnHeadersVisible ? _view.ColumnHeadersHeight : 0;
        internal override int RowHeight => _view.RowTemplate.Height;

        internal override List<UltraGridRow> DisplayedRows()
        {
            int first = _view.FirstDisplayedScrollingRowIndex;
            if (first < 0) return new List<UltraGridRow>();
            int count = _view.DisplayedRowCount(true);
            return _shown.Skip(first).Take(count).ToList();
        }
    }

    public partial class VisibleRow
    {
        internal VisibleRow(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; }
    }

    public partial class RowScrollRegion
    {
        /// <summary>The rows on screen, top to bottom.</summary>
        public IList<VisibleRow> VisibleRows => _grid.DisplayedRows().Select(r => new VisibleRow(r)).ToList();
    }

    public partial class RowsCollection
    {
        /// <summary>The column filters of the rows' band.</summary>
        public ColumnFiltersCollection ColumnFilters => Band.ColumnFilters;
    }

    public partial class UltraGridRow
    {
        private AccessibleObject _accessibilityObject;

        public AccessibleObject AccessibilityObject => _accessibilityObject ??= new RowAccessibleObject();

        /// <summary>Whether the row is the active row; setting it makes it so.</summary>
        public bool Activated
        {
            get => IsActiveRow;
            set { if (value) Activate(); }
        }

        /// <summary>Whether the row no longer belongs to its grid (its item was removed).</summary>
        public bool Disposed => Band.Layout?.Grid == null || Band.Layout.Grid.Rows.IndexOf(this) < 0;

        public int Height => Band.Layout?.Grid?.RowHeight ?? 0;

        /// <summary>The collection the row is in.</summary>
        public RowsCollection ParentCollection => (ParentRow as UltraGridGroupByRow)?.Rows ?? Band.Layout?.Grid?.Rows;

        private sealed class RowAccessibleObject : AccessibleObject
        {
            private string _name;

            public override string Name { get => _name; set => _name = value; }
        }
    }

    public partial class UltraGridColumn
    {
        /// <summary>Compares two cells of the column when its rows are sorted (instead of their values).</summary>
        public IComparer SortComparer { get; set; }

        public AutoCompleteMode AutoCompleteMode { get; set; }

        /// <summary>Gives the column back its default settings (width, editing, value list, sorting, header text).</summary>
        public void Reset()
        {
            ValueList = null;
            EditorComponent = null;
            SortComparer = null;
            CellActivation = Activation.AllowEdit;
            Header.Caption = null;
        }
    }

    public partial class UltraGridCell
    {
        /// <summary>The value list the cell offers: its own, else its column's.</summary>
        public IValueList ValueListResolved => ValueList ?? Column.ValueList as IValueList;

        /// <summary>Whether the cell may be edited (its activation allows editing and the grid allows updates).</summary>
        public bool CanEnterEditMode =>
            ActivationResolved == Activation.AllowEdit && !Column.Hidden
            && Row.Band.Resolve(o => o.AllowUpdate, DefaultableBoolean.Default) != DefaultableBoolean.False;

        /// <summary>Stores a value in the cell as an edit would (BeforeCellUpdate may refuse it).</summary>
        public void SetValue(object value, bool storeInUndo)
        {
            Row.Band.Layout.Grid.SetCellValue(this, value);
        }

        /// <summary>As SetValue(value, storeInUndo); the stand-in formats the shown cell anew in any case.</summary>
        public void SetValue(object value, bool storeInUndo = false, bool refreshFormatting = true) => SetValue(value, storeInUndo);

        /// <summary>The selected part of the text while the cell is edited; setting it replaces that part (the whole
        /// text when the cell is not being edited).</summary>
        public string SelText
        {
            get => IsInEditMode ? Editor?.SelectedText ?? string.Empty : string.Empty;
            set
            {
                if (IsInEditMode && Editor != null) Editor.SelectedText = value;
                else SetValue(value, false);
            }
        }
    }
}

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraCombo
    {
        /// <summary>What the edit area shows of the selected row (the stand-in's box always shows its text).</summary>
        public EditAreaDisplayStyle EditAreaDisplayStyle { get; set; }
    }
}

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGridCell
    {
        /// <summary>How the cell looks while its row is selected (over the band's selected row appearance).</summary>
        public Appearance SelectedAppearance { get; set; } = new Appearance();
    }

    public partial class UltraGridRow
    {
        /// <summary>Whether the row is not shown: hidden itself or filtered out.</summary>
        public bool HiddenResolved => Hidden || IsFilteredOut;
    }
}

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>A row that heads a group of rows: the rows whose cells of a group-by column hold one value.</summary>
    public partial class UltraGridGroupByRow : UltraGridRow
    {
        internal UltraGridGroupByRow(UltraGridBand band, UltraGridColumn column, object value) : base(band, null, -1)
        {
            Column = column;
            Value = value;
        }

        /// <summary>The group-by column.</summary>
        public UltraGridColumn Column { get; }

        /// <summary>The value the rows of the group share.</summary>
        public object Value { get; }
    }
}

namespace Infragistics.Win.UltraWinGrid
{
    public abstract partial class UltraGridBase
    {
        /// <summary>When edits are written to the data source (the stand-in writes each cell's value when it is stored).</summary>
        public UpdateMode UpdateMode { get; set; }
    }

    public partial class UltraGridBand
    {
        /// <summary>Sizes the band's columns to their content (the grid lays its columns out again).</summary>
        public void PerformAutoResizeColumns(bool sizeColumnsToFitRowCellContent, PerformAutoSizeType autoSizeType) => Layout?.Grid?.RefreshView();
    }
}

namespace Infragistics.Win.UltraWinGrid
{
    public enum HeaderPlacement { Default, RepeatOnBreak, FixedOnTop, OncePerGroupedRowIsland, OncePerRowIsland }

    public partial class UltraGridBand
    {
        /// <summary>Whether the band's caption header is shown (kept; the stand-in shows the column headers only).</summary>
        public bool HeaderVisible { get; set; }
    }

    public partial class UltraGridOverride
    {
        public HeaderPlacement HeaderPlacement { get; set; }
    }
}

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGridGroupByRow
    {
        /// <summary>The rows of the group: group-by rows of the next group-by column, or the data rows.</summary>
        public RowsCollection Rows { get; internal set; }
    }
}

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGridRow
    {
        private bool _expanded;

        /// <summary>Whether the row shows its child rows (a group-by row's rows; other rows have none).</summary>
        public bool Expanded
        {
            get => _expanded;
            set
            {
                if (_expanded == value) return;
                _expanded = value;
                if (IsGroupByRow) Band.Layout?.Grid.RefreshView();
            }
        }

        /// <summary>Sets the expansion without drawing the rows again (a group-by row being made).</summary>
        internal void KeepExpanded(bool expanded) => _expanded = expanded;

        /// <summary>Expands the row and its descendants.</summary>
        public void ExpandAll()
        {
            Expanded = true;
            (this as UltraGridGroupByRow)?.Rows.ExpandAll(true);
        }

        public object GetCellValue(string columnKey) => Cells[columnKey].Value;

        /// <summary>Whether the row's cells may be edited (a cell takes the strictest of its own, its row's and its column's).</summary>
        public Activation Activation { get; set; }
    }
}
