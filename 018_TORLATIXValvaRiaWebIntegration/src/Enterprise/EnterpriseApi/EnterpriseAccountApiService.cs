/*
 * Points the web account API service at the enterprise connector singleton, so inherited account
 * calls go through it.
 */
namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi
{
    using TORLATIX.Core.Logs;
    using TORLATIX.ValvaRia.WebIntegration.WebApi;

    public class EnterpriseAccountApiService : WebAccountApiService
    {
        protected override IWebConnector WebConnector => EnterpriseWebConnector.Instance;
    }
}
