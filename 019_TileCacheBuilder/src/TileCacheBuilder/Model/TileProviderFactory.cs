/*
 * Creates one static instance of each of three providers when the class is first used, each with a
 * proxy from WebProxyProvider. GetTileProviders returns a new array holding the OpenStreetMap and
 * Google providers on each call, while the Here provider is handed out only as the geocoding
 * service.
 */
using TORLATIX.Core;
using TORLATIX.Net.Proxy;
using System.IO;

namespace TileCacheBuilder.Model
{
    public class TileProviderFactory
    {
        private static ITileUrlProvider _osmMapsTileProvider = new OpenStreetMapTileProvider(WebProxyProvider.GetWebProxy());
        /// <summary>
        /// Also given the path of a session key cache file in a Maps folder under the documents
        /// root.
        /// </summary>
        private static HereMapsTileUrlProvider _mapsDataProvider = new HereMapsTileUrlProvider(WebProxyProvider.GetWebProxy(), Path.Combine(VXRootPathsProvider.DocumentsRootPath, "Maps", "HereSessionKeyCache.txt"));
        private static GoogleMapsTileUrlProvider _googleMapsTileProvider = new GoogleMapsTileUrlProvider(WebProxyProvider.GetWebProxy());

        public static ITileUrlProvider[] GetTileProviders()
        {
            return new ITileUrlProvider[] {
                _osmMapsTileProvider,
                _googleMapsTileProvider
            }; 
        }

        public static IGeoCodingService GetGeoCodingProvider()
        {
            return _mapsDataProvider;
        }
    }
}
