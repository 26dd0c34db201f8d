namespace CalveFen.Api.FeatureInterfaces.Types;

/// <summary>
/// This object is used to configure which database definition file and schema indexes file to use when communicating with the database.
/// </summary>
[ApiDataContract]
public sealed class UniDataProviderConfig
{
    /// <summary>
    /// Both file references are optional and may be null.
    /// </summary>
    [ApiDataMember(1)] public VxFileReference? DbDefinitionsFile { get; set; }
    [ApiDataMember(2)] public VxFileReference? SchemaIndexesFile { get; set; }
}
