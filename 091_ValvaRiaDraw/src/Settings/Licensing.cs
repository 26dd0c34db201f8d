/*
 * Keeps one license object for the process and answers whether the product may be used.
 * InitializeLicense must run first; until then CheckLicense returns false and KeyId returns an
 * empty string.
 */
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Net;
using System;
using System.Windows.Forms;
using Enums = TORLATIX.Net.Enums;

namespace ValvaRia.Draw.Settings
{
    public static class Licensing
    {
        private static Net _currentLicense;

        public static void InitializeLicense(string id)
        {
            ILogger logger = Logger.Get("Licensing", VXComponent.WC_Draw);

            // Only the first successful call creates the license, and later calls ignore their id.
            // If creation throws, the error is logged and the field stays null, so a later call
            // can try again.
            if (_currentLicense == null)
            {
                try
                {
                    Net.DocumentsRootPath = VXRootPathsProvider.DocumentsRootPath;
                    _currentLicense = new Net(id, false, Application.ProductName + " - " + Application.ProductVersion);
                }
                catch (Exception ex)
                {
                    logger.Exception(ex, "");
                }
            }
        }

        /// <summary>
        /// <return>Returns if the product can be used at the moment or not.</return>
        /// </summary>
        public static bool CheckLicense()
        {
            if (_currentLicense == null)
                return false;

            // Any key mode other than Metered denies use, even when a module would be valid.
            if (_currentLicense.KeyMode != Enums.LicMode.Metered)
                return false;

            // Use is allowed when at least one of these eight modules checks as Valid. The ||
            // operator stops at the first valid one, so later modules are not queried.
            return CheckModule(_currentLicense, Enums.Modules.ValvaRiaDraw) ||
                   CheckModule(_currentLicense, Enums.Modules.VXPro) ||
                   CheckModule(_currentLicense, Enums.Modules.VXMobile) ||
                   CheckModule(_currentLicense, Enums.Modules.VXNet) ||
                   CheckModule(_currentLicense, Enums.Modules.VXSectionReportDorvodor) ||
                   CheckModule(_currentLicense, Enums.Modules.VXSewerExtensionMind) ||
                   CheckModule(_currentLicense, Enums.Modules.VXPipeExtensionMind) ||
                   CheckModule(_currentLicense, Enums.Modules.VXSectionExtensionMind);
        }

        private static bool CheckModule(Net lic, Enums.Modules module)
        {
            return lic.CheckModule(module).Value == Enums.LicResult.Valid;
        }

        public static string KeyId
        {
            // Empty when no license was created or when the license has no key id.
            get => _currentLicense?.KeyId ?? string.Empty;
        }

    }
}
