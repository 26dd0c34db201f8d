// Stand-in for ErikEJ.SqlCe (SqlCeBulkCopy, the bulk copy library for SQL Server Compact; not served
// on NuGet here). Called members only: the rows of a DataTable are inserted into the destination
// table through a SqlCeConnection, which refuses to open here (no SQL CE engine); the runs here take
// the SQLite path.
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;

namespace ErikEJ.SqlCe
{
    /// <summary>
    /// Rows go in one at a time, each through its own parameterised INSERT. A DBNull value takes
    /// the column's DefaultValue unless KeepNulls is set, and IgnoreDuplicateErrors swallows every
    /// DbException, not only duplicate-key errors. The connection stub never opens, so
    /// WriteToServer throws before the first row.
    /// </summary>
    [System.Flags]
    public enum SqlCeBulkCopyOptions
    {
        None = 0,
        KeepNulls = 1,
        IgnoreDuplicateErrors = 2
    }

    public class SqlCeBulkCopy : System.IDisposable
    {
        private readonly SqlCeConnection m_connection;
        private readonly bool m_ownsConnection;
        private readonly SqlCeBulkCopyOptions m_options;

        public SqlCeBulkCopy(string connectionString, SqlCeBulkCopyOptions options)
            : this(new SqlCeConnection(connectionString), options)
        {
            m_ownsConnection = true;
        }

        public SqlCeBulkCopy(SqlCeConnection connection, SqlCeBulkCopyOptions options)
        {
            m_connection = connection;
            m_options = options;
        }

        public string DestinationTableName { get; set; }

        public void WriteToServer(DataTable table)
        {
            if (m_connection.State != ConnectionState.Open)
                m_connection.Open();
            var columns = table.Columns.Cast<DataColumn>().ToList();
            string sql = "INSERT INTO [" + DestinationTableName + "] (" + string.Join(", ", columns.Select(c => "[" + c.ColumnName + "]")) +
                ") VALUES (" + string.Join(", ", columns.Select((c, i) => "@p" + i)) + ")";
            foreach (DataRow row in table.Rows)
            {
                using (var command = m_connection.CreateCommand())
                {
                    command.CommandText = sql;
                    for (int i = 0; i < columns.Count; i++)
                    {
                        var p = command.CreateParameter();
                        p.ParameterName = "@p" + i;
                        object value = row[i];
                        p.Value = value == System.DBNull.Value && (m_options & SqlCeBulkCopyOptions.KeepNulls) == 0 && columns[i].DefaultValue != System.DBNull.Value
                            ? columns[i].DefaultValue : value;
                        command.Parameters.Add(p);
                    }
                    try { command.ExecuteNonQuery(); }
                    catch (System.Data.Common.DbException) when ((m_options & SqlCeBulkCopyOptions.IgnoreDuplicateErrors) != 0) { }
                }
            }
        }

        public void Close()
        {
            if (m_ownsConnection)
                m_connection.Close();
        }

        public void Dispose() { Close(); }
    }
}
