using System.Configuration;

namespace TileCacheBuilder
{
    /// <summary>
    /// Access settings of the online map providers, read from the program's configuration file
    /// (appSettings); a key that is not set gives an empty value, and the provider's requests
    /// are then refused by the service. The Bing provider reads its cache folder and names through
    /// the one instance (GetInstance().TileCacheBuilder).
    /// </summary>
    public class Config
    {
        private static readonly Config instance = new Config();

        public static Config GetInstance() => instance;

        /// <summary>The tile cache builder's own section of the settings.</summary>
        public TileCacheBuilderSettings TileCacheBuilder { get; } = new TileCacheBuilderSettings
        {
            ProviderName = Setting("TileCacheBuilder.ProviderName"),
            TilesCacheDir = Setting("TileCacheBuilder.TilesCacheDir"),
            EsriImageryServiceName = Setting("TileCacheBuilder.EsriImageryServiceName"),
        };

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

    public class TileCacheBuilderSettings
    {
        /// <summary>The provider's folder under the tile cache folder, and its log setting's key.</summary>
        public string ProviderName { get; set; }

        /// <summary>The tile cache folder under the user's documents folder.</summary>
        public string TilesCacheDir { get; set; }

        /// <summary>The imagery service's name: its copyright folder and file, and the provider's company name.</summary>
        public string EsriImageryServiceName { get; set; }
    }
}
