using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using TORLATIX.Core;
using TORLATIX.Net.Proxy;
using Newtonsoft.Json;
using TileCacheBuilder;
using TileCacheBuilder.Model;

namespace PeldeVex
{
    /// <summary>
    /// 提供程序 Bing Maps 图片集相关的图块下载地址，复制权数据、查询地址地理坐标数据。
    /// </summary>
    public class BingTileProvider : ITileUrlProvider
    {
        /// <summary>
        /// Prefix for log messages; it is also the key used to look up the private log setting in
        /// _logEnabled.
        /// </summary>
        private static readonly string _logPrefix = "BingTileProvider-";

        /// <summary>
        /// Class type and message type passed with every log write from this provider.
        /// </summary>
        private static readonly clsCore.enmClassTypes MyClassType = clsCore.enmClassTypes.CS;
        private static readonly clsLogging.enmMsgTypes EventLogMsgType = clsLogging.enmMsgTypes.LOGFILE;

        //Bing 密钥
        private static readonly string SecurityToken = "SecurityToken=YOUR_BING_MAPS_KEY";

        //bing QueryService
        private const string BingQueryService = "https://dev.virtualearth.net/REST/v1/Locations?q={0}";

        /// <summary>
        /// Placeholders are {0} latitude, {1} longitude, {2} zoom level and {3} imagery set name;
        /// the key is already part of this template.
        /// </summary>
        private static readonly string ImageryMetadataService = "https://dev.virtualearth.net/REST/v1/Imagery/Metadata/{3}?centerPoint={0},{1}&zoomLevel={2}&" + SecurityToken;

        /// <summary>
        /// Evaluated once per instance: logging is on only when the private log setting for the
        /// configured provider name is above zero.
        /// </summary>
        private readonly bool _logEnabled = clsLogging.GetPrivateLogSetting(_logPrefix, Config.GetInstance().TileCacheBuilder.ProviderName) > 0;

        private readonly IWebProxy _proxy;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="webProxy">可显示定义一个代理设置</param>
        public BingTileProvider(IWebProxy webProxy)
        {
            _proxy = webProxy;
        }

        /// <inheritdoc />
        public string AddAuthentication(string url)
        {
            var appendChar = url.Contains("?") ? '&' : '?';
            return string.Format("{0}{1}{2}", url.TrimEnd('/'), appendChar, SecurityToken);
        }

        /// <summary>
        /// 返回指定EarthPointPosition坐标处的图块的下载连接
        /// </summary>
        /// <param name="latitude"></param>
        /// <param name="longitude"></param>
        /// <param name="zoomLevel"></param>
        /// <param name="imagerySet">图片集名称</param>
        /// <returns></returns>
        public string GetImageryMetadataServiceUrl(double latitude, double longitude, int zoomLevel, string imagerySet = "AerialWithLabelsOnDemand")
        {
            // ToString uses the current culture; replacing a decimal comma with a dot keeps the
            // comma free as the latitude/longitude separator. For example, 1.5 formatted as "1,5"
            // under a comma culture becomes "1.5".
            var lat = latitude.ToString().Replace(',', '.');
            var lon = longitude.ToString().Replace(',', '.');
            var serviceUrl = string.Format(ImageryMetadataService, lat, lon, zoomLevel, imagerySet);
            if (_logEnabled) clsLogging.WriteForcedMsg(EventLogMsgType, MyClassType, _logPrefix, "GetImageryMetadataServiceUrl", "ServiceUrl=" + serviceUrl);
            // The formatted URL already holds a '?', so AddAuthentication appends the key after
            // '&'.
            return AddAuthentication(serviceUrl);
        }

        /// <summary>
        /// 改变URL中的QuadKey
        /// </summary>
        /// <param name="url">包含QuadKey的url</param>
        /// <param name="quadKey">QuadKey字符串</param>
        /// <returns></returns>
        public static string ChangeImageServiceUrlQuadKey(string url, string quadKey)
        {
            // Matches "q=" followed by lowercase letters or digits; each match, including the "q="
            // itself, is replaced by the quad key string.
            var patternString = @"q=[a-z\d]+";
            var re = new System.Text.RegularExpressions.Regex(patternString);
            return re.Replace(url, quadKey);
        }

        /// <inheritdoc />
        public async Task<bool> CheckApiAvailabilityAsync()
        {
            try
            {
                // Probes a fixed point (1,1) at zoom 2 with the default imagery set; only the HTTP
                // status matters, and the body is never read.
                var url = GetImageryMetadataServiceUrl(1, 1, 2);
                using (var httpClient = new HttpClient(new HttpClientHandler { Proxy = WebProxyProvider.GetWebProxy() }))
                {
                    var response = await httpClient.GetAsync(url);
                    // A non-success status throws here, and the catch turns that into false, as it
                    // does for any network or proxy failure.
                    response.EnsureSuccessStatusCode();

                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获取缓存Bing版权文件的文件夹路径
        /// </summary>
        public static string BingCopyrightFolder => Path.Combine(VXRootPathsProvider.DocumentsRootPath, Config.GetInstance().TileCacheBuilder.TilesCacheDir, Config.GetInstance().TileCacheBuilder.ProviderName, Config.GetInstance().TileCacheBuilder.EsriImageryServiceName);

        /// <summary>
        /// 获取用于缓存地图提供程序版权数据的xml文件路径
        /// </summary>
        public static string BingCopyrightXmlFile => Path.Combine(BingCopyrightFolder, Config.GetInstance().TileCacheBuilder.EsriImageryServiceName + ".xml");

        /// <summary>
        /// 获取缓存Bing版权Logo的图片路径
        /// </summary>
        public static string BingCopyrightLogoImage => Path.Combine(BingCopyrightFolder, "Bing-logo.png");

        /// <inheritdoc />
        public bool SupportBulkCache => true;

        /// <inheritdoc />
        public string ProviderCompanyName => Config.GetInstance().TileCacheBuilder.EsriImageryServiceName;

        /// <summary>
        /// 获取矩形范围图块的版权信息
        /// </summary>
        /// <param name="boundingBox">其中latLonBoundingBox单位为角度，topLevelCellId无单位</param>
        /// <param name="zoomLevel"></param>
        /// <param name="layerName"></param>
        /// <returns></returns>
        public Copyright GetCopyrightData(Boundingbox boundingBox, int zoomLevel, string layerName)
        {
            // Fallback text, returned with null logo paths when the metadata response is not JSON.
            const string copyRightText = "Image Courtesy of the Esri World Imagery" + "\r\n"
                                         + "Service Layer Credits: Basemap Layer Credits:"
                                         + @"Source: Esri, DigitalGlobe, GeoEye, i-cubed, USDA FSA, USGS, AEX, Getmapping, Aerogrid, IGN, IGP, swisstopo, and the GIS User Community";

            //由于版权数据已经保存到文件中，第二次重新获取时，可直接加载使用。
            if (ReadCopyrightDataFromFile(out var copyright)) return copyright;

            //判断API是否可用。
            var imageryMetadataServiceUrl = this.GetImageryMetadataServiceUrl(1, 1, 1, "AerialWithLabelsOnDemand");
            // The request is synchronous, and there is no catch here, so failures of GetResponse,
            // deserialization or the logo download propagate to the caller.
            var request = WebRequest.Create(imageryMetadataServiceUrl);
            request.Proxy = WebProxyProvider.GetWebProxy();
            request.Method = "GET";

            // The using statement covers the whole if/else, so the response is disposed after
            // either branch.
            using (var response = request.GetResponse())
            if (response.ContentType == "application/json; charset=utf-8")
            {
                using (var stream = new StreamReader(response.GetResponseStream()))
                {
                    var jsonString = stream.ReadToEnd();
                    var bingModel = JsonConvert.DeserializeObject<BingModel>(jsonString);

                    //执行图块更新操作
                    Directory.CreateDirectory(BingCopyrightFolder);

                    //下载Logo图片
                    using (var client = new WebClient())
                    {
                        // The logo is downloaded before the XML is written; if this throws, no
                        // cache file is created and the next call queries the service again.
                        client.DownloadFile(bingModel.BrandLogo, BingCopyrightLogoImage);
                    }


                    //xml序列化版权结果
                    copyright = new Copyright
                    {
                        CopyrightText = bingModel.Copyright,
                        LogoCachePath = BingCopyrightLogoImage,
                        LogoUrl = bingModel.BrandLogo,
                    };

                    WriteCopyrightDataToFile(copyright);
                }
            }
            //返回一个默认的版权对象
            else return new Copyright {
                CopyrightText = copyRightText,
                LogoCachePath = null,
                LogoUrl = null,
            };

            return copyright;
        }

        /// <summary>
        /// 以字符串方式返回指定查询地址的地理经纬度坐标
        /// </summary>
        /// <param name="address">查询的地址</param>
        /// <returns></returns>
        public ILocation GetLocationByQuery(Address address)
        {
            // Null or empty parts are dropped before joining. For example, Street "Main St" and
            // Town "Springfield" give "Main St,Springfield", which is then URL-escaped.
            var queryStr = string.Join(",", new[] { address.Street, address.HouseNumber, address.ZipCode, address.Town, address.OtherPlace }.Where(s => !string.IsNullOrEmpty(s)));
            using (var client = new WebClient())
            {
                try
                {
                    //构造查询url并查询
                    var queryUrl = AddAuthentication(string.Format(BingQueryService, Uri.EscapeDataString(queryStr)));
                    // A blocking download through a WebClient that has no proxy set here.
                    var resultString = client.DownloadString(queryUrl);

                    if (!string.IsNullOrWhiteSpace(resultString))
                    {
                        var bingLocationResponse = JsonConvert.DeserializeObject<BingLocationResponse>(resultString);
                        // Returns the first location of the first resource set, or null if any
                        // level is missing or empty.
                        return bingLocationResponse?.ResourceSets?.FirstOrDefault()?.Locations?.FirstOrDefault();
                    }
                }
                catch (Exception)
                {
                }
            }

            // Reached on an empty or whitespace response, or after any exception, which the empty
            // catch swallows.
            return null;
        }

        /// <summary>
        /// 将版权数据保存到缓存文件中。
        /// </summary>
        /// <param name="copyright"></param>
        private bool WriteCopyrightDataToFile(Copyright copyright)
        {
            try
            {
                //将版权数据序列化到本地文件中
                var serializer = new XmlSerializer(typeof(Copyright));
                // FileMode.Create truncates an existing cache file, and FileShare.None blocks
                // other access while writing; the folder is created beforehand in
                // GetCopyrightData.
                using (var writer = new FileStream(BingCopyrightXmlFile, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    serializer.Serialize(writer, copyright);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 从缓存文件中读取版权数据。
        /// </summary>
        /// <param name="copyright"></param>
        /// <returns></returns>
        private static bool ReadCopyrightDataFromFile(out Copyright copyright)
        {
            copyright = null;
            // A missing cache file returns false without throwing, so the caller goes to the
            // service.
            if (!File.Exists(BingCopyrightXmlFile)) return false;
            try
            {
                var serializer = new XmlSerializer(typeof(Copyright));
                using (var reader = XmlReader.Create(BingCopyrightXmlFile))
                {
                    copyright = (Copyright)serializer.Deserialize(reader);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <inheritdoc />
        public string ReadTileUrlFromWeb(int tileY, int tileX, int zoomLevel, string layer)
        {
            // Parameters arrive as (tileY, tileX); the two conversions give the latitude and
            // longitude at this tile's pixel position for the zoom level.
            TileSystem.TileXYToPixelXY(tileX, tileY, out var pixelX, out var pixelY);
            TileSystem.PixelXYToLatLong(pixelX, pixelY, zoomLevel, out var lat, out var lon);

            //x这里的y对应y这里的纬度。
            var imageryMetadataServiceUrl = this.GetImageryMetadataServiceUrl(lat, lon, zoomLevel, layer);

            // Stays empty when the content type is not exactly this JSON string, for example when
            // it carries a different charset.
            var resultUrl = string.Empty;
            var request = WebRequest.Create(imageryMetadataServiceUrl);
            request.Proxy = _proxy;
            request.Method = "GET";

            using (var response = request.GetResponse())
            {
                if (response.ContentType == "application/json; charset=utf-8")
                {
                    using (var stream = new StreamReader(response.GetResponseStream()))
                    {
                        var jsonString = stream.ReadToEnd();
                        var bingModel = JsonConvert.DeserializeObject<BingModel>(jsonString);
                        var resource = bingModel?.ResourceSets?.FirstOrDefault()?.Resources?.FirstOrDefault();
                        if (resource == null)
                        {
                            // Missing resource data is reported to the caller as an exception
                            // rather than as an empty URL.
                            throw new Exception("读取Bing Api出现错误。");
                        }
                        resultUrl = resource.ImageUrl;

                        //更新图块URL前缀
                        if (resource?.ImageUrlSubdomains?.Length > 0)
                        {
                            // Fills the {0} placeholder with the first subdomain; without
                            // subdomains, ImageUrl is used unchanged.
                            resultUrl = string.Format(resource.ImageUrl, resource.ImageUrlSubdomains.First());
                        }
                    }

                    //构造quadKey
                    var quadKey = TileSystem.TileXYToQuadKey(tileX, tileY, zoomLevel);
                    //更新图块URL中的quadKey
                    resultUrl = ChangeImageServiceUrlQuadKey(resultUrl, quadKey);
                }
            }

            return resultUrl;
        }

        /// <inheritdoc />
        /// <summary>
        /// 以字符串形式[zoomlevel]/[tileX]/[tileY]返回图块下载URL
        /// </summary>
        /// <param name="tileIdUrl"></param>
        /// <param name="layerName"></param>
        /// <returns></returns>
        public string ReadTileUrlFromWeb(string tileIdUrl, string layerName)
        {
            // Index 0 is skipped, so one segment (possibly empty) must precede the level:
            // "/5/10/12" gives level 5, tileX 10 and tileY 12. A non-numeric part throws
            // FormatException, and too few segments throw IndexOutOfRangeException.
            var level = int.Parse(tileIdUrl.Split('/')[1]);
            var tileX = int.Parse(tileIdUrl.Split('/')[2]);
            var tileY = int.Parse(tileIdUrl.Split('/')[3]);

            return ReadTileUrlFromWeb(tileY, tileX, level, layerName);
        }

        /// <inheritdoc />
        public ImagerySet[] GetImagerySets()
        {
            var value = BingImagerySet.GetAll();
            return value;
        }

        /// <inheritdoc />
        public ImagerySet GetImagerySetByName(string name)
        {
            return BingImagerySet.GetByName(name);
        }
    }
}
