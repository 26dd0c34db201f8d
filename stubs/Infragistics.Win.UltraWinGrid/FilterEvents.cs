// Stand-in for Infragistics.Win.UltraWinGrid (not served by any registry): the row filter events. AfterRowFilterChanged
// is raised when the conditions of a column's filter change; the grid stand-in has no filter drop-down or custom filter
// dialog of its own, so the Before* filter events are declared for their handlers and raised by nothing here.
using System;
using System.ComponentModel;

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
