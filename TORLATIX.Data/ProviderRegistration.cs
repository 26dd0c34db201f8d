/*
 * Maps each database engine to its ADO.NET provider invariant name and factory, and installs an
 * Entity Framework configuration that carries the SQLite and SQL Server providers. Register has to
 * run before Entity Framework first reads its configuration. Otherwise the set is refused and the
 * configuration already in force stays. The installed configuration also adds a resolver that
 * works out a connection's factory from its type, with reflection as the last resort.
 */
using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace TORLATIX.Data
{
    /// <summary>
    /// The ADO.NET factories and Entity Framework providers of the engines. SQLite and SQL Server
    /// are registered in code, so no application config is needed for them.
    /// </summary>
    public static partial class ProviderRegistration
    {
        /// <summary>
        /// Set before the attempt, so Register tries at most once per process, even when the
        /// configuration is refused.
        /// </summary>
        private static bool s_registered;

        public static string GetInvariantName(DatabaseType databaseType)
        {
            switch (databaseType)
            {
                case DatabaseType.SQLite: return "System.Data.SQLite";
                case DatabaseType.SqlCe: return "System.Data.SqlServerCe.4.0";
                case DatabaseType.MSACCESS: return "System.Data.OleDb";
                case DatabaseType.Oracle: return "Oracle.DataAccess.Client";
                case DatabaseType.Postgres: return "Npgsql";
                // Any other value, including Unknown, MySql and SqlServer2000 (an alias of MSSQL),
                // falls back to the SqlClient name.
                default: return "System.Data.SqlClient";
            }
        }

        public static DbProviderFactory GetFactory(DatabaseType databaseType)
        {
            switch (databaseType)
            {
                case DatabaseType.SQLite: return SQLiteFactory.Instance;
                case DatabaseType.MSACCESS: return System.Data.OleDb.OleDbFactory.Instance;
                case DatabaseType.MSSQL: return System.Data.SqlClient.SqlClientFactory.Instance;
                // Here the factory is found by its invariant name, so it exists only if that
                // provider is registered with DbProviderFactories, for example in the machine or
                // application config. Otherwise the lookup throws.
                default: return DbProviderFactories.GetFactory(GetInvariantName(databaseType));
            }
        }

        /// <summary>Sets the Entity Framework configuration once per process.</summary>
        public static void Register()
        {
            if (s_registered) return;
            s_registered = true;
            try
            {
                DbConfiguration.SetConfiguration(new TorlatixDbConfiguration());
            }
            catch (InvalidOperationException)
            {
                // a configuration was set before: the application's own stays
            }
        }

        private sealed class TorlatixDbConfiguration : DbConfiguration
        {
            public TorlatixDbConfiguration()
            {
                SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
                SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
                // Both invariant names get the same provider services from the SQLite EF6 factory,
                // so a model or connection stored under either name resolves to SQLite.
                SetProviderServices("System.Data.SQLite", (System.Data.Entity.Core.Common.DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(System.Data.Entity.Core.Common.DbProviderServices)));
                SetProviderServices("System.Data.SQLite.EF6", (System.Data.Entity.Core.Common.DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(System.Data.Entity.Core.Common.DbProviderServices)));
                SetProviderServices("System.Data.SqlClient", System.Data.Entity.SqlServer.SqlProviderServices.Instance);
                SetProviderFactoryResolver(new FactoryResolver());
            }
        }

        /// <summary>The factory of a connection, read from the connection itself (Mono's DbProviderFactories does not).</summary>
        private sealed class FactoryResolver : System.Data.Entity.Infrastructure.IDbProviderFactoryResolver
        {
            public DbProviderFactory ResolveProviderFactory(DbConnection connection)
            {
                if (connection is SQLiteConnection) return SQLiteFactory.Instance;
                if (connection is System.Data.SqlClient.SqlConnection) return System.Data.SqlClient.SqlClientFactory.Instance;
                // For any other connection type, the resolver reads DbConnection's non-public
                // DbProviderFactory property and returns whatever factory the connection reports.
                var property = typeof(DbConnection).GetProperty("DbProviderFactory", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                return (DbProviderFactory)property.GetValue(connection);
            }
        }
    }
}
