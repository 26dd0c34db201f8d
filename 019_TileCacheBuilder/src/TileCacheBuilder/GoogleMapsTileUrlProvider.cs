using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using Newtonsoft.Json;
using TileCacheBuilder.Model;

namespace TileCacheBuilder;

/// <summary>
///     Provide copyright data and map tiles from web for google map
/// </summary>
public class GoogleMapsTileUrlProvider : ITileUrlProvider
{
    public const string roadmapLayerName = "roadmap";
    public const string darkRoadmapLayerName = "roadmap_dark";
    public const string satelliteLayerName = "satellite";
    public const string hybridLayerName = "satellite_hybrid";
    private const string UrlFormat = @"https://tile.googleapis.com/v1/2dtiles/{0}/{1}/{2}?session={3}&key={4}";

    /// <summary>
    ///     The lock object for updating the cache
    /// </summary>
    private readonly object updateTimestampLocker = new object();

    private readonly Dictionary<string, DateTime> cacheUpdateTimestamp =
        new Dictionary<string, DateTime>();

    /// <summary>
    /// Read from Config, then replaced in the constructor by the output of
    /// CryptoCoder.DecryptString, so only the decrypted values are used after construction.
    /// </summary>
    private readonly string apiKey = Config.googleApiKey;
    private readonly string apiSign = Config.googleApiSign;

    /// <summary>
    /// Latest session per layer name; a new session overwrites the old one when a layer is
    /// refreshed.
    /// </summary>
    private readonly ConcurrentDictionary<string, GoogleSession> session =
        new ConcurrentDictionary<string, GoogleSession>();

    private readonly HttpClient httpClient;

    /// <summary>
    ///     Copyright data cached by layer name
    /// </summary>
    private readonly ConcurrentDictionary<string, Copyright> copyrightData =
        new ConcurrentDictionary<string, Copyright>();

    public GoogleMapsTileUrlProvider(IWebProxy webProxy)
    {
        // The client is shared by session, tile-check and attribution requests, so every request
        // goes through the given proxy.
        httpClient = new HttpClient(new HttpClientHandler { Proxy = webProxy });

        apiKey = new CryptoCoder().DecryptString(apiKey);
        apiSign = new CryptoCoder().DecryptString(apiSign);
        // Session creation for all four layers starts in the background and is not awaited, so
        // early tile requests may create the same session themselves; whichever write comes last
        // stays in the dictionary.
        Task.Factory.StartNew(InitCopyrightAsync);
    }

    public bool SupportBulkCache { get; } = true;

    public string ProviderCompanyName { get; } = "Google";

    /// <summary>
    ///     Reads the tile URL from web.
    /// </summary>
    /// <param name="tileIdUrl">The tile identifier URL.
    /// </param>
    /// <param name="layerName">The layer.
    /// </param>
    /// <returns>
    ///     The signed URL of the tile
    /// </returns>
    public string ReadTileUrlFromWeb(string tileIdUrl, string layerName)
    {
        // Segments 1 to 3 hold level, x and y, and segment 0 is ignored; for "t/5/10/12" this
        // gives level 5, tileX 10, tileY 12. A null id or one with fewer than four segments
        // returns null, and a non-numeric segment makes int.Parse throw.
        var tileInfos = tileIdUrl?.Split('/');
        if (tileInfos != null && tileInfos.Length >= 4)
        {
            var level = int.Parse(tileInfos[1]);
            var tileX = int.Parse(tileInfos[2]);
            var tileY = int.Parse(tileInfos[3]);
            return ReadTileUrlFromWeb(tileY, tileX, level, layerName);
        }

        return null;
    }

    public string ReadTileUrlFromWeb(int tileY, int tileX, int level, string layerName)
    {
        // A null or empty key becomes an empty string, so the key parameter is still present in
        // the URL.
        var apiKeyValue = !string.IsNullOrEmpty(apiKey) ? apiKey ?? String.Empty : String.Empty;

        var currentSession = GetSession(layerName);
        if (currentSession == null ||
            currentSession.expiry < DateTimeOffset.Now.ToUnixTimeSeconds())
        {
            // Blocks the caller until the session request finishes, so this method may wait on a
            // network round trip.
            InitCopyrightAsync(layerName).GetAwaiter().GetResult();
        }

        var sessionId = GetSession(layerName).session;
        // Example: level 3, x 4, y 2 on "satellite" gives ".../2dtiles/3/4/2?session=...&key=..."
        // before the signature is appended.
        return SignUrl(string.Format(UrlFormat, level, tileX, tileY, sessionId, apiKeyValue), apiSign);
    }

    /// <summary>
    /// Check if the current web API is available
    /// </summary>
    /// <returns>Whether the API is available</returns>
    public async Task<bool> CheckApiAvailabilityAsync()
    {
        try
        {
            // Tile 0/0/0 of the satellite layer serves as the probe; a failure to build the URL,
            // such as a session error, is caught below and reported as false.
            var url = ReadTileUrlFromWeb(0, 0, 0, GoogleMapsTileUrlProvider.satelliteLayerName);
            HttpResponseMessage result = await this.httpClient.GetAsync(url);
            return result.IsSuccessStatusCode;
        }
        catch (Exception ex)
        {
            logger.Exception(ex, "Failed to check the availablity of current Google API");
            return false;
        }
    }

    /// <summary>
    /// Layers are initialized one after another; each call returns early if that layer already has
    /// an unexpired session.
    /// </summary>
    private async Task InitCopyrightAsync()
    {
        await InitCopyrightAsync(roadmapLayerName).ConfigureAwait(false);
        await InitCopyrightAsync(satelliteLayerName).ConfigureAwait(false);
        await InitCopyrightAsync(darkRoadmapLayerName).ConfigureAwait(false);
        await InitCopyrightAsync(hybridLayerName).ConfigureAwait(false);
    }

    private async Task<Copyright> GetCopyrightDataAsync(Boundingbox boundingbox,
        int zoomLevel,
        string layerName)
    {
        // Within one second of the last refresh start, a cached value is returned. Otherwise the
        // timestamp is stamped before the fetch, so concurrent callers in that second get the
        // cached value instead of fetching again. With nothing cached yet, every call fetches.
        lock (updateTimestampLocker)
        {
            if (copyrightData.TryGetValue(layerName, out var cachedCopyright)
                && cacheUpdateTimestamp.TryGetValue(layerName, out var preTimestamp)
                && (DateTime.Now - preTimestamp).TotalSeconds <= 1)
            {
                return cachedCopyright;
            }
            else
            {
                cacheUpdateTimestamp[layerName] = DateTime.Now;
            }
        }

        var currentSession = GetSession(layerName);
        if (currentSession == null ||
            currentSession.expiry < DateTimeOffset.Now.ToUnixTimeSeconds())
        {
            await InitCopyrightAsync(layerName);
        }

        // The attribution request is capped at zoom 20; a request at zoom 22 is sent as 20.
        zoomLevel = Math.Min(zoomLevel, 20);

        // Coordinates use the invariant culture so decimals always use '.', regardless of the
        // machine locale.
        var copyrightUrl = "https://tile.googleapis.com/v1/attributions" + "?session=" +
                           GetSession(layerName).session +
                           "&key=" + this.apiKey + string.Format("&zoom={0}", zoomLevel) +
                           "&north=" + boundingbox.north.ToString(CultureInfo.InvariantCulture) +
                           "&south=" + boundingbox.south.ToString(CultureInfo.InvariantCulture) +
                           "&east=" + boundingbox.east.ToString(CultureInfo.InvariantCulture) +
                           "&west=" + boundingbox.west.ToString(CultureInfo.InvariantCulture);

        try
        {
            logger.Debug("Read copyrightData for Google Map. LayerName=" + layerName);
            var response = await httpClient.GetAsync(copyrightUrl).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            var body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            var googleCopyright = JsonConvert.DeserializeObject<GoogleCopyright>(body);
            copyrightData[layerName] = new Copyright
            {
                CopyrightText = googleCopyright?.copyright,
                LogoUrl = null,
                LogoCachePath = (layerName.Contains(satelliteLayerName))
                    ? Config.GoogleMapLogo
                    : Config.GoogleMapCopyLogo,
                TermsOfUseLink = Config.GoogleMapTermsOfUseLink
            };
            return copyrightData[layerName];
        }
        catch (Exception exp)
        {
            logger.Exception(exp, "Failed to load the copyright data for google map");
        }
        // Any failure in the request, status check or parse is logged and gives null, and the
        // cached entry is left unchanged.
        return null;
    }

    /// <summary>
    ///     Gets the copyright data.
    /// </summary>
    /// <param name="boundingBox">The bounding box.
    /// </param>
    /// <param name="zoomLevel">The zoom level.
    /// </param>
    /// <param name="layerName">The layer.
    /// </param>
    /// <returns>
    ///     The copyright data.
    /// </returns>
    public Copyright GetCopyrightData(Boundingbox boundingBox, int zoomLevel, string layerName)
    {
        // Fire-and-forget refresh: the result of this call never waits for it, so the first call
        // for a layer usually returns the default below and later calls see the refreshed value.
        _ = Task.Factory.StartNew(async () => {
            var copyright = await GetCopyrightDataAsync(boundingBox, zoomLevel, layerName);
            // A failed refresh returns null, which leaves the previously cached value in place.
            if (copyright != null)
            {
                this.copyrightData[layerName] = copyright;
            }
            return copyright;
        });
        if (copyrightData.TryGetValue(layerName, out var result) && result != null)
        {
            return result;
        }
        else
        {
            // Default attribution used until a fetched one is cached, with the current year filled
            // in, e.g. "Map Data © Google 2024 ".
            return new Copyright
            {
                CopyrightText = string.Format("Map Data \u00a9 Google {0} ",
                                DateTime.Now.Year),
                LogoUrl = null,
                LogoCachePath = (layerName.Contains(satelliteLayerName))
                    ? Config.GoogleMapLogo
                    : Config.GoogleMapCopyLogo,
                TermsOfUseLink = Config.GoogleMapTermsOfUseLink
            };
        }
    }

    /// <summary>
    /// Get a list of imagery sets supported by a tile service provider. 
    /// </summary>
    /// <returns>An array of <see cref="ImagerySet"/></returns>
    public ImagerySet[] GetImagerySets()
    {
        // Each set pairs a translated display name with the web layer name used for sessions and
        // tile URLs; SortOrder runs 1 to 4 in the listed order.
        return new ImagerySet[]
        {
            new ImagerySet
            {
                Name= LayerTranslations.SatelliteLayerName,
                WebName= GoogleMapsTileUrlProvider.satelliteLayerName,
                SortOrder = 1,
                Theme = TileTheme.Satellite
            },
            new ImagerySet
            {
                Name= LayerTranslations.HybridLayerName,
                WebName= GoogleMapsTileUrlProvider.hybridLayerName,
                SortOrder = 2,
                Theme = TileTheme.Satellite
            },
            new ImagerySet
            {
                Name= LayerTranslations.LightLayerName,
                WebName= GoogleMapsTileUrlProvider.roadmapLayerName,
                SortOrder = 3,
                Theme = TileTheme.Light
            },
            new ImagerySet
            {
                Name= LayerTranslations.DarkLayerName,
                WebName= GoogleMapsTileUrlProvider.darkRoadmapLayerName,
                SortOrder = 4,
                Theme = TileTheme.Dark
            }
        };
    }

    /// <summary>
    /// Get an imagery set if it contains the specified name
    /// </summary>
    /// <param name="layerName">The name of imagery set</param>
    /// <returns>A <see cref="ImagerySet"/> if it contains the specified name, otherwise null</returns>
    public ImagerySet GetImagerySetByName(string layerName)
    {
        // Matches on the translated display Name, not WebName, and returns null when nothing
        // matches.
        return this.GetImagerySets().FirstOrDefault(v => v.Name == layerName);
    }

    private static string SignUrl(string url, string keyString)
    {
        ASCIIEncoding encoding = new ASCIIEncoding();

        // The key is stored in URL-safe Base64; mapping '-' to '+' and '_' to '/' restores
        // standard Base64 before decoding.
        string usablePrivateKey = keyString.Replace("-", "+").Replace("_", "/");

        var privateKeyBytes = Convert.FromBase64String(usablePrivateKey);
        Uri uri = new Uri(url);
        // Only path plus query (including the leading '?') is signed; scheme and host are left out
        // of the hash.
        byte[] encodedPathAndQueryBytes = encoding.GetBytes(uri.LocalPath + uri.Query);

        // compute the hash
        using HMACSHA1 cryptoProvider = new HMACSHA1(privateKeyBytes);
        byte[] hash = cryptoProvider.ComputeHash(encodedPathAndQueryBytes);

        // convert the bytes to string and make url-safe by replacing
        // '+' and '/' characters
        string signature = System.Convert.ToBase64String(hash).Replace("+", "-").Replace("/", "_");

        // Add the signature to the existing URI.
        return uri.Scheme + "://" +
            uri.Host + uri.LocalPath + uri.Query +
            "&signature=" + signature;
    }

    private async Task InitCopyrightAsync(string layerName)
    {
        var existingSession = GetSession(layerName);
        // A missing session gives a null comparison, which is false, so creation goes ahead; an
        // expired session is also replaced.
        if (existingSession?.expiry > DateTimeOffset.Now.ToUnixTimeSeconds())
        {
            return;
        }

        var language = "en-US";
        var region = "OC";
        var sessionLayerRequestUrl = @"https://tile.googleapis.com/v1/createSession?key=" + this.apiKey;

        // The defaults are roadmap type, US English and the "OC" region; an unknown layer name
        // keeps the roadmap type with no styles.
        var requestBody = new SessionRequestBody
        {
            mapType = GoogleMapsTileUrlProvider.roadmapLayerName,
            language = language,
            region = region,
            layerTypes = null
        };
        requestBody.mapType = GoogleMapsTileUrlProvider.roadmapLayerName;
        switch (layerName)
        {
            case GoogleMapsTileUrlProvider.roadmapLayerName:
                requestBody.mapType = GoogleMapsTileUrlProvider.roadmapLayerName;
                requestBody.styles = JsonConvert.DeserializeObject<Style[]>(GoogleMapThemes.standardTheme);

                break;
            // The dark layer is a styled roadmap; only the style set differs from the standard
            // roadmap.
            case GoogleMapsTileUrlProvider.darkRoadmapLayerName:
                requestBody.mapType = GoogleMapsTileUrlProvider.roadmapLayerName;
                requestBody.styles = JsonConvert.DeserializeObject<Style[]>(GoogleMapThemes.darkTheme);
                break;
            case GoogleMapsTileUrlProvider.satelliteLayerName:
                requestBody.mapType = GoogleMapsTileUrlProvider.satelliteLayerName;
                break;
            // The hybrid layer is satellite imagery with the roadmap overlay and the standard
            // styles applied.
            case GoogleMapsTileUrlProvider.hybridLayerName:
                requestBody.mapType = GoogleMapsTileUrlProvider.satelliteLayerName;
                requestBody.styles = JsonConvert.DeserializeObject<Style[]>(GoogleMapThemes.standardTheme);
                requestBody.layerTypes = new string[] { "layerRoadmap" };
                break;
            default:
                break;
        }

        var data = JsonConvert.SerializeObject(requestBody);
        var requestContent = new StringContent(data, Encoding.UTF8, "application/json");

        logger.Debug("Load session for Google Map. LayerName=" + layerName);
        try
        {
            using (var response = await httpClient.PostAsync(sessionLayerRequestUrl, requestContent)
                       .ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                var body = await response.Content.ReadAsStringAsync();
                var resData = JsonConvert.DeserializeObject<GoogleSession>(body);
                // Stored only after a successful status and parse; on failure the previous
                // session, if any, stays in place.
                this.session[layerName] = resData;
            }
        }
        catch (Exception ex)
        {
            logger.Exception(ex, "Failed to load the session data for google map");
        }
    }

    private GoogleSession GetSession(string layerName)
    {
        return this.session.TryGetValue(layerName, out var value) ? value : null;
    }

    /// <summary>
    /// Shared by all instances and tagged with the map component.
    /// </summary>
    private static Logger logger = Logger.Get<GoogleMapsTileUrlProvider>(VXComponent.VX_MAP);
}
