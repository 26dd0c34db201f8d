/*
 * Shared base for the HERE tile providers: it fixes a Mercator projection and a zoom range of 1 to
 * 20, and it gets tile URLs from a HereMapsTileUrlProvider instead of building them. Subclasses
 * pick a layer name and whether street names stay, then call the protected GetTileImage. That
 * method records usage under "Here_online", asks for the URL, optionally rewrites it and downloads
 * the image.
 */
using System;
using System.IO;

using TORLATIX.Net;

using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.Projections;

using TileCacheBuilder;
using TileCacheBuilder.Model;

namespace ValvaRia.Draw.MapProviders
{
    abstract class HereMapsV3BaseProvider : GMapProvider, ITileUrlProvider
    {
        private readonly HereMapsTileUrlProvider tileUrlProvider;

        protected HereMapsV3BaseProvider() : base()
        {
            // The URL provider is given a TileCache folder under the documents root from
            // Net.DocumentsRootPath.
            tileUrlProvider = new HereMapsTileUrlProvider(null, Path.Combine(Net.DocumentsRootPath, "PeldeVex", "TileCache"));

            MaxZoom = 20;
            MinZoom = 1;
        }

        public override PureProjection Projection
        {
            get
            {
                return MercatorProjection.Instance;
            }
        }

        public override GMapProvider[] Overlays
        {
            get
            {
                // A new one-element array holding this provider is built on every read.
                return new GMapProvider[] { this };
            }
        }

        public bool SupportBulkCache
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public string ProviderCompanyName
        {
            get
            {
                return "Here";
            }
        }

        public System.Threading.Tasks.Task<bool> CheckApiAvailabilityAsync()
        {
            return tileUrlProvider.CheckApiAvailabilityAsync();
        }

        public Copyright GetCopyrightData(Boundingbox boundingBox, int zoomLevel, string layerName)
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

        protected PureImage GetTileImage(GPoint pos, int zoom, string layer, bool addStreetNames = true)
        {
            try
            {
                TORLATIX.ValvaRia.Monitoring.MonitoringConnector.UseTiles($"{ProviderCompanyName}_online");

                // Tile Y is passed before tile X, and both are cast from the GPoint's long
                // coordinates to int.
                string url = tileUrlProvider.ReadTileUrlFromWeb((int)pos.Y, (int)pos.X, zoom, layer);

                if (!addStreetNames)
                {
                    // Swapping the /base/ path segment for /background/ requests the same tile
                    // without street names; a URL without /base/ is left unchanged.
                    url = url.Replace("/base/", "/background/");
                }

                return this.GetTileImageUsingHttp(url);
            }
            catch (Exception ex)
            {
                // Any failure, whether in getting the URL or in downloading, is written to the
                // console, and the tile comes back as null.
                Console.WriteLine("Error fetching tile: " + ex.Message);
                return null;
            }
        }
    }
}
