/*
 * Streams rows from a source reader into a SQL Server table with SqlBulkCopy, mapping each
 * requested column to the destination column of the same name. The source reader is wrapped in
 * GuidParseReader. It looks up each source column in the table model once, when it is built, and
 * then, as the bulk copy reads values, turns hyphenated GUID strings in columns the model types as
 * Guid into Guid values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using Valvaria.Project.Database;
using Valvaria.Project.VxProjectBase.Helpers;

namespace Valvaria.Project.VxSqlServer
{
    public class BulkCopy : IBulkCopy
    {
        /// <summary>
        /// SQL Server needs no preparation before a copy, so the body is empty.
        /// </summary>
        public void Prepare(IDbConnection connection)
        {
        }

        public async Task CopyAsync(TableModel tableModel, IReadOnlyList<string> columns, IDataReader dataReader, IDbConnection connection, CancellationToken token)
        {
            // TableLock takes a bulk update lock on the destination for the whole copy, and the
            // timeout of 1800 seconds allows half an hour.
            using var bulkCopy = new SqlBulkCopy(connection as SqlConnection, SqlBulkCopyOptions.TableLock, null);
            bulkCopy.DestinationTableName = tableModel.Name;
            bulkCopy.BulkCopyTimeout = 1800;

            foreach (var column in columns)
            {
                bulkCopy.ColumnMappings.Add(column, column);
            }

            await bulkCopy.WriteToServerAsync(new GuidParseReader(tableModel, dataReader), token);
        }

        public class GuidParseReader : DataReaderDecorator
        {
            private readonly IReadOnlyList<bool> _isGuid;

            public GuidParseReader(TableModel tableModel, IDataReader dataReader) : base(dataReader)
            {
                IReadOnlyList<ColumnModel> modelColumns = tableModel.Columns;

                // Holds one flag per schema row, in schema row order, so GetValue can index it by
                // reader ordinal; a column with no matching model column is flagged false.
                _isGuid = Schema.Rows
                    .OfType<DataRow>()
                    .ToList()
                    .Select(r =>
                    {
                        var column = modelColumns.FirstOrDefault(c => c.Name.Equals(r["ColumnName"].ToString(), StringComparison.InvariantCultureIgnoreCase));

                        if (column == null)
                        {
                            return false;
                        }

                        return column.Type == ColumnDataType.Guid;
                    })
                    .ToList();
            }

            public override object GetValue(int i)
            {
                var result = base.GetValue(i);

                // Only string values in Guid columns are converted; a string not in the
                // 36-character hyphenated form, such as one wrapped in braces, is returned
                // unchanged.
                if (_isGuid[i] && result is string guid)
                {
                    if (Guid.TryParseExact(guid, "D", out Guid guidResult))
                    {
                        return guidResult;
                    }
                }

                return result;
            }
        }
    }
}
