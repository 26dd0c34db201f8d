/*
 * Wraps a SQL Server connection string as a database address and reads the database, server,
 * instance, port and user back out of the parsed builder. The Data Source is split at its first
 * comma into host part and port, and the host part is split again at its first backslash. Two
 * addresses are equal when their builders produce the same connection string. GetMetaDatabasePath
 * derives a sibling address whose catalog name has "_Meta" appended.
 */
using System;
using System.Data.Common;
using Microsoft.Data.SqlClient;
using Valvaria.Project.Connection;

namespace Valvaria.Project.VxSqlServer
{
    public class ConnectionStringAddress : IRemoteAddress
    {
        private SqlConnectionStringBuilder _connectionStringBuilder;

        public ConnectionStringAddress(SqlConnectionStringBuilder connectionStringBuilder)
        {
            _connectionStringBuilder = connectionStringBuilder;
        }

        public ConnectionStringAddress(string connectionString)
        {
            _connectionStringBuilder = new SqlConnectionStringBuilder(connectionString);
        }

        public DatabaseType Type => DatabaseType.SqlServer;
        public string ShortName => ServerAndServiceName;
        public string FullName => ConnectionString;
        public string CaseInsensitiveExpression => null;
        /// <summary>
        /// Every instance reports itself valid, whatever its connection string holds.
        /// </summary>
        public bool IsValid => true;

        #region IRemoteAddress

        public string DatabaseName => _connectionStringBuilder.InitialCatalog;

        /// <summary>
        /// Drops any ",port" suffix, so a Data Source of "db01\inst,1433" gives "db01\inst"; a
        /// value without a comma is returned whole.
        /// </summary>
        public string ServerAndServiceName
        {
            get
            {
                if (_connectionStringBuilder?.DataSource?.Contains(',') ?? false)
                {
                    return _connectionStringBuilder?.DataSource?.Substring(0, _connectionStringBuilder.DataSource.IndexOf(','));
                }
                return _connectionStringBuilder?.DataSource;
            }
        }

        public string ConnectionString => ((DbConnectionStringBuilder)_connectionStringBuilder).ConnectionString;

        /// <summary>
        /// Returns the text after the first backslash, so "db01\inst" gives "inst"; without a
        /// backslash, the whole server-and-service value comes back.
        /// </summary>
        public string ServerName
        {
            get
            {
                if (ServerAndServiceName?.Contains('\\') == true)
                {
                    return ServerAndServiceName.Substring(ServerAndServiceName.IndexOf('\\') + 1);
                }
                return ServerAndServiceName;
            }
        }

        /// <summary>
        /// Returns the text before the first backslash, so "db01\inst" gives "db01"; without a
        /// backslash, the result is null.
        /// </summary>
        public string ServiceName
        {
            get
            {
                if (ServerAndServiceName?.Contains('\\') == true)
                {
                    return ServerAndServiceName.Substring(0, ServerAndServiceName.IndexOf('\\'));
                }
                return null;
            }
        }

        public int? Port
        {
            get
            {
                // "db01,1433" gives 1433; a missing comma or a non-numeric suffix such as "db01,x"
                // gives null.
                if (_connectionStringBuilder.DataSource?.Contains(',') == true && int.TryParse(_connectionStringBuilder.DataSource.Substring(_connectionStringBuilder.DataSource.IndexOf(',') + 1), out int port))
                {
                    return port;
                }
                return null;
            }
        }

        public string Username => _connectionStringBuilder.UserID;

        public string ProjectPath { get; set; }

        public string GetConnectionString() => ConnectionString;

        #endregion IRemoteAddress

        #region IDatabaseAddress

        public override bool Equals(object obj) => Equals(obj as ConnectionStringAddress);

        public override int GetHashCode() => ((DbConnectionStringBuilder)_connectionStringBuilder).ConnectionString.GetHashCode();

        /// <summary>
        /// Only another ConnectionStringAddress can be equal, and equality is an ordinal comparison
        /// of the connection strings the two builders produce, which matches the string GetHashCode
        /// hashes.
        /// </summary>
        public bool Equals(IDatabaseAddress other)
        {
            var remotePath = other as ConnectionStringAddress;
            if (remotePath == null)
            {
                return false;
            }

            return remotePath._connectionStringBuilder.ConnectionString.Equals(_connectionStringBuilder.ConnectionString);
        }

        public IDatabaseAddress GetMetaDatabasePath()
        {
            // The copy is parsed from this address's connection string, so changing its catalog
            // leaves this instance untouched; a catalog of "Sales" becomes "Sales_Meta".
            return new ConnectionStringAddress(((DbConnectionStringBuilder)_connectionStringBuilder).ConnectionString)
            {
                _connectionStringBuilder = { InitialCatalog = _connectionStringBuilder.InitialCatalog + "_Meta" }
            };
        }

        #endregion IDatabaseAddress
    }
}
