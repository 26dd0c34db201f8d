using App.Strings;
using Caching;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using Newtonsoft.Json;
using System.Net.Http;
using System.Threading.Tasks;
using System.Linq;
using System;
using System.IO;
using TileCacheBuilder.Model;


namespace TileCacheBuilder
{

    public class HereMapsTileUrlProvider : ITileUrlProvider, IGeoCodingService
    {

        private readonly Logger logger;


        private const string TileUrlFormat = "https://maps.hereapi.com/v3/base/mc/{0}/{1}/{2}/png?features=pois:disabled&style={3}&size=256&apiKey={4}";


        private string subscriptionKey = StringTable.GetString136();

        private const string GeocodeUrlFormat = "https://geocode.search.hereapi.com/v1/geocode?q={0}&apiKey={1}";
        private const string CopyrightUrlFormat = "https://maps.hereapi.com/v3/copyright?apikey={0}";
        private readonly HttpClient httpClient = new HttpClient();
        /// <summary>
        /// Set only by the constructor; it stays null when loading fails, and GetCopyrightData
        /// passes it on as is.
        /// </summary>
        private HereCopyrights copyrights;

        private class CopyrightPayload
        {
            public string CopyrightText { get; set; }
            public string LogoUrl { get; set; }
        }

        public HereMapsTileUrlProvider(System.Net.IWebProxy webProxy, string CacheFolder)
        {
            logger = Logger.Get<HereMapsTileUrlProvider>(VXComponent.IO);

            httpClient = new HttpClient(new HttpClientHandler() { Proxy = webProxy });
            // The field starts out encrypted and is decrypted here, so every URL built later
            // carries the plain key.
            subscriptionKey = (new CryptoCoder().DecryptString(subscriptionKey, null));

            string cacheFilePath = Path.Combine(CacheFolder, StringTable.GetString137());

            try
            {
                // Refetch when no cache file exists or it was last written over a day ago; a file
                // written 30 hours ago gives 30h > 24h and triggers a refetch.
                if (!File.Exists(cacheFilePath) || (DateTime.UtcNow - new FileInfo(cacheFilePath).LastWriteTimeUtc) > TimeSpan.FromDays(1))
                {
                    //Refresh HereMaps copyrights cache
                    var data = GetCopyrightsFromApi();
                    // This is null only when the response body deserializes to null; a failed
                    // request throws instead, goes to the catch and skips the stale-file fallback
                    // below.
                    if (data != null)
                    {
                        File.WriteAllText(cacheFilePath, JsonConvert.SerializeObject(data));
                        copyrights = data;
                    }
                    else if (File.Exists(cacheFilePath))
                    {
                        copyrights = JsonConvert.DeserializeObject<HereCopyrights>(File.ReadAllText(cacheFilePath));

                    }
                }
                else if (File.Exists(cacheFilePath))
                {
                    // The cache is under a day old, so it is used without contacting the API.
                    copyrights = JsonConvert.DeserializeObject<HereCopyrights>(File.ReadAllText(cacheFilePath));

                }
            }
            catch (Exception ex)
            {
                logger.Warning(StringTable.GetString138() + ex.ToString());
            }
        }
        public bool SupportBulkCache => true;

        public string ProviderCompanyName => StringTable.GetString139();

        private class SearchResponse
        {
            public System.Collections.Generic.List<HereMapsTileUrlProvider.SearchResultItem> Items { get; set; }
        }

        private class SearchResultItem
        {
            public GeoPosition Position { get; set; }
            public MapView MapView { get; set; }

        }

        private class GeoPosition
        {
            public double Lat { get; set; }
            public double Lng { get; set; }
        }

        public string ReadTileUrlFromWeb(string tileIdUrl, string layerName)
        {
            // Segment 0 is ignored and segments 1 to 3 are level, X and Y, so "t/5/10/12" gives
            // level 5, X 10, Y 12; note the overload takes Y before X. Too few segments or
            // non-numeric parts throw.
            var level = int.Parse(tileIdUrl.Split('/')[1]);
            int tileX = int.Parse(tileIdUrl.Split('/')[2]);
            int tileY = int.Parse(tileIdUrl.Split('/')[3]);

            return ReadTileUrlFromWeb(tileY, tileX, level, layerName);
        }

        public string ReadTileUrlFromWeb(int tileY, int tileX, int level, string layerName)
        {
            // Format arguments 0 to 4 are level, X, Y, layer name and decrypted key, in that
            // order.
            return string.Format(StringTable.GetString140(),
                level,
                tileX,
                tileY,
                layerName,
                subscriptionKey);
        }

        public async Task<bool> CheckApiAvailabilityAsync()
        {
            try
            {
                var response = await httpClient.GetAsync(string.Format(StringTable.GetString141(), subscriptionKey));
                return response.IsSuccessStatusCode;
            }
            catch
            {
                return false;
            }
        }

        private HereCopyrights GetCopyrightsFromApi()
        {
            // Blocks on the async call; a non-success status makes GetStringAsync throw
            // HttpRequestException, which Result wraps in an AggregateException.
            var responseData = httpClient.GetStringAsync(string.Format(StringTable.GetString141(), subscriptionKey)).Result;
            
            var copyrights = JsonConvert.DeserializeObject<HereCopyrights>(responseData);
            return copyrights;
        }

        public Model.Copyright GetCopyrightData(Model.Boundingbox boundingBox, int zoomLevel, string layerName)
        {
            try
            {
                CopyrightTextBuilder builder = new CopyrightTextBuilder(copyrights);
                var copyright = builder.BuildCopyrightText(boundingBox, layerName, zoomLevel);

                // No logo is supplied; only the text and a fixed terms link are set.
                var result = new Model.Copyright()
                {
                    CopyrightText = copyright,
                    LogoUrl = null,
                    LogoCachePath = null,
                    TermsOfUseLink = StringTable.GetString142()
                };
                return result;
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(StringTable.GetString143(), ex);
            }
        }

        public class MapView
        {
            public float west { get; set; }
            public float south { get; set; }
            public float east { get; set; }
            public float north { get; set; }
        }

        public ILocation GetLocationByQuery(Address address)
        {
            try
            {
                // Five address parts are joined with string-table separators, and null parts
                // concatenate as empty strings.
                var locationString = address.Street + StringTable.GetString11() + address.HouseNumber + StringTable.GetString70() + address.ZipCode + StringTable.GetString11() + address.Town + StringTable.GetString70() + address.OtherPlace;

                var responseData = httpClient.GetStringAsync(string.Format(StringTable.GetString144(), Uri.EscapeDataString(locationString), subscriptionKey)).Result;
                
                var results = JsonConvert.DeserializeObject<SearchResponse>(responseData);
                // A missing Items list makes Count throw, which is rewrapped below; an empty list
                // returns null.
                if (results.Items.Count > 0)
                {
                    // Only the first match is used, and only its map view, not its position.
                    var result = results.Items[0];
                    return new HereLocation(result.MapView);
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(StringTable.GetString145(), ex);
            }
        }

        private class HereLocation : ILocation
        {
            private HereMapsTileUrlProvider.MapView mapView;

            public HereLocation(HereMapsTileUrlProvider.MapView mapView)
            {
                this.mapView = mapView;
            }

            /// <summary>
            /// Float bounds widen to double and are read from the map view on each access.
            /// </summary>
            public double? EastLongitude => mapView.east;

            public double? NorthLatitude => mapView.north;

            public double? SouthLatitude => mapView.south;

            public double? WestLongitude => mapView.west;
        }

        public ImagerySet[] GetImagerySets() => LiteImagerySets.GetAll();

        /// <summary>
        /// Takes the first set whose name matches exactly and case-sensitively, or null when none
        /// matches.
        /// </summary>
        public ImagerySet GetImagerySetByName(string name) => LiteImagerySets.GetAll().FirstOrDefault((set) => set.Name == name);
    }
}
