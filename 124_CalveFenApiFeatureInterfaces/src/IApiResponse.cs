namespace CalveFen.Api.FeatureInterfaces;

/// <summary>
/// This interface is implemented by all API response data transfer objects (DTOs).
/// </summary>
public interface IApiResponse
{
    /// <summary>
    /// Gets or sets the general API response object.
    /// </summary>
    ApiResponse ApiCall { get; set; }
}

/// <summary>
/// This object is used to return information about the API response back to the caller.
/// </summary>
[ApiDataContract]
public sealed class ApiResponse
{
    /// <summary>
    /// Gets or sets whether the API call was successful.
    /// </summary>
    [ApiDataMember(1)] public Boolean IsSuccess { get; set; }

    /// <summary>
    /// Gets or sets an optional message indicating the result of the API call.
    /// </summary>
    [ApiDataMember(2)] public String? Message { get; set; }

    /// <summary>
    /// Gets or sets an optional request ID for debugging.
    /// </summary>
    [ApiDataMember(3)] public Int32 RequestId { get; set; }
}
