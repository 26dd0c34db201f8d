// The product's own GIS service contract, missing from the sources: written from its callers (055 GISService, the
// Cartegraph/Cityworks configs and handlers, GisMappingHelper; 145 GISAndMappingSettings), with the members they use.
using System.Collections.Generic;
using System.Threading.Tasks;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Models;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Interfaces
{
    /// <summary>
    /// The GIS server's address, portal and token that a GIS service calls with.
    /// </summary>
    public interface IGISCredentials
    {
        string GISServerUrl { get; set; }
        string GISPortalUrl { get; set; }
        string GISToken { get; set; }
    }

    /// <summary>
    /// Connects to a GIS server and reads its fields and the GIS data of assets.
    /// </summary>
    public interface IGISService
    {
        IGISCredentials Credentials { get; }
        bool Connect(int timeout = 30000);
        string CheckGISConnection(string gisServiceUrl, int timeout = 30000);
        bool CheckUnsecuredService(string gisApiUrl, int timeout = 30000);
        GenerateTokenResponse GetGisToken(string gisApiUrl, string userName, string userPassword, int timeout = 30000);
        bool CheckGisToken(string gisApiUrl, string token, out string error, int timeout = 30000);
        Task<GISFields> GetGISFieldsAsync(int timeout = 30000);
        Dictionary<string, GISData> GetBulkAssetGISData(List<string> assetIds, List<MappingItem> mapping, int timeout = 30000, int maxBatchSize = 100);
    }
}
