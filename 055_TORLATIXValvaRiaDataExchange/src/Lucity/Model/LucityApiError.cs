namespace TORLATIX.ValvaRia.DataExchange.Lucity.Model
{
    /// <summary>
    /// Why a Lucity request failed. None is an HTTP failure no other member describes.
    /// </summary>
    public enum LucityApiError
    {
        None,
        Unknown,
        ConnectionFailed,
        ServerUnreachable,
        NetworkError,
        Timeout,
        ServerError,
        AuthenticationFailed,
        Unauthorized,
        NotFound,
        InvalidRequest,
        InvalidFilter,
    }
}
