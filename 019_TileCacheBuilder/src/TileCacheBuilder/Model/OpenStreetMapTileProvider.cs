using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using TORLATIX.Core;
using TORLATIX.Net.Proxy;
using Newtonsoft.Json;

namespace TileCacheBuilder.Model
{
    public class OpenStreetMapTileProvider : ITileUrlProvider
    {
        private static readonly string _startUrl = "http://tile.openstreetmap.org/";

        private static readonly ImagerySet[] _imagerySets = new ImagerySet[] {
            new ImagerySet { Name = "Mapnik", WebName = "mapnik", SortOrder = 1, Theme = TileTheme.Light }
        };

        private readonly IWebProxy _webProxy;

        public OpenStreetMapTileProvider(IWebProxy webProxy)
        {
            _webProxy = webProxy;
        }

        public bool SupportBulkCache => false;

        public string ProviderCompanyName => "OpenStreetMap";

        public string ReadTileUrlFromWeb(string tileIdUrl, string layerName)
        {
            // Needs at least four slash-separated parts, with zoom, column and row in positions 1
            // to 3: "/3/4/5" gives z 3, x 4, y 5. Fewer parts or non-numeric parts throw.
            var z = int.Parse(tileIdUrl.Split('/')[1]); // zoom
            var x = int.Parse(tileIdUrl.Split('/')[2]); // column
            var y = int.Parse(tileIdUrl.Split('/')[3]); // row

            // The overload takes row first, then column, then level.
            return ReadTileUrlFromWeb(y, x, z, layerName);
        }

        public string ReadTileUrlFromWeb(int tileY, int tileX, int level, string layerName)
        {
            // Level 3, column 4, row 5 gives the base URL followed by 3/4/5.png.
            return string.Format("{0}{1}/{2}/{3}.png", _startUrl, level, tileX, tileY);
        }

        public async Task<bool> CheckApiAvailabilityAsync()
        {
            try
            {
                // A new client and handler are created for each check and disposed of afterwards.
                using (var client = ConstructHttpClient())
                {
                    var result = await client.GetAsync(_startUrl + "0/0/0.png");

                    return result.IsSuccessStatusCode;
                }
            }
            catch
            {
                // Any exception, such as a proxy or name-resolution failure, reports the service
                // as unavailable instead of propagating.
                return false;
            }
        }

        /// <summary>
        /// The same attribution is returned whatever the area, zoom or layer.
        /// </summary>
        public Copyright GetCopyrightData(Boundingbox boundingBox, int zoomLevel, string layerName)
        {
            return new Copyright()
            {
                CopyrightText = "© OpenStreetMap contributors",
                TermsOfUseLink = "http://copyright.openstreetmap.org/",
            };
        }

        public ImagerySet[] GetImagerySets()
        {
            // Returns the shared static array itself, so changes a caller makes to it are seen
            // through every instance.
            return _imagerySets;
        }

        public ImagerySet GetImagerySetByName(string name)
        {
            // Linear, case-insensitive match on Name; null when nothing matches.
            foreach (var imagerySet in _imagerySets)
            {
                if (string.Equals(imagerySet.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return imagerySet;
                }
            }

            return null;
        }

        private HttpClient ConstructHttpClient()
        {
            // The handler routes requests through the proxy given at construction, and the headers
            // below go with every request from this client.
            var result = new HttpClient(new HttpClientHandler { Proxy = _webProxy });

            result.DefaultRequestHeaders.UserAgent.ParseAdd("TORLATIX-Caching/6.8");
            result.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue() { MaxAge = TimeSpan.FromDays(7) };

            return result;
        }
    }
}
