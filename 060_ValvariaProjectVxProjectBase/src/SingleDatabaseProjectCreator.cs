/*
 * Creates a project whose user data and meta data live in one database. It builds a DbContext
 * factory from the platform and makes sure the file's folders exist. It then creates the schema
 * through ProjectSingleDbContext and returns a VxProjectBase with the same address as both the
 * user and the meta database.
 */
using Valvaria.Merger.Logging;
using Valvaria.Project.Connection;
using Valvaria.Project.EntityFrameworkModel;
using Valvaria.Project.Model;
using Valvaria.Project.Shared;
using Valvaria.Project.VxProjectBase.Factories;
using Valvaria.Project.VxProjectBase.ProjectProvider;

namespace Valvaria.Project.VxProjectBase;

public class SingleDatabaseProjectCreator: BaseProjectCreator
{
    protected override IValvariaProject Create(
        IDatabaseAddress databaseAddress,
        IProjectPlatformProvider projectPlatform,
        LogContext logContext,
        bool isTemporary = false,
        TemporaryDatabaseModel? databaseModel = null) 
    {
        
        var dbContextFactory = new DbContextFactory(
            projectPlatform.DbConnectionFactory,
            projectPlatform.DbContextOptionsFactory,
            projectPlatform.DbTypeProviderFactory
        );
      
        ProjectDirectoryManager.CreateDirectoryForProject(
            databaseAddress
        );
      
        using (logContext.ElapsedLogger(ValvaRiaProjectTranslations.CreatingDbContextMetaLog))
        {
            // Temporary projects get context options built from the temporary model; otherwise
            // null is passed to the factory.
            var dbContextOptions = isTemporary
                ? projectPlatform.GetTemporaryContextOptions<ProjectSingleDbContext>(databaseModel)
                : null;
            
            // The context is only needed to create the schema. It is disposed when this block
            // ends, before the project object is built.
            using var projectSingleDbContext = dbContextFactory.GetProjectSingleDbContext(databaseAddress, projectPlatform.DbTypeProviderFactory, dbContextOptions);
            
            using(logContext.ElapsedLogger(string.Format(ValvaRiaProjectTranslations.CreatingMetaDbLog,databaseAddress.FullName)))
                projectSingleDbContext.Database.EnsureCreated();
        } 
        
        // The same address is passed twice, so UserDatabase and MetaDatabase point at the same
        // database.
        return new VxProjectBase(
            isTemporary,
            databaseAddress,
            databaseAddress,
            projectPlatform.DatabaseModelProvider,
            projectPlatform.RecordCountProvider,
            projectPlatform.DatabaseSizeProvider,
            projectPlatform.DbConnectionFactory,
            projectPlatform.DatabaseTableProviderWrapper,
            projectPlatform.DatabaseType
        ); 
        
    }
}
