using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Interfaces;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    /// <summary>
    /// Connection settings as Cartegraph.conf stores them (XML); the service decodes the secrets on reading.
    /// </summary>
    public class CartegraphCredentialConfig : ICartegraphCredentials, IGISCredentials
    {
        public string ServerUrl { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public string WebLink { get; set; }
        public string GISServerUrl { get; set; }
        public string GISPortalUrl { get; set; }
        public string GISToken { get; set; }
    }
}
