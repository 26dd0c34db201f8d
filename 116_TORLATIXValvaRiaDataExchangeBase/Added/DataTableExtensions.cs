using System;
using System.Data;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common
{
    /// <summary>
    /// Schema-table helper that CommonExtensions.SetModelFromReader calls on a reader's GetSchemaTable().
    /// </summary>
    public static class DataTableExtensions
    {
        /// <summary>True when the schema table lists a result column of that name (case-insensitive).</summary>
        public static bool ColumnExists(this DataTable schemaTable, string columnName)
        {
            if (schemaTable == null || string.IsNullOrEmpty(columnName))
                return false;
            foreach (DataRow row in schemaTable.Rows)
            {
                if (string.Equals(Convert.ToString(row["ColumnName"]), columnName, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
    }
}
