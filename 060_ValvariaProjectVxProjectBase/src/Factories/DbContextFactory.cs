/*
 * Builds the three EF Core contexts for a database address. Each method gets a new connection from
 * the connection factory and turns it into options through the options factory, optionally
 * starting from a caller's builder. It then pairs those options with a fresh type provider. The
 * connection is not opened here. User and project-single contexts are set up for reading, with
 * change detection, lazy loading and tracking turned off, while the meta context keeps EF Core's
 * defaults.
 */
using Valvaria.Project.Connection;
using Valvaria.Project.EntityFrameworkModel;
using Valvaria.Project.EntityFrameworkModel.MetaDb;
using Valvaria.Project.EntityFrameworkModel.UserDb;
using Microsoft.EntityFrameworkCore;
using System.Data.Common;

namespace Valvaria.Project.VxProjectBase.Factories;

internal class DbContextFactory
{
    private readonly IValvariaDbConnectionFactory _dbConnectionFactory;
    private readonly IDbContextOptionsFactory _dbContextOptionsFactory;
    private readonly IDbTypeProviderFactory _dbTypeProviderFactory;

    public DbContextFactory(
        IValvariaDbConnectionFactory dbConnectionFactory,
        IDbContextOptionsFactory dbContextOptionsFactory,
        IDbTypeProviderFactory dbTypeProviderFactory)
    {
        _dbConnectionFactory = dbConnectionFactory;
        _dbContextOptionsFactory = dbContextOptionsFactory;
        _dbTypeProviderFactory = dbTypeProviderFactory;
    }

    /// <summary>
    /// Meta contexts keep default tracking, so entities they query are tracked and edits to them
    /// are saved.
    /// </summary>
    public MetaDbContext CreateMetaDbContext(IDatabaseAddress databaseAddress, DbContextOptionsBuilder<MetaDbContext>? options = null)
    {
        var connection = _dbConnectionFactory.CreateConnection(databaseAddress);
        var dbContextOptions = _dbContextOptionsFactory.CreateMetaDbOptions(connection, options);
        var dbTypeProvider = _dbTypeProviderFactory.CreateTypeProvider();

        return new MetaDbContext(dbContextOptions, dbTypeProvider);
    }

    public UserDbContext CreateUserDbContext(IDatabaseAddress databaseAddress, DbContextOptionsBuilder<UserDbContext>? options = null)
    {
        var connection = _dbConnectionFactory.CreateConnection(databaseAddress);
        var dbContextOptions = _dbContextOptionsFactory.CreateUserDbOptions(connection, options);
        var dbTypeProvider = _dbTypeProviderFactory.CreateTypeProvider();

        var context = new UserDbContext(dbContextOptions, dbTypeProvider);

        // Because nothing is tracked, entities from these contexts are not saved by SaveChanges
        // unless they are attached or their state is set explicitly.
        context.ChangeTracker.AutoDetectChangesEnabled = false;
        context.ChangeTracker.LazyLoadingEnabled = false;
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        return context;
    }

    /// <summary>
    /// Takes its type-provider factory as an argument and uses it instead of the injected
    /// _dbTypeProviderFactory.
    /// </summary>
    public ProjectSingleDbContext GetProjectSingleDbContext(IDatabaseAddress databaseAddress, IDbTypeProviderFactory dbTypeProviderFactory, DbContextOptionsBuilder<ProjectSingleDbContext>? options = null)
    {
        var connection = _dbConnectionFactory.CreateConnection(databaseAddress);

        var context = new ProjectSingleDbContext(
            _dbContextOptionsFactory.CreateProjectSingleDbOptions(connection, options),
            dbTypeProviderFactory.CreateTypeProvider());

        context.ChangeTracker.AutoDetectChangesEnabled = false;
        context.ChangeTracker.LazyLoadingEnabled = false;
        context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;

        return context;
    }
}
