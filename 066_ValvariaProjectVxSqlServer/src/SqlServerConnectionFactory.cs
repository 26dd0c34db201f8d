/*
 * Builds unopened SqlConnection objects from database addresses. Structured remote addresses get a
 * connection string assembled field by field, while connection-string addresses pass theirs
 * through unchanged. Any other address, or one not typed as SQL Server, is rejected with an
 * ArgumentException.
 */
using System;
using System.Data.Common;
using Microsoft.Data.SqlClient;
using Valvaria.Project.Connection;
using Valvaria.Project.VxProjectBase.Factories;
using Valvaria.Project.VxProjectBase.Helpers;

namespace Valvaria.Project.VxSqlServer
{
    public class SqlServerConnectionFactory : IValvariaDbConnectionFactory
    {
        public DbConnection CreateConnection(IDatabaseAddress databasePath)
        {
            var remotePath = (databasePath as IRemoteAddress);
            if (remotePath == null || databasePath.Type != DatabaseType.SqlServer)
            {
                throw new ArgumentException();
            }

            var connectionString = GetConnectionString(remotePath);
            if (connectionString == null)
            {
                throw new ArgumentException();
            }

            return new SqlConnection(connectionString);
        }

        private string GetConnectionString(IRemoteAddress remotePath)
        {
            var sqlPath = remotePath as RemoteDatabaseAddress;
            if (sqlPath != null)
            {
                // Windows authentication is chosen only when both user name and password are
                // blank, and multiple active result sets are enabled for every connection built
                // this way.
                var builder = new SqlConnectionStringBuilder()
                {
                    InitialCatalog = sqlPath.DatabaseName,
                    DataSource = GetDataSource(sqlPath),
                    ConnectTimeout = 15, // seconds
                    UserID = sqlPath.Username,
                    Password = sqlPath.Password.ToInsecureString(),
                    IntegratedSecurity = IsIntegratedSecurity(sqlPath),
                    MultipleActiveResultSets = true,
                    Encrypt = false,
                };

                return builder.ConnectionString;
            }

            // Any other IRemoteAddress yields null here, which CreateConnection turns into an
            // ArgumentException.
            return (remotePath as ConnectionStringAddress)?.ConnectionString;
        }

        private string GetDataSource(RemoteDatabaseAddress databaseAddress)
        {
            if (!databaseAddress.Port.HasValue)
            {
                return databaseAddress.ServerAndServiceName;
            }

            // A server of "db01\inst" with port 1433 gives "db01\inst,1433", the same form
            // ConnectionStringAddress splits back apart.
            return string.Format("{0},{1}", databaseAddress.ServerAndServiceName, databaseAddress.Port);
        }

        private bool IsIntegratedSecurity(RemoteDatabaseAddress remoteDatabaseAddress) => string.IsNullOrWhiteSpace(remoteDatabaseAddress.Username) && string.IsNullOrWhiteSpace(remoteDatabaseAddress.Password?.ToInsecureString());
    }
}
