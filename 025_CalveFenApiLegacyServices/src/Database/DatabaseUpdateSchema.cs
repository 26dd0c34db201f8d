/*
 * Brings an existing SQLite or SQL Server database to the tables and columns of a CSDL schema.
 * Execute checks the request type, runs CheckPrerequisites, then UpdateSchema, and reports whether
 * the schema changed. UpdateSchema prepares the UniDataProvider environment, converts the CSDL
 * file and the indexes file into one schema, opens the target database and applies the schema.
 * DatabaseUpdate calls CheckPrerequisites and UpdateSchema directly instead of going through
 * Execute.
 */
using System;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using CalveFen.Api.Common.Interfaces;
using CalveFen.Api.FeatureInterfaces.Database;
using CalveFen.Api.FeatureInterfaces.Types;
using Microsoft.Extensions.Logging;
using DatabaseType = CalveFen.Api.FeatureInterfaces.Types.DatabaseType;

namespace CalveFen.Api.LegacyServices.Database
{
    /// <summary>
    /// Brings an existing SQLite or SQL Server database to the tables and columns of a CSDL schema.
    /// </summary>
    internal class DatabaseUpdateSchema : BaseDatabase
    {
        public DatabaseUpdateSchema() { }
        public DatabaseUpdateSchema(ILogger logger, IApiFileSystemProvider fileSystemProvider) : base(logger, fileSystemProvider) { }

        public override TResponse Execute<TRequest, TResponse>(TRequest request)
        {
            var response = new DatabaseUpdateSchemaResponse();
            response.ApiCall.RequestId = request.ApiCall.Id;
            Exception exception;
            if (request is DatabaseUpdateSchemaRequest updateRequest)
            {
                try
                {
                    if (CheckPrerequisites(updateRequest, out exception))
                    {
                        // Carries the bool returned by the provider's UpdateSchema; it is only set
                        // when the prerequisite check passed.
                        response.SchemaHasBeenUpdated = UpdateSchema(updateRequest);
                    }
                }
                catch (Exception ex)
                {
                    exception = ex;
                }
            }
            else
            {
                exception = new ArgumentException($"Invalid request type: {typeof(TRequest)}");
            }
            response.ApiCall.IsSuccess = exception == null;
            if (exception == null)
            {
                response.ApiCall.Message = "Database schema updated successfully.";
                _logger?.LogInformation("Database schema update request with ID: {RequestId} succeeded.", request.ApiCall.Id);
            }
            else
            {
                response.ApiCall.Message = exception.Message;
                _logger?.LogError(exception, "Database schema update request with ID: {RequestId} failed. Error: {ErrorMessage}", request.ApiCall.Id, response.ApiCall.Message);
            }
            return (TResponse)(object)response;
        }

        internal bool UpdateSchema(DatabaseUpdateSchemaRequest request)
        {
            // Every file path in the request goes through the file system provider to become a
            // real path before it is used.
            InitializeUniDataProviderEnvironment(request.UniDataProviderConfig.DbDefinitionsFile);
            var schema = UniSchemaConverter.ConvertEFCSDLDefinition(
                _fileSystemProvider.GetFilePath(request.SchemaCsdlFilePath),
                _fileSystemProvider.GetFilePath(request.UniDataProviderConfig.SchemaIndexesFile));

            var dbConnInfo = request.DbConnectionInfo;
            // A SQLite database opens by the file path from its connection info; every other type
            // opens as SQL Server with server, user, password and database name.
            var dbProvider = dbConnInfo.DatabaseType == DatabaseType.SQLite
                ? UniDataProvider.OpenSQLiteDb(dbConnInfo.GetDbFilePath())
                : UniDataProvider.OpenSqlServerDb(dbConnInfo.Datasource, dbConnInfo.UserName, dbConnInfo.Password, dbConnInfo.DatabaseName);
            return dbProvider.UpdateSchema(schema);
        }

        internal bool CheckPrerequisites(DatabaseUpdateSchemaRequest request, out Exception exception)
        {
            var schemaCsdlFilePath = _fileSystemProvider.GetFilePath(request.SchemaCsdlFilePath);
            // The CSDL file is checked first, so a missing file fails before any connection info
            // is examined.
            if (!System.IO.File.Exists(schemaCsdlFilePath))
            {
                exception = new ArgumentException("Schema CSDL file path doesn't exist.", nameof(request));
                return false;
            }
            // The && chain stops at the first failing check, so exception holds that check's
            // reason and is not overwritten by a later one; only the admin connection is checked
            // with true.
            return request.DbConnectionInfo.CheckPrerequisites(false, out exception)
                && request.DbConnectionInfoAdmin.CheckPrerequisites(true, out exception)
                && request.UniDataProviderConfig.CheckPrerequisites(_fileSystemProvider, false, out exception);
        }
    }
}
