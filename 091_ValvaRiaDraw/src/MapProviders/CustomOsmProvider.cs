using System;
using System.Net;
using System.Threading.Tasks;

using TORLATIX.ValvaRia.Monitoring;

using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.Projections;

using TileCacheBuilder;
using TileCacheBuilder.Model;

namespace ValvaRia.Draw.MapProviders
{
    /// <summary>
    /// OpenStreetMap provider
    /// </summary>
    class CustomOsmProvider : OpenStreetMapProviderBase, ITileUrlProvider
    {
        // HTTP://wiki.openstreetmap.org/index.php/HTTP_Map_Server
        // HTTP://wiki.openstreetmap.org/index.php/Tile_usage_policy
        // HTTP://wiki.openstreetmap.org/index.php/Slippy_map_tilenames
        public static readonly CustomOsmProvider Instance;

        static CustomOsmProvider()
        {
            Instance = new CustomOsmProvider()
            {
                Copyright = ""
            };
        }

        /// <summary>
        /// Private, so the Instance set in the static constructor is the only object the class
        /// creates.
        /// </summary>
        CustomOsmProvider()
        {
        }

        public string YoursClientName
        {
            get;
            set;
        }

        public override Guid Id { get; } = new Guid("308D28C3-80B4-4F74-A3EC-FA89E57EE096");

        public override string Name { get; } = "OpenStreetMap";

        /// <summary>
        /// Created on first read and then reused, so every caller gets the same one-element array
        /// holding this provider.
        /// </summary>
        GMapProvider[] _overlays;
        public override GMapProvider[] Overlays
        {
            get
            {
                if (_overlays == null)
                {
                    _overlays = new GMapProvider[] { this };
                }

                return _overlays;
            }
        }

        // https://[abc].tile.openstreetmap.org/zoom/x/y.png
        static readonly string UrlFormat = "https://{0}.tile.openstreetmap.org/{1}/{2}/{3}.png";

        private ITileUrlProvider underneathProvider = new OpenStreetMapTileProvider(null);

        /// <summary>
        /// The monitoring label comes from ProviderCompanyName, the URL from MakeTileImageUrl, and
        /// the image from the inherited HTTP helper.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            MonitoringConnector.UseTiles($"{ProviderCompanyName}_online");

            string url = MakeTileImageUrl(pos, zoom, string.Empty);

            return GetTileImageUsingHttp(url);
        }

        protected override void InitializeWebRequest(WebRequest request)
        {
            base.InitializeWebRequest(request);

            // The header is added only when a client name is set, after the base class has
            // prepared the request.
            if (!string.IsNullOrEmpty(YoursClientName))
            {
                request.Headers.Add("X-Yours-client", YoursClientName);
            }
        }

        string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            char letter = ServerLetters[GetServerNum(pos, 3)];
            return string.Format(UrlFormat, letter, zoom, pos.X, pos.Y);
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
                return "OSM";
            }
        }

        public Task<bool> CheckApiAvailabilityAsync()
        {
            return underneathProvider.CheckApiAvailabilityAsync();
        }

        public Copyright GetCopyrightData(Boundingbox boundingBox, int zoomLevel, string layerName)
        {
            return underneathProvider.GetCopyrightData(boundingBox, zoomLevel, layerName);
        }

        public ImagerySet GetImagerySetByName(string v)
        {
            return underneathProvider.GetImagerySetByName(v);
        }

        public ImagerySet[] GetImagerySets()
        {
            return underneathProvider.GetImagerySets();
        }

        public string ReadTileUrlFromWeb(string tileIdUrl, string layerName)
        {
            return underneathProvider.ReadTileUrlFromWeb(tileIdUrl, layerName);
        }

        public string ReadTileUrlFromWeb(int tileY, int tileX, int level, string layerName)
        {
            return underneathProvider.ReadTileUrlFromWeb(tileY, tileX, level, layerName);
        }
    }
}
