/*
 * Extension methods that ask the environment's current license about a feature, returning true
 * only when the result equals LicResult.Valid.
 */
using TORLATIX.Net.Enums;
using static TORLATIX.ValvaRia.ValvaRiaCommon;

namespace TORLATIX.ValvaRia
{
    public static class EnvironmentExtensions
    {
        public static bool CheckSubscriptionValid(this Environment environment, TORLATIX.Net.Enums.Modules minimumSubscriptionNeeded)
        {
            return environment.CurrentLicense.CheckFeature((int)minimumSubscriptionNeeded).Value == LicResult.Valid;
        }

        /// <summary>
        /// Raw int form of the same check; the other overload casts its enum to this number.
        /// </summary>
        public static bool CheckSubscriptionValid(this Environment environment, int minimumSubscriptionNeeded)
        {
            return environment.CurrentLicense.CheckFeature(minimumSubscriptionNeeded).Value == LicResult.Valid;
        }
    }
}
