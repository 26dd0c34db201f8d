/*
 * Gives OLE DB access to one Access database file. InitProvider sets the connection prefix and the
 * full file path, closing any connection still open. Reading a table, reading the schema and
 * running statements all share one connection that is opened lazily and reused until Dispose or
 * the next InitProvider. IsConnectionValid opens a short-lived connection of its own instead.
 * ExecuteNonQuery empties each custom-label table that the statements insert into before it runs
 * them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using TORLATIX.Core.Logs;
using Logger = TORLATIX.Core.Logs.Logger;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers
{
    public class MdbAccessProvider : IMdbAccessProvider
    {
        private readonly ILogger _logger = Logger.Get<MdbAccessProvider>(VXComponent.Data);

        private string m_defaultAccessConnection;
        private string m_importFileName;
        private OleDbConnection DbConnection;

        /// <summary>
        /// The prefix ends in "Data Source=", so appending the full path completes the connection
        /// string.
        /// </summary>
        private string ConnectionString => $"{m_defaultAccessConnection}{m_importFileName}";

        /// <summary>
        /// Must run before any other member. Dispose is called first so that a connection to the
        /// previous file is closed. FileInfo turns a relative name into a full path against the
        /// current directory.
        /// </summary>
        public void InitProvider(string defaultAccessConnection, string importFileName)
        {
            Dispose();
            m_defaultAccessConnection = defaultAccessConnection;
            var fi = new FileInfo(importFileName);
            m_importFileName = fi.FullName;
        }

        /// <summary>
        /// Returns false for a missing file. For a file that exists, OleDbConnection.Open throws on
        /// failure instead of returning false.
        /// </summary>
        public bool IsConnectionValid()
        {
            if (!new FileInfo(m_importFileName).Exists)
            {
                return false;
            }

            using (var con = new OleDbConnection(ConnectionString))
            {
                con.Open();
                var valid = (con.State == ConnectionState.Open);
                con.Close();

                return valid;
            }
        }

        /// <summary>
        /// An empty name returns an empty table without touching the database. TableDirect reads
        /// the whole table by name, and BeginLoadData suspends notifications and constraints while
        /// the rows load.
        /// </summary>
        public DataTable ReadSingleTable(string tableName)
        {
            var table = new DataTable { TableName = tableName };

            if (string.IsNullOrEmpty(tableName))
            {
                return table;
            }

            InitializeContextIfNecessary();

            using (var cmd = new OleDbCommand { Connection = DbConnection, CommandType = CommandType.TableDirect, CommandText = tableName })
            using (var sda = cmd.ExecuteReader())
            {
                if (sda != null)
                {
                    table.BeginLoadData();
                    table.Load(sda);
                    table.EndLoadData();
                }
            }

            return table;
        }

        /// <summary>
        /// Four null restrictions (catalog, schema, table, column) return every column. The rows
        /// are grouped into a map such as {"Infor_Pipes": ["COMPKEY", ...]}, which the SQL
        /// converter checks columns against.
        /// </summary>
        public Dictionary<string, List<string>> GetTablesAndFieldNames()
        {
            InitializeContextIfNecessary();

            return DbConnection.GetSchema("Columns", new string[4])
                               .AsEnumerable()
                               .GroupBy(t => t.Field<string>("TABLE_NAME"))
                               .ToDictionary(t => t.Key, t => t.Select(x => x.Field<string>("COLUMN_NAME")).ToList());
        }

        /// <summary>
        /// The spaces around each name keep the matches apart: "Insert into PACP_Custom_Labels ("
        /// contains " PACP_Custom_Labels " but not " Custom_Labels ", because an underscore comes
        /// before that text. Deleting first makes the inserted labels replace the old ones rather
        /// than add to them.
        /// </summary>
        private void DeleteCustomLabels(IEnumerable<string> statements, OleDbCommand cmd)
        {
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

        /// <summary>
        /// Returns the sum of rows affected by the statements; the deletes are not counted. On the
        /// first failure it logs the error and rethrows with the failing statement added to the
        /// message. No transaction is used, so statements that ran before the failure stay in the
        /// file. The statements are enumerated more than once, so a lazy sequence is evaluated
        /// again each time.
        /// </summary>
        public int ExecuteNonQuery(IEnumerable<string> statements)
        {
            InitializeContextIfNecessary();

            var executedCount = 0;

            var statementsEnum = statements.GetEnumerator();

            var cmd = new OleDbCommand
            {
                Connection = DbConnection,
                CommandType = CommandType.Text
            };

            DeleteCustomLabels(statements, cmd);

            while (statementsEnum.MoveNext())
            {
                try
                {
                    cmd.CommandText = statementsEnum.Current;
                    executedCount += cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    _logger.Exception(ex);
                    var problematicQuery = "Problematic query: " + statementsEnum.Current;
                    _logger.Debug(problematicQuery);
                    throw new Exception(ex.Message + Environment.NewLine + problematicQuery, ex);
                }
            }

            return executedCount;
        }

        /// <summary>
        /// Reuses the connection while it is open; a closed or disposed one is replaced with a new
        /// connection to the current file.
        /// </summary>
        private void InitializeContextIfNecessary()
        {
            if (DbConnection != null && DbConnection.State == ConnectionState.Open)
            {
                return;
            }

            DbConnection = new OleDbConnection(ConnectionString);
            DbConnection.Open();
        }

        /// <summary>
        /// Does nothing if there is no connection or it is already closed. The disposed object
        /// stays in the field until InitializeContextIfNecessary replaces it.
        /// </summary>
        public void Dispose()
        {
            if (DbConnection == null || DbConnection.State == ConnectionState.Closed)
            {
                return;
            }

            DbConnection.Close();
            DbConnection.Dispose();
        }
    }
}
