/*
 * An immutable pair of a Cityworks server URL and a token, both set once by the constructor.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Interfaces
{
    public class CityworksTokenInfo
    {
        public string ServerUrl { get; }
        public string Token { get; }

        public CityworksTokenInfo(string serverUrl, string token)
        {
            ServerUrl = serverUrl;
            Token = token;
        }
    }
}
