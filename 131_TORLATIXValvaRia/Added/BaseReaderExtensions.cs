using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.Converter
{
    /// <summary>
    /// The converter's parts call BaseReader.PrepareMapping with the error as an out argument; the
    /// reader takes it by reference. They read several columns as one value (GetValues) and count a
    /// V8 table's rows that a filter selects (CountRecords).
    /// </summary>
    internal static class BaseReaderExtensions
    {
        public static bool PrepareMapping(this BaseReader reader, string tableName, string selectSql, Dictionary<string, BaseReader.FieldProperty> fields, out Exception exception)
        {
            exception = null;
            return reader.PrepareMapping(tableName, selectSql, fields, ref exception);
        }

        /// <summary>The current row's values of the columns, one after another as one text.</summary>
        public static object GetValues(this BaseReader reader, string[] fields)
        {
            return string.Concat(fields.Select(f => reader.GetValue(f)?.ToString() ?? ""));
        }

        /// <summary>The number of the table's rows the filter (a condition of the caller's) selects.</summary>
        public static long CountRecords(this DataConnector connector, string table, string filter)
        {
            using (var command = connector.CreateDbCommand("SELECT COUNT(*) FROM [" + table + "]" + (string.IsNullOrEmpty(filter) ? "" : " WHERE " + filter)))
                return Convert.ToInt64(command.ExecuteScalar());
        }
    }
}
