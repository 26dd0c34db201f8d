namespace CalveFen.Api.FeatureInterfaces.Database;

/// <summary>
/// This object is used to return the result of the database update operation back to the caller.
/// </summary>
[ApiDataContract]
public sealed class DatabaseUpdateSchemaResponse : IApiResponse
{
    [ApiDataMember(1)] public ApiResponse ApiCall { get; set; } = new();
    /// <summary>
    /// Reported separately from IsSuccess, so a call can succeed without changing the schema.
    /// </summary>
    [ApiDataMember(2)] public Boolean SchemaHasBeenUpdated { get; set; }
}
