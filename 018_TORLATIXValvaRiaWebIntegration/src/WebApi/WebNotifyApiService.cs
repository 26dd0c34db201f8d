/*
 * Reads and logs, through REST calls on WebConnector, whether the user was told about low space.
 * Only an HTTP 200 answer yields the stored flag; any other status is reported through
 * OnOperationFailed and read as false.
 */
using TORLATIX.ValvaRia.WebIntegration;
using TORLATIX.ValvaRia.WebIntegration.Model;
using RestSharp;
using System.Net;
using Web.CommonModels;


namespace TORLATIX.ValvaRia.WebIntegration.WebApi
{
    public class WebNotifyApiService : BaseApiService
    {
        public bool IsNotifiedAboutLowSpace()
        {
            RestRequest request = WebConnector.PrepareRequest("api/UserLowSpaceNotification", Method.GET);

            var response = WebConnector.TryManyTimes(() =>
            {
                return WebConnector.Client.Execute<LowSpaceWarningSettingsModel>(request);
            });

            // A 404, for example, skips Data and falls through to the failure path.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                return response.Data.IsNotifiedAboutLowSpace;
            }

            OnOperationFailed(response);

            return false;
        }

        public void LowSpaceRemainingDisplayed()
        {
            RestRequest request = WebConnector.PrepareRequest("api/UserLowSpaceNotification/Log", Method.POST);

            // The response is discarded, so a failed POST goes unreported to callers.
            WebConnector.TryManyTimes(() =>
            {
                return WebConnector.Client.Execute(request);
            });
        }
    }
}
