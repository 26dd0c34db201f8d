/*
 * Lists, deletes and invites web users by building requests directly on WebConnector instead of
 * through the base class helpers. Each method runs its request through WebConnector.TryManyTimes
 * and treats only HTTP 200 as success. On any other status it calls OnOperationFailed and returns
 * an empty result or false.
 */
using System.Net;
using TORLATIX.ValvaRia.WebIntegration.Model;
using RestSharp;

namespace TORLATIX.ValvaRia.WebIntegration.WebApi
{
    public class WebUserApiService : BaseApiService
	{
        /// <summary>
        /// page and pageSize go out as request parameters, and the defaults ask for the first 10
        /// users. A failure yields a new UsersInfo, not null.
        /// </summary>
        public UsersInfo GetUsers(int page = 1, int pageSize = 10)
        {
            var request = WebConnector.PrepareRequest("api/Users", Method.GET, false);
            request.AddParameter("page", page);
            request.AddParameter("pageSize", pageSize);
            var result = WebConnector.TryManyTimes(() => WebConnector.Client.Execute<UsersInfo>(request));
            // Any other status, 201 or 204 included, counts as a failure here.
            if (result.StatusCode == HttpStatusCode.OK)
                return result.Data;

            OnOperationFailed(result);
            return new UsersInfo();
        }

        public bool DeleteUser(string userId)
        {
            // The user id is placed into the route by string replacement.
            var request = WebConnector.PrepareRequest("api/" + "Users/{userId}".Replace("{userId}", userId), Method.DELETE, false);
            var result = WebConnector.TryManyTimes(() => WebConnector.Client.Execute(request));
            if (result.StatusCode == HttpStatusCode.OK)
                return true;

            OnOperationFailed(result);
            return false;
        }

        public bool InviteUser(string firstName, string lastName, string userRole, string email, int autoUnassignAfterDays, bool twoFactorAuthRequired)
        {
            var request = WebConnector.PrepareRequest("api/Users/{userId}", Method.PUT, false);
            // The property names of this anonymous object become the JSON field names, so renaming
            // them changes the payload.
            request.AddJsonBody(new
            {
                firstname = firstName,
                lastname = lastName,
                roleType = userRole,
                email = email,
                autoUnassignAfterDays = autoUnassignAfterDays,
                twoFactorAuthRequired = twoFactorAuthRequired
            });
            var result = WebConnector.TryManyTimes(() => WebConnector.Client.Execute(request));
            if (result.StatusCode == HttpStatusCode.OK)
                return true;

            OnOperationFailed(result);
            return false;
        }
	}
}
