/*
 * Reads, adds and removes a user's project assignments through WebConnector requests. Each call
 * retries through TryManyTimes and accepts only HTTP 200. On any other status it reports through
 * OnOperationFailed, then returns an empty UserProjectsInfo or false.
 */
using System.Net;
using TORLATIX.ValvaRia.WebIntegration.Model;
using RestSharp;

namespace TORLATIX.ValvaRia.WebIntegration.WebApi
{
	public class WebUserProjectApiService : BaseApiService
	{
		/// <summary>
		/// Results are paged: page and pageSize default to 1 and 10, and the filter is sent with
		/// them.
		/// </summary>
		public UserProjectsInfo GetUserProjects(string userId, string filter, int page = 1, int pageSize = 10)
		{
            var request = WebConnector.PrepareRequest("api/" + "UserProject/{userId}/Projects".Replace("{userId}", userId), Method.GET, false);
            request.AddParameter("page", page);
            request.AddParameter("pageSize", pageSize);
            // A null filter is sent as an empty string, so the parameter is always present.
            request.AddParameter("filter", filter ?? string.Empty);
            var result = WebConnector.TryManyTimes(() => WebConnector.Client.Execute<UserProjectsInfo>(request));
            if (result.StatusCode == HttpStatusCode.OK)
                return result.Data;

            OnOperationFailed(result);
            return new UserProjectsInfo();
		}

        public bool AddUserToProject(string userId, string projectId)
        {
            // Both ids are put into the route and also added as request parameters.
            var request = WebConnector.PrepareRequest("api/" + "UserProject/{userId}/Projects/{projectId}".Replace("{userId}", userId).Replace("{projectId}", projectId), Method.PUT, false);
            request.AddParameter("userId", userId);
            request.AddParameter("projectId", projectId);
            var result = WebConnector.TryManyTimes(() => WebConnector.Client.Execute(request));
            if (result.StatusCode == HttpStatusCode.OK)
                return true;

            OnOperationFailed(result);
            return false;
        }

        public bool DeleteUserFromProject(string userId, string projectId)
        {
            // Uses the same route as AddUserToProject, with DELETE and no extra parameters.
            var request = WebConnector.PrepareRequest("api/" + "UserProject/{userId}/Projects/{projectId}".Replace("{userId}", userId).Replace("{projectId}", projectId), Method.DELETE, false);
            var result = WebConnector.TryManyTimes(() => WebConnector.Client.Execute(request));
            if (result.StatusCode == HttpStatusCode.OK)
                return true;

            OnOperationFailed(result);
            return false;
        }
    }
}
