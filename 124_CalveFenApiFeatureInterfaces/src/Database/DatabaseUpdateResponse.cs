namespace CalveFen.Api.FeatureInterfaces.Database;

/// <summary>
/// This object is used to return the result of the versioned database update back to the caller.
/// </summary>
[ApiDataContract]
public sealed class DatabaseUpdateResponse : IApiResponse
{
    [ApiDataMember(1)] public ApiResponse ApiCall { get; set; } = new();
    /// <summary>
    /// True when the database was older than the master version and has been brought to it.
    /// </summary>
    [ApiDataMember(2)] public Boolean UpdatePerformed { get; set; }
    /// <summary>
    /// The version the database had before the call.
    /// </summary>
    [ApiDataMember(3)] public String? PreviousVersion { get; set; }
}
