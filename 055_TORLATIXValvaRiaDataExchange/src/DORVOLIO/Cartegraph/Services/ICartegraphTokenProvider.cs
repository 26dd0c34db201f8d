using System.Threading;
using System.Threading.Tasks;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Services
{
    /// <summary>
    /// Hands out a signed-in session for a credential set; null when the service refuses the sign-in.
    /// </summary>
    public interface ICartegraphTokenProvider
    {
        Task<CartegraphSession> GetSessionAsync(ICartegraphCredentials credentials, CancellationToken cancellationToken = default);
        Task InvalidateSessionAsync(ICartegraphCredentials credentials, CancellationToken cancellationToken = default);
    }
}
