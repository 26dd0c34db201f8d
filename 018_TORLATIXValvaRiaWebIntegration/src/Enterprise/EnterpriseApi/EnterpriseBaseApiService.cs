/*
 * Abstract base for enterprise API services: it overrides the inherited connector with the
 * enterprise connector singleton, so every derived service sends its calls through it.
 */
namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi
{
    using TORLATIX.Core.Logs;
    using TORLATIX.ValvaRia.WebIntegration.WebApi;

    public abstract class EnterpriseBaseApiService : BaseApiService
    {
        #region Properties

        protected override IWebConnector WebConnector => EnterpriseWebConnector.Instance;

        #endregion

        #region Constructors

        protected EnterpriseBaseApiService()
        {
        }

        #endregion
    }
}
