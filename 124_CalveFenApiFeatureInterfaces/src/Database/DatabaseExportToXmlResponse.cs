namespace CalveFen.Api.FeatureInterfaces.Database;

/// <summary>
/// This object is used to return the result of the database export to XML back to the caller.
/// </summary>
[ApiDataContract]
public sealed class DatabaseExportToXmlResponse : IApiResponse
{
    [ApiDataMember(1)] public ApiResponse ApiCall { get; set; } = new();
}
