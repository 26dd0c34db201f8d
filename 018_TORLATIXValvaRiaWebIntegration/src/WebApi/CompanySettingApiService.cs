/*
 * Reads the current company's settings with a GET to "api/Companies/current/Settings"; any non-200
 * reply yields null.
 */
using TORLATIX.ValvaRia.WebIntegration.Model;

namespace TORLATIX.ValvaRia.WebIntegration.WebApi
{
    public class CompanySettingApiService : BaseApiService
    {
        public CompanySettingModel Load()
        {
            var result = PerformGetRequest<CompanySettingModel>("Companies/current/Settings");
            return result;
        }
    }
}
