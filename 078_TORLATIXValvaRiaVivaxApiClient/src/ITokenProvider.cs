/*
 * Supplies the bearer token that VivaxApiClient sets on every request.
 */
using System.Threading.Tasks;


namespace TORLATIX.ValvaRia.VivaxApiClient
{
    public interface ITokenProvider
    {
        Task<string> GetToken();
    }
}
