using System.Threading.Tasks;
using TileCacheBuilder.Model;

namespace TileCacheBuilder
{
    public interface ITileUrlProvider
    {
        string ProviderCompanyName { get; }

        bool SupportBulkCache { get; }

        string ReadTileUrlFromWeb(string tileIdUrl, string layerName);

        /// <summary>
        /// Parameter order is row (tileY) before column (tileX), then zoom level.
        /// </summary>
        string ReadTileUrlFromWeb(int tileY, int tileX, int level, string layerName);

        /// <summary>
        /// The availability check is asynchronous, unlike the other lookups here.
        /// </summary>
        Task<bool> CheckApiAvailabilityAsync();

        Copyright GetCopyrightData(
            Boundingbox boundingBox,
            int zoomLevel,
            string layerName);

        ImagerySet[] GetImagerySets();

        ImagerySet GetImagerySetByName(string layerName);
    }
}
