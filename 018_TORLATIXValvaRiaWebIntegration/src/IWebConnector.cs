/*
 * Contract for the web connection: login state, the RestSharp client, request preparation,
 * repeated execution of request delegates, error extraction, and login and logout.
 */
using TORLATIX.ValvaRia.WebIntegration.Model;
using RestSharp;
using System;
using System.Threading.Tasks;

namespace TORLATIX.ValvaRia.WebIntegration
{
    public interface IWebConnector
    {
        bool IsLogged { get; }
        string UserId { get; }
        Guid UserCompanyId { get; }
        bool MultiPartUploadEnabled { get; }
        RestClient Client { get; }

        /// <summary>
        /// By default it prepares a POST and does not use the common-login token.
        /// </summary>
        RestRequest PrepareRequest(string action, Method method = Method.POST, bool useCommonLoginTokenIfExists = false);

        IRestResponse TryManyTimes(Func<IRestResponse> action);
        /// <summary>
        /// The new() constraint on T matches RestSharp's typed response.
        /// </summary>
        IRestResponse<T> TryManyTimes<T>(Func<IRestResponse<T>> action) where T : new();

        Task<IRestResponse> TryManyTimesAsync(Func<Task<IRestResponse>> action);
        ResponseFailedEventArgs ExtractErrorMessage(IRestResponse response);
        /// <summary>
        /// Login by credentials with an optional two-step code; the overload below logs in with a
        /// token alone.
        /// </summary>
        IRestResponse<WebConnectorTokenData> Login(string userName, string password, bool rememberMe,
            bool rememberPassword, string twoStepCode);
        IRestResponse<WebConnectorTokenData> Login(string token);
        bool CheckUserNeedTwoStepAuthentication(string userName);
        IRestResponse LogOutReposnse();


    }
}
