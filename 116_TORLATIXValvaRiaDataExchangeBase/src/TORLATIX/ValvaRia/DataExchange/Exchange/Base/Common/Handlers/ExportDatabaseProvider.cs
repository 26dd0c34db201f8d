/*
 * Opens the user, meta and system databases for an export from one set of connection properties
 * and pairs them with the export queries. Each database is built the same way: CreateDatabase
 * fills a fresh ConnectionInfo, which becomes a DataConnector. That connector is wrapped in a
 * second DataConnector carrying the database's meta resource name. GetExportDatabase then gets a
 * query definition from the registered provider, has VxFilter turn it into queries over the user
 * and meta entities, and bundles everything in an ExportDatabase.
 */
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Base.Common.Handlers
{
    public class ExportDatabaseProvider : IExportDatabaseProvider
    {
        public DataExchange.Base.Common.ExportDatabase GetExportDatabase(
            DbConnectionProperties dbConnectionProperties, 
            SewerItemType exportDataFilter,
            ConfigInfo configInfo = default(ConfigInfo))
        {
            // All three databases are opened before any query work, so a connection failure
            // surfaces before the query provider is touched.
            var userDatabase = CreateUserDatabase(dbConnectionProperties);
            var metaDatabase = CreateMetaDatabase(dbConnectionProperties);
            var sysDatabase = CreateSysDatabase(dbConnectionProperties);

            // SewerItemType.NotDefined (no kind chosen) means no filtering. Any other value turns on the section,
            // lateral and node filters together, not only the chosen type.
            var filterToApply = DataExchange.Common.FilterToApply.None;
            if (exportDataFilter != SewerItemType.NotDefined)
            {
                filterToApply = DataExchange.Common.FilterToApply.Section | DataExchange.Common.FilterToApply.Lateral | DataExchange.Common.FilterToApply.Node;
            }

            // A subclass must have set ExportQueriesDefinitionProviderBase.Instance before this
            // call; while it is null, this line throws NullReferenceException.
            var exportQueryDefinition = DataExchange.Common.ExportQueriesDefinitionProviderBase.Instance.PrepareExportQueries(filterToApply);

            // The cast throws InvalidCastException if VxFilter returns queries of any other type.
            var exportQuery = (DataExchange.Base.Filter.VxFilterExportQueries)VxFilterProvider.VxFilter.PrepareExportQueries(
                exportQueryDefinition, userDatabase.Entity, metaDatabase.Entity);

            return new DataExchange.Base.Common.ExportDatabase(userDatabase, metaDatabase, sysDatabase, exportQuery);
        }

        /// <summary>
        /// Public so that handlers such as ValidateDatabaseIntegrity can open only the user
        /// database. The caller must dispose the result, as ValidateDatabaseIntegrity does with
        /// using.
        /// </summary>
        public UserDatabase CreateUserDatabase(DbConnectionProperties dbConnectionProperties)
        {
            return new UserDatabase(new DataConnector(CreateConnectorForUserDatabase(dbConnectionProperties, new ConnectionInfo()), metaResourceName: "WCUSER"), false);
        }

        private MetaDatabase CreateMetaDatabase(DbConnectionProperties dbConnectionProperties)
        {
            return new MetaDatabase(new DataConnector(CreateConnectorForMetaDatabase(dbConnectionProperties, new ConnectionInfo()), metaResourceName: "WCMETA"), false);
        }

        private SystemDatabase CreateSysDatabase(DbConnectionProperties dbConnectionProperties)
        {
            return new SystemDatabase(new DataConnector(CreateConnectorForSysDatabase(dbConnectionProperties, new ConnectionInfo()), metaResourceName: "WCSYS"), false);
        }

        private static DataConnector CreateConnectorForUserDatabase(DbConnectionProperties dbConnectionProperties, ConnectionInfo info)
        {
            var createDatabase = new CreateDatabase();
            // SetUserDataConnectorInfo returns the filled info, which replaces the fresh
            // parameter. The meta and system variants below follow the same pattern.
            info = createDatabase.SetUserDataConnectorInfo(info, dbConnectionProperties);
            return new DataConnector(info);
        }

        private static DataConnector CreateConnectorForMetaDatabase(DbConnectionProperties dbConnectionProperties, ConnectionInfo info)
        {
            var createDatabase = new CreateDatabase();
            info = createDatabase.SetMetaDataConnectorInfo(info, dbConnectionProperties);
            return new DataConnector(info);
        }

        private static DataConnector CreateConnectorForSysDatabase(DbConnectionProperties dbConnectionProperties, ConnectionInfo info)
        {
            var createDatabase = new CreateDatabase();
            info = createDatabase.SetSysDataConnectorInfo(info, dbConnectionProperties);
            return new DataConnector(info);
        }
    }
}
