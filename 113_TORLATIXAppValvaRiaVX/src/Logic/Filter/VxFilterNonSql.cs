/*
 * Filters Infragistics grid rows on columns whose data does not come from SQL, by hiding rows in
 * the grid itself and not by querying. ApplyFilter first unhides every row, then checks each row's
 * cell in the filtered column against the filter text through IsColumnNonSqlQueryFiltered, and
 * hides the rows that fail. IsSqlQueryFilter tells whether a column is bound to the grid's data
 * source model, which shows whether it is SQL-backed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core.UI.Model;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.Core.UI.Infrastructure;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Filter
{
    public static class VxFilterNonSql
    {
        private const string columnFilterAll = "";
        /// <summary>
        /// These two strings are the exact condition texts treated as "blanks" and "not empty"; any
        /// other wording goes to the default case.
        /// </summary>
        private const string columnFilterBlanks = @"= '(DBNull)' OR = '(DBNull)' OR = ''";
        private const string columnFilterNotEmpty = @"!= '(DBNull)' AND != '(DBNull)' AND != ''";

        /// <summary>
        /// Applies filter to grid with non-SQL query values(columns with non-SQL queries data), hiding excess rows.
        /// </summary>
        /// <param name="grid">Grid to filter.</param>
        /// <param name="columnConditions">Conditions to filter on.</param>
        public static bool ApplyFilter(UltraGrid grid, AfterRowFilterChangedEventArgs columnConditions)
        {
            // Unhiding all rows first means each call filters from the full set, so conditions
            // from earlier calls do not pile up.
            ClearFilter(grid);
            //apply only if the column is present in the grid
            if (!GridContainsColumn(grid, columnConditions.Column.Key))
                return false;

            List<UltraGridRow> rowsToHide = new List<UltraGridRow>();
            foreach (UltraGridRow row in grid.Rows)
            {
                foreach (UltraGridCell cell in row.Cells)
                {
                    if (cell.Column.Key == columnConditions.Column.Key)
                    {
                        // Both the value and the condition are formatted with "{0}", so a null
                        // becomes an empty string; rows that have no cell with this key are never
                        // hidden.
                        if (IsColumnNonSqlQueryFiltered(string.Format("{0}", cell.Value), string.Format("{0}", columnConditions.NewColumnFilter)))
                        {
                            break;
                        }
                        rowsToHide.Add(row);
                        break;
                    }
                }
            }
            // Rows are collected first and hidden after the loop; the result is true only if at
            // least one row was hidden.
            foreach (UltraGridRow row in rowsToHide) row.Hidden = true;
            return rowsToHide.Count > 0;
        }

        private static void ClearFilter(UltraGrid grid)
        {
            foreach (UltraGridRow row in grid.Rows)
            {
                row.Hidden = false;
            }
        }

        private static bool GridContainsColumn(UltraGrid grid, string columnKey)
        {
            // An empty grid counts as not holding the column, so ApplyFilter returns false after
            // only clearing.
            if (grid.Rows.Count == 0) return false;
            foreach (UltraGridCell cell in grid.Rows[0].Cells)
            {
                if (cell.Column.Key == columnKey) return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true when the row should stay visible.
        /// </summary>
        private static bool IsColumnNonSqlQueryFiltered(string columnValue, string condition)
        {
            switch (condition)
            {
                case columnFilterAll: return true;
                case columnFilterBlanks: return columnValue == string.Empty;
                case columnFilterNotEmpty: return columnValue != string.Empty;
                default:
                    // Strips the leading operator plus quote and the trailing quote; for example,
                    // "= '12'" gives "12", and only numeric values are compared as exact text.
                    var conditionValue = condition.Substring(3, condition.Length - 4); //cut operator and quotation marks
                    int num;
                    if (Int32.TryParse(conditionValue, out num)) //is number
                    {
                        return columnValue == conditionValue;
                    }
                    break;
            }
            // Non-numeric conditions keep every row.
            return true;
        }

        /// <summary>
        /// Returns false when the grid has no data source, and true when a model column is bound to
        /// the given name.
        /// </summary>
        public static bool IsSqlQueryFilter<T>(UltraGrid grid, string columnValue) where T: IBaseGridRowModel
        {
            var dataSource = (GridModelBindingList<T>)grid.DataSource;
            if (dataSource == null) return false;
            return dataSource.Columns.FirstOrDefault(col => col.BoundColumn == columnValue) != null;
        }
    }
}
