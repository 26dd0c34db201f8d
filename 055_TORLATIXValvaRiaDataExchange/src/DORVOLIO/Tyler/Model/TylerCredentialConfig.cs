/*
 * Configuration the TylerService constructor copies into fields: server and token URLs, client id
 * and secret for the client-credentials grant, the OData filter that GetWorkOrders splices in, and
 * a username.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    public class TylerCredentialConfig : ITylerCredentials
    {
        public string ServerUrl { get; set; }

        public string ClientID { get; set; }

        public string ClientSecret { get; set; }

        public bool RememberMe { get; set; }

        public string Filter { get; set; }

        public string TokenUrl { get; set; }

        public string TylerUsername { get; set; }

        public string UserDefinedStatus { get; set; }
    }
}
