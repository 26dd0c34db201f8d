/*
 * Creates a new SQLite or SQL Server database from an Entity Framework CSDL schema, then writes a
 * version row into it. Execute validates the request through CheckPrerequisites and runs the
 * creation inside a catch-all. It then turns the outcome into a DatabaseCreateResponse carrying
 * either a success text or the captured exception message. Creation resolves the schema and index
 * files, loads the UniDataProvider definitions, converts the schema and calls the engine-specific
 * create method. Only after that succeeds does it insert the version record. Failures inside the
 * creation steps are passed back through out Exception values rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.Data.MSSQL;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using CalveFen.Api.Common.Interfaces;
using CalveFen.Api.FeatureInterfaces.Database;
using CalveFen.Api.FeatureInterfaces.Types;
using System.Data.Common;
using Microsoft.Extensions.Logging;
using DatabaseType = CalveFen.Api.FeatureInterfaces.Types.DatabaseType;

namespace CalveFen.Api.LegacyServices.Database
{
    internal class DatabaseCreate : BaseDatabase
    {
        public DatabaseCreate() { }
        public DatabaseCreate(ILogger logger, IApiFileSystemProvider fileSystemProvider) : base(logger, fileSystemProvider) { }

        /// <summary>
        /// Executes the database creation process.
        /// </summary>
        /// <typeparam name="TRequest">The type of the IDatabaseCreateRequest.</typeparam>
        /// <typeparam name="TResponse">The type of the IDatabaseCreateResponse.</typeparam>
        /// <param name="request">The database creation request.</param>
        /// <returns>The response containing the result of the database creation process.</returns>
        public override TResponse Execute<TRequest, TResponse>(TRequest request)
        {
            // Stays false unless the prerequisite check passes and both the creation and the
            // version insert succeed.
            bool success = false;
            var response = new DatabaseCreateResponse();
            // Links the response to its request, so request and its ApiCall must be non-null here;
            // DatabaseService checks this before calling.
            response.ApiCall.RequestId = request.ApiCall.Id;
            Exception exception;
            // Only the concrete DatabaseCreateRequest is handled; any other TRequest yields a
            // failed response carrying an ArgumentException.
            if (request is DatabaseCreateRequest databaseCreateRequest)
            {
                // CheckPrerequisites runs outside the catch in the private Execute. An exception
                // it throws, such as one from a null file reference, therefore reaches the caller
                // instead of the response.
                if(CheckPrerequisites(databaseCreateRequest, out exception))
                {
                    success = Execute(databaseCreateRequest, out exception);
                }
            }
            else
            {
                exception = new ArgumentException($"Invalid request type: {typeof(TRequest)}");
            }
            response.ApiCall.IsSuccess = success;
            if (success)
            {
                response.ApiCall.Message = "Database created successfully.";
                _logger?.LogInformation("Database creation request with ID: {RequestId} succeeded.", request.ApiCall.Id);
            }
            else
            {
                // When no exception was captured, a generic message is used instead.
                response.ApiCall.Message = exception?.Message ?? "Error occurred during database creation.";
                _logger?.LogError(exception, "Database creation request with ID: {RequestId} failed. Error: {ErrorMessage}", request.ApiCall.Id, response.ApiCall.Message);
            }
            // Casting through object is needed because the compiler cannot convert the concrete
            // response to the generic TResponse directly. A TResponse not compatible with
            // DatabaseCreateResponse throws InvalidCastException here.
            return (TResponse)(object)response;
        }

        /// <summary>
        /// Wraps TryCreateDatabase so that any exception escaping it, for example from schema
        /// conversion, becomes a false result with the exception in the out parameter.
        /// </summary>
        private bool Execute(DatabaseCreateRequest request, out Exception exception)
        {
            try
            {
                return TryCreateDatabase(request, out exception);
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        private bool TryCreateDatabase(DatabaseCreateRequest request, out Exception exception)
        {
            _logger?.LogDebug("Starting database creation process.");

            // Load schema-indexes file
            var schemaCsdlFilePath = _fileSystemProvider.GetFilePath(request.SchemaCsdlFile);
            // UniDataProviderConfig has already been checked non-null by CheckPrerequisites, so
            // its file references can be resolved here.
            var schemaIndexesFilePath = _fileSystemProvider.GetFilePath(request.UniDataProviderConfig.SchemaIndexesFile);
            // Runs before schema conversion and database creation so the process-wide
            // UniDataProvider definitions are in place; it does nothing if they were loaded
            // earlier.
            InitializeUniDataProviderEnvironment(request.UniDataProviderConfig.DbDefinitionsFile);
            var schema = UniSchemaConverter
                .ConvertEFCSDLDefinition(schemaCsdlFilePath, schemaIndexesFilePath);

            // Create Database
            var dbConnectionInfo = request.DbConnectionInfo;
            bool created;
            // The engine decides the creation path. Only SQL Server uses the separate admin
            // connection info, and any other type fails with NotImplementedException.
            if (dbConnectionInfo.DatabaseType == DatabaseType.SQLite)
            {
                created = TryCreateDatabaseSQLite(dbConnectionInfo, schema, out exception);
            }
            else if (dbConnectionInfo.DatabaseType == DatabaseType.SqlServer)
            {
                var dbConnInfoAdmin = request.DbConnectionInfoAdmin;
                created = TryCreateDatabaseSqlServer(dbConnectionInfo, dbConnInfoAdmin, schema, out exception);
            }
            else
            {
                exception = new NotImplementedException($"Unsupported database type {dbConnectionInfo.DatabaseType}.");
                return false;
            }
            // On failure the out exception from the engine-specific method is passed back
            // unchanged, and no version record is attempted.
            if (!created)
            {
                _logger?.LogWarning("Database creation failed.");
                return false;
            }

            _logger?.LogDebug("Database created successfully. Attempting to add version record.");

            // The version row is written with the regular connection info, not the admin one, into
            // the database just created.
            if (TryAddVersionRecord(dbConnectionInfo, schema, out exception))
            {
                _logger?.LogDebug("Version record added successfully.");
                return true;
            }

            _logger?.LogWarning("Failed to add version record.");
            return false;
        }

        /// <summary>
        /// Resolves the file path from Datasource and DatabaseName. Success is reported when
        /// CreateSQLiteDb returns a non-null object, and exceptions become a false result.
        /// </summary>
        private bool TryCreateDatabaseSQLite(DataConnectionInfo dbConnectionInfo, UniSchema schema, out Exception exception)
        {
            exception = null;
            string dbFilePath = dbConnectionInfo.GetDbFilePath();
            _logger?.LogDebug("Attempting to create SQLite database at {FilePath} using {Provider}.", dbFilePath, "UniDataProvider");
            try
            {
                return UniDataProvider.CreateSQLiteDb(dbFilePath, schema, new string[0]) != null;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Creates the empty database with admin credentials, then opens it with the regular
        /// credentials and applies the schema through UpdateSchema.
        /// </summary>
        private bool TryCreateDatabaseSqlServer(DataConnectionInfo dbConnInfo, DataConnectionInfo dbConnInfoAdmin, UniSchema schema, out Exception exception)
        {
            exception = null;
            _logger?.LogDebug("Attempting to create SQL Server database {DatabaseName} on server {Server} using {Provider}.", dbConnInfo.DatabaseName, dbConnInfo.Datasource, "UniDataProvider");
            try
            {
                // Each admin value falls back to the regular one on its own: with no admin info,
                // or admin info whose user name is null, the regular user name is used.
                var adminUserName = dbConnInfoAdmin?.UserName ?? dbConnInfo.UserName;
                var adminPassword = dbConnInfoAdmin?.Password ?? dbConnInfo.Password;
                // The library may set exception through ref; a false return ends here with
                // whatever it stored.
                if (!ConnectionProvider.CreateDatabase(dbConnInfo.Datasource, dbConnInfo.DatabaseName, null, adminUserName, adminPassword, ref exception))
                {
                    _logger?.LogError("Failed to create SQL Server database {DatabaseName} on server {Server}.", dbConnInfo.DatabaseName, dbConnInfo.Datasource);
                    return false;
                }
                var dbProvider = UniDataProvider.OpenSqlServerDb(dbConnInfo.Datasource, dbConnInfo.UserName, dbConnInfo.Password, dbConnInfo.DatabaseName);
                dbProvider.UpdateSchema(schema);
                return dbProvider != null;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Chooses the version table from the schema name and takes the matching version entry from
        /// ValvaRiaData.SCHEMAS.SCHEMAList. It then inserts that entry as one row over a new
        /// connection.
        /// </summary>
        private static bool TryAddVersionRecord(DataConnectionInfo connectionInfo, UniSchema schema, out Exception exception)
        {
            exception = null;
            try
            {
                // define schema name
                string schemaName, tableName;
                // Case-insensitive prefix match: a schema named wcmeta_main goes to WCMETA and
                // METAVER, anything else to WCUSER and USRVER.
                if (schema.Name.StartsWith("WCMETA", StringComparison.OrdinalIgnoreCase))
                {
                    schemaName = "WCMETA";
                    tableName = "METAVER";
                }
                else
                {
                    schemaName = "WCUSER";
                    tableName = "USRVER";
                }
                // If no entry has this VER_Type, versionEntity is null and building the insert
                // text throws, which the catch below turns into a false result.
                var versionEntity = ValvaRiaData.SCHEMAS.SCHEMAList.FirstOrDefault(t => t.VER_Type == schemaName);
                // SQLite maps to the library's SQLite type and every other value to MSSQL; the
                // connection string comes from ToConnectionString.
                using (var connection = new DataConnector(connectionInfo.DatabaseType == DatabaseType.SQLite ? TORLATIX.Data.DatabaseType.SQLite : TORLATIX.Data.DatabaseType.MSSQL, connectionInfo.ToConnectionString()))
                {
                    if (connection.Open())
                    {
                        bool success = false;
                        using (DbCommand command = connection.CreateDbCommand())
                        {
                            command.CommandText = CreateVersionInsertCommandText(command, tableName, versionEntity);
                            // Success means at least one row was reported as inserted.
                            success = command.ExecuteNonQuery() > 0;
                        }
                        connection.Close();
                        return success;
                    }
                }
                // Reached only when Open returns false.
                exception = new InvalidOperationException("Failed to open data connection for adding version record");
                return false;
            }
            catch (Exception ex) 
            {
                exception = ex;
                return false;
            }
        }

        private static string CreateVersionInsertCommandText(DbCommand command, string tableName, SYSVER versionEntity)
        {
            // A missing date or update value is stored as DBNull. A present date is sent as a
            // year-month-day text string rather than as a date value.
            object fdate = versionEntity.VER_Date.HasValue ? (object)string.Format("{0:yyyy-MM-dd}", versionEntity.VER_Date) : DBNull.Value;
            object fupdate = versionEntity.VER_Update.HasValue ? (object)versionEntity.VER_Update.Value : DBNull.Value;
            var columnsNames = new List<string>() { "VER_PK", "VER_Version", "VER_Date", "VER_Type", "VER_Creator", "VER_Update", "VER_GUID" };
            // Values must stay in the same order as columnsNames, since parameter i is paired with
            // column i. VER_PK, VER_Version, VER_Type and VER_Creator are sent in their string
            // form. VER_GUID gets a new GUID on every call.
            var columnsValues = new List<object>() {
                $"{versionEntity.VER_PK}",
                $"{versionEntity.VER_Version}",
                fdate,
                $"{versionEntity.VER_Type}",
                $"{versionEntity.VER_Creator}",
                fupdate,
                $"{System.Guid.NewGuid()}",
            };
            var parameterNames = new List<string>();
            for (int i = 0; i < columnsValues.Count; i++)
            {
                var parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = columnsValues[i];
                command.Parameters.Add(parameter);
                parameterNames.Add(parameter.ParameterName);
            }
            var columnsNamesStr = string.Join(", ", columnsNames);
            var columnsValuesStr = string.Join(", ", parameterNames);

            return $"INSERT INTO {tableName} ({columnsNamesStr}) VALUES ({columnsValuesStr});";
        }

        /// <summary>
        /// Returns false with the first problem found, checked in this order: a null request, a
        /// CSDL file that cannot be resolved or does not exist, then the connection info, the admin
        /// connection info and the UniDataProviderConfig.
        /// </summary>
        internal bool CheckPrerequisites(DatabaseCreateRequest request, out Exception exception)
        {
            _logger?.LogDebug("Checking prerequisites for database creation.");
            if (request == null)
            {
                exception = new ArgumentNullException(nameof(request));
                return false;
            }
            var schemaCsdlFilePath = _fileSystemProvider.GetFilePath(request.SchemaCsdlFile);
            if (string.IsNullOrEmpty(schemaCsdlFilePath))
            {
                exception = new ArgumentException("Schema CSDL file path cannot be null or empty.", nameof(request));
                return false;
            }
            if (!System.IO.File.Exists(schemaCsdlFilePath))
            {
                exception = new ArgumentException("Schema CSDL file path doesn't exist.", nameof(request));
                return false;
            }
            // The && chain stops at the first failure, so exception holds that check's error. The
            // admin info may be null (allowNull true), but the regular info and
            // UniDataProviderConfig may not. On full success exception ends up null.
            return request.DbConnectionInfo.CheckPrerequisites(false, out exception)
                && request.DbConnectionInfoAdmin.CheckPrerequisites(true, out exception)
                && request.UniDataProviderConfig.CheckPrerequisites(_fileSystemProvider, false, out exception);
        }
    }
}
