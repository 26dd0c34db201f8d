/*
 * Adds a lookup to GridDataSource that returns the first column whose grid key equals a name,
 * ignoring case, or null when none does.
 */
using Infragistics.Shared;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.Helpers
{
    public  static class GridDataSourceExtensions
    {
        public static GridColumn FindColumn(this GridDataSource gridDataSource, string columnName)
        {
            return gridDataSource.AllColumns.FirstOrDefault(t => String.Equals(t.GridCol.Key, columnName, StringComparison.InvariantCultureIgnoreCase));
        }

    }
}
