/*
 * Table provider for the meta database; it opens a meta DbContext for the given address.
 */
using Microsoft.EntityFrameworkCore;
using Valvaria.Project.Connection;
using Valvaria.Project.VxProjectBase.Factories;

namespace Valvaria.Project.VxProjectBase.TableProvider
{
    internal class MetaDatabaseModelTableProvider : BaseDatabaseModelTableProvider
    {
        public MetaDatabaseModelTableProvider(IValvariaDbConnectionFactory connectionFactory, IDbContextOptionsFactory dbContextOptionsFactory, IDbTypeProviderFactory? dbTypeProviderFactory) : base(connectionFactory, dbContextOptionsFactory, dbTypeProviderFactory)
        {
        }

        protected override DbContext GetDbContext(IDatabaseAddress databaseAddress)
        {
            // A new factory is built on each call from the fields set in the base constructor.
            var dbContextFactory = new DbContextFactory(_connectionFactory, _dbContextOptionsFactory, _dbTypeProviderFactory);
            return dbContextFactory.CreateMetaDbContext(databaseAddress);
        }
    }
}
