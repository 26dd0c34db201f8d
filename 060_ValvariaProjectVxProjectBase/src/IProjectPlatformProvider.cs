/*
 * Describes one database platform: CanHandle tells whether the platform serves an address, and its
 * members supply that platform's connections, context options, type providers, bulk copy, size and
 * record counts, and model and table access. It also offers an asynchronous connection test.
 */
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Model;
using Valvaria.Project.VxProjectBase.Factories;
using Microsoft.EntityFrameworkCore;
using System.Threading.Tasks;

namespace Valvaria.Project.VxProjectBase;

public interface IProjectPlatformProvider
{
    string Name { get; }
    IBulkCopy BulkCopy { get; }
    DatabaseType DatabaseType { get; }

    IRecordCountProvider RecordCountProvider { get; }
    IDatabaseModelProvider DatabaseModelProvider { get; }
    IDatabaseSizeProvider DatabaseSizeProvider { get; }
    IDbContextOptionsFactory DbContextOptionsFactory { get; }
    IValvariaDbConnectionFactory DbConnectionFactory { get; }
    IDatabaseTableProviderWrapper DatabaseTableProviderWrapper { get; }
    IDbTypeProviderFactory DbTypeProviderFactory { get; }
    bool CanHandle(IDatabaseAddress databaseAddress);
    Task<ConnectionTestResult> TestConnectionAsync(IDatabaseAddress databaseAddress);
    /// <summary>
    /// Returns a builder for any DbContext type, prepared from a temporary database model rather
    /// than from an address.
    /// </summary>
    DbContextOptionsBuilder<TContext> GetTemporaryContextOptions<TContext>(TemporaryDatabaseModel databaseModel) where TContext : DbContext;
}
