using System.ServiceModel;
using CalveFen.Api.FeatureInterfaces.Database;

namespace CalveFen.Api.FeatureInterfaces.Services;

/// <summary>
/// The database reader service of the ValvaRia API application service: reads source databases the program
/// itself cannot open (an Access file of an import) and hands their content back as files, served over RPC.
/// </summary>
[ServiceContract]
public interface IApiDatabaseReaderService
{
    /// <summary>
    /// This method writes every table of the database to an XML data file and its XML schema file.
    /// </summary>
    [OperationContract]
    Task<DatabaseExportToXmlResponse> ExportToXmlAsync(DatabaseExportToXmlRequest request);
}
