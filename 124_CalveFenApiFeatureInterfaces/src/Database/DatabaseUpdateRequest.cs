using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Database;

/// <summary>
/// This object is used to request the update of a database to the master version of its schema.
/// </summary>
[ApiDataContract]
public sealed class DatabaseUpdateRequest : IApiRequest
{
    [ApiDataMember(1)] public ApiRequest ApiCall { get; set; } = new();
    [ApiDataMember(2)] public DataConnectionInfo? DbConnectionInfo { get; set; }
    [ApiDataMember(3)] public VxFileReference? SchemaCsdlFile { get; set; }
    [ApiDataMember(4)] public UniDataProviderConfig? UniDataProviderConfig { get; set; }
    [ApiDataMember(5)] public String? MasterVersion { get; set; }
    [ApiDataMember(6)] public DateTime MasterVersionDate { get; set; }
}
