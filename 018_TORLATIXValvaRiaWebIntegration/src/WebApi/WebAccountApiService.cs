/*
 * Registers a company account and requests a password reset through the account API. Each call
 * returns true only on HTTP 200 and otherwise passes the response to OnOperationFailed.
 */
namespace TORLATIX.ValvaRia.WebIntegration.WebApi
{
    using global::RestSharp;
    using System.Net;

    public class WebAccountApiService : BaseApiService
    {
        public bool CreateCompanyAccount(string companyName, string companyEmail, bool termsAndConditionaccepted)
        {
            var request = WebConnector.PrepareRequest("api/Account/RegisterCompany", Method.POST, false);

            request.AddJsonBody(new
            {
                CompanyName = companyName,
                CompanyEmail = companyEmail,
                TermsAndConditionaccepted = termsAndConditionaccepted
            });

            var response = this.WebConnector.TryManyTimes(() => this.WebConnector.Client.Execute(request));

            if (response.StatusCode == HttpStatusCode.OK)
            {
                return true;
            }

            OnOperationFailed(response);

            return false;
        }

        public bool ForgotPassword(string userName)
        {
            var request = WebConnector.PrepareRequest("api/Account/ResetPassword", Method.POST, false);

            // The user name is sent in a field named CompanyName.
            request.AddJsonBody(new
            {
                CompanyName = userName
            });

            var response = this.WebConnector.TryManyTimes(() => this.WebConnector.Client.Execute(request));

            if (response.StatusCode == HttpStatusCode.OK)
            {
                return true;
            }

            OnOperationFailed(response);

            return false;
        }

    }
}
