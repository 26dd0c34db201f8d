/*
 * Holds process-wide static state for the ValvaRia application: single-instance control through
 * named mutexes, preset values read from the "[Setting]" section of the shared configuration with
 * culture-based fallbacks, the global meta database connection, license loading, and the country
 * and language lists. InitializeLicenseAsync starts building the license on a background task, and
 * any later read of CurrentLicense waits for that task. The licensing hooks and licensing system
 * are set on the static Net class before any license object is built. The country/language matrix
 * is built once on first use, from catalog headers plus the configured presets and joinings, and
 * both list methods then reuse it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.Net;
using TORLATIX.Net.Enums;
using TORLATIX.Net.ValvariaLicensing;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using ContentAlignment = System.Drawing.ContentAlignment;

namespace TORLATIX.ValvaRia
{
    using Net = TORLATIX.Net.Net;

    /// <summary>
    /// Static container only; the nested Application and Environment classes hold the state, and
    /// all of it is shared by the whole process with no locking.
    /// </summary>
    public static class ValvaRiaCommon
    {
        #region Mutex

        /// <summary>
        /// Name carries the "Global\" prefix, so it is visible across every session on the machine,
        /// including remote desktop sessions.
        /// </summary>
        private static Mutex m_globalMutex;

        /// <summary>
        /// Name without a prefix; kept so the handle stays open, and with it the mutex, until
        /// ReleaseMutex closes it.
        /// </summary>
        private static Mutex m_localMutex;

        public static bool CreateMutex(string name)
        {
            // Both constructors write into this flag, so only the result of the global mutex
            // decides whether this instance counts as new.
            bool lCreatedNew = false;
            try
            {
                // Requests initial ownership; a mutex that already exists is opened rather than
                // created, and the flag then comes back false.
                m_localMutex = new Mutex(true, name, out lCreatedNew);
                // Opening a global mutex created by another user's session can throw
                // UnauthorizedAccessException, which the catch below turns into a refusal to
                // start.
                m_globalMutex = new Mutex(true, @"Global\" + name, out lCreatedNew);
            }
            catch (UnauthorizedAccessException uaEx)
            {
                Logger.Get(nameof(ValvaRiaCommon)).Error(
                    @"Another VX instance is running. There might be other user using VX at the same time on this machine using remote desktop connection. This is not allowed. " +
                    uaEx.ToString());
                // The local mutex may already be assigned at this point; it stays held until
                // ReleaseMutex is called.
                return false;
            }

            if (!lCreatedNew)
            {
                // Another instance owns the mutex. Start is still allowed if at least one
                // same-named process without a window was found and a kill was attempted.
                // Otherwise false is returned.
                lCreatedNew = ShutdownHangingProcess();
            }

            return lCreatedNew;
        }

        /// <summary>
        /// Closes whichever handles exist and clears both fields, so a second call does nothing.
        /// </summary>
        public static void ReleaseMutex()
        {
            if (m_globalMutex != null)
            {
                m_globalMutex.Close();
            }
            
            if (m_localMutex != null)
            {
                m_localMutex.Close();
            }

            m_globalMutex = null;
            m_localMutex = null;
        }

        /// <summary>
        /// Treats every other process with this executable's name that has no main window as hung.
        /// Returns true if any such process was found, even when killing it failed.
        /// </summary>
        private static bool ShutdownHangingProcess()
        {
            Process lCurProc = Process.GetCurrentProcess();
            var terminatedHangingProcess = false;
            var bak = from t in Process.GetProcessesByName(lCurProc.ProcessName)
                where t.Id != lCurProc.Id
                select t;
            foreach (var t in bak.ToArray())
            {
                // Refresh re-reads process data, so MainWindowHandle reflects the current state
                // rather than the value cached when the process list was taken.
                t.Refresh();
                if (t.MainWindowHandle == IntPtr.Zero)
                {
                    terminatedHangingProcess = true;
                    try
                    {
                        // Kill errors such as access denied or an already exited process are
                        // ignored; the flag was set before the attempt.
                        t.Kill();
                    }
                    catch
                    {
                    }
                }
            }

            return terminatedHangingProcess;
        }

        #endregion

        /// <summary>
        /// Deletes only when the file is present, so a missing path is not an error.
        /// </summary>
        private static void DeleteFile(string filePath)
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        #region Application

        public static class Application
        {
            #region Current document

            /// <summary>
            /// One document for the whole process; the setter replaces it without closing or
            /// disposing the previous value.
            /// </summary>
            private static IDocument m_currDocument = null;

            public static IDocument CurrentDocument
            {
                get { return m_currDocument; }
                set { m_currDocument = value; }
            }

            #endregion

            /// <summary>
            /// Maps three-letter region codes to the country codes used by PresetCountry, for
            /// example "DEU" to "D". Both "NOR" and "SJM" give "N", and "MAL" maps to itself.
            /// Lookups are case-sensitive.
            /// </summary>
            private static readonly Dictionary<string, string>
                m_countryKFZMatrix = new Dictionary<string, string>
                {
                    {"AUT", "A"},
                    {"AUS", "AUS"},
                    {"BEL", "B"},
                    {"BGR", "BG"},
                    {"BHR", "BRN"},
                    {"CAN", "CDN"},
                    {"CHE", "CH"},
                    {"LKA", "CL"},
                    {"CHN", "CN"},
                    {"COL", "COL"},
                    {"CZE", "CZ"},
                    {"DEU", "D"},
                    {"DNK", "DK"},
                    {"ESP", "E"},
                    {"ECU", "EC"},
                    {"EST", "EST"},
                    {"EGY", "ET"},
                    {"FRA", "F"},
                    {"FIN", "FIN"},
                    {"GRC", "GR"},
                    {"HUN", "H"},
                    {"HRV", "HR"},
                    {"ITA", "I"},
                    {"ISR", "IL"},
                    {"IND", "IND"},
                    {"IRL", "IRL"},
                    {"JPN", "J"},
                    {"KWT", "KWT"},
                    {"LTU", "LT"},
                    {"LVA", "LV"},
                    {"MYS", "MAL"},
                    {"NOR", "N"},
                    {"SJM", "N"},
                    {"NLD", "NL"},
                    {"NZL", "NZ"},
                    {"OMN", "OM"},
                    {"PRT", "P"},
                    {"POL", "PL"},
                    {"TWN", "RC"},
                    {"ROU", "RO"},
                    {"PHL", "RP"},
                    {"RUS", "RUS"},
                    {"SWE", "S"},
                    {"SAU", "SA"},
                    {"SGP", "SGP"},
                    {"SVK", "SK"},
                    {"SVN", "SLO"},
                    {"SCG", "SRB"},
                    {"TUR", "TR"},
                    {"UAE", "UAE"},
                    {"GBR", "UK"},
                    {"USA", "USA"},
                    {"ZAF", "ZA"},
                    {"MAL", "MAL"},
                    {"ISL", "IS"}
                };

            /// <summary>
            /// A value found in the configuration is returned as stored. Only the value derived
            /// from the machine region goes through the mapping table. With no configuration at all
            /// the result is "USA".
            /// </summary>
            public static string PresetCountry()
            {
                var retVal = "USA"; // THIS must be always synchronized with delivered database 
                if (TORLATIXCommon.Application.Configuration != null)
                {
                    retVal = TORLATIXCommon.Application.Configuration.Get("[Setting]", "Presets_Country", null).Scalar<string>();
                    if (string.IsNullOrEmpty(retVal))
                    {
                        // Reached when the setting is missing, empty or null. For a German region
                        // this gives "DEU", which the table below turns into "D".
                        retVal = RegionInfo.CurrentRegion.ThreeLetterISORegionName;
                        if (retVal == "ivc") // The 3 letter ISO region name would be "IVC" if the region was not a region, but a non geographical area. 
                        {
                            // Falls back to the part of the current translation language before
                            // the first underscore, for example "xx_yy" gives "xx". A value with
                            // no underscore is used whole.
                            retVal = Translation.CurrentLanguage;
                            var n = retVal.IndexOf('_');
                            if (n > -1)
                            {
                                retVal = retVal.Substring(0, n);
                            }
                        }

                        // Codes not in the table pass through unchanged, so an unmapped region
                        // such as "BRA" is returned as "BRA".
                        if (m_countryKFZMatrix.ContainsKey(retVal))
                        {
                            retVal = m_countryKFZMatrix[retVal];
                        }
                    }
                }
                return retVal;
            }

            /// <summary>
            /// Unlike PresetCountry, the "IVL" fallback and the FRA and NNO renames below apply
            /// both to configured values and to values derived from the culture. With no
            /// configuration the result is "ENG".
            /// </summary>
            public static string PresetLanguage()
            {
                var retVal = "ENG"; // THIS must be always synchronized with delivered database 
                if (TORLATIXCommon.Application.Configuration != null)
                {
                    retVal = TORLATIXCommon.Application.Configuration.Get("[Setting]", "Presets_Language", null).Scalar<string>();
                    if (string.IsNullOrEmpty(retVal))
                    {
                        // The culture name is upper-cased so that it matches the upper-case codes
                        // compared below, for example "deu" becomes "DEU".
                        retVal = CultureInfo.CurrentCulture.ThreeLetterISOLanguageName.ToUpperInvariant();
                    }

                    // ToUpper makes the check match a configured "ivl" as well as "IVL"; the
                    // result is again the part of the translation language before '_'.
                    if (retVal.ToUpper() == "IVL")
                    {
                        retVal = Translation.CurrentLanguage;
                        var n = retVal.IndexOf('_');
                        if (n > -1)
                        {
                            retVal = retVal.Substring(0, n);
                        }
                    }

                    // Renames "FRA" to "FRE" and "NNO" to "NON", so either a configured or a
                    // derived value ends up as the code used by the language lists.
                    if (retVal == "FRA")
                    {
                        retVal = "FRE";
                    }

                    if (retVal == "NNO")
                    {
                        retVal = "NON";
                    }
                }
                return retVal;
            }

            public static DatabaseType PresetProjectType()
            {
                // Any non-empty setting replaces this default through the display-name lookup; an
                // empty or missing setting keeps VistaDBTable.
                var retVal = DatabaseType.VistaDBTable; // THIS must be always synchronized with delivered database  
                if (TORLATIXCommon.Application.Configuration != null)
                {
                    var tmpString = TORLATIXCommon.Application.Configuration.Get("[Setting]", "Presets_Database", null).Scalar<string>();
                    if (!string.IsNullOrEmpty(tmpString))
                    {
                        retVal = TORLATIX.Data.Data.GetTypeByDbTypeDisplay(tmpString);
                    }
                }
                return retVal;
            }

            public static bool PresetProjectIsPublic()
            {
                // Defaults to true. Only a non-empty setting is passed to CoreLib.ToBool.
                var retVal = true;
                if (TORLATIXCommon.Application.Configuration != null)
                {
                    var tmpString = TORLATIXCommon.Application.Configuration
                        .Get("[Setting]", "Presets_NewProjectsPublic", null).Scalar<string>();
                    if (!string.IsNullOrEmpty(tmpString))
                    {
                        retVal = CoreLib.ToBool(tmpString);
                    }
                }
                return retVal;
            }

            /// <summary>
            /// The true default applies only when there is no configuration at all. Otherwise the
            /// stored string goes straight to CoreLib.ToBool, even when the key is missing.
            /// </summary>
            public static bool AssignParticipantsBeforeSurvey()
            {
                var retVal = true;
                if (TORLATIXCommon.Application.Configuration != null)
                {
                    retVal = CoreLib.ToBool(TORLATIXCommon.Application.Configuration.Get("[Setting]",
                        "Presets_AssignParticipantBeforeSurvey", null).Scalar<string>());
                }

                return retVal;
            }

            /// <summary>
            /// Same pattern as AssignParticipantsBeforeSurvey: a present configuration always
            /// decides through CoreLib.ToBool.
            /// </summary>
            public static bool UpdateMetaDBOnProjectClose()
            {
                var retVal = true;
                if (TORLATIXCommon.Application.Configuration != null)
                {
                    retVal = CoreLib.ToBool(TORLATIXCommon.Application.Configuration.Get("[Setting]",
                        "Presets_UpdateMetaDBOnProjectClose", null).Scalar<string>());
                }

                return retVal;
            }

            public static string PresetProjectRoot()
            {
                // The environment's project root is used unless the setting holds a non-empty
                // path.
                var retVal = TORLATIXCommon.Application.Environment.ProjectRoot; // THIS must be always synchronized with delivered database 
                if (TORLATIXCommon.Application.Configuration != null)
                {
                    var tmpString = TORLATIXCommon.Application.Configuration
                        .Get("[Setting]", "Presets_ProjectsRoot", null).Scalar<string>();
                    if (!string.IsNullOrEmpty(tmpString))
                    {
                        retVal = tmpString;
                    }
                }

                return retVal;
            }

            /// <summary>
            /// Returns null, not an empty string, when the setting is missing or empty, so callers
            /// can test for null alone.
            /// </summary>
            public static string PresetMetaDatabase()
            {
                string retVal = null;
                if (TORLATIXCommon.Application.Configuration != null)
                {
                    var tmpString = TORLATIXCommon.Application.Configuration.Get("[Setting]", "Presets_MetaDatabase", null)
                        .Scalar<string>();
                    if (!string.IsNullOrEmpty(tmpString))
                    {
                        retVal = tmpString;
                    }
                }

                return retVal;
            }

            /// <summary>
            /// Returns String.Empty only when there is no configuration. Otherwise it returns
            /// whatever Scalar gives for the key.
            /// </summary>
            public static string PresetStandard()
            {
                if (TORLATIXCommon.Application.Configuration != null)
                {
                    return TORLATIXCommon.Application.Configuration.Get("[Setting]", "Presets_Standard", null).Scalar<string>();
                }
                return String.Empty;
            }

            /// <summary>
            /// Gives a key that GetGlobalMetaDataConnector looks up in the system database's meta
            /// directory, or null when not set.
            /// </summary>
            public static string PresetGlobalMetaDatabase()
            {
                string retVal = null;
                if (TORLATIXCommon.Application.Configuration != null)
                {
                    var tmpString = TORLATIXCommon.Application.Configuration
                        .Get("[Setting]", "Presets_GlobalMetaDatabase", null).Scalar<string>();
                    if (!string.IsNullOrEmpty(tmpString))
                    {
                        retVal = tmpString;
                    }
                }

                return retVal;
            }

            /// <summary>
            /// Seeds the data path with a copy of the bundled database on first use, so later calls
            /// find it there. The path is returned even when neither file exists or the copy
            /// failed, because the failure is only logged.
            /// </summary>
            private static string GlobalMetaDatabaseDefaultFullPath()
            {
                var globalMetaDatabaseFullPath = Path.Combine(TORLATIXCommon.Application.Environment.DataPath, "GlobalMeta.db3");
                if (!File.Exists(globalMetaDatabaseFullPath))
                {
                    var sourcePath = Path.Combine(TORLATIXCommon.Application.Environment.ResourcesPath, "sqlCE",
                        "WCMETA.db3");
                    if (File.Exists(sourcePath))
                    {
                        try
                        {
                            // The overwrite flag has no effect here, because this line runs only
                            // after the target was found missing.
                            File.Copy(sourcePath, globalMetaDatabaseFullPath, true);
                        }
                        catch (Exception ex)
                        {
                            Logger.Get(nameof(Application)).Exception(ex, "Failed to copy global meta database from resources to shared data path.");
                        }
                    }
                }

                return globalMetaDatabaseFullPath;
            }

            /// <summary>
            /// Prefers the configured meta directory, but only if its connection really connects. A
            /// missing key, an unknown key or a failed TryConnect all fall through to the bundled
            /// database file.
            /// </summary>
            public static DataConnector GetGlobalMetaDataConnector()
            {
                var gisCreated = false;
                DataConnector globalMetaConnector = null;
                var globalDb = PresetGlobalMetaDatabase();
                if (!string.IsNullOrEmpty(globalDb))
                {
                    MetaDir tmpMetaDir = TORLATIXCommon.Application.Environment.SystemDatabase
                        .FindMetaDirByKey(globalDb);
                    if (tmpMetaDir.IsFound())
                    {
                        // When this connector fails to connect it is replaced below, so the caller
                        // never receives a connector that was known to fail.
                        globalMetaConnector = new DataConnector(tmpMetaDir.GetConnection());
                        gisCreated =
                            globalMetaConnector.TryConnect() == CheckStateType.Connected;
                    }
                }

                if (!gisCreated)
                {
                    var globalMetaDatabaseFullPath = GlobalMetaDatabaseDefaultFullPath();
                    // The fallback connector is built without a TryConnect, so a missing file
                    // shows up only when it is first used.
                    globalMetaConnector = new DataConnector(DatabaseType.VistaDBTable,
                        Path.GetDirectoryName(globalMetaDatabaseFullPath),
                        Path.GetFileName(globalMetaDatabaseFullPath));
                }

                return globalMetaConnector;
            }

            /// <summary>
            /// Wraps the connector chosen above under the "WCMETA" name, so both the configured
            /// source and the fallback file go through the same lookup.
            /// </summary>
            public static DataConnector GetGlobalMetaDataConnectorEF()
            {
                return new DataConnector(GetGlobalMetaDataConnector(), "WCMETA");
            }

            /// <summary>
            /// Builds a new MetaDatabase and connector on each call; nothing is cached.
            /// </summary>
            public static MetaDatabase GlobalMeta()
            {
                return new MetaDatabase(GetGlobalMetaDataConnectorEF());
            }

            #region Environment

            /// <summary>
            /// Holds the ValvaRia Environment class declared below, not System.Environment, and not
            /// the TORLATIXCommon environment that supplies paths and the system database.
            /// </summary>
            private static Environment m_environment = new Environment();

            [Browsable(false)]
            public static Environment Environment
            {
                get { return m_environment; }
                set { m_environment = value; }
            }

            #endregion

            #region Progress indicator

            /// <summary>
            /// Replaceable through the setter, so code that kept the old instance will not see the
            /// new one.
            /// </summary>
            private static ActivityNotifier m_progress = new ActivityNotifier();

            [Browsable(false)]
            public static ActivityNotifier Progress
            {
                get { return m_progress; }
                set { m_progress = value; }
            }

            #endregion
        }

        #endregion

        #region Environment

        public class Environment
        {
            #region License

            /// <summary>
            /// Last retreived license.
            /// Can be only one because Catalog can be opened from one project at a time only
            /// </summary>
            private Net m_CurrentLicense;

            /// <summary>
            /// Set once by InitializeLicenseAsync. After that, InitializeLicense waits on it
            /// instead of building a license synchronously.
            /// </summary>
            private Task appStartupReadLicenseTask;

            /// <summary>
            /// Reading this property may block: it waits for the startup task or builds a license
            /// synchronously on the calling thread.
            /// </summary>
            public Net CurrentLicense
            {
                get
                {
                    InitializeLicense();
                    return m_CurrentLicense;
                }
                // The private setter is the single place where a new non-null license also starts
                // the status cache, including when it runs on the startup task's thread.
                private set
                {
                    m_CurrentLicense = value;
                    if (m_CurrentLicense != null)
                    {
                        CityWorksLicenseStatusCache.Initialize(m_CurrentLicense);
                    }
                }
            }

            /// <summary>
            /// Does not wait or build, so it can be read without blocking while the startup task
            /// runs.
            /// </summary>
            public bool IsLicenseInitialized => m_CurrentLicense != null;


            /// <summary>
            /// Does nothing once a license exists. If the startup task faulted, Wait throws its
            /// AggregateException to the caller.
            /// </summary>
            public void InitializeLicense()
            {
                if (m_CurrentLicense == null)
                {
                    if (appStartupReadLicenseTask != null)
                    {
                        appStartupReadLicenseTask.Wait();
                    }
                    else
                    {
                        // Synchronous path, used only when InitializeLicenseAsync was never
                        // called.
                        var productVersion = $"{System.Windows.Forms.Application.ProductName} - {System.Windows.Forms.Application.ProductVersion}";
                        CurrentLicense = new Net(true,productVersion);
                    }
                }
            }

            /// <summary>
            /// The steps run in order. The document root is set, ValvaRia licensing is optionally
            /// saved, the handlers and the licensing system are set, and any old license is
            /// disposed. Only then does the background task start, so all of these are in place
            /// when the Net constructor runs.
            /// </summary>
            public void InitializeLicenseAsync(bool checkLicenseKey = false, bool forceValvariaLicensing = false)
            {
                Net.DocumentsRootPath = Core.VXRootPathsProvider.DocumentsRootPath;

                if (forceValvariaLicensing)
                {
                    SetLicensingSystemInConfiguration(LicensingSystem.ValvaRia);
                }

                SetNetHandlers();
                SetNetSystem(GetLicensingSystemFromConfiguration());
                // Disposing here means that a CurrentLicense read issued before the task ends
                // finds null and waits for the task, instead of returning the old license.
                DisposeLicense();
                var productVersion = $"{System.Windows.Forms.Application.ProductName} - {System.Windows.Forms.Application.ProductVersion}";
                appStartupReadLicenseTask = Task.Factory.StartNew(
                    () =>
                    {
                        if (checkLicenseKey)
                            CurrentLicense = new Net(true, productVersion);
                        else // StartUp and need licensing with async. With this we avoid the message dialog for valvaria new. We always use the new licensing.
                            CurrentLicense =
                                new Net("VIEWER", true, productVersion);
                    });
            }

            /// <summary>
            /// Routes the static Net callbacks to this application's configuration, translation,
            /// messaging and message box. The lambdas read TORLATIXCommon.Application.Configuration
            /// each time they run, not when they are assigned.
            /// </summary>
            private void SetNetHandlers()
            {
                Net.SaveParamFunc = (section, key, value) => { TORLATIXCommon.Application.Configuration.Set(section, key, ConfigControl.None, value); };
                Net.SaveConfigurationFunc = () => { TORLATIXCommon.Application.Configuration.Save(); };
                Net.GetConfigFunc = (section, key) => { return TORLATIXCommon.Application.Configuration.Get(section, key)?.FirstOrDefault()?.ToString(); };
                Net.GetFirstSettingStringFunc = (key) => { return TORLATIXCommon.Application.Configuration.GetFirstSettingString(key); };
                Net.TranslationTxtHandler =
                    (className, key, value, paramsObj) => Translation.Txt(className, key, value, paramsObj);
                Net.TranslationMsgHandler =
                    (className, key, value, paramsObj) => Translation.Msg(className, key, value, paramsObj);
                Net.SpreadMessageHandler = (sender, message, paramsObj) =>
                {
                    Messaging.SpreadMessage(sender, (Messages)message, paramsObj);
                };
                Net.MessageBoxHandler = (text) =>
                {
                    VXMessageBox.Show(text);
                };

                // A null workstation id reaches Net as Guid.Empty.
                Net.GetWorkstationId = () => TORLATIXCommon.WorkstationID() ?? Guid.Empty;
            }

            /// <summary>
            /// True when the configuration now names a licensing system other than the one set on
            /// Net at startup or by RefreshCurrentLicense.
            /// </summary>
            public bool RequiresRestartDueToLicensingSystemChange()
            {
                var currentSystemFromConfiguration = GetLicensingSystemFromConfiguration();
                return !NetSystemIsSameAs(currentSystemFromConfiguration);
            }

            /// <summary>
            /// Returns without disposing when the system is unchanged. Otherwise Net switches to
            /// the configured system and the license built under the old one is disposed.
            /// </summary>
            public void RefreshCurrentLicense()
            {
                var currentSystemFromConfiguration = GetLicensingSystemFromConfiguration();
                if (NetSystemIsSameAs(currentSystemFromConfiguration))
                    return;
                
                SetNetSystem(currentSystemFromConfiguration);
                DisposeLicense();
            }

            /// <summary>
            /// A missing configuration or an unparsable value both give ValvaRia.
            /// </summary>
            public LicensingSystem GetLicensingSystemFromConfiguration()
            {
                var config = TORLATIXCommon.Application.Configuration;
                // Enum.TryParse here is case-sensitive and also accepts numeric strings, so "1"
                // parses to the member with that value.
                return config != null &&
                       Enum.TryParse(
                           config.GetFirstSettingString("Licensing_System"),
                           out LicensingSystem licSystem)
                    ? licSystem
                    : LicensingSystem.ValvaRia;
            }

            /// <summary>
            /// Unlike the getter, this does not check for a missing configuration. It saves to disk
            /// at once, so the choice persists even if startup stops later.
            /// </summary>
            public void SetLicensingSystemInConfiguration(LicensingSystem licensingSystem)
            {
                TORLATIXCommon.Application.Configuration.SetSetting("Licensing_System", Core.ConfigControl.None,
                    licensingSystem.ToString());
                TORLATIXCommon.Application.Configuration.Save();
            }

            private static void SetNetSystem(LicensingSystem systemFromConfiguration)
            {
                Net.CurrentLicensingSystem = systemFromConfiguration;
            }

            private static bool NetSystemIsSameAs(LicensingSystem systemFromConfiguration)
            {
                return Net.CurrentLicensingSystem == systemFromConfiguration;
            }
            /// <summary>
            /// Clears the field after disposing, so no caller can read a disposed license through
            /// it.
            /// </summary>
            private void DisposeLicense()
            {
                if (m_CurrentLicense != null)
                {
                    m_CurrentLicense.Dispose();
                    m_CurrentLicense = null;
                }
            }
            #endregion

            #region Country and language lists

            /// <summary>
            /// Maps a country code to its distinct language codes. It is built once per process and
            /// shared by both list methods and every Environment instance.
            /// </summary>
            private static Dictionary<string, List<string>> m_countryLanguageMatrix;

            /// <summary>
            /// Showing only licensed countries reads CurrentLicense, so it can block until the
            /// startup license task is done.
            /// </summary>
            public List<AdvancedItem> CountryList(bool licensedCountriesOnly = false)
            {
                BuildCountryLanguageMatrix();
                TYPE[] types = null;
                if (TORLATIXCommon.Application.Environment.SystemDatabase != null)
                {
                    types = TORLATIXCommon.Application.Environment.SystemDatabase.TYPES
                        ("T0.TYP_Name = 'CTRYTYPE'");
                }
                var retVal = new List<AdvancedItem>();
                foreach (var countryItem in m_countryLanguageMatrix)
                {
                    var s = countryItem.Key;
                    if (!licensedCountriesOnly || (licensedCountriesOnly && CurrentLicense.CheckCountry(s).Value == LicResult.Valid))
                    {
                        if (types != null)
                        {
                            // A country with a system-database description shows as "Germany
                            // (DEU)" if the description is "Germany". Without one, the bare key is
                            // shown.
                            var type = types.Find(t => t.TYP_Code == countryItem.Key);
                            if (type != null)
                            {
                                s = type.TYP_Description + " (" + countryItem.Key + ")";
                            }
                        }

                        retVal.Add(new AdvancedItem(new[] {s}, countryItem.Key, countryItem.Key));
                    }
                }
                // Sorts by displayed text, with a null text sorting as an empty string.
                retVal.Sort((item1, item2) => (item1.Text ?? "").CompareTo(item2.Text ?? ""));
                return retVal;
            }

            /// <summary>
            /// A null country gathers the languages of every country. A country that is not in the
            /// matrix gives an empty list.
            /// </summary>
            public List<AdvancedItem> LanguageList(string country = null)
            {
                BuildCountryLanguageMatrix();
                TYPE[] types = null;
                if (TORLATIXCommon.Application.Environment.SystemDatabase != null)
                {
                    types = TORLATIXCommon.Application.Environment.SystemDatabase.TYPES
                        ("T0.TYP_Name = 'LANGTYPE'");
                }

                // Items count as duplicates when their values match, so the first language seen
                // for a value is kept and later ones are dropped.
                var equalityComparer = new LambdaComparer<AdvancedItem>((t1, t2) => (t1.Value?.ToString() ?? "") == (t2.Value?.ToString() ?? ""));
                var retVal = new List<AdvancedItem>();
                foreach (var item in m_countryLanguageMatrix)
                {
                    if (country == null || country == item.Key)
                    {
                        foreach (var language in item.Value)
                        {
                            var s = language;
                            var value = language;
                            if (types != null)
                            {
                                var type = types.Find(t => t.TYP_Code == language);
                                if (type != null)
                                {
                                    s = type.TYP_Description + " (" + language + ")";
                                }
                            }

                            // Folds three codes into the value "NOR". If "NOB" is met first, its
                            // entry survives with text ending "(NOB)" and value "NOR", and a later
                            // "NON" is skipped.
                            if (language == "NOB" || language == "NON" || language == "SJM")
                            {
                                value = "NOR";
                            }

                            var ai = new AdvancedItem(new[] {s}, language, value);
                            if (!retVal.Contains(ai, equalityComparer))
                            {
                                retVal.Add(ai);
                            }
                        }
                    }
                }

                // Sorted by value, not by displayed text as in CountryList.
                retVal.Sort((item1, item2) => (item1.Value?.ToString() ?? "").CompareTo(item2.Value?.ToString() ?? ""));
                return retVal;
            }

            /// <summary>
            /// Builds the matrix only when it is still null, so later changes to catalogs, presets
            /// or joinings are not picked up in this process.
            /// </summary>
            public static void BuildCountryLanguageMatrix()
            {
                if (m_countryLanguageMatrix == null)
                {
                    m_countryLanguageMatrix = new Dictionary<string, List<string>>();
                    // Points the shared catalog provider at the "Version4" folder before reading
                    // headers, which also affects any other code using CatalogProvider.
                    CatalogProvider.CatalogDirectory =
                        Path.Combine(TORLATIXCommon.Application.Environment.CatalogPath, "Version4");
                    var catalogs = CatalogProvider.CatalogHeaders;
                    // Adds the preset country and language as an extra header, so the configured
                    // presets always appear even when no catalog exists for them.
                    catalogs.Add(new CatalogHeader
                    {
                        Country = Application.PresetCountry(),
                        Language = Application.PresetLanguage()
                    });
                    m_countryLanguageMatrix = catalogs
                        .GroupBy(x => x.Country)
                        .Where(x => !x.Key.StartsWith("-"))
                        .ToDictionary(x => x.Key, x => x.Select(y => y.Language).Distinct().ToList());

                    if (TORLATIXCommon.Application.Configuration != null)
                    {
                        // Reads every entry of the "[CatalogJoining]" section. Each joining can
                        // add a country or a language that no catalog file supplies.
                        var joinings = TORLATIXCommon.Application.Configuration.Get("[CatalogJoining]", "%", null, false, false, true, false);
                        if (joinings != null && joinings.Length > 0)
                        {
                            foreach (var joining in joinings)
                            {
                                // Takes the text before '=', splits it at '_' into country and
                                // language, and cuts the language at '.'. For example "DEU_GER.x"
                                // would add "GER" under "DEU".
                                var conf = CoreLib.PartOf(1, joining?.ToString() ?? "", "=", false);
                                var country = CoreLib.PartOf(1, conf, "_", false);
                                var language = CoreLib.PartOf(2, conf, "_", true);
                                language = CoreLib.PartOf(1, language, ".", false);
                                // A new country gets a one-language list. For a known country, the
                                // language is added only if it is not listed yet, so the lists
                                // stay free of duplicates.
                                if (!m_countryLanguageMatrix.ContainsKey(country))
                                {
                                    m_countryLanguageMatrix.Add(country, new List<string> {language});
                                }
                                else
                                {
                                    var current = m_countryLanguageMatrix[country];
                                    if (!current.Contains(language))
                                    {
                                        current.Add(language);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            #endregion
        }

        #endregion
    }
}
