/*
 * Sets up the process-wide application state that the ValvaRia programs share. Init fills
 * TORLATIXCommon.Application with the name, version, data, program and project roots and every
 * Common subfolder, loads Program.config, registers and saves default settings, and copies the
 * resolved folders into DatabaseUpdater. Start loads translations and picks the language.
 * AfterLogin hands the global meta database and the logged-in system database to DatabaseUpdater.
 * The calls must run in the order Init, Start, login, AfterLogin, because each one reads what the
 * earlier one stored. CheckForDownloads may launch the separate transfer program, and
 * AssemblyReleaseVersionType carries an optional release label that Init appends to the program
 * name.
 */
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.Serialization;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.EF.LIB;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DatabaseUpdater;
using TORLATIX.ValvaRia.Properties;
using TORLATIX.ValvaRia.UI;
using System;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Data.Entity.Core.Objects.ELinq;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.App.ValvaRia.SHARED
{
    /// <summary>
    /// Assembly-level attribute that holds a free-text label. The parameterless form stores an
    /// empty string, which Init treats as no label.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class AssemblyReleaseVersionType : Attribute
    {
        private readonly string _value;

        public string Value
        {
            get
            {
                return _value;
            }
        }

        public AssemblyReleaseVersionType() : this(string.Empty)
        {
        }

        public AssemblyReleaseVersionType(string txt)
        {
            _value = txt;
        }
    }
    
    public static class Shared
    {
        #region Init, Login, Exit

        /// <summary>
        /// Passing viewer as true keeps the shared data root even in Citrix mode. Order matters
        /// here: the config path must be set before ProgramConfig is created, the protocol path
        /// before the loggers read it, and every folder before DatabaseUpdater copies them at the
        /// end.
        /// </summary>
        public static void Init(bool viewer = false)
        {
            var att = from attr in Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyReleaseVersionType), false).Cast<AssemblyReleaseVersionType>() select attr;
            string releaseVersionType = string.Empty;
            foreach (var a in att)
            {
                if (!string.IsNullOrEmpty(a.Value))
                {
                    releaseVersionType = string.Format(" (-{0}-) ", a.Value);
                    break;
                }
            }

            // In Citrix mode each non-viewer instance gets its own data root, which is RootFolder
            // followed by a dash and the Windows user name. Users on one machine therefore do not
            // share a data folder.
            if (TORLATIXCommon.Application.CitrixMode && !viewer) TORLATIXCommon.Application.Environment.SetDataRoot(V9DataStructure.RootFolder + "-" + Environment.UserName);
            else TORLATIXCommon.Application.Environment.SetDataRoot(V9DataStructure.RootFolder);
            TORLATIXCommon.Application.Copyright = Copyright;
            TORLATIXCommon.Application.ProgramID = TORLATIXCommon.ProgramID();
            TORLATIXCommon.Application.Environment.SetConfigPath("ValvaRiaVX" + @"\" + "Config");
            // Reads Program.config from the config folder just set. BaseConfig.Instance is pointed
            // at the same object, so code that goes through the base class sees the same settings.
            TORLATIXCommon.Application.Configuration = new ProgramConfig(TORLATIXCommon.Application.ProgramID, "Program.config");
            BaseConfig.Instance = TORLATIXCommon.Application.Configuration;
            ValvaRiaCommon.Application.Environment.InitializeLicenseAsync(false, false);
            TORLATIXCommon.Application.Name = Application.ProductName + releaseVersionType;
            TORLATIXCommon.Application.Version = Application.ProductVersion;
            TORLATIXCommon.Application.Directory = Path.GetDirectoryName(Application.ExecutablePath);
            TORLATIXCommon.Application.WorkstationName = CoreLib.ComputerName();
            // Under a debugger the program root is the fixed TORLATIX folder under Program Files
            // (x86); otherwise it comes from VXRootPathsProvider.
            if (Debugger.IsAttached) TORLATIXCommon.Application.Environment.SetProgramRoot(Path.Combine(@"C:\Program Files (x86)", "TORLATIX"));
            else TORLATIXCommon.Application.Environment.SetProgramRoot(VXRootPathsProvider.ApplicationRootPath);
            TORLATIXCommon.Application.WorkstationID = TORLATIXCommon.WorkstationID();
            // the projects folder VX keeps in the same Program.config (its default when none is set)
            TORLATIXCommon.Application.Environment.SetProjectRoot(TORLATIXCommon.Application.Configuration.GetFirstSettingString("Presets_ProjectsRoot", @"C:\ValvaRia_Projects"));
            // From here on, each folder is given as a relative subfolder name, not a full path.
            TORLATIXCommon.Application.Environment.SetMetaResourcesPath("MetaResources");
            TORLATIXCommon.Application.Environment.SetModulePath("Modules");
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
            // Both loggers take the protocol folder, so these lines must follow SetProtocolPath.
            ErrorLogger.LoggerPath = TORLATIXCommon.Application.Environment.ProtocolPath;
            ProcessLogger.LoggerPath = TORLATIXCommon.Application.Environment.ProtocolPath;
            
            // Get returns an object array whose element 0 is the value. USA and ENG are the
            // defaults passed in for a missing key.
            TORLATIXCommon.Application.CountryType = (string)((object[])TORLATIXCommon.Application.Configuration.Get("[Program]", "CountryType", "USA"))[0];
            TORLATIXCommon.Application.LanguageType = (string)((object[])TORLATIXCommon.Application.Configuration.Get("[Program]", "LanguageType", "ENG"))[0];
            // The defaults registered with SetOnce in the lines below are written back to
            // Program.config by the Save call further down.
            TORLATIXCommon.Application.Configuration.SetOnce("[Program]", "ActivityWarningMinutes", ConfigControl.NumericInteger, .9);
            TORLATIXCommon.Application.Configuration.SetOnce("[Program]", "ActivityIdleMinutes", ConfigControl.NumericInteger, 10.0);
            TORLATIXCommon.Application.Configuration.SetOnce("[Login]", "DoNotSaveServerLogins", ConfigControl.Boolean, false);
            TORLATIXCommon.Application.Configuration.SetOnce("[Login]", "DoNotSaveValvaRiaLogins", ConfigControl.Boolean, false);
            TORLATIXCommon.Application.Configuration.SetOnce("[Login]", "ServerLoginIsValvaRiaLogin", ConfigControl.Boolean, true);
            TORLATIXCommon.Application.Configuration.SetOnce("[Layout]", "Layouts", ConfigControl.Boolean, new object[] { "Inspection","Office","ValvaRia v8" });
            TORLATIXCommon.Application.Configuration.SetOnce("[Program]", "PlaySound", ConfigControl.Boolean, 0);
            TORLATIXCommon.Application.Configuration.SetOnce("[Program]", "UseMetadataWorkspace", ConfigControl.NumericInteger, true);
            // The flag is read back right after its default is registered and stored on
            // DataConnector itself, so it applies to connectors created afterwards.
            DataConnector.UseMetadataWorkspace = BaseConfig.Scalar<bool>((object[])TORLATIXCommon.Application.Configuration.GetProgram("UseMetadataWorkspace"), 0);
            TORLATIXCommon.Application.Configuration.SetOnce("[Folder]", "MSSQLDataFolder", ConfigControl.Boolean, string.Empty);
            TORLATIXCommon.Application.Configuration.SetOnce("[Folder]", "ORACLEDataFolder", ConfigControl.Boolean, string.Empty);
            // An empty folder setting is passed through as an empty data path.
            TORLATIXCommon.Application.Environment.SetMSSQLDataPath(BaseConfig.Scalar<string>((object[])TORLATIXCommon.Application.Configuration.Get("[Folder]", "MSSQLDataFolder", string.Empty), 0));
            TORLATIXCommon.Application.Environment.SetORACLEDataPath(BaseConfig.Scalar<string>((object[])TORLATIXCommon.Application.Configuration.Get("[Folder]", "ORACLEDataFolder", string.Empty), 0));
            TORLATIXCommon.Application.Configuration.Save();

            // DatabaseUpdater keeps its own folder values. They are assigned last, after every Set
            // call above, so each one receives the resolved path.
            DatabaseUpdater.MasterPath = TORLATIXCommon.Application.Environment.MasterPath;
            DatabaseUpdater.ProtocolPath = TORLATIXCommon.Application.Environment.ProtocolPath;
            DatabaseUpdater.SchemaPath = TORLATIXCommon.Application.Environment.SchemaPath;
            DatabaseUpdater.ScriptPath = TORLATIXCommon.Application.Environment.ScriptPath;
            DatabaseUpdater.ResourcesPath = TORLATIXCommon.Application.Environment.ResourcesPath;
            DatabaseUpdater.UpdatePath = TORLATIXCommon.Application.Environment.UpdatePath;
        }

        /// <summary>
        /// Uses Translation.lng from the resources folder when it exists; otherwise Translation
        /// initializes from the program root. A saved CurrentLanguage wins. With none saved, the
        /// Windows language is applied unless isTurkish is true, in which case the language chosen
        /// by Initialize stays.
        /// </summary>
        public static void Start(bool isTurkish = false)
        {
            string file = Path.Combine(TORLATIXCommon.Application.Environment.ResourcesPath, "Translation.lng");
            if (File.Exists(file))
            {
                Translation.Initialize(file, "");
            }
            else Translation.Initialize("", TORLATIXCommon.Application.Environment.ProgramRoot);
            // FirstOrDefault gives null for an empty setting array, which counts as no saved
            // language.
            var currentLanguage = ((object[])TORLATIXCommon.Application.Configuration.GetSetting("CurrentLanguage")).FirstOrDefault();
            if (currentLanguage == null)
            {
                if (!isTurkish)
                {
                    Translation.ChangeToWindowsSettings();
                }
            }
            else Translation.ChangeLanguage(currentLanguage.ToString());
        }

        public static void Exit()
        {
        }
        #endregion

        /// <summary>
        /// Returns the first attribute of type T on the executing assembly, inherited ones
        /// included, or null when there is none.
        /// </summary>
        static public T GetAssemblyAttribute<T>() where T : System.Attribute
        {
            object[] attribs = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), true);
            if (attribs == null) return null;
            if (attribs.Length == 0) return null;
            return (T)attribs[0];
        }

        public static string Copyright
        {
            get
            {
                string copyright;
                try
                {
                    copyright = GetAssemblyAttribute<AssemblyCopyrightAttribute>().Copyright;
                }
                catch
                {
                    copyright = "©2011 Example Vendor, Switzerland";
                }
                return copyright;
            }
        }

        /// <summary>
        /// Must run after login has set Environment.SystemDatabase, as the Transfer program does
        /// right after creating it. Otherwise DatabaseUpdater receives whatever SystemDatabase held
        /// before.
        /// </summary>
        public static void AfterLogin()
        {
            DatabaseUpdater.GlobalMeta = ValvaRiaCommon.Application.PresetGlobalMetaDatabase();
            DatabaseUpdater.SystemDatabase = TORLATIXCommon.Application.Environment.SystemDatabase;
        }

        public static void CheckForDownloads()
        {
            // Nothing happens unless the GeneralSettings_AutoCheckForDownloads setting is true; it
            // defaults to false.
            bool doAutoUpdate = TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_AutoCheckForDownloads", false);
            if (doAutoUpdate)
            {
                string fileName = Path.Combine(TORLATIXCommon.Application.Environment.ProgramRoot, @"Assemblies\ValvaRiaTransfer.exe");
                if (File.Exists(fileName))
                {
                    // The installed transfer program starts minimized with /autodownload.
                    // Process.Start can return null, and the returned handle is disposed at once
                    // without waiting for the process.
                    ProcessStartInfo myInfo = new ProcessStartInfo(fileName);
                    myInfo.WindowStyle = ProcessWindowStyle.Minimized;
                    myInfo.Arguments = "/autodownload";
                    System.Diagnostics.Process.Start(myInfo)?.Dispose();
                }
                else
                {
                    // When the installed copy is missing, a fixed build-output path is tried and
                    // started without arguments. If neither file exists, nothing is started.
                    fileName = @"C:\valvaria9\TORLATIX\App\ValvaRia.Transfer\bin\Debug\ValvaRiaTransfer.exe";
                    if (File.Exists(fileName))
                    {
                        System.Diagnostics.Process.Start(fileName)?.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// For table SECOBSMM, sets OMM_FileNo to 99 on the passed object; objects of any other
        /// table are left untouched.
        /// </summary>
        private static void OnExport(object sender, string table, EntityObject obj)
        {
            switch (table)
            {
                case "SECOBSMM":
                    var sECOBSMM = (SECOBSMM)obj;
                    sECOBSMM.OMM_FileNo = 99;
                    break;
            }
        }
    }
}
