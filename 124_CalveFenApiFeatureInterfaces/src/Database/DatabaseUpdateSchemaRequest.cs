using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Database;

/// <summary>
/// This object is used to request the update of an SQLite database.
/// </summary>
[ApiDataContract]
public sealed class DatabaseUpdateSchemaRequest : IApiRequest
{
    /// <summary>
    /// Same order layout as DatabaseCreateRequest. Keep order numbers stable, because they identify
    /// members when serialized.
    /// </summary>
    [ApiDataMember(1)] public ApiRequest ApiCall { get; set; } = new();
    [ApiDataMember(2)] public DataConnectionInfo? DbConnectionInfo { get; set; }
    [ApiDataMember(3)] public DataConnectionInfo? DbConnectionInfoAdmin { get; set; }
    [ApiDataMember(4)] public VxFileReference? SchemaCsdlFilePath { get; set; }
    [ApiDataMember(5)] public UniDataProviderConfig? UniDataProviderConfig { get; set; }
}
