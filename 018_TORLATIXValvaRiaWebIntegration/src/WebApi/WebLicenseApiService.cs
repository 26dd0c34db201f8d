/*
 * Reads the company's current license and the licenses offered for purchase through the base class
 * GET helper.
 */
namespace TORLATIX.ValvaRia.WebIntegration.WebApi
{
    using global::TORLATIX.ValvaRia.WebIntegration.Model;
    using global::RestSharp;
    using System.Collections.Generic;

    public class WebLicenseApiService : BaseApiService
    {
        public WebCompanyLicenseModel GetCompanyLicense()
        {
            var response = this.PerformGetRequest<WebCompanyLicenseModel>("Licenses/current");

            return response;
        }

        public List<WebLicenseModel> GetLicenses()
        {
            // Removing the optional currency placeholder leaves "Licenses/current/ToBuy/" with a
            // trailing slash and no currency.
            string url = "Licenses/current/ToBuy/{currency?}".Replace("{currency?}", "");

            var response = this.PerformGetRequest<List<WebLicenseModel>>(url);

            return response;
        }
    }
}
