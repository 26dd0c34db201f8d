/*
 * Reports the current license alias and hardware fingerprint against a work order through the
 * enterprise project API, and turns the API's result into true or false. The result is true only
 * on Success. Any other outcome is logged as a translated warning. The three known failure codes
 * add a specific detail text, and every other code logs only the generic message.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TORLATIX.Core.Logs;
using TORLATIX.Core;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterprisePublish;
using TORLATIX.Net.Enums; 

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise
{
    public class EnterpriseAliasUpdateManager
    {
        #region Variables

        private const string CLASS_NAME = "TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterprisePublish.EnterpriseAliasUpdateManager";
        private static ILogger _logger = Logger.Get<EnterpriseUploadManager>(VXComponent.ValvaRiaEnterprise);

        /// <summary>
        /// The message texts are fetched through Translation once, when each instance is
        /// constructed, and are then reused for every call.
        /// </summary>
        private readonly string _invalidLicenseMessage = Translation.Txt(CLASS_NAME, "invalidLicenseMessage", "Invalid license data, cannot update work order");
        private readonly string _errorUpdatingAlias = Translation.Txt(CLASS_NAME, "errorUpdatingAlias", "Error updating work order alias and hardware");
        private readonly string _errorUpdatingAliasWorkOrderDoesNotExist = Translation.Txt(CLASS_NAME, "errorUpdatingAliasWorkOrderDoesNotExist", "work order does not exist");
        private readonly string _errorUpdatingAliasHardwareIdIsEmpty = Translation.Txt(CLASS_NAME, "errorUpdatingAliasHardwareIdIsEmpty", "alias hardwareId is empty");
        private readonly string _errorUpdatingAliasIsEmpty = Translation.Txt(CLASS_NAME, "errorUpdatingAliasIsEmpty", "alias value is empty");

        private readonly IReadOnlyDictionary<AssignTruckResult, string> _aliasUpdateErrorMessages;
        private readonly EnterpriseProjectApiService _enterpriseProjectApi = new EnterpriseProjectApiService();

        #endregion

        #region Constructors

        public EnterpriseAliasUpdateManager()
        {
            // Only these three failure codes have detail text; any other non-success result falls
            // through to the generic warning.
            _aliasUpdateErrorMessages = new Dictionary<AssignTruckResult, string>
            {
                { AssignTruckResult.HardwareIdIsEmpty, _errorUpdatingAliasHardwareIdIsEmpty },
                { AssignTruckResult.WorkOrderDoesNotExist, _errorUpdatingAliasWorkOrderDoesNotExist },
                { AssignTruckResult.AliasIsEmpty, _errorUpdatingAliasIsEmpty },
            };
        }

        #endregion

        #region Methods
        public async Task<bool> UpdateWorkOrderAssignedTruck(WorkOrderInfo workOrder)
        {
            TORLATIX.Net.Net net = ValvaRiaCommon.Application.Environment.CurrentLicense;
            // Without a current license nothing is sent to the API; the warning is logged and
            // false is returned.
            if (net == null)
            {
                _logger.Warning(_invalidLicenseMessage);
                return false;
            }

            // The alias source depends on the licensing system: ValvaRia uses ValvaRiaLastAlias,
            // and any other system uses DistributedLicenseLastAlias.
            var NetAlias = TORLATIX.Net.Net.CurrentLicensingSystem == LicensingSystem.ValvaRia ? TORLATIX.Net.Net.ValvaRiaLastAlias : TORLATIX.Net.Net.DistributedLicenseLastAlias;
            var HardwareID = net.FingerPrintValue;
            var result = await _enterpriseProjectApi.UpdateWorkOrderAssignedTruck(workOrder, NetAlias, HardwareID);
            return HandleWorkOrderAssignedTruckResult(result);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Example: WorkOrderDoesNotExist logs the generic text, then " - ", then the "work order
        /// does not exist" text, and returns false; an unmapped code logs the generic text alone.
        /// </summary>
        private bool HandleWorkOrderAssignedTruckResult(AssignTruckResult result)
        {
            if (result == AssignTruckResult.Success)
            {
                return true;
            }
            if (_aliasUpdateErrorMessages.TryGetValue(result, out var errorMessage))
            {
                _logger.Warning(_errorUpdatingAlias + " - " + errorMessage);
            }
            else
            {
                _logger.Warning(_errorUpdatingAlias);
            }
            return false;
        }

        #endregion
    }
}
