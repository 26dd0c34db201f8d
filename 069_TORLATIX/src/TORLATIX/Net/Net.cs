using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using App.Resources;
using TORLATIX.Net.Config;
using TORLATIX.Net.Enums;
using TORLATIX.Net.Licensing.Models;
using TORLATIX.Net.Licensing.Utils;
using TORLATIX.Net.ValvariaLicensing.API.Models;
using LicenseClient;

namespace TORLATIX.Net {
    /// <summary>
    /// The Net licensing layer that serves as gateway to the license manager for both
    /// licensing systems: ValvaRia and the distributed license.
    /// </summary>
    public class Net : INet, IDisposable {
        #region Constants
        private const string CLASS_NAME = "TORLATIX.Net.Net";
        #endregion Constants

        #region Static Attributes

        /// <summary>
        /// The default (non-changeable) URL of the Licensing Server.
        /// </summary>
        [SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
        public static readonly string LICENSING_SERVER_DEFAULT_URL = StringTable.LookupString726();

        /// <summary>
        /// The days where the application shows the license expiration message at program start.
        /// </summary>
        public static int[] DaysForReminder = { 14, 21, 28 };

        /// <summary>
        /// Number of remaining days from which on the expiration message is shown every day.
        /// </summary>
        public const int ForEveryDayReminder = 7;

        /// <summary>
        /// Maximum allowed difference in seconds between the server time and the local UTC time.
        /// </summary>
        private static readonly int PingTimeToleranceInSeconds = 300;

        /// <summary>
        /// Configuration of the web integration, holding the URL of the licensing server.
        /// </summary>
        private static WebIntegrationConfig _webIntegrationConfig;

        /// <summary>
        /// Flag indicating whether any feature in the Distributed License set by the user
        /// is a quantity feature
        /// </summary>
        public static bool AnyDistributedLicenseQuantityFeatures { get; set; }

        /// <summary>
        /// Flag indicating whether any feature in the Distributed License set by the user
        /// available in unlimited sessions
        /// </summary>
        public static bool AnyDistributedLicenseSessions { get; set; }

        /// <summary>
        /// What license is currently in use.
        /// </summary>
        public static LicensingSystem CurrentLicensingSystem { get; set; } = LicensingSystem.ValvaRia;

        /// <summary>
        /// URL of the licensing server to connect to if the distributed license is being used.
        /// </summary>
        public static string DistributedLicenseServerUrl { get; set; }

        /// <summary>
        /// The alias set for the distributed license.
        /// </summary>
        public static string DistributedLicenseId { get; set; }

        /// <summary>
        /// The alias that was last used for the distributed license.
        /// </summary>
        public static string DistributedLicenseLastAlias { get; set; }

        /// <summary>
        /// Each of the features that the application currently requires a license for, provided they're quantity updates.
        /// </summary>
        public static IReadOnlyList<int> DistributedLicenseQuantityFeatures { get; set; }

        /// <summary>
        /// The alias that was last used to activate the local license.
        /// </summary>
        public static string ValvaRiaLastAlias { get; set; }

        /// <summary>
        /// Optional: The download url for the insufficient maintenance message.
        /// </summary>
        public static string InsufficientMaintenanceDownloadUrl { get; set; }

        /// <summary>
        /// Allows to set the function to save a license parameter.
        /// </summary>
        public static Action<string, string, string> SaveParamFunc { get; set; }

        /// <summary>
        /// Allows to set the function to save the configuration in case of changes in the code.
        /// </summary>
        public static Action SaveConfigurationFunc { get; set; }

        /// <summary>
        /// Allows to set the function to get a single Configuration string parameter.
        /// </summary>
        public static Func<string, string, string> GetConfigFunc { get; set; }

        /// <summary>
        /// Allows to set the function to get the value of the first setting with the given name.
        /// </summary>
        public static Func<string, string> GetFirstSettingStringFunc { get; set; }

        /// <summary>
        /// Gets or sets the translation function that translates the given keys on the given file.
        /// </summary>
        public static Func<string, string, string, object[], string> TranslationTxtHandler { get; set; }

        /// <summary>
        /// Gets or sets the translation function that translates the given keys on the given file.
        /// </summary>
        public static Func<string, string, string, object[], string> TranslationMsgHandler { get; set; }

        /// <summary>
        /// Gets or sets the function that collects and spreads a message (<see cref="NetMessages"/>) from the licensing api.
        /// </summary>
        public static Action<object, int, object[]> SpreadMessageHandler { get; set; }

        /// <summary>
        /// Gets or sets the function that displays the given text as alert in a message box.
        /// </summary>
        public static Action<string> MessageBoxHandler { get; set; }

        /// <summary>
        /// The root path where all the documents are stored.
        /// </summary>
        public static string DocumentsRootPath { get; set; }

        /// <summary>
        /// Gets or sets the get workstation id function.
        /// Allows to set the function to retrieve the current workstation id from the database.
        /// </summary>
        public static Func<Guid> GetWorkstationId { get; set; }

        #endregion

        #region Static VXKey Attributes

        /// <summary>
        /// VXKey disconnected.
        /// </summary>
        public static bool VXKeyDisconnected { get; set; } = true;

        /// <summary>
        /// VXKey ID.
        /// </summary>
        public static string VXKeyId { get; set; } = string.Empty;

        /// <summary>
        /// Checks if VXKey is a demo.
        /// </summary>
        public static bool VXKeyIsDemo { get; set; } = true;

        /// <summary>
        /// VXKey mode.
        /// </summary>
        public static LicMode VXKeyMode { get; set; } = LicMode.Invalid;

        #endregion Static VXKey Attributes

        #region Instance Helper functions

        /// <summary>
        /// gets the translation for the specified key (<paramref name="key"/>) on the given section (file) (<paramref name="className"/>) with
        /// the given default value (<paramref name="value"/>), parameter (<paramref name="param"/>) for a tokenized translation.
        /// </summary>
        public static string GetTranslation(string className, string key, string value, params object[] param) {
            // The translation is done only when both handlers are set, and even then only the text
            // handler is called; otherwise the default text is returned.
            if (TranslationMsgHandler == null || TranslationTxtHandler == null)
                return value;

            return TranslationTxtHandler(className, key, value, param);
        }

        /// <summary>
        /// Shows the given text (<paramref name="text"/>) by using the assigned message box handler.
        /// </summary>
        public static void MessageBoxShow(string text) {
            if (MessageBoxHandler == null)
                return;

            MessageBoxHandler(text);
        }

        /// <summary>
        /// Allows to spread a global message in the application by using the assigned handler.
        /// </summary>
        public static void SpreadMessage(object sender, NetMessages message, params object[] args) {
            if (SpreadMessageHandler == null) {
                return;
            }
            SpreadMessageHandler(sender, (int)message, args);
        }
        #endregion Helper functions

        #region Instance Attributes
        private readonly INet _instance;

        /// <summary>
        /// Hooks the VXKey connection update event to the one of the Instance.
        /// </summary>
        public event EventHandler<EventArgs> VxKeyConnectionUpdated {
            add { _instance.VxKeyConnectionUpdated += value; }
            remove { _instance.VxKeyConnectionUpdated -= value; }
        }

        /// <summary>
        /// Instance indicating whether the deactivation from VX is allowed
        /// </summary>
        public bool AllowDeactivationFromVX { get { return _instance.AllowDeactivationFromVX; } }

        /// <summary>
        /// Instance indicating whether the key is disconnected
        /// </summary>
        public bool Disconnected { get { return _instance.Disconnected; } }

        /// <summary>
        /// Instance indicating the date of expiration of the key
        /// </summary>
        public DateTimeOffset ExpirationDate { get { return _instance.ExpirationDate; } }

        /// <summary>
        /// Instance indicating the features of the current key
        /// </summary>
        public Dictionary<Int32, Feature> FeatureList { get { return _instance.FeatureList; } }


        /// <summary>
        /// Instance indicating whether the key is demo
        /// </summary>
        public bool IsDemo { get { return _instance.IsDemo; } }

        /// <summary>
        /// Instance indicating the host of the key
        /// </summary>
        public string KeyHost { get { return _instance.KeyHost; } }

        /// <summary>
        /// Instance indicating the host name of the key
        /// </summary>
        public string KeyHostName { get { return _instance.KeyHostName; } }

        /// <summary>
        /// Instance representing the ID of the current key
        /// </summary>
        public string KeyId { get { return _instance.KeyId; } }

        /// <summary>
        /// Instance indicating the type of the current key
        /// </summary>
        public string KeyKeyType { get { return _instance.KeyKeyType; } }

        /// <summary>
        /// Instance indicating the current mode of operation
        /// </summary>
        public LicMode KeyMode { get { return _instance.KeyMode; } }

        /// <summary>
        /// Instance indicating the type of key being used.
        /// </summary>
        public string KeyType { get { return _instance.KeyType; } }

        /// <summary>
        /// Instance indicating the string representation of the key
        /// </summary>
        public string LicenseKey { get { return _instance.LicenseKey; } }

        /// <summary>
        /// Instance representing the number of remaining days available for offline key with autoswitch
        /// </summary>
        public int? NumberOfDaysOfflineLeft { get { return _instance.NumberOfDaysOfflineLeft; } }

        /// <summary>
        /// Instance indicating the modules present in the current key
        /// </summary>
        public Dictionary<int, List<int>> ProductFeatureList { get { return _instance.ProductFeatureList; } }

        /// <summary>
        /// Instance indicating the Fingerprint value or the licensing system
        /// </summary>
        public string FingerPrintValue { get { return _instance.FingerPrintValue; } }

        /// <summary>
        /// Gets the function to read a configuration value, falling back to the configuration reader.
        /// </summary>
        public static Func<string, string, string> GetConfig => GetConfigFunc ?? ConfigurationReader.GetConfigValue;

        /// <summary>
        /// Gets the function to read the first setting with a given name, falling back to the configuration reader.
        /// </summary>
        public static Func<string, string> GetFirstSettingString => GetFirstSettingStringFunc ?? ConfigurationReader.GetSettingValue;

        #endregion Instance Attributes

        #region Constructor

        /// <summary>
        /// Constructor to create a licensing obejct with automatic detection 
        /// of the licensing system
        /// </summary>
        /// <param name="notification"></param>
        /// <param name="productVersion"></param>
        public Net(bool notification = true, string productVersion = "") {

            // The configuration and the statics are set again on every construction and are shared
            // by all instances, so the last Net created decides the server URL used by the static
            // checks.
            _webIntegrationConfig = WebIntegrationConfigProvider.GetConfig();

            InitDistributedLicenseSettings();
            // The licensing system has to be read before the switch, because the switch throws
            // when the value is not one of the known systems.
            InitCurrentLicensingSystem();

            switch (CurrentLicensingSystem) {
                case LicensingSystem.ValvaRia:
                case LicensingSystem.DistributedLicense:
                // the unlocked systems VX's settings list: the same licence manager, with the same checks
                case LicensingSystem.WinCANII_Unlocked:
                case LicensingSystem.ValvaRia_VX_Unlocked:
                    // Both licensing systems use the same LicenseManager, so the difference
                    // between them is handled inside it.
                    _instance = new LicenseManager(notification, null, null, null, null, productVersion, null);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Constructor to create a licensing obejct with automatic detection 
        /// of the licensing system
        /// </summary>
        /// <param name="keyId"></param>
        /// <param name="notification"></param>
        /// <param name="productVersion"></param>
        public Net(string keyId, bool notification = true, string productVersion = "") {

            _webIntegrationConfig = WebIntegrationConfigProvider.GetConfig();

            InitDistributedLicenseSettings();
            InitCurrentLicensingSystem();

            switch (CurrentLicensingSystem) {
                case LicensingSystem.ValvaRia:
                case LicensingSystem.DistributedLicense:
                // the unlocked systems VX's settings list: the same licence manager, with the same checks
                case LicensingSystem.WinCANII_Unlocked:
                case LicensingSystem.ValvaRia_VX_Unlocked:
                    _instance = new LicenseManager(keyId, notification, null, null, null, null, productVersion);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Instance indicating whether we are using a trial license
        /// </summary>
        public bool TrialLicense => _instance.TrialLicense;

        #endregion Properties

        #region Functions

        #region NetDistributed and NetValvaRia's functions

        /// <summary>
        /// Instance to check the given product name.
        /// </summary>
        /// <param name="productName"></param>
        public bool CheckProductName(string productName) => _instance.CheckProductName(productName);

        #endregion

        #region NetDistributed Only Functions

        /// <summary>
        /// Sets the new values for the license using the saved helper vars.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMethodReturnValue.Global")]
        [SuppressMessage("ReSharper", "UnusedMethodReturnValue.Local")]
        public static void SaveDistributedLicenseSettings() {
            if (SaveParamFunc == null)
                return;

            // A null feature list is saved as an empty string, which reads back as an empty list
            // rather than null.
            SaveParamFunc(StringTable.LookupString768(), StringTable.LookupString769(), string.Join(StringTable.LookupString770(), (DistributedLicenseQuantityFeatures ?? Array.Empty<int>()) ));
            SaveParamFunc(StringTable.LookupString768(), StringTable.LookupString771(), AnyDistributedLicenseQuantityFeatures.ToString());
            SaveParamFunc(StringTable.LookupString768(), StringTable.LookupString772(), DistributedLicenseLastAlias);
            SaveParamFunc(StringTable.LookupString768(), StringTable.GetCachedString574(), DistributedLicenseServerUrl);
            SaveParamFunc(StringTable.LookupString768(), StringTable.LookupString773(), DistributedLicenseId);
            // Saving the whole configuration runs only after every parameter has been written.
            SaveConfigurationFunc?.Invoke();
        }

        /// <summary>
        /// Gets the general settings from config file for license server, license id and the
        /// distributed license features.
        /// </summary>
        private void InitDistributedLicenseSettings() {

            ValvaRiaLastAlias = GetConfig (StringTable.GetCachedString598(), StringTable.LookupString772());

            DistributedLicenseLastAlias = GetConfig (StringTable.LookupString768(), StringTable.LookupString772());
            DistributedLicenseServerUrl = GetConfig (StringTable.LookupString768(), StringTable.GetCachedString574());
            DistributedLicenseId = GetConfig (StringTable.LookupString768(), StringTable.LookupString773());
            var anyKeyQuantityString = GetConfig (StringTable.LookupString768(), StringTable.LookupString771());

            // bool.Parse throws on any non-empty text that is not "True" or "False", so a damaged
            // config value makes the constructor fail.
            AnyDistributedLicenseQuantityFeatures = (!string.IsNullOrEmpty(anyKeyQuantityString) && bool.Parse(anyKeyQuantityString));

            var distLicenseQuantityString = GetConfig (StringTable.LookupString768(), StringTable.LookupString769());
            // The list is null when the setting is missing. An entry that is not a number makes
            // int.Parse throw. This splits on ';', while the saving side joins with a separator
            // taken from the string table, so both have to stay in step.
            DistributedLicenseQuantityFeatures = distLicenseQuantityString?.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                                                                     .Select(int.Parse).ToList();
            InsufficientMaintenanceDownloadUrl = GetConfig (StringTable.LookupString777(), StringTable.LookupString778());
        }

        /// <summary>
        /// Reads the licensing system to use from the settings, using ValvaRia if none or an invalid one is set.
        /// </summary>
        private void InitCurrentLicensingSystem() {
            // An unparseable or missing setting leaves ValvaRia as the system. Enum.TryParse also
            // accepts numeric text, even numbers outside the defined values, which the constructor
            // switch then rejects.
            if (Enum.TryParse(GetFirstSettingString(StringTable.LookupString779()), out LicensingSystem licensingSystem)) {
                CurrentLicensingSystem = licensingSystem;
                return;
            }
            CurrentLicensingSystem = LicensingSystem.ValvaRia;
        }

        #endregion NetDistributed only functions

        #region NetValvaRia and NetDistributed Functions

        /// <summary>
        /// Activates the local license with the given information and saves all the necessary information to also save the alias information.
        /// </summary>
        /// <param name="activationCode"></param>
        /// <param name="alias"></param>
        /// <returns></returns>
        public ActivateLicenseResult ActivateLicense(string activationCode, string alias = "") {
            return _instance.ActivateLicense(activationCode, alias);
        }

        /// <summary>
        /// Instance to activate the trial license
        /// </summary>
        public void ActivateTrialLicense() {
            _instance.ActivateTrialLicense();
        }

        /// <summary>
        /// Instance for the checking of a ValvaRia feature
        /// </summary>
        /// <param name="featureID"></param>
        /// <returns></returns>
        public Result CheckFeature(int featureID) => _instance.CheckFeature(featureID);

        /// <summary>
        /// Instance to check the feature for the passed enumerator value
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        public Result CheckFeature(Modules feature) {
            return _instance.CheckFeature((int)feature);
        }

        /// <summary>
        /// Instance to check if the key has any of the features passed
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public Result CheckFeaturesAny(params int[] ids) => _instance.CheckFeaturesAny(ids);

        /// <summary>
        /// Instance to check if the key has any of the features passed
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public Result CheckFeaturesAny(params Modules[] ids) => _instance.CheckFeaturesAny(ids.Select(moduleId => (int)moduleId).ToArray());

        /// <summary>
        /// Instance to check if the key has all the features passed
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public Result CheckFeaturesAll(params int[] ids) => _instance.CheckFeaturesAll(ids);

        /// <summary>
        /// Instance to check if the key has all the features passed
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public Result CheckFeaturesAll(params Modules[] ids) => _instance.CheckFeaturesAll(ids.Select(moduleId => (int)moduleId).ToArray());

        /// <summary>
        /// Changes the name of the currently used license (alias)
        /// </summary>
        /// <param name="alias"></param>
        /// <returns></returns>
        public bool UpdateLicenseAlias(string alias) => _instance.UpdateLicenseAlias(alias);

        /// <summary>
        /// Instance to check the key
        /// </summary>
        /// <param name="keyInUse"></param>
        /// <param name="forceLicensesDialog"></param>
        /// <param name="maintenanceCheck"></param>
        public void CheckKey(string keyInUse = "", bool forceLicensesDialog = false, bool maintenanceCheck = true) {
            _instance.CheckKey(keyInUse, forceLicensesDialog, maintenanceCheck);
        }

        /// <summary>
        /// Decides if the insufficient maintenance warning should be shown again.
        /// </summary>
        public void ResetMaintenanceNotification() {
            _instance.ResetMaintenanceNotification();
        }

        /// <summary>
        /// Instance to create the fingerprint for activating
        /// </summary>
        /// <param name="alias"></param>
        /// <returns></returns>
        public string CreateFingerprint(string alias = "") {
            return _instance.CreateFingerprint(alias);
        }

        /// <summary>
        /// Instance to create the update C2V for the given key
        /// </summary>
        /// <param name="currentKey"></param>
        /// <returns></returns>
        public string CreateUpdateC2V(ref string currentKey) {
            return _instance.CreateUpdateC2V(ref currentKey);
        }

        /// <summary>
        /// Deactivates the local and remote license for that machine.
        /// </summary>
        /// <param name="licenseKey"></param>
        /// <param name="alternativeEmail"></param>
        public DeactivateLicenseResult DeactivateLicense(string licenseKey = "", string alternativeEmail = "") {
            return _instance.DeactivateLicense(licenseKey, alternativeEmail);
        }

        /// <summary>
        /// Instance to deactivate the trial license
        /// </summary>
        public void DeactivateTrialLicense() {
            _instance.DeactivateTrialLicense();
        }

        /// <summary>
        /// Instance to disconnect a key
        /// </summary>
        public void Disconnect() {
            // Disconnecting is passed on only for the distributed license. With the local license
            // the call does nothing.
            if (CurrentLicensingSystem == LicensingSystem.DistributedLicense)
                _instance.Disconnect();
        }

        /// <summary>
        /// IDisposable function
        /// </summary>
        public void Dispose() {
            _instance.Dispose();
        }

        /// <summary>
        /// Instance to get the list with available Local Keys with the Fingerprint validation if needed
        /// </summary>
        /// <param name="validKeys"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetAvailableKeys(ref Dictionary<string, string> validKeys) {
            return _instance.GetAvailableKeys(ref validKeys);
        }

        /// <summary>
        /// Instance to get the Editions name string
        /// </summary>
        /// <returns></returns>
        public string GetEditionName() => _instance.GetEditionName();

        /// <summary>
        /// Instance to get the products name string
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public string GetProductName(int productId) => _instance.GetProductName(productId);

        /// <summary>
        /// Instance to remove the local key
        /// </summary>
        public void RemoveLocalKey() {
            _instance.RemoveLocalKey();
        }

        /// <summary>
        /// Instance to update a key with the passed parameters merging them with the current ones
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="updateKey"></param>
        public void Update(string parameters, ref string updateKey) {
            _instance.Update(parameters, ref updateKey);
        }

        #endregion NetValvaRia and NetDistributed Functions

        #region NetValvaRia Only Functions

        /// <summary>
        /// Instance to check the analyst module
        /// </summary>
        /// <returns></returns>
        public Result CheckAnalyst() => _instance.CheckAnalyst();

        /// <summary>
        /// Instance to check the country module
        /// </summary>
        /// <param name="cty"></param>
        /// <returns></returns>
        public Result CheckCountry(string cty) => _instance.CheckCountry(cty);

        /// <summary>
        /// Instance to check the country module
        /// </summary>
        /// <param name="country"></param>
        /// <returns></returns>
        public Result CheckCountry(Countries country) { return _instance.CheckCountry(country); }

        /// <summary>
        /// Instance to check the export module
        /// </summary>
        /// <param name="expt"></param>
        /// <returns></returns>
        public Result CheckExport(string expt) => _instance.CheckExport(expt);

        /// <summary>
        /// Instance to check the export module
        /// </summary>
        /// <param name="export"></param>
        /// <returns></returns>
        public Result CheckExport(Exports export) { return _instance.CheckExport(export); }

        /// <summary>
        /// Instance to check the import module
        /// </summary>
        /// <param name="impt"></param>
        /// <returns></returns>
        public Result CheckImport(string impt) => _instance.CheckImport(impt);

        /// <summary>
        /// Instance to check the import module
        /// </summary>
        /// <param name="import"></param>
        /// <returns></returns>
        public Result CheckImport(Imports import) { return _instance.CheckImport(import); }

        /// <summary>
        /// Instance to check the maps module
        /// </summary>
        /// <returns></returns>
        public Result CheckMaps() => _instance.CheckMaps();

        /// <summary>
        /// Instance to check the module validation
        /// </summary>
        /// <returns></returns>
        public Result CheckModule(Modules module) { return _instance.CheckModule(module); }

        /// <summary>
        /// Instance to check the standard validation
        /// </summary>
        /// <param name="cty"></param>
        /// <param name="baseType"></param>
        /// <param name="customType"></param>
        /// <returns></returns>
        public Result CheckStandard(string cty, string baseType, string customType) => _instance.CheckStandard(cty, baseType, customType);

        /// <summary>
        /// Instance to check the standard validation
        /// </summary>
        /// <param name="standard"></param>
        /// <returns></returns>
        public Result CheckStandard(Standards standard) { return _instance.CheckStandard(standard); }

        #endregion NetValvaRia only functions

        #region NetDistributed and NetValvaRia Helper functions

        /// <summary>
        /// Returns a boolean value value of the feature specified.
        /// </summary>
        /// <param name="featureTagString"></param>
        public bool HasLicenseForFeature(string featureTagString) {
            // An empty or blank tag means no license is needed, so it returns true.
            if (featureTagString == null || featureTagString.Trim().Length == 0) // null or blank string
                return true;

            if (featureTagString.Equals(StringTable.LookupString776()))
                return true;

            // A range tag is "start-end" with both ends included. It is split on '-', and only the
            // first two parts are read. Example: "100-103" checks 100 to 103, and any licensed
            // feature in that range is enough.
            if (featureTagString.IndexOf(StringTable.GetCachedString411()) >= 0) // range of features requested
            {
                string[] tags = featureTagString.Split('-');
                // When either end does not parse, this falls through to the single-number parse
                // below, which also fails for a range string, so the result is false.
                if (int.TryParse(tags[0], out var startID) && int.TryParse(tags[1], out var endID))
                    return HasLicenseForFeature(startID, endID - startID);
            }

            return int.TryParse(featureTagString, out var baseFeatureID) && HasLicenseForFeature(baseFeatureID, 0);
        }

        /// <summary>
        /// Checks whether the current license has any of the features in the specified range.
        /// </summary>
        public bool HasLicenseForFeature(int baseFeatureId, int range) {
            // Ids of zero or below are treated as needing no license, so the loop is skipped.
            if (baseFeatureId <= 0) //faster check, prevent looping if the stuff inside if will be skipped
                return true;

            // The upper bound is included, so a range of 0 checks exactly one feature. A negative
            // range, where end is below start, checks nothing and returns false.
            for (int i = baseFeatureId; i <= baseFeatureId + range; i++) {
                if (HasLicenseForFeature(i))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// <para/> Returns whether a license contains the specified feature.
        /// <para/> The local license must be valid, and the feature must be available.
        /// </summary>
        public bool HasLicenseForFeature(int featureId) => CheckFeature(featureId).Value == LicResult.Valid;

        #endregion Helper functions

        #region NetDistributed Only Functions

        /// <summary>
        /// Instance to login a module
        /// </summary>
        /// <param name="module"></param>
        /// <returns></returns>
        public int LoginModule(Modules module) {
            return _instance.LoginModule(module);
        }

        /// <summary>
        /// Instance to logout a module session
        /// </summary>
        /// <param name="sessionID"></param>
        /// <returns></returns>
        public bool LogoutSession(int sessionID) {
            return _instance.LogoutSession(sessionID);
        }

        /// <summary>
        /// Instance to update the session of the distributed license
        /// </summary>
        public void UpdateDistributedLicenseSession() {
            (_instance as LicenseManager).SyncDistributedLicense(StringTable.GetString195(), true, false);
        }

        /// <summary>
        /// Instance to update the features of the distributed license
        /// </summary>
        public void UpdateDistributedLicenseFeatures() {
            (_instance as LicenseManager).SyncDistributedLicense(StringTable.GetString195(), false, true);
        }

        /// <summary>
        /// Check if the Distributed License Server is alive
        /// </summary>
        public Task<bool> CheckDistributedLicenseServerAliveAsync(CancellationToken cancellationToken) =>
            (_instance as LicenseManager).CheckDistributedVersionAsync(cancellationToken);

        ///<summary>
        /// Gets license information from a given file-path
        ///</summary>
        public void GetLicenseFromFile(string filepath) {
            (_instance as LicenseManager).RemoveLicenseAlias(filepath);
        }

        #endregion NetDistributed only functions

        #region Static VxKey Helper Functions

        /// <summary>
        /// Called to perform a ping to check if the server is alive.
        /// </summary>
        private static async Task<DateTime?> CheckServer()
        {
            try {
                // A new HttpClient for each check, disposed when the method ends.
                using var httpClient = new HttpClient();

                httpClient.DefaultRequestHeaders.UserAgent.ParseAdd(StringTable.LookupString1002() + Assembly.GetExecutingAssembly().GetName().Version);

                // _webIntegrationConfig is set only by the constructors, so these static calls
                // need a Net instance to have been created first; otherwise the null reference is
                // caught below and null is returned.
                HttpResponseMessage response = await httpClient.GetAsync(_webIntegrationConfig.LicensingServerUrl + StringTable.LookupString1003());
                // The body is read before the status check so that it can go into the error log as
                // well.
                var content = await response.Content.ReadAsStringAsync();

                if (!response.IsSuccessStatusCode) {
                    LogHelper.Error(string.Format(StringTable.LookupString1004(), response.StatusCode, content), null);
                    return null;
                }

                // The response body is taken as a tick count (100 ns units since 0001-01-01). If
                // the body is not a number, long.Parse throws, the catch below logs it and null is
                // returned.
                DateTime date = new DateTime(long.Parse(content));
                return date;
            }
            catch (Exception e) {
                LogHelper.ErrorWithException(StringTable.LookupString1005(), e, null);
                return null;
            }
        }

        /// <summary>
        /// Indicates whether the given server time lies within the tolerance around the current UTC time.
        /// </summary>
        private static bool CheckServerDateTime(DateTime serverTime)
        {
            // The tolerance applies in both directions, so a server clock that runs ahead fails
            // the same way as one that runs behind. Example: a difference of 299 s passes, 300 s
            // fails.
            return (Math.Abs((serverTime - DateTime.UtcNow).TotalSeconds) < PingTimeToleranceInSeconds);
        }

        /// <summary>
        /// Purpose: Allows to check wether there are any connectivity issues with the Licensing Server given its date is always 
        /// updated in UTC.
        /// 
        /// Description: Establish the difference between the STANDARD UTC date and the server date. If the difference is greater than <see cref="PingTimeToleranceInSeconds"/>, then ther is a connection issue.
        /// </summary>
        /// <returns></returns>
        public static async Task<bool> CheckServerIsAvailable()
        {
            DateTime? serverTime = await CheckServer();

            // Any failed request, or any response that cannot be parsed, counts as unavailable,
            // the same as a clock difference outside the tolerance.
            return serverTime.HasValue && CheckServerDateTime(serverTime.Value);
        }
        #endregion
        #region Instance Functions

        /// <inheritdoc cref="CheckServerIsAvailable"/>
        public static async Task<string> GetServerConnectionInfo()
        {
            DateTime? serverTime = await CheckServer();

            // A text is returned only when the server answered and its clock lies outside the
            // tolerance. A server that cannot be reached gives null, the same as a good answer.
            return serverTime.HasValue && !CheckServerDateTime(serverTime.Value)
                ? GetTranslation(StringTable.LookupString788(), StringTable.LookupString1000(), StringTable.LookupString1001()) : null;
        }

        #region Save Last Expiration  Message

        /// <summary>
        /// Stores the reminder day last shown, which ShouldDisplayExpirationMessage uses to avoid
        /// showing the same reminder twice. It does nothing when no save function is set.
        /// </summary>
        public static void SaveLastLicenseExpirationMessage(int days)
        {
            SaveParamFunc?.Invoke(StringTable.LookupString774(), StringTable.LookupString775(), days.ToString());
        }
        public static int GetLastLicenseExpirationMessage()
        {
            if (int.TryParse(GetConfig(StringTable.LookupString774(), StringTable.LookupString775()), out int days))
            {
                return days;
            }
            else
            {
                // 29 lies above every entry in DaysForReminder, so with no stored value, or one
                // that does not parse, every reminder day still counts as not yet shown.
                return 29;
            }
        }

        public static bool ShouldDisplayExpirationMessage (int daysLeft, out int daysToDisplay)
        {            
            // Outside the reminder window (more than the largest reminder day left, or already
            // expired) the stored marker is reset to 29, one above the largest reminder day, so
            // the next window starts fresh. With the days 14, 21 and 28, a daysLeft of 30 or 0
            // shows nothing.
            if(DaysForReminder.Max() < daysLeft || daysLeft <=0)
            {
                SaveLastLicenseExpirationMessage(29);
                daysToDisplay = 0;
                return false;
            }

            // From 7 days left down to 1 the message is shown on every call, whatever was shown
            // before.
            if (daysLeft <= ForEveryDayReminder)
            {
                daysToDisplay = daysLeft;
                return true;
            }
            
            // daysLeft between 8 and 28 that is exactly a reminder day always shows, without
            // updating the stored marker.
            if(!DaysForReminder.Contains(daysLeft))
            {
                var _lastmessage = GetLastLicenseExpirationMessage();
                // Catches up on a reminder day that passed while the application was not started:
                // this takes the first reminder day above daysLeft that is still below the last
                // one shown. Example: last shown 29, daysLeft 19, so it picks 21 and saves it; at
                // 18 the search needs a day above 18 and below 21, finds none, and nothing is
                // shown again.
                var latestday = DaysForReminder.FirstOrDefault(d => d > daysLeft && d < _lastmessage);
                daysToDisplay = latestday;
                // FirstOrDefault gives 0 when no reminder day matches, so daysToDisplay is 0 in
                // that case.
                if(latestday > 0)
                {
                    SaveLastLicenseExpirationMessage(latestday);
                    return true;
                }
                return false;
            }
            else
            {
                daysToDisplay = daysLeft;
                return true;
            }

        }


        #endregion


        #endregion

        #endregion

        #region Nested Types

        /// <summary>
        /// Result of a license activation.
        /// </summary>
        public class ActivateLicenseResult {
            public ActivateLicenseResult(string key) {
                Status = ActivateLicenseStatus.Success;
                Key = key;
            }

            public ActivateLicenseResult(ActivateLicenseStatus status) {
                Status = status;
            }

            /// <summary>
            /// Every error not listed maps to UnknownError, and Key stays null.
            /// </summary>
            public ActivateLicenseResult(ErrorReason error) {
                Key = null;
                switch (error) {
                    case ErrorReason.invalid_code:
                    case ErrorReason.validation_error:
                        Status = ActivateLicenseStatus.LicenseInvalid;
                        return;
                    case ErrorReason.already_activated:
                        Status = ActivateLicenseStatus.LicenseAlreadyActivated;
                        return;
                    case ErrorReason.license_expired:
                        Status = ActivateLicenseStatus.LicenseExpired;
                        return;
                    case ErrorReason.license_deleted:
                        Status = ActivateLicenseStatus.LicenseDeleted;
                        return;
                    case ErrorReason.unsupported_product:
                        Status = ActivateLicenseStatus.UnsupportedProductVersion;
                        return;
                    case ErrorReason.unsupported_api_version:
                        Status = ActivateLicenseStatus.UnsupportedAPIVersion;
                        return;
                    case ErrorReason.multi_seats_denied:
                        Status = ActivateLicenseStatus.MultiSeatsDenied;
                        return;
                    default:
                        Status = ActivateLicenseStatus.UnknownError;
                        return;
                }
            }

            public string Key { get; private set; }

            public ActivateLicenseStatus Status { get; private set; }

            public enum ActivateLicenseStatus {
                Success,
                LicenseInvalid,
                LicenseAlreadyActivated,
                LicenseExpired,
                LicenseDeleted,
                UnsupportedProductVersion,
                UnsupportedAPIVersion,
                MultiSeatsDenied,
                UnknownError,
                FingerPrintCreationFailed,
                InsufficientMaintenance,
            }
        }

        /// <summary>
        /// Result of a license deactivation.
        /// </summary>
        public class DeactivateLicenseResult {
            public DeactivateLicenseResult(string activationCode) {
                Status = DeactivationStatus.Success;
                ActivationCode = activationCode;
            }

            public DeactivateLicenseResult(DeactivationStatus status) {
                Status = status;
            }

            public DeactivateLicenseResult(ErrorReason error) {
                // Only wrong_number is told apart; every other error counts as a failed server
                // response.
                if (error == ErrorReason.wrong_number) {
                    Status = DeactivationStatus.FailedWrongLicense;
                    return;
                }
                Status = DeactivationStatus.FailedServerResponseFailed;
            }

            public string ActivationCode { get; private set; }

            public DeactivationStatus Status { get; private set; }

            public enum DeactivationStatus {
                Success,
                FailedServerResponseFailed,
                FailedWrongLicense,
            }
        }

        /// <summary>
        /// A feature of a license.
        /// </summary>
        public class Feature {
            public Feature(int featureID, string featureName, bool expired, bool usable, string[] licenseInfo) {
                Id = featureID;
                Name = featureName;
                Expired = expired;
                Usable = usable;
                LicenseInfo = new LicenseInfo(licenseInfo);
            }

            public bool Expired { get; }

            public int Id { get; }

            public LicenseInfo LicenseInfo { get; }

            public string Name { get; set; }

            public bool Usable { get; }
        }

        /// <summary>
        /// License information of a feature.
        /// </summary>
        public class LicenseInfo {
            public LicenseInfo(string[] licenseInfo) {
                ExpDate = string.Empty;
                // The array needs at least six entries, or this throws an
                // IndexOutOfRangeException. The order is type, expiry seconds, start time, total
                // time, fixed counter, used counter.
                Type = licenseInfo[0];
                ExpDateInSeconds = licenseInfo[1];
                TimeStart = licenseInfo[2];
                TotalTime = licenseInfo[3];
                CounterFix = licenseInfo[4];
                CounterVar = licenseInfo[5];

                string type = Type.ToLowerInvariant();
                if (type == StringTable.GetString194())
                    return;

                if (type == StringTable.LookupString994()) {
                    if (CounterFix.Equals(string.Empty) && CounterVar.Equals(string.Empty))
                        return;

                    // CounterLeft is the fixed count minus the used count, for example 10 - 3 = 7.
                    // Convert.ToInt16 throws when only one counter is empty or when the text is
                    // not a number in Int16 range; CounterLeft stays 0 when both are empty.
                    CounterLeft = Convert.ToInt16(CounterFix) - Convert.ToInt16(CounterVar);
                }
                else if (type == StringTable.LookupString995()) {
                    // The expiry seconds are shown as UTC without converting them to local time,
                    // unlike the start-plus-total case.
                    if (!licenseInfo[1].Equals(StringTable.GetString195()) && int.TryParse(licenseInfo[1], out var expirationSeconds))
                        ExpDate = FormatDate(expirationSeconds, false);
                }
                else if (type == StringTable.LookupString996()) {
                    // The expiry is the start time plus the total time, in seconds since 1970,
                    // shown in local time. A start of 0 or less leaves ExpDate empty.
                    if (!licenseInfo[2].Equals(StringTable.GetString195()) && int.TryParse(licenseInfo[2], out var timeStart) && timeStart > 0
                        && !licenseInfo[3].Equals(StringTable.GetString195()) && int.TryParse(licenseInfo[3], out var totalTime))
                        ExpDate = FormatDate(timeStart + totalTime, true);
                }
            }

            public string CounterFix { get; }

            public int CounterLeft { get; set; }

            public string CounterVar { get; }

            public string ExpDate { get; }

            public string ExpDateInSeconds { get; set; }

            public string TimeStart { get; }

            public string TotalTime { get; }

            public string Type { get; }

            /// <summary>
            /// Formats the given seconds since 1970-01-01 as date, optionally converted to local time.
            /// </summary>
            private string FormatDate(long seconds, bool toLocalTime = false) {
                // The epoch has DateTimeKind.Unspecified, and ToLocalTime treats such a value as
                // UTC, which matches seconds counted in UTC.
                DateTime epoch = new DateTime(1970, 1, 1);
                DateTime date = toLocalTime ? epoch.AddSeconds(seconds).ToLocalTime() : epoch.AddSeconds(seconds);

                return string.Format(StringTable.LookupString997(),
                    date.Day.ToString(StringTable.LookupString998()),
                    date.Month.ToString(StringTable.LookupString998()),
                    date.Year.ToString(StringTable.LookupString999()),
                    date.Hour.ToString(StringTable.LookupString998()),
                    date.Minute.ToString(StringTable.LookupString998()),
                    date.Second.ToString(StringTable.LookupString998()));
            }
        }

        /// <summary>
        /// Result of a license check.
        /// </summary>
        [DefaultMember("Value")]
        public class Result {
            /// <summary>
            /// A new Result is Unknown rather than Valid, so HasLicenseForFeature treats it as
            /// unlicensed.
            /// </summary>
            public Result() {
                Value = LicResult.Unknown;
            }

            public string Expires { get; set; }

            public LicResult Value { get; set; }
        }

        #endregion Nested Types
    }
}
