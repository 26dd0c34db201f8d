/*
 * Reads the schema of a SQL Server database through EF Core's scaffolding model factory and
 * converts it into the application's database model. GetModelFromDatabase builds that factory from
 * a service collection set up for SQL Server design time. It creates a connection for the address
 * through the injected factory and limits scaffolding to the tables the optional table provider
 * names. The result goes to the shared scaffolding converter together with ParseSqlServerType,
 * which maps store type names to column types.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.EntityFrameworkCore.Diagnostics.Internal;
using Microsoft.EntityFrameworkCore.Internal;
using Microsoft.EntityFrameworkCore.Scaffolding;
using Microsoft.EntityFrameworkCore.SqlServer.Design.Internal;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Valvaria.Merger.Logging;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.VxProjectBase.Factories;
using Valvaria.Project.VxProjectBase.ModelProvider;
using DatabaseModelFactory = Microsoft.EntityFrameworkCore.SqlServer.Scaffolding.Internal.SqlServerDatabaseModelFactory;

namespace Valvaria.Project.VxSqlServer.ModelProvider
{
    internal class DatabaseModelProvider : IDatabaseModelProvider
    {
        /// <summary>
        /// Static, so every instance and every factory built here reports to one listener under the
        /// EF Core name.
        /// </summary>
        private static readonly DiagnosticListener _diagnosticListener = new DiagnosticListener("Microsoft.EntityFrameworkCore");
        private EfCoreScaffoldingModelProvider _efCoreScaffoldingModelProvider = new EfCoreScaffoldingModelProvider();
        private readonly IValvariaDbConnectionFactory _connectionFactory;

        public DatabaseModelProvider(IValvariaDbConnectionFactory connectionFactory)
        {
            _connectionFactory = connectionFactory;
        }

        public DatabaseModel GetModelFromDatabase(string databaseName, IDatabaseAddress databaseAddress, IDatabaseModelTableProvider tableProvider)
        {
            DatabaseModelFactory factory = CreateDatabaseModelFactory();

            using (var connection = _connectionFactory.CreateConnection(databaseAddress))
            {
                // A null table provider, or a null list from it, gives an empty list, which the
                // scaffolding options treat as no table filter.
                IEnumerable<string> tables = tableProvider?.GetTables(databaseAddress) ?? Enumerable.Empty<string>();
                // No schema filter is passed.
                var options = new DatabaseModelFactoryOptions(tables, Enumerable.Empty<string>());

                var sqlServerModel = factory.Create(connection, options);
                return _efCoreScaffoldingModelProvider.ToValvariaDatabaseModel(databaseName, sqlServerModel, ParseSqlServerType);
            }
        }

        private ColumnDataType ParseSqlServerType(string type)
        {
            // Strips any size or precision suffix before matching: "NVARCHAR(50)" becomes
            // "nvarchar" and maps to String, and "decimal(18,2)" becomes "decimal" and maps to
            // Decimal.
            var bracketIndex = type.IndexOf('(');
            if (bracketIndex != -1)
            {
                type = type.Substring(0, bracketIndex);
            }

            type = type.ToLower();

            switch (type)
            {
                case "integer":
                case "int":
                    return ColumnDataType.Integer;

                case "bigint":
                    return ColumnDataType.Long;

                case "bit":
                    return ColumnDataType.Bool;

                case "varchar":
                case "nvarchar":
                    return ColumnDataType.String;

                case "datetime":
                case "datetime2":
                    return ColumnDataType.DateTime;

                case "uniqueidentifier":
                    return ColumnDataType.Guid;

                case "binary":
                case "varbinary":
                case "blob":
                case "image":
                    return ColumnDataType.Binary;

                case "numeric":
                case "decimal":
                    return ColumnDataType.Decimal;

                case "text":
                case "ntext":
                    return ColumnDataType.String;

                // Any other type, such as "float" or "date", throws an ArgumentException naming
                // the stripped, lower-cased type.
                default:
                    throw new ArgumentException("Failed to parse SQLServer type: " + type);
            }
        }

        private DatabaseModelFactory CreateDatabaseModelFactory()
        {
            // These singletons supply the logging, diagnostics and type-mapping dependencies that
            // the SQL Server design-time registrations rely on; a fresh service provider is built
            // on each call.
            ServiceCollection serviceCollection = new ServiceCollection();

            serviceCollection
                .AddSingleton<TypeMappingSourceDependencies>()
                .AddSingleton<RelationalTypeMappingSourceDependencies>()
                .AddSingleton<ValueConverterSelectorDependencies>()
                .AddSingleton<DiagnosticSource>(_diagnosticListener)
                .AddSingleton<ILoggingOptions, LoggingOptions>()
                .AddSingleton(typeof(IDiagnosticsLogger<>), typeof(DiagnosticsLogger<>))
                .AddSingleton<IValueConverterSelector, ValueConverterSelector>()
                .AddSingleton<ILoggerFactory>(new LoggerFactory())
                .AddSingleton<IDbContextLogger, DbContextLogger>();

            new SqlServerDesignTimeServices().ConfigureDesignTimeServices(serviceCollection);

            var serviceProvider = serviceCollection.BuildServiceProvider();

            // The cast throws if the registered IDatabaseModelFactory is any other type.
            return (DatabaseModelFactory)serviceProvider.GetRequiredService<IDatabaseModelFactory>();
        }
    }
}
