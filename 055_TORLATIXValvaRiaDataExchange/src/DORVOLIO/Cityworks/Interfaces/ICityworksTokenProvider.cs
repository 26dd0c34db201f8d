using System.Threading;
using System.Threading.Tasks;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Interfaces
{
    /// <summary>
    /// Hands out the session token for a credential set; null when the service refuses the sign-in.
    /// </summary>
    public interface ICityworksTokenProvider
    {
        Task<CityworksTokenInfo> GetTokenAsync(ICityworksCredentials credentials, CancellationToken cancellationToken = default);
        Task InvalidateTokenAsync(ICityworksCredentials credentials, CancellationToken cancellationToken = default);
    }
}
