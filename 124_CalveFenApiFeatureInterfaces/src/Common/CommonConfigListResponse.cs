using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Common;

/// <summary>
/// This object is used to return the result of the list configuration operation back to the caller.
/// </summary>
[ApiDataContract]
public sealed class CommonConfigListResponse : IApiResponse
{
    /// <summary>
    /// Starts as a non-null response with IsSuccess false, until the service sets it.
    /// </summary>
    [ApiDataMember(1)] public ApiResponse ApiCall { get; set; } = new();

    /// <summary>
    /// Gets or sets the list of configuration files found.
    /// </summary>
    [ApiDataMember(2)] public VxFileReference[]? ConfigFiles { get; set; }
}
