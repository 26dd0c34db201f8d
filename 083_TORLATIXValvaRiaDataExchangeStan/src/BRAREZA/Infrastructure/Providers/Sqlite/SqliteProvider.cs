/*
 * Wraps a single SQLite connection to one database file, used both to write converted records and
 * to read tables back. InitProvider points the provider at a file and closes any open connection.
 * The connection itself is opened lazily by InitializeContextIfNecessary before each write, schema
 * read or table read, and is reopened after Dispose. ExecuteNonQuery runs all given statements in
 * one transaction, first clearing any custom label table the statements insert into.
 * GetTablesAndFieldNames supplies the schema the converter uses to filter columns.
 */
using JetBrains.Annotations;
using TORLATIX.Core.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers.Sqlite
{
    public class SqliteProvider : ISqliteProvider
    {
        private readonly ILogger _logger = Logger.Get<MdbAccessProvider>(VXComponent.MediaDistribution);

        private string m_importFileName;

        /// <summary>
        /// BinaryGuid=False stores Guid values as text rather than as blobs.
        /// </summary>
        private string ConnectionString =>
            $"Data source=\"{m_importFileName}\";Version=3;BinaryGuid=False;UseUTF16Encoding=True;";
        private SQLiteConnection DbConnection;
        /// <summary>
        /// Set when Dispose closes the connection, and cleared again when a new connection opens.
        /// </summary>
        private bool _disposed = false;

        public void InitProvider(string importFileName)
        {
            // Closes a connection left open for a previous file; Dispose returns at once when
            // there is none.
            if (!_disposed)
                Dispose();
            var importFile = new FileInfo(importFileName);
            // Resolved to a full path now, against the current directory at this moment.
            m_importFileName = importFile.FullName;
        }

        public bool IsConnectionValid()
        {
            // Checked first because opening SQLite on a missing path creates a new, empty database
            // file.
            if (!new FileInfo(m_importFileName).Exists)
            {
                return false;
            }

            using (var connection = new SQLiteConnection(ConnectionString))
            {
                connection.Open();

                var isConnected = connection.State == ConnectionState.Open;

                connection.Close();

                return isConnected;
            }
        }

        public int ExecuteNonQuery([NotNull] IEnumerable<string> statements)
        {
            InitializeContextIfNecessary();

            var result = 0;
            // handle transaction error
            IEnumerator<string> enumerator = statements.GetEnumerator();
            // All statements share one transaction. An exception leaves the using block without
            // Commit, and disposing the uncommitted transaction rolls it back.
            using (var transaction = DbConnection.BeginTransaction())
            {
                using (var cmd = new SQLiteCommand(DbConnection))
                {
                    cmd.CommandType = CommandType.Text;

                    // Runs inside the same transaction, so the deletions are undone along with the
                    // inserts if any statement fails.
                    DeleteCustomLabels(statements, cmd);

                    while (enumerator.MoveNext())
                    {
                        try
                        {
                            cmd.CommandText = enumerator.Current;
                            // Adds up the affected rows, so three single-row inserts give 3; rows
                            // removed by DeleteCustomLabels are not counted.
                            result += cmd.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            _logger.Exception(e, String.Empty);
                            var msg = "Problematic query: " + enumerator.Current;
                            _logger.Debug(msg);
                            // The wrapped exception carries the failing statement text in its
                            // message.
                            throw new Exception(e.Message + Environment.NewLine + msg, e);
                        }
                    }
                }
                try
                {
                    // Commit is attempted only while the connection is still open.
                    if (DbConnection.State == ConnectionState.Open)
                        transaction.Commit();
                }
                catch (Exception e)
                {
                    _logger.Exception(e, String.Empty);
                    transaction.Rollback();
                    throw;
                }
            }

            return result;
        }

        public Dictionary<string, List<string>> GetTablesAndFieldNames()
        {
            InitializeContextIfNecessary();

            // Four null restrictions ask for the columns of every table; for example, a table with
            // columns A and B gives an entry mapping its name to [A, B].
            return DbConnection.GetSchema("Columns", new string[4])
                .AsEnumerable()
                .GroupBy(t => t.Field<string>("TABLE_NAME"))
                .ToDictionary(t => t.Key,
                              t => t.Select(x => x.Field<string>("COLUMN_NAME")).ToList());
        }

        public DataTable ReadSingleTable(string tableName)
        {
            var result = new DataTable() { TableName = tableName };
            // An empty name returns an empty table without opening a connection.
            if (string.IsNullOrEmpty(tableName)) return result;

            InitializeContextIfNecessary();

            using (SQLiteCommand cmd = new SQLiteCommand(DbConnection))
            {
                // Double quotes in the name are doubled, so my"t becomes "my""t" and the whole
                // name stays one quoted identifier.
                cmd.CommandText = "SELECT * FROM \"" + tableName.Replace("\"", "\"\"") + "\"";

                using (var adapter = cmd.ExecuteReader())
                {
                    if (adapter != null)
                    {
                        result.BeginLoadData();
                        result.Load(adapter);
                        result.EndLoadData();
                    }
                }
            }

            return result;
        }

        private void InitializeContextIfNecessary()
        {
            // Opens a new connection on first use, after Dispose, or when the previous connection
            // was closed.
            if (_disposed || DbConnection == null || DbConnection.State == ConnectionState.Closed)
            {
                DbConnection = new SQLiteConnection(ConnectionString);
                DbConnection.Open();
                _disposed = false;
            }
        }

        private void DeleteCustomLabels(IEnumerable<string> statements, SQLiteCommand cmd)
        {
            // Each table is emptied only when some statement names it between spaces, so its
            // inserts replace the old rows; the leading space keeps this check from matching
            // inside PACP_Custom_Labels, where the name follows an underscore.
            if (statements.Any(t => t.Contains(" Custom_Labels ")))
            {
                cmd.CommandText = "DELETE FROM Custom_Labels";
                cmd.ExecuteNonQuery();
            }
            if (statements.Any(t => t.Contains(" PACP_Custom_Labels ")))
            {
                cmd.CommandText = "DELETE FROM PACP_Custom_Labels";
                cmd.ExecuteNonQuery();
            }
            if (statements.Any(t => t.Contains(" LACP_Custom_Labels ")))
            {
                cmd.CommandText = "DELETE FROM LACP_Custom_Labels";
                cmd.ExecuteNonQuery();
            }
            if (statements.Any(t => t.Contains(" MH_Custom_Labels ")))
            {
                cmd.CommandText = "DELETE FROM MH_Custom_Labels";
                cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            // Only an open connection is closed; in any other case _disposed keeps its value.
            if (DbConnection == null || DbConnection.State == ConnectionState.Closed)
            {
                return;
            }

            DbConnection.Close();
            DbConnection.Dispose();
            _disposed = true;
        }
    }
}
