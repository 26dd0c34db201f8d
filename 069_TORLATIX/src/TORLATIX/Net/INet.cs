/*
 * Declares the licence facade that the application calls. It exposes key properties such as mode,
 * expiry, days offline and feature tables, along with checks for analyst, maps, countries,
 * exports, imports, features, modules and standards that return a Net.Result. It also covers
 * activation, deactivation, updates and session login and logout. It is IDisposable and raises
 * VxKeyConnectionUpdated.
 */
using System;
using System.Collections.Generic;
using TORLATIX.Net.Enums;

namespace TORLATIX.Net
{
    /// <summary>
    /// Class for all Net functions
    /// </summary>
    public interface INet : IDisposable
    {
        /// <summary>
        /// It uses plain EventArgs, so handlers learn only that the key connection changed and must
        /// read the properties again.
        /// </summary>
        event EventHandler<EventArgs> VxKeyConnectionUpdated;

        // public Properties
        bool AllowDeactivationFromVX { get; }
        bool Disconnected { get; }
        DateTimeOffset ExpirationDate { get; }
        Dictionary<int, Net.Feature> FeatureList { get; }
        bool IsDemo { get; }
        string KeyHost { get; }
        string KeyHostName { get; }
        string KeyId { get; }
        string KeyKeyType { get; }
        LicMode KeyMode { get; }
        string KeyType { get; }
        string LicenseKey { get; }
        /// <summary>
        /// This is nullable, so an implementation can report no day count as something other than
        /// zero.
        /// </summary>
        int? NumberOfDaysOfflineLeft { get; }
        Dictionary<int, List<int>> ProductFeatureList { get; }
        bool TrialLicense { get; }
        string FingerPrintValue { get; }
        //public Methods
        Net.ActivateLicenseResult ActivateLicense(string activationCode, string alias = "");
        bool CheckProductName(string productName);
        bool UpdateLicenseAlias(string alias = "");
        void ActivateTrialLicense();
        Net.Result CheckAnalyst();
        Net.Result CheckCountry(string cty);
        Net.Result CheckCountry(Countries country);
        Net.Result CheckExport(string expt);
        Net.Result CheckExport(Exports export);
        Net.Result CheckFeature(int featureID);
        /// <summary>
        /// Any versus all: the params arrays take the ids directly, as in CheckFeaturesAll(5, 7).
        /// </summary>
        Net.Result CheckFeaturesAny(params int[] ids);
        Net.Result CheckFeaturesAll(params int[] ids);
        Net.Result CheckImport(string impt);
        Net.Result CheckImport(Imports import);
        void CheckKey(string keyInUse = "", bool forceLicensesDialog = false, bool maintenanceCheck = true);
        void ResetMaintenanceNotification();
        Net.Result CheckMaps();
        Net.Result CheckModule(Modules module);
        Net.Result CheckStandard(string cty, string baseType, string customType);
        Net.Result CheckStandard(Standards standard);
        string CreateFingerprint(string alias = "");
        /// <summary>
        /// The ref parameter lets the call both read and replace the caller's current key.
        /// </summary>
        string CreateUpdateC2V(ref string currentKey);
        Net.DeactivateLicenseResult DeactivateLicense(string licenseKey, string alternativeEmail = "");
        void DeactivateTrialLicense();
        void Disconnect();
        /// <summary>
        /// Returns one dictionary and fills the caller's other dictionary through ref.
        /// </summary>
        Dictionary<string, string> GetAvailableKeys(ref Dictionary<string, string> validKeys);
        string GetEditionName();
        string GetProductName(int productId);
        int LoginModule(Modules module);
        bool LogoutSession(int sessionID);
        void RemoveLocalKey();
        void Update(string parameters, ref string updateKey);
    }

}
