/*
 * Bundles the SQL Server implementations of the platform services and decides which addresses they
 * serve. Each provider creates one connection factory and one options factory and shares them with
 * everything it hands out, while the other service properties build a new object on each read. It
 * also tests connectivity and prepares context options whose migrations go through the
 * temporary-model SQL generator.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using System;
using System.Data.Common;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.EntityFrameworkModel;
using Valvaria.Project.Model;
using Valvaria.Project.VxProjectBase;
using Valvaria.Project.VxProjectBase.Common;
using Valvaria.Project.VxProjectBase.Factories;
using Valvaria.Project.VxProjectBase.Helpers;
using Valvaria.Project.VxProjectBase.TableProvider;

namespace Valvaria.Project.VxSqlServer
{
    public class VxSqlServerProjectProvider : IProjectPlatformProvider
    {
        private readonly IValvariaDbConnectionFactory _dbConnectionFactory = new SqlServerConnectionFactory();
        private readonly IDbContextOptionsFactory _dbContextOptionsFactory = new SqlServerOptionsFactory();

        public string Name => "VxSqlServer";

        /// <summary>
        /// The templates list every table that is not a view, count a table's rows, and count the
        /// SECTION rows of one OBJ_Type; {0} is the slot for the table name or type value.
        /// </summary>
        public IRecordCountProvider RecordCountProvider => new RecordCountProvider(_dbConnectionFactory, "SELECT table_name from information_schema.tables WHERE TABLE_TYPE <> 'VIEW'", "SELECT COUNT(*) FROM {0}", "SELECT COUNT(*) FROM [SECTION] WHERE OBJ_Type = '{0}'");

        public IDatabaseModelProvider DatabaseModelProvider => new ModelProvider.DatabaseModelProvider(_dbConnectionFactory);

        public IValvariaDbConnectionFactory DbConnectionFactory => _dbConnectionFactory;

        public IBulkCopy BulkCopy => new BulkCopy();

        public DatabaseType DatabaseType => DatabaseType.SqlServer;

        public IDatabaseSizeProvider DatabaseSizeProvider => new SqlServerDatabaseSizeProvider(_dbConnectionFactory);

        public IDbContextOptionsFactory DbContextOptionsFactory => _dbContextOptionsFactory;

        public IDatabaseTableProviderWrapper DatabaseTableProviderWrapper => new DatabaseTableProviderWrapper(_dbConnectionFactory, _dbContextOptionsFactory, DbTypeProviderFactory);

        public IDbTypeProviderFactory DbTypeProviderFactory => new MsSqlTypeProviderFactory();

        /// <summary>
        /// Only RemoteDatabaseAddress and ConnectionStringAddress are accepted, and only when typed
        /// as SQL Server; a ConnectionStringAddress always reports SqlServer, so it always passes.
        /// </summary>
        public bool CanHandle(IDatabaseAddress databaseAddress)
        {
            var sqlDatabase = databaseAddress as RemoteDatabaseAddress;
            var connectionStringDatabase = databaseAddress as ConnectionStringAddress;

            if (sqlDatabase == null && connectionStringDatabase == null)
            {
                return false;
            }

            return databaseAddress.Type == DatabaseType.SqlServer;
        }

        public async System.Threading.Tasks.Task<ConnectionTestResult> TestConnectionAsync(IDatabaseAddress databaseAddress)
        {
            // Any exception, including the ArgumentException for an unsupported address, becomes a
            // Failure result carrying the full exception text, and the connection is disposed
            // either way.
            try
            {
                using var connection = _dbConnectionFactory.CreateConnection(databaseAddress);
                await connection.OpenAsync();
                return ConnectionTestResult.Success;
            }
            catch (Exception e)
            {
                return ConnectionTestResult.Failure(e.ToString());
            }
        }

        public DbContextOptionsBuilder<TContext> GetTemporaryContextOptions<TContext>(TemporaryDatabaseModel databaseModel)
            where TContext : DbContext
        {
            // The model goes into a static property, so the most recent call decides which model
            // every later table creation uses, whichever context asked for it.
            IntermediateModelMigrationsSqlGenerator.DatabaseModel = databaseModel;
            DbContextOptionsBuilder<TContext> options = new DbContextOptionsBuilder<TContext>();
            // The replacement generator applies the temporary settings to each created table and
            // skips unique constraints and indexes.
            options.ReplaceService<IMigrationsSqlGenerator, IntermediateModelMigrationsSqlGenerator>();

            return options;
        }
    }
}
