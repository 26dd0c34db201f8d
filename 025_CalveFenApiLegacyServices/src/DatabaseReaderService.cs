using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using CalveFen.Api.FeatureInterfaces.Database;
using CalveFen.Api.FeatureInterfaces.Services;

namespace CalveFen.Api.LegacyServices
{
    /// <summary>
    /// The database reader service: reads a source database the program itself does not open (an Access file of an
    /// import) and hands its content back as an XML data file with its schema.
    /// </summary>
    public class DatabaseReaderService : IApiDatabaseReaderService
    {
        private readonly ILogger _logger;

        public DatabaseReaderService(ILogger<DatabaseReaderService> logger)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <inheritdoc />
        public async Task<DatabaseExportToXmlResponse> ExportToXmlAsync(DatabaseExportToXmlRequest request)
        {
            if (request?.ApiCall == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            _logger.LogDebug("Received database export to XML request with ID: {RequestId}", request.ApiCall.Id);
            var response = await Task.FromResult(new Database.DatabaseExportToXml(_logger)
                .Execute<DatabaseExportToXmlRequest, DatabaseExportToXmlResponse>(request));
            _logger.LogDebug("Executed database export to XML request with ID: {RequestId}", request.ApiCall.Id);
            return response;
        }
    }
}
