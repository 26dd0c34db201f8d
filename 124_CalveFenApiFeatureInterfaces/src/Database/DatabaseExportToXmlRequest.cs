using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Database;

/// <summary>
/// This object is used to request the export of a database (every table) to an XML data file and its XML schema file.
/// </summary>
[ApiDataContract]
public sealed class DatabaseExportToXmlRequest : IApiRequest
{
    [ApiDataMember(1)] public ApiRequest ApiCall { get; set; } = new();
    [ApiDataMember(2)] public DataConnectionInfo? Connection { get; set; }
    [ApiDataMember(3)] public String? XmlFilePath { get; set; }
    [ApiDataMember(4)] public String? XmlSchemaFilePath { get; set; }
    [ApiDataMember(5)] public Int32 CommandTimeoutSeconds { get; set; }
}
