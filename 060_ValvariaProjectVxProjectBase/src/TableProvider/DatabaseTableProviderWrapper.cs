/*
 * Holds one table provider for the meta database and one for the user database, both built from
 * the same factories. It hands them out on request.
 */
using Valvaria.Project.Database;
using Valvaria.Project.VxProjectBase.Factories;

namespace Valvaria.Project.VxProjectBase.TableProvider
{
    public class DatabaseTableProviderWrapper : IDatabaseTableProviderWrapper
    {
        private readonly IDatabaseModelTableProvider _metaProvider;
        private readonly IDatabaseModelTableProvider _userDbProvider;

        /// <summary>
        /// Each provider is created once here, so its table-name cache lives as long as this
        /// wrapper.
        /// </summary>
        public DatabaseTableProviderWrapper(IValvariaDbConnectionFactory connectionFactory, IDbContextOptionsFactory dbContextOptionsFactory, IDbTypeProviderFactory? dbTypeProviderFactory)
        {
            _metaProvider = new MetaDatabaseModelTableProvider(connectionFactory, dbContextOptionsFactory, dbTypeProviderFactory);
            _userDbProvider = new UserDatabaseModelTableProvider(connectionFactory, dbContextOptionsFactory, dbTypeProviderFactory);
        }

        /// <summary>
        /// The same instance is returned on every call, so cached table names are shared by all
        /// callers.
        /// </summary>
        public IDatabaseModelTableProvider GetMetaProvider()
        {
            return _metaProvider;
        }

        public IDatabaseModelTableProvider GetUserDbProvider()
        {
            return _userDbProvider;
        }
    }
}
