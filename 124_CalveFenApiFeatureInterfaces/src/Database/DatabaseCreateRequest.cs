using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Database;

/// <summary>
/// This object is used to request the creation of an SQLite database.
/// </summary>
[ApiDataContract]
public sealed class DatabaseCreateRequest : IApiRequest
{
    /// <summary>
    /// Order numbers identify members when serialized. Renumbering or reusing one breaks callers
    /// built against the old numbers.
    /// </summary>
    [ApiDataMember(1)] public ApiRequest ApiCall { get; set; } = new();
    [ApiDataMember(2)] public DataConnectionInfo? DbConnectionInfo { get; set; }
    [ApiDataMember(3)] public DataConnectionInfo? DbConnectionInfoAdmin { get; set; }
    /// <summary>
    /// Order 4 here and in DatabaseUpdateSchemaRequest is a file reference, although the two
    /// members have different names.
    /// </summary>
    [ApiDataMember(4)] public VxFileReference? SchemaCsdlFile { get; set; }
    [ApiDataMember(5)] public UniDataProviderConfig? UniDataProviderConfig { get; set; }
}
