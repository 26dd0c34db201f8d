namespace CalveFen.Api.FeatureInterfaces;

/// <summary>
/// Represents a generic API request object with a unique identifier.
/// Assigns an incrementing ID to each instance, which can be used to
/// correlate requests with responses in asynchronous operations.
/// </summary>
[ApiDataContract]
public sealed class ApiRequest
{
    /// <summary>
    /// Interlocked.Increment returns the incremented value, so the first request gets Id 2.
    /// Counting is per process and wraps to negative after Int32.MaxValue.
    /// </summary>
    private static int _nextRequestId = 1;

    /// <summary>
    /// Gets the unique identifier for this request instance.
    /// </summary>
    [ApiDataMember(1)] public Int32 Id { get; } = Interlocked.Increment(ref _nextRequestId);
}

/// <summary>
/// This interface is implemented by all API request data transfer objects (DTOs).
/// </summary>
public interface IApiRequest
{
    /// <summary>
    /// Gets or sets the general API request object, which contains a unique identifier for the request.
    /// </summary>
    ApiRequest ApiCall { get; set; }
}
