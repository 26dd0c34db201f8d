/*
 * Prepares the application's global state at startup and offers small helpers around it. Init must
 * run first: it reads a release suffix from an assembly attribute, fixes the data root and
 * configuration, and sets every program folder. It also points the loggers and DatabaseUpdater at
 * those folders, seeds default settings and saves the configuration. Start then loads translations
 * and picks the UI language from that configuration, and AfterLogin passes the logged-in databases
 * to DatabaseUpdater. The remaining members read assembly attributes, optionally launch a transfer
 * executable and adjust an exported entity.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Database.Import;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.DatabaseUpdater;
using TORLATIX.ValvaRia.UIControls;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.SHARED
{
    /// <summary>
    /// Assembly-level attribute carrying a release label, which Init appends to the application
    /// name. The parameterless constructor yields an empty value, which Init skips.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class AssemblyReleaseVersionType : System.Attribute
    {
        private readonly string _value;

        public string Value
        {
            get { return _value; }
        }

        public AssemblyReleaseVersionType() : this(string.Empty) { }
        public AssemblyReleaseVersionType(string txt)
        {

            _value = txt;
        }
    }

    public static class Shared
    {
        public static void Init(bool viewer = false)
        {
            var ret = from a in Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(global::TORLATIX.App.ValvaRia.SHARED.AssemblyReleaseVersionType), false).Cast<global::TORLATIX.App.ValvaRia.SHARED.AssemblyReleaseVersionType>()
                      select a;
            string add = string.Empty;

            // Only the first attribute with a non-empty value counts. For example, a value of RC1
            // gives the suffix " (-RC1-) ", so the application name becomes the product name
            // followed by that text, spaces included.
            foreach (var x in ret)
            {
                if (!string.IsNullOrEmpty(x.Value))
                {
                    add = string.Format(" (-{0}-) ", x.Value);
                    break;
                }
            }


            // With CitrixMode set, each Windows user gets a separate data root: the root folder
            // name plus a dash and the user name. Viewer mode always uses the plain root.
            if (TORLATIXCommon.Application.CitrixMode && !viewer)
            {
                TORLATIXCommon.Application.Environment.SetDataRoot(V9DataStructure.RootFolder + "-" + Environment.UserName);
            }
            else
            {
                TORLATIXCommon.Application.Environment.SetDataRoot(V9DataStructure.RootFolder);
            }
            TORLATIXCommon.Application.Copyright = Shared.Copyright;
            TORLATIXCommon.Application.ProgramID = TORLATIXCommon.ProgramID();
            // The config path is set before the ProgramConfig is created. BaseConfig.Instance is
            // then pointed at that same object, so both names refer to one configuration.
            TORLATIXCommon.Application.Environment.SetConfigPath(@"ValvaRiaVX\Config");
            TORLATIXCommon.Application.Configuration = new TORLATIX.ValvaRia.ProgramConfig(TORLATIXCommon.Application.ProgramID, "Program.config");
            TORLATIX.Core.BaseConfig.Instance = TORLATIXCommon.Application.Configuration;
            TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.InitializeLicenseAsync(false, false);
            TORLATIXCommon.Application.Name = System.Windows.Forms.Application.ProductName + add;
            TORLATIXCommon.Application.Version = System.Windows.Forms.Application.ProductVersion;
            TORLATIXCommon.Application.Directory = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            TORLATIXCommon.Application.WorkstationName = TORLATIX.Core.CoreLib.ComputerName();
            TORLATIXCommon.Application.Environment.SetProgramRoot(VXRootPathsProvider.ApplicationRootPath);

            TORLATIXCommon.Application.WorkstationID = TORLATIXCommon.WorkstationID();

            // The folders below are given as relative names after the roots above are set.
            // ProtocolPath in particular must be set here, before the loggers and DatabaseUpdater
            // read it further down.
            TORLATIXCommon.Application.Environment.SetProjectRoot(@"C:\ValvaRia_Projects");
            TORLATIXCommon.Application.Environment.SetMetaResourcesPath(@"MetaResources");
            TORLATIXCommon.Application.Environment.SetModulePath(@"Modules");
            TORLATIXCommon.Application.Environment.SetBackupPath(@"Common\Backups");
            TORLATIXCommon.Application.Environment.SetCatalogPath(@"Common\Catalogs");
            TORLATIXCommon.Application.Environment.SetDataExchangePath(@"Common\DataExchange");
            TORLATIXCommon.Application.Environment.SetMetaPath(@"Common\Metas");
            TORLATIXCommon.Application.Environment.SetMasterPath(@"Common\Master");
            TORLATIXCommon.Application.Environment.SetMemoPath(@"Common\Memos");
            TORLATIXCommon.Application.Environment.SetResourcesPath(@"Common\Resources");
            TORLATIXCommon.Application.Environment.SetSchemaPath(@"Common\Schemas");
            TORLATIXCommon.Application.Environment.SetScriptPath(@"Common\Scripts");
            TORLATIXCommon.Application.Environment.SetExportPath(@"Common\Exports");
            TORLATIXCommon.Application.Environment.SetImportPath(@"Common\Imports");
            TORLATIXCommon.Application.Environment.SetUpdatePath(@"Common\Updates");
            TORLATIXCommon.Application.Environment.SetCommandPath(@"Common\Commands");
            TORLATIXCommon.Application.Environment.SetProtocolPath(@"Common\Protocols");
            TORLATIXCommon.Application.Environment.SetReportsPath(@"Common\Reports");
            TORLATIXCommon.Application.Environment.SetImagesPath(@"Common\Images");
            TORLATIXCommon.Application.Environment.SetLogoPath(@"Common\Logo");

            TORLATIXCommon.Application.Environment.SetMappingPath(@"Common\Mappings");
            TORLATIXCommon.Application.Environment.SetMediaDistributionPath(@"Common\MediaDistribution");
            TORLATIXCommon.Application.Environment.SetServiceHostPath(@"Common\ServiceHost");


            ErrorLogger.LoggerPath = TORLATIXCommon.Application.Environment.ProtocolPath;
            ProcessLogger.LoggerPath = TORLATIXCommon.Application.Environment.ProtocolPath;

            // Get returns an object array and its first element is taken as the value, with USA
            // and ENG passed as the defaults.
            TORLATIXCommon.Application.CountryType = (string)((object[])TORLATIXCommon.Application.Configuration.Get("[Program]", "CountryType", "USA", true, true, false, false))[0];
            TORLATIXCommon.Application.LanguageType = (string)((object[])TORLATIXCommon.Application.Configuration.Get("[Program]", "LanguageType", "ENG", true, true, false, false))[0];


            // These SetOnce calls register program, login and layout settings with a control mode
            // and a value. Save further down writes the configuration only after all of them are
            // in place.
            TORLATIXCommon.Application.Configuration.SetOnce("[Program]", "ActivityWarningMinutes", ConfigControl.ReadOnly, 0.9);
            TORLATIXCommon.Application.Configuration.SetOnce("[Program]", "ActivityIdleMinutes", ConfigControl.ReadOnly, 10.0);
            TORLATIXCommon.Application.Configuration.SetOnce("[Login]", "DoNotSaveServerLogins", ConfigControl.Premanent, false);
            TORLATIXCommon.Application.Configuration.SetOnce("[Login]", "DoNotSaveValvaRiaLogins", ConfigControl.Premanent, false);
            TORLATIXCommon.Application.Configuration.SetOnce("[Login]", "ServerLoginIsValvaRiaLogin", ConfigControl.Premanent, true);
            TORLATIXCommon.Application.Configuration.SetOnce("[Layout]", "Layouts", ConfigControl.Premanent, "Inspection", "Office", "ValvaRia v8");
            TORLATIXCommon.Application.Configuration.SetOnce("[Program]", "PlaySound", ConfigControl.Premanent, 0);
            TORLATIXCommon.Application.Configuration.SetOnce("[Program]", "UseMetadataWorkspace", ConfigControl.ReadOnly, true);
            // The setting just seeded is read back at once, taking element 0 of the stored array
            // as a bool.
            DataConnector.UseMetadataWorkspace = BaseConfig.Scalar<bool>((object[])TORLATIXCommon.Application.Configuration.GetProgram("UseMetadataWorkspace"), 0);


            TORLATIXCommon.Application.Configuration.SetOnce("[Folder]", "MSSQLDataFolder", ConfigControl.Premanent, "");
            TORLATIXCommon.Application.Configuration.SetOnce("[Folder]", "ORACLEDataFolder", ConfigControl.Premanent, "");
            // The database data folders are seeded with empty text and read back the same way
            // before being passed to the environment.
            TORLATIXCommon.Application.Environment.SetMSSQLDataPath(BaseConfig.Scalar<string>((object[])TORLATIXCommon.Application.Configuration.Get("[Folder]", "MSSQLDataFolder", "", true, true, false, false), 0));
            TORLATIXCommon.Application.Environment.SetORACLEDataPath(BaseConfig.Scalar<string>((object[])TORLATIXCommon.Application.Configuration.Get("[Folder]", "ORACLEDataFolder", "", true, true, false, false), 0));

            TORLATIXCommon.Application.Configuration.Save();

            // DatabaseUpdater receives the environment folders here. Its global meta and system
            // database are only set in AfterLogin.
            DatabaseUpdater.MasterPath = TORLATIXCommon.Application.Environment.MasterPath;
            DatabaseUpdater.ProtocolPath = TORLATIXCommon.Application.Environment.ProtocolPath;
            DatabaseUpdater.SchemaPath = TORLATIXCommon.Application.Environment.SchemaPath;
            DatabaseUpdater.ScriptPath = TORLATIXCommon.Application.Environment.ScriptPath;
            DatabaseUpdater.ResourcesPath = TORLATIXCommon.Application.Environment.ResourcesPath;
            DatabaseUpdater.UpdatePath = TORLATIXCommon.Application.Environment.UpdatePath;
        }

        /// <summary>
        /// Needs Init to have run, since it reads ResourcesPath, ProgramRoot and the configuration.
        /// A Translation.lng in the resources folder wins; otherwise translations are initialized
        /// from the program root. A stored CurrentLanguage is applied directly. Without one, the
        /// Windows settings are used unless isTurkish is true, in which case no language change is
        /// made.
        /// </summary>
        public static void Start(bool isTurkish = false)
        {
            string translationFile = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ResourcesPath, "Translation.lng");
            if (File.Exists(translationFile))
            {
                TORLATIX.Core.Translation.Initialize(translationFile, "");
            }
            else
            {
                TORLATIX.Core.Translation.Initialize("", TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ProgramRoot);
            }

            var lang = ((object[])TORLATIXCommon.Application.Configuration.GetSetting("CurrentLanguage")).FirstOrDefault();

            if (lang == null)
            {
                if (!isTurkish)
                {
                    TORLATIX.Core.Translation.ChangeToWindowsSettings();
                }
            }
            else
            {
                TORLATIX.Core.Translation.ChangeLanguage(lang.ToString());
            }
        }

        public static void Exit()
        {
        }

        /// <summary>
        /// Returns the first attribute of type T on the executing assembly, with inherited ones
        /// included, or null when there is none.
        /// </summary>
        public static T GetAssemblyAttribute<T>() where T : Attribute
        {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), true);
            if (attributes == null)
                return null;
            if (attributes.Length == 0)
                return null;
            return (T)attributes[0];
        }
        public static string Copyright
        {
            get
            {
                string ret;
                try
                {
                    ret = GetAssemblyAttribute<AssemblyCopyrightAttribute>().Copyright;
                }
                catch
                {
                    ret = "©2011 Example Software Ltd, Switzerland";
                }
                return ret;
            }
        }

        /// <summary>
        /// Call after a successful login. It hands DatabaseUpdater the preset global meta database
        /// and the environment's system database, which Init leaves unset.
        /// </summary>
        public static void AfterLogin()
        {
            DatabaseUpdater.GlobalMeta = TORLATIX.ValvaRia.ValvaRiaCommon.Application.PresetGlobalMetaDatabase();
            DatabaseUpdater.SystemDatabase = TORLATIXCommon.Application.Environment.SystemDatabase;
        }

        /// <summary>
        /// Runs only when GeneralSettings_AutoCheckForDownloads is true, and it defaults to false.
        /// The transfer program under Assemblies is started minimized with /autodownload. If it is
        /// not there, an executable at a fixed path is started with no arguments. The process
        /// handle is disposed at once, so this method never waits for the transfer to finish.
        /// </summary>
        public static void CheckForDownloads()
        {
            bool autocheck =
                TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_AutoCheckForDownloads", false);
            if (autocheck)
            {
                string tname = Path.Combine(TORLATIXCommon.Application.Environment.ProgramRoot,
                                            "Assemblies\\ValvaRiaTransfer.exe");
                if (File.Exists(tname))
                {
                    System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(tname);
                    startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Minimized;
                    startInfo.Arguments = "/autodownload";
                    System.Diagnostics.Process.Start(startInfo)?.Dispose();
                }
                else
                {
                    tname = @"C:\valvaria9\TORLATIX\App\ValvaRia.Transfer\bin\Debug\ValvaRiaTransfer.exe";
                    if (File.Exists(tname))
                    {
                        System.Diagnostics.Process.Start(tname)?.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// For the SECOBSMM table the entity's OMM_FileNo is set to 99, and every other table is
        /// left untouched. The object is cast without a check, so a different entity type under
        /// that table name would throw.
        /// </summary>
        private static void OnExport(object sender, string table, EntityObject obj)
        {
            switch (table)
            {
                case "SECOBSMM":
                    SECOBSMM code = (SECOBSMM)obj;
                    code.OMM_FileNo = 99;
                    break;

            }


        }

    }
}
