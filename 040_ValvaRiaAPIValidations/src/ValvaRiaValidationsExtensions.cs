/*
 * Extension helpers for DataSet and DataTable change checks, null-tolerant array iteration, typed
 * DataRow reads, and ending a With chain on a validator.
 */
using System;
using System.Data;
using System.Linq;

using static System.Collections.Specialized.BitVector32;

namespace ValvaRia.API.Validations
{
    public static class ValvaRiaValidationsExtensions
    {
        /// <summary>
        /// Only rows in the Modified state count; Added and Deleted rows are ignored here and in
        /// the counters below.
        /// </summary>
        public static bool HasModifiedRows(this DataSet dataSet)
            => dataSet.Tables.Cast<DataTable>().Any(t => t.HasModifiedRows());

        public static int CountModifiedRows(this DataSet dataSet)
            => dataSet.Tables.Cast<DataTable>().Sum(t => t.CountModifiedRows());

        public static bool HasModifiedRows(this DataTable dataTable)
            => dataTable.Rows.Cast<DataRow>().Any(t => t.RowState == DataRowState.Modified);

        public static int CountModifiedRows(this DataTable dataTable)
            => dataTable.Rows.Cast<DataRow>().Count(t => t.RowState == DataRowState.Modified);

        public static void ForEach<T>(this T[] items, Action<T>? executeAction)
        {
            foreach (var item in items)
            {
                // A null action is skipped for each item rather than throwing.
                executeAction?.Invoke(item);
            }
        }

        public static bool TryGetTypedValue<T>(this DataRow row, string columnName, out T fieldValue)
        {
            // Only string and Nullable<> targets may take a database null.
            bool isFieldTypeNullable = typeof(T) == typeof(string) || Nullable.GetUnderlyingType(typeof(T)) != null;

            if (row is not null && row.Table?.Columns?.Contains(columnName) == true)
            {
                object value = row[columnName];
                if (value is T typedValue)
                {
                    fieldValue = typedValue;
                    return true;
                }
                else if (isFieldTypeNullable && value is DBNull)
                {
                    fieldValue = default;
                    return true;
                }
                fieldValue = default;
                return false;
            }

            fieldValue = default;
            return false;
        }

        /// <summary>
        /// Casts the chain back to its concrete type so With(...).Build() can initialise a static
        /// field; the result is null if the object is not a T.
        /// </summary>
        public static T Build<T>(this APIValidation<T> item) where T : APIValidation
        {
            return item as T;
        }
    }
}
