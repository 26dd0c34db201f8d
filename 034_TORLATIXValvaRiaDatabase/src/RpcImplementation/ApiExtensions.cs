using TORLATIX.Data;

using CalveFen.Api.FeatureInterfaces.Types;

namespace TORLATIX.ValvaRia.Database.RpcImplementation
{
    /// <summary>
    /// Extension methods for API services.
    /// </summary>
    public static class ApiExtensions
    {
        /// <summary>
        /// Converts ConnectionInfo to DataConnectionInfo for API calls.
        /// </summary>
        /// <param name="connectionInfo">The connection info.</param>
        /// <returns>DataConnectionInfo instance.</returns>
        public static DataConnectionInfo ToApiConnectionInfo(this ConnectionInfo connectionInfo)
        {
            // A null source maps to a null result so callers can pass optional connections
            // straight through.
            if (connectionInfo == null)
            {
                return null;
            }

            // Any database type other than SQLite is sent as SqlServer.
            var dbType = connectionInfo.DatabaseType == TORLATIX.Data.DatabaseType.SQLite ? CalveFen.Api.FeatureInterfaces.Types.DatabaseType.SQLite : CalveFen.Api.FeatureInterfaces.Types.DatabaseType.SqlServer;
            string user = connectionInfo.UserName;
            string pass = connectionInfo.Password;
            // Credentials are dropped for integrated security and for SQLite, so no user name or
            // password is sent when they are not used.
            if (connectionInfo.IntegratedSecurity || dbType == CalveFen.Api.FeatureInterfaces.Types.DatabaseType.SQLite)
            {
                user = null;
                pass = null;
            }

            return new DataConnectionInfo
            {
                DatabaseType = dbType,
                Datasource = connectionInfo.DataSource,
                DatabaseName = connectionInfo.DatabaseName,
                UserName = user,
                Password = pass,
                UseIntegratedSecurity = connectionInfo.IntegratedSecurity
            };
        }
    }
}
