/*
 * Acts as the SQLite platform entry point, deciding which addresses it serves and handing out the
 * SQLite services for them. One connection factory and one options factory are created per
 * provider and shared by everything it hands out; the other service properties build a new object
 * on each access. GetTemporaryContextOptions ties EF Core contexts to
 * IntermediateModelMigrationsSqlGenerator through that generator's static model.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Valvaria.Merger.Logging;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.EntityFrameworkModel;
using Valvaria.Project.Model;
using Valvaria.Project.VxProjectBase;
using Valvaria.Project.VxProjectBase.Common;
using Valvaria.Project.VxProjectBase.Factories;
using Valvaria.Project.VxProjectBase.TableProvider;
using Valvaria.Project.VxSqLite.ModelProvider;

namespace Valvaria.Project.VxSqLite
{
    public class VxSqliteProjectProvider : IProjectPlatformProvider
    {
        public static string CanOnlyDeleteLocalDB = "Only local Sqlite database can be deleted";
        private readonly IValvariaDbConnectionFactory _connectionFactory = new DbConnectionFactory();
        private readonly IDbContextOptionsFactory _dbContextOptionsFactory = new SqLiteOptionsFactory();

        public string Name => "VxSqLite";

        /// <summary>
        /// The first query lists user tables and views, skipping sqlite_ internal ones, plus
        /// temporary ones, and sorts them all by name; the other two are format strings whose {0}
        /// receives a table name or an OBJ_Type value.
        /// </summary>
        public IRecordCountProvider RecordCountProvider => new RecordCountProvider(_connectionFactory
            , "SELECT name FROM sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite_%' " +
                  "UNION ALL SELECT name FROM sqlite_temp_master " +
                  " WHERE type IN ('table','view') ORDER BY 1;"
        , "SELECT COUNT(*) FROM {0}"
        , "SELECT COUNT(*) FROM [SECTION] WHERE OBJ_Type = '{0}'");
        public IDatabaseModelProvider DatabaseModelProvider => new DatabaseModelProvider(_connectionFactory);
        public IDatabaseSizeProvider DatabaseSizeProvider => new FileDatabaseSizeProvider();
        public IValvariaDbConnectionFactory DbConnectionFactory => _connectionFactory;
        public IBulkCopy BulkCopy => new BulkCopy();
        public DatabaseType DatabaseType => DatabaseType.SqLite;
        public IDbContextOptionsFactory DbContextOptionsFactory => _dbContextOptionsFactory;
        public IDatabaseTableProviderWrapper DatabaseTableProviderWrapper => new DatabaseTableProviderWrapper(_connectionFactory, _dbContextOptionsFactory, DbTypeProviderFactory);
        public IDbTypeProviderFactory DbTypeProviderFactory => new SqliteTypeProviderFactory();

        private ILogger _logger;

        public bool CanHandle(IDatabaseAddress databaseAddress)
        {
            if (databaseAddress is LocalDatabaseAddress localDatabase)
            {
                var extension = Path.GetExtension(localDatabase.DatabasePath);
                // The extension check is case-sensitive, so data.db3 matches but data.DB3 or
                // data.sqlite does not.
                return string.Equals(extension, ".db3");
            }

            if (databaseAddress is InMemoryDatabaseAddress)
            {
                return true;
            }

            return false;
        }

        public Task<ConnectionTestResult> TestConnectionAsync(IDatabaseAddress databaseAddress)
        {
            // Reports success without opening a connection.
            return Task.FromResult(ConnectionTestResult.Success);
        }

        public DbContextOptionsBuilder<TContext> GetTemporaryContextOptions<TContext>(TemporaryDatabaseModel databaseModel) where TContext : DbContext
        {
            // Setting the static model here affects every context that later runs this generator,
            // so the model from the latest call wins.
            IntermediateModelMigrationsSqlGenerator.DatabaseModel = databaseModel;

            var options = new DbContextOptionsBuilder<TContext>();
            // With the generator swapped, migrations on these options build tables from the
            // temporary model and skip indexes and unique constraints.
            options.ReplaceService<IMigrationsSqlGenerator, IntermediateModelMigrationsSqlGenerator>();
            return options;
        }
    }
}
