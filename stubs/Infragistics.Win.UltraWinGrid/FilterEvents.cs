// Stand-in for Infragistics.Win.UltraWinGrid (not served by any registry): the row filter events. AfterRowFilterChanged
// is raised when the conditions of a column's filter change; the grid stand-in has no filter drop-down or custom filter
// dialog of its own, so the Before* filter events are declared for their handlers and raised by nothing here.
using System;
using System.ComponentModel;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class AfterRowFilterChangedEventArgs : EventArgs
    {
        public AfterRowFilterChangedEventArgs(UltraGridColumn column, ColumnFilter newColumnFilter) { Column = column; NewColumnFilter = newColumnFilter; }
        public UltraGridColumn Column { get; }
        public ColumnFilter NewColumnFilter { get; }
    }
    public delegate void AfterRowFilterChangedEventHandler(object sender, AfterRowFilterChangedEventArgs e);
}

namespace Infragistics.Win.UltraWinGrid
{
    public partial class BeforeRowFilterChangedEventArgs : CancelEventArgs
    {
        public BeforeRowFilterChangedEventArgs(UltraGridColumn column, ColumnFilter newColumnFilter) { Column = column; NewColumnFilter = newColumnFilter; }
        public UltraGridColumn Column { get; }
        public ColumnFilter NewColumnFilter { get; }
    }
    public delegate void BeforeRowFilterChangedEventHandler(object sender, BeforeRowFilterChangedEventArgs e);

    public partial class BeforeRowFilterDropDownEventArgs : CancelEventArgs
    {
        public BeforeRowFilterDropDownEventArgs(UltraGridColumn column, ValueList valueList) { Column = column; ValueList = valueList; }
        public UltraGridColumn Column { get; }
        public ValueList ValueList { get; }
    }
    public delegate void BeforeRowFilterDropDownEventHandler(object sender, BeforeRowFilterDropDownEventArgs e);

    public partial class BeforeRowFilterDropDownPopulateEventArgs : EventArgs
    {
        public BeforeRowFilterDropDownPopulateEventArgs(UltraGridColumn column, ValueList valueList) { Column = column; ValueList = valueList; }
        public UltraGridColumn Column { get; }
        public ValueList ValueList { get; }
    }
    public delegate void BeforeRowFilterDropDownPopulateEventHandler(object sender, BeforeRowFilterDropDownPopulateEventArgs e);

    public partial class BeforeCustomRowFilterDialogEventArgs : CancelEventArgs
    {
        public BeforeCustomRowFilterDialogEventArgs(UltraGridColumn column) { Column = column; }
        public UltraGridColumn Column { get; }
    }
    public delegate void BeforeCustomRowFilterDialogEventHandler(object sender, BeforeCustomRowFilterDialogEventArgs e);

    public abstract partial class UltraGridBase
    {
        public event BeforeRowFilterChangedEventHandler BeforeRowFilterChanged;
        public event BeforeRowFilterDropDownEventHandler BeforeRowFilterDropDown;
        public event BeforeRowFilterDropDownPopulateEventHandler BeforeRowFilterDropDownPopulate;
        public event BeforeCustomRowFilterDialogEventHandler BeforeCustomRowFilterDialog;
    }
}
