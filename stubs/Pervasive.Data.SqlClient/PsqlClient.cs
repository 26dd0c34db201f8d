// Stand-in for the Pervasive PSQL ADO.NET provider (Pervasive.Data.SqlClient): the types the ValvaRia
// code names, with no database engine behind them. A connection keeps its connection string and
// refuses to open (PsqlException), as a client with no reachable PSQL server does.
using System;
using System.Data;
using System.Data.Common;

namespace Pervasive.Data.SqlClient
{
    public class PsqlException : DbException
    {
        public PsqlException(string message) : base(message) { }
    }

    public class PsqlConnection : DbConnection
    {
        internal const string NoEngine = "Pervasive PSQL is not installed.";
        public PsqlConnection() { }
        public PsqlConnection(string connectionString) { ConnectionString = connectionString; }
        public override string ConnectionString { get; set; }
        public override string Database { get { return ""; } }
        public override string DataSource { get { return ""; } }
        public override string ServerVersion { get { return ""; } }
        public override ConnectionState State { get { return ConnectionState.Closed; } }
        public override void ChangeDatabase(string databaseName) { throw new PsqlException(NoEngine); }
        public override void Close() { }
        public override void Open() { throw new PsqlException(NoEngine); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { throw new PsqlException(NoEngine); }
        protected override DbCommand CreateDbCommand() { throw new PsqlException(NoEngine); }
    }
}
