/*
 * Public entry point for the database features. Each async method rejects a request without
 * ApiCall, then creates a new operation object with the shared logger and file system provider and
 * runs its Execute synchronously. Task.FromResult only wraps the finished result, so the work runs
 * on the calling thread before the await completes.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using CalveFen.Api.Common.Interfaces;
using CalveFen.Api.FeatureInterfaces.Database;
using CalveFen.Api.FeatureInterfaces.Services;

namespace CalveFen.Api.LegacyServices
{
    /// <summary>
    /// Represents a database service implementation that adheres to the IApiDatabaseService interface.
    /// This service handles database creation and schema update requests.
    /// </summary>
    public class DatabaseService : IApiDatabaseService, IApiDatabaseCreateFeature, IApiDatabaseUpdateSchemaFeature, IApiDatabaseUpdateFeature
    {
        private readonly ILogger _logger;
        private readonly IApiFileSystemProvider _fileSystemProvider;

        /// <summary>
        /// Both dependencies are required; the logger is handed to every operation object created
        /// below.
        /// </summary>
        public DatabaseService(ILogger<DatabaseService> logger, IApiFileSystemProvider fileSystemProvider)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _fileSystemProvider = fileSystemProvider ?? throw new ArgumentNullException(nameof(fileSystemProvider));
        }

        /// <inheritdoc />
        public async Task<DatabaseCreateResponse> CreateAsync(DatabaseCreateRequest request)
        {
            // A null request, or one without ApiCall, throws here because DatabaseCreate.Execute
            // reads request.ApiCall.Id without checking.
            if (request?.ApiCall == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            _logger.LogDebug("Received database creation request with ID: {RequestId}", request.ApiCall.Id);
            // A new DatabaseCreate per call keeps no instance state between requests; creation
            // failures are reported in the response's ApiCall fields.
            var response = await Task.FromResult(new Database.DatabaseCreate(_logger, _fileSystemProvider)
                .Execute<DatabaseCreateRequest, DatabaseCreateResponse>(request));
            _logger.LogDebug("Executed database creation request with ID: {RequestId}", request.ApiCall.Id);
            return response;
        }

        /// <inheritdoc />
        public async Task<DatabaseUpdateSchemaResponse> UpdateSchemaAsync(DatabaseUpdateSchemaRequest request)
        {
            if (request?.ApiCall == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            _logger.LogDebug("Received database schema update request with ID: {RequestId}", request.ApiCall.Id);
            // Same pattern as CreateAsync, with a new DatabaseUpdateSchema for each request.
            var response = await Task.FromResult(new Database.DatabaseUpdateSchema(_logger, _fileSystemProvider)
                .Execute<DatabaseUpdateSchemaRequest, DatabaseUpdateSchemaResponse>(request));
            _logger.LogDebug("Executed database schema update request with ID: {RequestId}", request.ApiCall.Id);
            return response;
        }

        /// <inheritdoc />
        public async Task<DatabaseUpdateResponse> UpdateAsync(DatabaseUpdateRequest request)
        {
            if (request?.ApiCall == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            // Same pattern again with DatabaseUpdate; this method logs only after execution.
            var response = await Task.FromResult(new Database.DatabaseUpdate(_logger, _fileSystemProvider)
                .Execute<DatabaseUpdateRequest, DatabaseUpdateResponse>(request));
            _logger.LogDebug("Executed database update request with ID: {RequestId}", request.ApiCall.Id);
            return response;
        }
    }
}
