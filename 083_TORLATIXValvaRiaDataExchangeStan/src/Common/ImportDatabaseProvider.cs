/*
 * Factory for the database objects an import needs. It builds user- and meta-database connectors
 * from DbConnectionProperties through CreateDatabase and exposes bulk-copy and database wrappers
 * around them. Every public method is virtual so tests can replace real database access.
 */
using System;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using ErikEJ.SqlCe;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers
{
    /// <summary>
    /// This class provides a few information from the database, in order to solve the problem with databe access in tests.
    /// <br/>All methods have only a get accessor, so it won't be possible to set values unintentionally.
    /// </summary>
    public class ImportDatabaseProvider
    {
        /// <summary>
        /// Bulk copies skip duplicate-key rows instead of failing.
        /// </summary>
        private const SqlCeBulkCopyOptions OPTIONS = SqlCeBulkCopyOptions.IgnoreDuplicateErrors;

        public virtual SqlCeBulkCopy GetBulkCopyForUserDatabase(DbConnectionProperties dbConnectionProperties)
        {
            // The connection info is forced to the MSSQL type before the user-database settings
            // are applied. Its string form becomes the bulk-copy connection string.
            var info = CreateConnectorForUserDatabase(dbConnectionProperties, new ConnectionInfo() { DatabaseType = DatabaseType.MSSQL });
            return new SqlCeBulkCopy(info.ToString(), OPTIONS);
        }

        public virtual SqlCeBulkCopy GetBulkCopyForMetaDatabase(DbConnectionProperties dbConnectionProperties)
        {
            var info = CreateConnectorForMetaDatabase(dbConnectionProperties, new ConnectionInfo() { DatabaseType = DatabaseType.MSSQL });
            return new SqlCeBulkCopy(info.ToString(), OPTIONS);
        }

        public virtual UserDatabase GetUserDatabase(DbConnectionProperties dbConnectionProperties)
        {
            // The connector is built from a fresh ConnectionInfo filled with the user-database
            // settings, then wrapped for UserDatabase.
            return new UserDatabase(new DataConnector(CreateConnectorForUserDatabase(dbConnectionProperties, new ConnectionInfo()), "WCUSER", true), false);
        }

        public virtual MetaDatabase GetMetaDatabase(DbConnectionProperties dbConnectionProperties)
        {
            return new MetaDatabase(new DataConnector(CreateConnectorForMetaDatabase(dbConnectionProperties, new ConnectionInfo()), "WCMETA", true), false);
        }

        public virtual SystemDatabase GetSystemDatabase()
        {
            // Returns the application's shared system database; no new connection is created.
            return TORLATIXCommon.Application.Environment.SystemDatabase;
        }

        private static DataConnector CreateConnectorForUserDatabase(DbConnectionProperties dbConnectionProperties, ConnectionInfo info)
        {
            // Returns the ConnectionInfo that SetUserDataConnectorInfo hands back, so the caller's
            // passed-in info is not relied on afterwards.
            var t = new Base.Database.CreateDatabase();
            info = t.SetUserDataConnectorInfo(info, dbConnectionProperties);
            return new DataConnector(info);
        }

        private static DataConnector CreateConnectorForMetaDatabase(DbConnectionProperties dbConnectionProperties, ConnectionInfo info)
        {
            var t = new Base.Database.CreateDatabase();
            info = t.SetMetaDataConnectorInfo(info, dbConnectionProperties);
            return new DataConnector(info);
        }
    }
}
