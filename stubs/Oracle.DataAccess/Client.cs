// Stand-in for the Oracle.DataAccess.Client provider: the types the ValvaRia code names, with
// no Oracle client behind them. A connection keeps its connection string and refuses to open.
using System;
using System.Data;
using System.Data.Common;

namespace Oracle.DataAccess.Client
{
    public class OracleConnectionStringBuilder : DbConnectionStringBuilder
    {
        public OracleConnectionStringBuilder() { }
        public OracleConnectionStringBuilder(string connectionString) { ConnectionString = connectionString; }
        public string DataSource { get { return Get("Data Source"); } set { this["Data Source"] = value; } }
        public string UserID { get { return Get("User Id"); } set { this["User Id"] = value; } }
        public string Password { get { return Get("Password"); } set { this["Password"] = value; } }
        private string Get(string key) { object v; return TryGetValue(key, out v) ? Convert.ToString(v) : ""; }
    }

    public class OracleConnection : DbConnection
    {
        private ConnectionState m_state = ConnectionState.Closed;
        public OracleConnection() { }
        public OracleConnection(string connectionString) { ConnectionString = connectionString; }
        public override string ConnectionString { get; set; }
        public override string Database { get { return ""; } }
        public override string DataSource { get { return new OracleConnectionStringBuilder(ConnectionString ?? "").DataSource; } }
        public override string ServerVersion { get { return ""; } }
        public override ConnectionState State { get { return m_state; } }
        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }
        public override void Close() { m_state = ConnectionState.Closed; }
        /// <summary>
        /// Opening always throws NotSupportedException, so State stays Closed; the real provider
        /// connects to the database named in the connection string.
        /// </summary>
        public override void Open() { throw new NotSupportedException("No Oracle client is installed."); }
        /// <summary>
        /// Starting a transaction always throws here, where the real provider begins one on the
        /// open connection.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { throw new NotSupportedException("No Oracle client is installed."); }
        protected override DbCommand CreateDbCommand() { return new OracleCommand { Connection = this }; }
    }

    public class OracleCommand : DbCommand
    {
        private readonly OracleParameterCollection m_parameters = new OracleParameterCollection();
        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbParameterCollection DbParameterCollection { get { return m_parameters; } }
        protected override DbTransaction DbTransaction { get; set; }
        public override void Cancel() { }
        /// <summary>
        /// Every execute method (ExecuteNonQuery, ExecuteScalar and the data reader) throws
        /// NotSupportedException, where the real provider runs the command against the server.
        /// </summary>
        public override int ExecuteNonQuery() { throw new NotSupportedException("No Oracle client is installed."); }
        public override object ExecuteScalar() { throw new NotSupportedException("No Oracle client is installed."); }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new OracleParameter(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { throw new NotSupportedException("No Oracle client is installed."); }
    }

    public class OracleParameter : DbParameter
    {
        public OracleParameter() { }
        public OracleParameter(string name, object value) { ParameterName = name; Value = value; }
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { DbType = DbType.String; }
    }

    public class OracleParameterCollection : DbParameterCollection
    {
        private readonly System.Collections.Generic.List<DbParameter> m_items = new System.Collections.Generic.List<DbParameter>();
        public override int Count { get { return m_items.Count; } }
        public override object SyncRoot { get { return m_items; } }
        public override int Add(object value) { m_items.Add((DbParameter)value); return m_items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { m_items.Clear(); }
        public override bool Contains(object value) { return m_items.Contains((DbParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((System.Collections.ICollection)m_items).CopyTo(array, index); }
        public override System.Collections.IEnumerator GetEnumerator() { return m_items.GetEnumerator(); }
        public override int IndexOf(object value) { return m_items.IndexOf((DbParameter)value); }
        public override int IndexOf(string parameterName) { return m_items.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { m_items.Insert(index, (DbParameter)value); }
        public override void Remove(object value) { m_items.Remove((DbParameter)value); }
        public override void RemoveAt(int index) { m_items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { m_items.RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return m_items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return m_items[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { m_items[index] = value; }
        protected override void SetParameter(string parameterName, DbParameter value) { m_items[IndexOf(parameterName)] = value; }
    }
}

namespace Oracle.DataAccess.Types
{
    /// <summary>Stand-in for the Oracle types namespace, which the code imports.</summary>
    public struct OracleDecimal
    {
        public decimal Value { get; set; }
    }
}
