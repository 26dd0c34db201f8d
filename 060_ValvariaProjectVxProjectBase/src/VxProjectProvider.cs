/*
 * Project provider that adapts a platform provider to IProjectProvider. Name, bulk copy, record
 * counts and connection tests come straight from the platform. Creating a project is delegated to
 * the injected creator, while loading wraps existing addresses directly. Removing temporary data
 * deletes the user database and then its meta database, logging failures instead of throwing them.
 */
using System.Threading.Tasks;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Model;
using Valvaria.Project.Shared;
using Valvaria.Project.VxProjectBase.Factories;
using Valvaria.Project.VxProjectBase.ProjectProvider;
using Valvaria.Merger.Logging;

namespace Valvaria.Project.VxProjectBase
{
    public class VxProjectProvider : IProjectProvider
    {
        private readonly IProjectPlatformProvider _projectPlatform;
        private readonly IProjectCreator _projectCreator;
        /// <summary>
        /// The logger is used only when temporary databases are removed.
        /// </summary>
        private readonly ILogger _logger = Logger.Get<VxProjectProvider>();

        public VxProjectProvider(IProjectPlatformProvider projectPlatform, IProjectCreator projectCreator)
        {
            _projectPlatform = projectPlatform;
            _projectCreator = projectCreator;
        }

        public IRecordCountProvider RecordCountProvider => _projectPlatform.RecordCountProvider;

        public string Name => _projectPlatform.Name;
        public IBulkCopy BulkCopy => _projectPlatform.BulkCopy;

        /// <summary>
        /// An address is accepted only when the platform handles both the address and the meta
        /// database path derived from it.
        /// </summary>
        public virtual bool CanHandle(IDatabaseAddress databaseAddress)
        {
            var metaDatabasePath = databaseAddress.GetMetaDatabasePath();

            return _projectPlatform.CanHandle(databaseAddress) && _projectPlatform.CanHandle(metaDatabasePath);
        }

        public Task<ConnectionTestResult> TestConnectionAsync(IDatabaseAddress databaseAddress)
        {
            return _projectPlatform.TestConnectionAsync(databaseAddress);
        }

        /// <summary>
        /// Nothing is created or checked here; the addresses are assumed to exist, and the project
        /// is always marked non-temporary.
        /// </summary>
        public IValvariaProject Load(IDatabaseAddress userDatabaseAddress, IDatabaseAddress metaDatabaseAddress)
        {
            return new VxProjectBase(false, userDatabaseAddress, metaDatabaseAddress, _projectPlatform.DatabaseModelProvider, _projectPlatform.RecordCountProvider, _projectPlatform.DatabaseSizeProvider, _projectPlatform.DbConnectionFactory, _projectPlatform.DatabaseTableProviderWrapper, _projectPlatform.DatabaseType);
        }

        /// <summary>
        /// The platform is passed along so the creator builds its contexts with this provider's
        /// factories.
        /// </summary>
        public IValvariaProject Create(IDatabaseAddress databaseAddress, LogContext logContext)
        {
            return _projectCreator.Create(databaseAddress, _projectPlatform, logContext);
        }

        public IValvariaProject CreateTemporary(IDatabaseAddress databaseAddress, TemporaryDatabaseModel databaseModel, LogContext logContext)
        {
            return _projectCreator.CreateTemporary(databaseAddress, _projectPlatform, databaseModel, logContext);
        }

        /// <summary>
        /// The user database is deleted first and the meta database second. If the first deletion
        /// fails, the second is still attempted, because errors inside the helper are swallowed.
        /// </summary>
        public virtual void RemoveTemporaryData(IDatabaseAddress databaseAddress, LogContext logContext)
        {
            var dbContextFactory = new DbContextFactory(_projectPlatform.DbConnectionFactory, _projectPlatform.DbContextOptionsFactory, _projectPlatform.DbTypeProviderFactory);

            // Context creation happens outside the helper's try block, so an exception thrown
            // while creating a context still propagates to the caller.
            using (var dbContext = dbContextFactory.CreateUserDbContext(databaseAddress))
            {
                RemoveTemporaryData(dbContext, databaseAddress.ShortName);
            }

            // The meta path is derived from the same address that the project creator used.
            var metaDatabasePath = databaseAddress.GetMetaDatabasePath();

            using (var metaDbContext = dbContextFactory.CreateMetaDbContext(metaDatabasePath))
            {
                RemoveTemporaryData(metaDbContext, metaDatabasePath.ShortName);
            }
        }

        /// <summary>
        /// This helper deletes a single database and logs the outcome. dbName is used only for the
        /// log messages.
        /// </summary>
        private void RemoveTemporaryData(Microsoft.EntityFrameworkCore.DbContext dbContext, string dbName)
        {
            try
            {
                _logger.Debug(ValvaRiaProjectTranslations.RemovingTemporaryDB, dbName);
                // EnsureDeleted drops the whole database, not only its temporary tables.
                dbContext.Database.EnsureDeleted();
            }
            catch
            {
                // Any exception is logged as an error with the database name and is not rethrown,
                // so callers do not learn that the deletion failed.
                _logger.Error(ValvaRiaProjectTranslations.RemovingTemporaryDBError, dbName);
            }
        }
    }
}
