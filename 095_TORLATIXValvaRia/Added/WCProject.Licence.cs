using TORLATIX.Core;
using TORLATIX.Net.Enums;

namespace TORLATIX.ValvaRia
{
    /// <summary>
    /// The open project's licence check (it asks ValvaRiaCommon's current licence).
    /// </summary>
    public partial class WCProject
    {
        #region Licence

        /// <summary>
        /// Whether the licence allows editing this project; false until CheckLicense finds a valid
        /// licence.
        /// </summary>
        public bool IsLicenseValid { get; private set; }

        /// <summary>
        /// Asks the current licence whether it is valid and keeps the answer in IsLicenseValid. An
        /// invalid licence is told to the user when showMessage is set.
        /// </summary>
        public bool CheckLicense(bool showMessage)
        {
            var license = ValvaRiaCommon.Application.Environment.CurrentLicense;
            IsLicenseValid = license != null && !license.Disconnected && license.KeyMode == LicMode.Valid;
            if (!IsLicenseValid && showMessage)
            {
                TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(Translation.Msg(CLASS_NAME, "CheckLicense_Invalid",
                    "No valid licence: the project is opened read-only."));
            }
            return IsLicenseValid;
        }

        #endregion
    }
}
