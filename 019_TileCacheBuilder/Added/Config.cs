using System.Configuration;

namespace TileCacheBuilder
{
    /// <summary>
    /// Access settings of the online map providers, read from the program's configuration file
    /// (appSettings); a key that is not set gives an empty value, and the provider's requests
    /// are then refused by the service.
    /// </summary>
    public static class Config
    {
        public static readonly string googleApiKey = Setting("GoogleApiKey");
        public static readonly string googleApiSign = Setting("GoogleApiSign");

        /// <summary>Logo files shown over Google's satellite and road map layers.</summary>
        public static readonly string GoogleMapLogo = Setting("GoogleMapLogo");
        public static readonly string GoogleMapCopyLogo = Setting("GoogleMapCopyLogo");
        public static readonly string GoogleMapTermsOfUseLink = Setting("GoogleMapTermsOfUseLink");

        private static string Setting(string key)
        {
            return ConfigurationManager.AppSettings[key] ?? string.Empty;
        }
    }
}
