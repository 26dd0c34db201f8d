/*
 * Reads the schema of a SQLite database and converts it to the project's own DatabaseModel.
 * GetModelFromDatabase builds EF Core's SQLite scaffolding factory by hand through
 * CreateSqliteDatabaseModelFactory and opens a connection from the injected factory. It lets the
 * scaffolder read the chosen tables, then hands the result to EfCoreScaffoldingModelProvider
 * together with ParseSqLiteType, which maps each column's declared SQLite type to a
 * ColumnDataType.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.EntityFrameworkCore.Diagnostics.Internal;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Internal;
using Microsoft.EntityFrameworkCore.Scaffolding;
using Microsoft.EntityFrameworkCore.Sqlite.Design.Internal;
using Microsoft.EntityFrameworkCore.Sqlite.Scaffolding.Internal;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using Valvaria.Merger.Logging;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.VxProjectBase.Factories;
using Valvaria.Project.VxProjectBase.ModelProvider;

namespace Valvaria.Project.VxSqLite.ModelProvider
{
    internal class DatabaseModelProvider : IDatabaseModelProvider
    {
        /// <summary>
        /// One listener is shared by all instances and registered as the DiagnosticSource that EF
        /// Core's diagnostic loggers write to.
        /// </summary>
        private static readonly DiagnosticListener _diagnosticListener = new DiagnosticListener("Microsoft.EntityFrameworkCore");
        private readonly IValvariaDbConnectionFactory _connectionFactory;
        private EfCoreScaffoldingModelProvider _efCoreScaffoldingModelProvider = new EfCoreScaffoldingModelProvider();

        public DatabaseModelProvider(IValvariaDbConnectionFactory connectionFactory)
        {
            _connectionFactory = connectionFactory;
        }

        public DatabaseModel GetModelFromDatabase(string databaseName, IDatabaseAddress databaseAddress, IDatabaseModelTableProvider tableProvider)
        {
            // ScaffoldDbContext cannot be used here since we don't have a dependency for database providers (netstandard lib)
            var sqliteModelFactory = CreateSqliteDatabaseModelFactory();

            using (var dbcon = _connectionFactory.CreateConnection(databaseAddress))
            {
                // With no table provider the list is empty, which puts no table filter on the
                // scaffolder; schemas are never filtered.
                var tables = tableProvider?.GetTables(databaseAddress) ?? Enumerable.Empty<string>();
                var options = new DatabaseModelFactoryOptions(tables, Enumerable.Empty<string>());
                // The connection is disposed when the using block ends, after the scaffolded model
                // has been converted.
                var databaseModel = sqliteModelFactory.Create(dbcon, options);
                return _efCoreScaffoldingModelProvider.ToValvariaDatabaseModel(databaseName, databaseModel, ParseSqLiteType);
            }
        }

        /// <summary>
        /// Cuts any size or precision suffix and lowercases the rest. NVARCHAR(8000) becomes
        /// nvarchar and maps to String, and decimal (18,2) becomes decimal after the trim and maps
        /// to Decimal. Names not listed, such as real or float, throw ArgumentException.
        /// </summary>
        private ColumnDataType ParseSqLiteType(string type)
        {
            // may have max size
            // string(8000), decimal (18,2)
            int maxSizeStarts = type.IndexOf('(');
            if (maxSizeStarts != -1)
            {
                type = type.Substring(0, maxSizeStarts).Trim();
            }

            type = type.ToLowerInvariant();

            switch (type)
            {
                case "integer":
                case "int":
                    return ColumnDataType.Integer;
                case "bigint":
                    return ColumnDataType.Long;
                case "bit":
                    return ColumnDataType.Bool;
                case "nvarchar":
                    return ColumnDataType.String;
                case "datetime":
                    return ColumnDataType.DateTime;
                case "uniqueidentifier":
                    return ColumnDataType.Guid;
                case "binary":
                case "blob":
                case "varbinary":
                case "image":
                    return ColumnDataType.Binary;
                case "numeric":
                case "decimal":
                    return ColumnDataType.Decimal;
                case "text":
                case "ntext":
                    return ColumnDataType.String;
                default:
                    throw new ArgumentException("Failed to parse SQLite type: " + type);
            }
        }

        private SqliteDatabaseModelFactory  CreateSqliteDatabaseModelFactory()
        {
            // Registers the logging, diagnostics and type-mapping services that the SQLite
            // design-time services depend on, since no host supplies them; a new provider is built
            // on each call.
            var services = new ServiceCollection()
                .AddSingleton<ILoggerFactory>(new LoggerFactory())
                .AddSingleton(typeof(IDiagnosticsLogger<>), typeof(DiagnosticsLogger<>))
                .AddSingleton<DiagnosticSource>(_diagnosticListener)
                .AddSingleton<ILoggingOptions, LoggingOptions>()
                .AddSingleton<IDbContextLogger, DbContextLogger>()
                .AddSingleton<IValueConverterSelector, ValueConverterSelector>()
                .AddSingleton<TypeMappingSourceDependencies>()
                .AddSingleton<RelationalTypeMappingSourceDependencies>()
                .AddSingleton<ValueConverterSelectorDependencies>();

            new SqliteDesignTimeServices().ConfigureDesignTimeServices(services);

            var sp = services.BuildServiceProvider();

            // The cast expects the SQLite design-time services to register
            // SqliteDatabaseModelFactory; any other implementation would throw
            // InvalidCastException.
            return (SqliteDatabaseModelFactory)sp.GetRequiredService<IDatabaseModelFactory>();
        }
    }
}
