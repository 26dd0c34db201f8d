// Stand-in for Infragistics.Win.UltraWinGrid (not served by any registry): how a grid offers its row filters (a filter
// row, when it filters, its default operator and where its buttons stand), kept as set: the stand-in's grid filters
// through its bands' ColumnFilters. A column header moved to a visible position shifts the ones behind it.
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
    public enum FilterUIType { Default, HeaderIcons, FilterRow }

    public enum FilterEvaluationTrigger { Default, OnCellValueChange, OnEnterKey, OnLeaveCell, OnLeaveRow }

    public enum FilterOperatorDefaultValue { Default, Equals, NotEquals, StartsWith, Contains, Like }

    public enum FilterOperandStyle { Default, None, UseColumnEditor, Edit, Combo, DropDownList }

    public enum FilterOperatorLocation { Default, WithOperand, AboveOperand, Hidden }

    public enum FilterOperatorDropDownItems { Default, All, None }

    public enum FilterClearButtonLocation { Default, Row, Cell, RowAndCell, Hidden }

    public partial class UltraGridOverride
    {
        public FilterUIType FilterUIType { get; set; }
        public FilterEvaluationTrigger FilterEvaluationTrigger { get; set; }
        public FilterOperatorDefaultValue FilterOperatorDefaultValue { get; set; }
        public FilterOperandStyle FilterOperandStyle { get; set; }
        public FilterOperatorLocation FilterOperatorLocation { get; set; }
        public FilterOperatorDropDownItems FilterOperatorDropDownItems { get; set; }
        public FilterClearButtonLocation FilterClearButtonLocation { get; set; }
    }

    public partial class ColumnHeader
    {
        /// <summary>Shows the column at this visible position; the columns from there on move one place back.</summary>
        public void SetVisiblePosition(int position, bool adjustGroups)
        {
            var band = Column?.Band;
            if (band != null)
                foreach (var other in band.Columns.Cast<UltraGridColumn>().Where(c => c != Column && c.Header.VisiblePosition >= position))
                    other.Header.VisiblePosition++;
            VisiblePosition = position;
            band?.Layout?.Grid.OnColumnsChanged();
        }
    }
}
