namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    /// <summary>
    /// Why a Cityworks request failed, carried by <see cref="CityworksOperationResult{T}"/>.
    /// </summary>
    public enum CityworksError
    {
        /// <summary>No token could be had for the credentials, or the service refused it.</summary>
        AuthenticationFailed,
        /// <summary>The server answered with a failed HTTP status or a non-zero service status.</summary>
        ServerError,
        /// <summary>The server could not be reached.</summary>
        ConnectionFailed,
        /// <summary>The answer was not the JSON the request expects.</summary>
        InvalidResponse,
    }
}
