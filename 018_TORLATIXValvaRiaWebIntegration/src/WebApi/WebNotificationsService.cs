/*
 * Fetches the notification list from the API, filtered to the device type "VX".
 */
namespace TORLATIX.ValvaRia.WebIntegration.WebApi
{
    using global::TORLATIX.ValvaRia.WebIntegration.Model;
    using global::RestSharp;
    using System.Collections.Generic;

    public class WebNotificationsService : BaseApiService
    {
        public List<WebNotificationModel> GetNotifications()
        {
            var response = this.PerformGetRequest<List<WebNotificationModel>>("Notifications/Get", request =>
            {
                request.AddParameter("notificationDeviceType", "VX");
            });

            return response;
        }
    }
}
