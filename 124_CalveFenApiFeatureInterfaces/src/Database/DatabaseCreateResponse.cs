namespace CalveFen.Api.FeatureInterfaces.Database;

/// <summary>
/// This object is used to return the result of the database create operation back to the caller.
/// </summary>
[ApiDataContract]
public sealed class DatabaseCreateResponse : IApiResponse
{
    /// <summary>
    /// Starts non-null with IsSuccess false, so a response left unfilled reads as a failure.
    /// </summary>
    [ApiDataMember(1)] public ApiResponse ApiCall { get; set; } = new();
}
