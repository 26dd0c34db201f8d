// Stand-in for Infragistics.Win.UltraWinGrid (not served by any registry): the grid's
// enumerations, as the callers name them.
namespace Infragistics.Win.UltraWinGrid
{
    public enum SortIndicator { Default, None, Ascending, Descending, Disabled }

    public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }

    public enum CellClickAction { Default, Edit, RowSelect, CellSelect, EditAndSelectText, ActivateOnly }

    public enum HeaderClickAction { Default, Select, SortSingle, SortMulti, ExternalSortSingle, ExternalSortMulti }

    public enum RowFilterMode { Default, AllRowsInBand, SiblingRowsOnly }

    public enum RowSizing { Default, Fixed, Free, Sychronized, AutoFixed, AutoFree }

    public enum SelectType { Default, None, Single, Extended, SingleAutoDrag, ExtendedAutoDrag }

    public enum ScrollBounds { ScrollToLastItem, ScrollToFill }

    public enum ScrollStyle { Default, Deferred, Immediate }

    public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }

    public enum AllowAddNew { Default, No, Yes, TemplateOnBottom, TemplateOnTop, TemplateOnTopWithTabRepeat, FixedAddRowOnTop, FixedAddRowOnBottom }

    public enum ColumnAutoSizeMode { Default, None, VisibleRows, SiblingRowsOnly, AllRowsInBand, AllRows }

    public enum ColumnStyle
    {
        Default, Edit, EditButton, CheckBox, TriStateCheckBox, DropDown, DropDownList, DropDownValidate,
        Button, DropDownCalendar, Date, DateWithoutDropDown, Image, Integer, Double, Currency, TimeWithSpin, Color, Font, URL, FormattedText, Time, DateTime
    }

    public enum ButtonDisplayStyle { Always, OnMouseEnter, OnMouseEnterOrFocus, Never, OnCellActivate, OnRowActivate, OnFocus }

    public enum AllowRowSummaries { Default, False, True, BasedOnDataType, SingleSummary, SingleSummaryBasedOnDataType }

    public enum CellDisplayStyle { Default, FullEditorDisplay, PlainText, FormattedText }

    public enum AllowColMoving { Default, NotAllowed, WithinBand, WithinGroup }

    public enum AllowColSwapping { Default, NotAllowed, WithinBand, WithinGroup }

    public enum AllowGroupMoving { Default, NotAllowed, WithinBand }

    public enum AllowGroupSwapping { Default, NotAllowed, WithinBand }

    public enum AllowColSizing { Default, None, Free, Synchronized }

    [System.Flags]
    public enum AllowMultiCellOperation { Default = 0, None = 1, Copy = 2, CopyWithHeaders = 4, Cut = 8, Delete = 16, Paste = 32, Undo = 64, Redo = 128 }

    public enum ExcludeFromColumnChooser { Default, True, False }

    public enum HeaderCheckBoxAlignment { Default, Left, Right, Center, Top, Bottom }

    public enum HeaderCheckBoxSynchronization { Default, None, Band, RowsCollection }

    public enum HeaderCheckBoxVisibility { Default, Never, Always, WhenUsingCheckEditor }

    public enum RowSelectorNumberStyle { None, RowIndex, VisibleIndex, ListIndex }

    public enum RowSelectorHeaderStyle { Default, None, SeparateElement, ExtendFirstColumn, ColumnChooserButton }

    public enum FilterComparisionOperator
    {
        Equals, NotEquals, LessThan, LessThanOrEqualTo, GreaterThan, GreaterThanOrEqualTo, Like, NotLike,
        Match, DoesNotMatch, StartsWith, DoesNotStartWith, EndsWith, DoesNotEndWith, Contains, DoesNotContain, Custom
    }

    public enum FilterLogicalOperator { And, Or }

    public enum ViewStyle { SingleBand, MultiBand }

    public enum ViewStyleBand { Vertical, Horizontal, OutlookGroupBy }

    public enum UpdateMode { OnRowChange, OnCellChange, OnUpdate, OnRowChangeOrLostFocus, OnCellChangeOrLostFocus }

}
