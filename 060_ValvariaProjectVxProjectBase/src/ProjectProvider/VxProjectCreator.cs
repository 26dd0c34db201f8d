/*
 * Creates a new project in a fixed order: it builds a DbContextFactory from the platform, resolves
 * the meta database path, and creates the project directory. It then ensures the user database
 * exists, and after that the meta database. Each step is timed through logContext. Finally it
 * wraps the addresses and platform services in a VxProjectBase. For a temporary project, both
 * contexts are built from options derived from the TemporaryDatabaseModel.
 */
using Microsoft.EntityFrameworkCore;
using Valvaria.Project.Connection;
using Valvaria.Project.EntityFrameworkModel.MetaDb;
using Valvaria.Project.EntityFrameworkModel.UserDb;
using Valvaria.Project.Model;
using Valvaria.Project.Shared;
using Valvaria.Project.VxProjectBase.Factories;
using Valvaria.Merger.Logging;

namespace Valvaria.Project.VxProjectBase.ProjectProvider
{
    public class VxProjectCreator : BaseProjectCreator
    {
        protected override IValvariaProject Create(
            IDatabaseAddress databaseAddress,
            IProjectPlatformProvider projectPlatform,
            LogContext logContext,
            bool isTemporary = false,
            TemporaryDatabaseModel? databaseModel = default)
        {
            // The factory is built from the platform's connection, options and type-provider
            // factories, so the contexts match the platform's database type.
            var dbContextFactory = new DbContextFactory(
                projectPlatform.DbConnectionFactory, projectPlatform.DbContextOptionsFactory, projectPlatform.DbTypeProviderFactory);
            var metaDatabasePath = databaseAddress.GetMetaDatabasePath();

            // The directory is created before any context opens, and the meta path is passed along
            // with the user address.
            ProjectDirectoryManager.CreateDirectoryForProject(databaseAddress, metaDatabasePath);

            using (logContext.ElapsedLogger(ValvaRiaProjectTranslations.CreatingDbContextLog))
            {
                // Null options mean CreateUserDbContext falls back to its own default
                // configuration; only temporary projects override it.
                var userDbContextOptions =
                    isTemporary
                        ? projectPlatform.GetTemporaryContextOptions<UserDbContext>(databaseModel)
                        : null;
                // The user context is disposed before the meta context is created, so the two are
                // never open together.
                using (var dbContext = dbContextFactory.CreateUserDbContext(databaseAddress, userDbContextOptions))
                {
                    using (logContext.ElapsedLogger(string.Format(ValvaRiaProjectTranslations.CreatingUserDbLog, databaseAddress.FullName)))
                    {
                        // EnsureCreated creates the database and schema only when the database is
                        // absent; an existing database is left unchanged.
                        dbContext.Database.EnsureCreated();
                    }
                }
            }

            using (logContext.ElapsedLogger(ValvaRiaProjectTranslations.CreatingDbContextMetaLog))
            {
                // The same temporary model drives the meta context options, so both databases are
                // configured from one description.
                var metaDbContextOptions =
                    isTemporary
                        ? projectPlatform.GetTemporaryContextOptions<MetaDbContext>(databaseModel)
                        : null;

                using (var dbContext = dbContextFactory.CreateMetaDbContext(metaDatabasePath, metaDbContextOptions))
                {
                    using (logContext.ElapsedLogger(string.Format(ValvaRiaProjectTranslations.CreatingMetaDbLog, metaDatabasePath.FullName)))
                    {
                        // This runs after the user database exists, so a failure here can leave a
                        // user database without its meta database.
                        dbContext.Database.EnsureCreated();
                    }
                }
            }

            // The returned project holds both addresses and platform services, and it records the
            // temporary flag.
            return new VxProjectBase(
                isTemporary,
                databaseAddress,
                metaDatabasePath,
                projectPlatform.DatabaseModelProvider,
                projectPlatform.RecordCountProvider,
                projectPlatform.DatabaseSizeProvider,
                projectPlatform.DbConnectionFactory,
                projectPlatform.DatabaseTableProviderWrapper,
                projectPlatform.DatabaseType);
        }
    }
}
