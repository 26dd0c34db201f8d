using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Project.Database;
using Valvaria.Project.Shared;

namespace Valvaria.Project.VxSqLite
{
    public class BulkCopy : IBulkCopy
    {
        /// <summary>
        /// Rows per transaction. A batch that fills completely means more rows may follow, so
        /// CopyAsync keeps looping.
        /// </summary>
        private static readonly int BatchSize = 5000;

        public void Prepare(IDbConnection connection)
        {
            // synchronous=OFF skips disk syncs, the journal and temp storage stay in memory, the
            // exclusive lock is kept for the connection's life, and foreign keys are not enforced,
            // so tables can be filled in any order.
            ExecuteSql(connection, "PRAGMA synchronous=OFF;");
            ExecuteSql(connection, "PRAGMA count_changes=OFF;");
            ExecuteSql(connection, "PRAGMA journal_mode=MEMORY;");
            ExecuteSql(connection, "PRAGMA temp_store=MEMORY;");
            ExecuteSql(connection, "PRAGMA locking_mode=EXCLUSIVE;");
            ExecuteSql(connection, "PRAGMA foreign_keys=OFF;");
        }

        public Task CopyAsync(TableModel tableModel, IReadOnlyList<string> columns,
            IDataReader dataReader, IDbConnection connection, CancellationToken token)
        {
            // The native handle lets statements be prepared and stepped directly; the cast throws
            // for a connection that is not a SqliteConnection.
            var db3 = ((SqliteConnection)connection).Handle;
            // The table name is bracket-quoted but column names go in as given, with one
            // positional ? per column; columns A,B on table T give INSERT INTO [T] (A,B) VALUES
            // (?,?).
            var sql = $"INSERT INTO [{tableModel.Name}] " +
                      $"({string.Join(",", columns)}) " +
                      $"VALUES ({string.Join(",", columns.Select(_ => "?"))})";
            int rowsCopied;
            // Each pass copies one batch in its own transaction. With 12,000 rows the passes copy
            // 5000, 5000 and 2000, and the loop stops because 2000 is not BatchSize; with exactly
            // 10,000 rows a third pass reads nothing and commits nothing.
            do
            {
                using (var transaction = connection.BeginTransaction())
                {
                    // The statement is prepared again for each batch and finalized in the finally
                    // block, so it is released even when binding, stepping or cancellation throws.
                    var rc = SQLitePCL.raw.sqlite3_prepare_v2(db3, sql, out var stmt);
                    CheckReturnCode(rc, db3, nameof(SQLitePCL.raw.sqlite3_prepare_v2));

                    try
                    {
                    rowsCopied = 0;
                    while (rowsCopied < BatchSize && dataReader.Read())
                    {
                        // Cancellation is checked once per row; throwing leaves the current batch
                        // uncommitted, so disposing the transaction discards it while batches
                        // already committed stay in the table.
                        token.ThrowIfCancellationRequested();

                        rowsCopied++;

                        // Field i fills placeholder i + 1 because SQLite parameter indexes start
                        // at 1, so the reader's field order must match the order of columns.
                        for (var i = 0; i < dataReader.FieldCount; i++)
                        {
                            var value = dataReader[i];
                            BindParameter(db3, stmt, i + 1, value);
                        }

                        rc = SQLitePCL.raw.sqlite3_step(stmt);
                        CheckReturnCode(rc, db3, nameof(SQLitePCL.raw.sqlite3_step));

                        // Reset rewinds the prepared INSERT so it can be stepped again with the
                        // next row's bindings.
                        rc = SQLitePCL.raw.sqlite3_reset(stmt);
                        CheckReturnCode(rc, db3, nameof(SQLitePCL.raw.sqlite3_reset));
                    }

                    }
                    finally
                    {
                        rc = SQLitePCL.raw.sqlite3_finalize(stmt);
                    }
                    CheckReturnCode(rc, db3, nameof(SQLitePCL.raw.sqlite3_finalize));

                    // An empty batch is never committed; disposing the transaction rolls it back
                    // with nothing to undo.
                    if (rowsCopied > 0)
                    {
                        transaction.Commit();
                    }
                }
            } while (rowsCopied == BatchSize);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Picks the SQLite bind call from the value's runtime type; null and DBNull become SQL
        /// NULL, and any type not listed throws InvalidOperationException naming that type.
        /// </summary>
        private static void BindParameter(SQLitePCL.sqlite3 db3, SQLitePCL.sqlite3_stmt st, int index, object value)
        {
            if (value == null || value is DBNull)
            {
                var rc = SQLitePCL.raw.sqlite3_bind_null(st, index);
                CheckReturnCode(rc, db3, nameof(SQLitePCL.raw.sqlite3_bind_null));
            }
            else switch (value)
            {
                case int int32Value:
                    {
                        var rc = SQLitePCL.raw.sqlite3_bind_int(st, index, int32Value);
                        CheckReturnCode(rc, db3, nameof(SQLitePCL.raw.sqlite3_bind_int));
                        break;
                    }
                case long int64Value:
                    {
                        var rc = SQLitePCL.raw.sqlite3_bind_int64(st, index, int64Value);
                        CheckReturnCode(rc, db3, nameof(SQLitePCL.raw.sqlite3_bind_int64));
                        break;
                    }
                case byte[] blobValue:
                    {
                        var rc = SQLitePCL.raw.sqlite3_bind_blob(st, index, blobValue);
                        CheckReturnCode(rc, db3, nameof(SQLitePCL.raw.sqlite3_bind_blob));
                        break;
                    }
                case string stringValue:
                    {
                        var rc = SQLitePCL.raw.sqlite3_bind_text(st, index, stringValue);
                        CheckReturnCode(rc, db3, nameof(SQLitePCL.raw.sqlite3_bind_text));
                        break;
                    }
                case decimal decimalValue:
                    {
                        // Decimals are stored as doubles, so digits beyond double precision are
                        // rounded.
                        var rc = SQLitePCL.raw.sqlite3_bind_double(st, index, (double)decimalValue);
                        CheckReturnCode(rc, db3, nameof(SQLitePCL.raw.sqlite3_bind_double));
                        break;
                    }
                case double doubleValue:
                    {
                        var rc = SQLitePCL.raw.sqlite3_bind_double(st, index, doubleValue);
                        CheckReturnCode(rc, db3, nameof(SQLitePCL.raw.sqlite3_bind_double));
                        break;
                    }
                case Guid guidValue:
                    {
                        // Guids are stored as 36-character hyphenated text in the D format.
                        var s = guidValue.ToString("D", CultureInfo.InvariantCulture);
                        var rc = SQLitePCL.raw.sqlite3_bind_text(st, index, s);
                        CheckReturnCode(rc, db3, nameof(SQLitePCL.raw.sqlite3_bind_text));
                        break;
                    }
                case DateTime dateTimeValue:
                    {
                        // Dates become invariant text to whole seconds; fractional seconds and the
                        // DateTimeKind are not kept.
                        var s = dateTimeValue.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                        var rc = SQLitePCL.raw.sqlite3_bind_text(st, index, s);
                        CheckReturnCode(rc, db3, nameof(SQLitePCL.raw.sqlite3_bind_text));
                        break;
                    }
                case bool boolValue:
                    {
                        // Booleans are stored as the integers 1 and 0.
                        var rc = SQLitePCL.raw.sqlite3_bind_int(st, index, boolValue ? 1 : 0);
                        CheckReturnCode(rc, db3, nameof(SQLitePCL.raw.sqlite3_bind_int));
                        break;
                    }
                default:
                    throw new InvalidOperationException(string.Format(ValvaRiaProjectTranslations.BindParameterFailedMessage, value.GetType()));
            }
        }

        private static void CheckReturnCode(int result, SQLitePCL.sqlite3 db, string method)
        {
            // 0 is SQLITE_OK and 101 is SQLITE_DONE, the result of a finished INSERT step; any
            // other code, such as a constraint failure, reads the connection's latest error
            // message and throws.
            if (result != 0 && result != 101) // ok or done
            {
                var errmsg = SQLitePCL.raw.sqlite3_errmsg(db);
                var err = errmsg.utf8_to_string();
                throw new InvalidOperationException(string.Format(ValvaRiaProjectTranslations.CheckReturnCodeFailedMessage, method, result, err));
            }
        }

        private static void ExecuteSql(IDbConnection connection, string sql)
        {
            // Runs a single statement with no result; the command is disposed right after.
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }
    }
}
