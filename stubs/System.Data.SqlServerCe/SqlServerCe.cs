// Stand-in for SQL Server Compact (System.Data.SqlServerCe): the types the ValvaRia code names,
// with no engine behind them. Connections keep their connection string and refuse to open; the
// runs here use SQLite instead.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Every engine operation throws NotSupportedException with the NoEngine message: Open,
    /// CreateCommand, BeginTransaction, ChangeDatabase, CreateDatabase, Shrink and the adapter's
    /// Fill. No query can ever run, and Close only sets the state back to Closed. The builder's
    /// DataSource and Password give an empty string for a missing key.
    /// </summary>
    public class SqlCeConnectionStringBuilder : DbConnectionStringBuilder
    {
        public SqlCeConnectionStringBuilder() { }
        public SqlCeConnectionStringBuilder(string connectionString) { ConnectionString = connectionString; }
        public string DataSource { get { return Get("Data Source"); } set { this["Data Source"] = value; } }
        public string Password { get { return Get("Password"); } set { this["Password"] = value; } }
        private string Get(string key) { object v; return TryGetValue(key, out v) ? Convert.ToString(v) : ""; }
    }

    public class SqlCeConnection : DbConnection
    {
        internal const string NoEngine = "SQL Server Compact is not installed.";
        private ConnectionState m_state = ConnectionState.Closed;
        public SqlCeConnection() { }
        public SqlCeConnection(string connectionString) { ConnectionString = connectionString; }
        public override string ConnectionString { get; set; }
        public override string Database { get { return ""; } }
        public override string DataSource { get { return new SqlCeConnectionStringBuilder(ConnectionString ?? "").DataSource; } }
        public override string ServerVersion { get { return ""; } }
        public override ConnectionState State { get { return m_state; } }
        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(NoEngine); }
        public override void Close() { m_state = ConnectionState.Closed; }
        public override void Open() { throw new NotSupportedException(NoEngine); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { throw new NotSupportedException(NoEngine); }
        protected override DbCommand CreateDbCommand() { throw new NotSupportedException(NoEngine); }
    }

    public class SqlCeEngine : IDisposable
    {
        public SqlCeEngine(string connectionString) { LocalConnectionString = connectionString; }
        public string LocalConnectionString { get; set; }
        public void CreateDatabase() { throw new NotSupportedException(SqlCeConnection.NoEngine); }
        public void Shrink() { throw new NotSupportedException(SqlCeConnection.NoEngine); }
        public void Dispose() { }
    }

    public class SqlCeDataAdapter : DbDataAdapter
    {
        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection connection) { }
        public override int Fill(DataSet dataSet) { throw new NotSupportedException(SqlCeConnection.NoEngine); }
    }
}
