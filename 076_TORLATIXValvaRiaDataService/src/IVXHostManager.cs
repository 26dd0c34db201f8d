/*
 * WCF service contract exposing version and per-listener status as HTTP GET operations.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;

namespace TORLATIX.ValvaRia.DataService
{
    [ServiceContract]
    public interface IVXHostManager
    {
        [WebGet]
        [OperationContract]
        string GetVersion();

        /// <summary>
        /// With no UriTemplate set, listenerUrl is read from the request's query string.
        /// </summary>
        [WebGet]
        [OperationContract]
        string GetStatus(string listenerUrl);
    }
}
