/*
 * One settings object that serves both as Cityworks credentials and as GIS credentials, so a
 * single instance can be passed to code expecting either interface. CityworksTokenProvider reads
 * ServerUrl, Login and Password from it and keys its token cache on it.
 */
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Interfaces;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Interfaces;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class CityworksCredentialConfig : ICityworksCredentials, IGISCredentials
    {
        public string ServerUrl { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public bool RememberMe { get; set; }
        public string PathToMedia { get; set; }
        public string GISAssetType { get; set; }
        public string WOTemplateId { get; set; }
        public string Filter { get; set; }
        public string GISServerUrl { get; set; }
        public string GISPortalUrl { get; set; }
        public string GISToken { get; set; }
    }
}
