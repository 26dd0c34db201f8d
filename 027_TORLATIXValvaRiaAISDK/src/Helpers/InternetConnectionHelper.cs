/*
 * Checks internet access by first asking the OS whether any network is available, then requesting
 * a known endpoint directly, bypassing both cache and proxy. Any exception from the request counts
 * as no connection.
 */
using System;
using System.Net;
using System.Net.Cache;
using System.Net.NetworkInformation;

namespace TORLATIX.ValvaRia.AI.SDK.Helpers
{
    /// <summary>
    /// Helper class to check internet connection
    /// </summary>
    public static class InternetConnectionHelper
    {
        public static bool CheckInternetConnectivity()
        {
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                return false;
            }

            using (WebClient webClient = new WebClient())
            {
                webClient.CachePolicy = new RequestCachePolicy(RequestCacheLevel.BypassCache);
                webClient.Proxy = null;
                try
                {
                    // Only opening the response matters; the body is never read.
                    using (var stream = webClient.OpenRead(new Uri("http://google.com/generate_204")))
                    { }
                }
                catch
                {
                    return false;
                }
                return true;
            }
        }
    }
}
