using System;
using System.Threading.Tasks;
using TORLATIX.Net.Proxy;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.Projections;
using TileCacheBuilder;
using TileCacheBuilder.Model;

namespace ValvaRia.Draw.MapProviders
{
    internal abstract class CustomGoogleBaseProvider : GMapProvider
    {
        public bool SupportBulkCache => true;

        public string ProviderCompanyName => "Google";

        /// <summary>
        /// The field initializer creates this per instance, before the constructor body runs. Every
        /// delegating method below forwards to it.
        /// </summary>
        private readonly ITileUrlProvider tileUrlProvider = new GoogleMapsTileUrlProvider(WebProxyProvider.GetWebProxy());

        protected CustomGoogleBaseProvider()
        {
            MaxZoom = 20;
            MinZoom = 0;
        }

        public override PureProjection Projection => MercatorProjection.Instance;

        /// <summary>
        /// The provider lists itself as its only overlay, so GMap.NET draws just this layer; a new
        /// array is built on each read.
        /// </summary>
        public override GMapProvider[] Overlays => new GMapProvider[] {this};

        public Task<bool> CheckApiAvailabilityAsync()
        {
            return tileUrlProvider.CheckApiAvailabilityAsync();
        }

        protected Copyright GetCopyrightData(Boundingbox boundingBox, int zoomLevel, string layerName)
        {
            return tileUrlProvider.GetCopyrightData(boundingBox, zoomLevel, layerName);
        }

        public ImagerySet GetImagerySetByName(string v)
        {
            return tileUrlProvider.GetImagerySetByName(v);
        }

        public ImagerySet[] GetImagerySets()
        {
            return tileUrlProvider.GetImagerySets();
        }

        public string ReadTileUrlFromWeb(string tileIdUrl, string layerName)
        {
            return tileUrlProvider.ReadTileUrlFromWeb(tileIdUrl, layerName);
        }

        public string ReadTileUrlFromWeb(int tileY, int tileX, int level, string layerName)
        {
            return tileUrlProvider.ReadTileUrlFromWeb(tileY, tileX, level, layerName);
        }

        /// <summary>
        /// Any exception from usage recording, URL lookup or download is written to the console and
        /// returned as a null image instead of reaching GMap.NET.
        /// </summary>
        protected PureImage GetTileImage(GPoint pos, int zoom, string layer)
        {
            try
            {
                TORLATIX.ValvaRia.Monitoring.MonitoringConnector.UseTiles(ProviderCompanyName + "_online");
                // The URL provider takes the row (Y) before the column (X); the tile coordinates
                // are truncated to int.
                string url = tileUrlProvider.ReadTileUrlFromWeb((int)pos.Y, (int)pos.X, zoom, layer);
                return GetTileImageUsingHttp(url);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error fetching tile: " + ex.Message);
                return null;
            }
        }
    }
}
