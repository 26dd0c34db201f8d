/*
 * Static startup, maintenance and shutdown routines for the ValvaRia VX application, all sharing
 * the global TORLATIXCommon application state. Init picks the data root, restores settings from
 * any pending backup, loads Program.config, fills the environment paths and defaults, and then
 * hands those paths to DatabaseUpdater and ServiceHostHelper. Start reads the resource path that
 * Init sets, so Init must run before it. Maintenance checks command-line modes that write catalog
 * XML files, a ProTouch environment file or template XML files, and each of these modes ends the
 * process when it is done. AfterLogin connects the logged-in databases to DatabaseUpdater and
 * starts the remote publisher and subscriber that Exit stops.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using TORLATIX.App.ValvaRia.VX;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.Logs;
using TORLATIX.Data;
using TORLATIX.ServiceHost;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DatabaseUpdater;
using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Base.CopyProject.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;
using TORLATIX.ValvaRia.RestoreSettings;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.SHARED
{
    /// <summary>
    /// Holds no instance state: everything it configures lives in static members of TORLATIXCommon,
    /// ValvaRiaCommon, DatabaseUpdater, ServiceHostHelper and DataConnector, so each method changes
    /// process-wide settings.
    /// </summary>
    public static class Shared
    {


        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.SHARED";

        /// <summary>
        /// Database names used to derive connectors from a shared connection, and also as the text
        /// swapped inside the catalog connection string in Maintenance.
        /// </summary>
        private const string WCSYS_DATABASE = "WCSYS";
        private const string WCCAT_DATABASE = "WCCAT";

        /// <summary>
        /// Logger used by the maintenance modes to record progress and any exception that ends a
        /// mode.
        /// </summary>
        private static ILogger _logger = Logger.Get("Shared", VXComponent.ValvaRiaVX);

        /// <summary>
        /// Set by Init and true when any restore step succeeded: the backup restore, the project
        /// list restore or the participant merge.
        /// </summary>
        public static bool IsRestored = false;

        /// <summary>
        /// Retrieves the location of the ValvaRia meta resources.
        /// </summary>
        private static string GetMetaResourcesPath()
        {
            // Outside a debugger the relative folder at the end is used; the folder search below
            // only runs while debugging.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                DirectoryInfo startupDir = new DirectoryInfo(Application.StartupPath);
                if (Application.StartupPath.Contains(@"System\ProgramFiles\TORLATIX\ValvaRiaVX"))
                {
                    // Example: a startup path of D:\a\System\ProgramFiles\TORLATIX\ValvaRiaVX
                    // gives a parent's parent of D:\a\System\ProgramFiles, so the result is
                    // D:\a\System\ProgramFiles\TORLATIX\MetaResources.
                    return Path.Combine(startupDir.Parent.Parent.FullName, "TORLATIX", "MetaResources");
                }
                else
                {
                    // This walks up from the startup folder until it reaches a folder named TORLATIX
                    // or one with a sibling "Program Files\TORLATIX". If neither is found by the
                    // drive root, it falls back to the relative path below.
                    while (startupDir != null && startupDir.Name != "TORLATIX" && !Directory.Exists(Path.Combine(startupDir.FullName, @"..\Program Files\TORLATIX")))
                    {
                        startupDir = startupDir.Parent;
                    }
                    if (startupDir != null)
                    {
                        // Example: starting in D:\src\TORLATIX\App\bin with no sibling Program
                        // Files folder on the way, the walk stops at D:\src\TORLATIX and the
                        // result is D:\src\Program Files\TORLATIX\MetaResources.
                        return Path.GetFullPath(Path.Combine(startupDir.FullName, @"..\Program Files\TORLATIX\MetaResources"));
                    }
                }
            }
            // Reached when not debugging or when the walk ran past the drive root; this relative
            // name is resolved by whoever consumes the meta resources path.
            return "MetaResources";
        }

        /// <summary>
        /// Fills the global application environment and configuration; viewer mode keeps the shared
        /// data root even in Citrix mode, skips the splash screen license refresh and passes false
        /// as the first license argument.
        /// </summary>
        public static void Init(bool viewer = false)
        {
            // The first release-version attribute with a non-empty value becomes a tag such as "
            // (-beta-) " appended to the application name; with no such attribute the tag stays
            // empty.
            IEnumerable<AssemblyReleaseVersionType> customAttribute = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyReleaseVersionType), false).Cast<AssemblyReleaseVersionType>();
            string text = string.Empty;
            foreach (AssemblyReleaseVersionType item in customAttribute)
            {
                if (!string.IsNullOrEmpty(item.Value))
                {
                    text = string.Format(" (-{0}-) ", item.Value);
                    break;
                }
            }
            
            // In Citrix mode each user gets a separate data root, for example RootFolder plus
            // "-user1", so sessions on one server do not share settings.
            if (TORLATIXCommon.Application.CitrixMode && !viewer)
            {
                TORLATIXCommon.Application.Environment.SetDataRoot(V9DataStructure.RootFolder + "-" + System.Environment.UserName);
            }
            else
            {
                TORLATIXCommon.Application.Environment.SetDataRoot(V9DataStructure.RootFolder);
            }
            // The restore service is built from the data root just chosen, so the data root must
            // be set before this line.
            RestoreSettingsService restoreService = new RestoreSettingsService(TORLATIXCommon.Application.Environment.DataRoot, null);
            IsRestored = restoreService.RestoreBackup();

            TORLATIXCommon.Application.Copyright = Copyright;
            TORLATIXCommon.Application.ProgramID = TORLATIXCommon.ProgramID();

            TORLATIXCommon.Application.Environment.SetConfigPath(@"ValvaRiaVX\Config");
            // The config path is set on the line above, before ProgramConfig is created, so the
            // config file is located in that folder.
            TORLATIXCommon.Application.Configuration = new ProgramConfig(TORLATIXCommon.Application.ProgramID, "Program.config");
            BaseConfig.Instance = TORLATIXCommon.Application.Configuration;

            // The second argument is true only when the command line carries a license activation
            // code.
            ValvaRiaCommon.Application.Environment.InitializeLicenseAsync(!viewer, !string.IsNullOrEmpty(Core.Core.CommandLine.LicenseActivationCode));

            if (!viewer)
            {
                SplashScreenGateway.SetVXLicenseAndRefresh(ValvaRiaCommon.Application.Environment.CurrentLicense);
            }

            TORLATIXCommon.Application.Name = Application.ProductName + text;
            TORLATIXCommon.Application.ShortName = $"{System.Windows.Forms.Application.ProductName}-v.{System.Windows.Forms.Application.ProductVersion}";
            TORLATIXCommon.Application.Version = System.Windows.Forms.Application.ProductVersion;
            TORLATIXCommon.Application.Directory = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            TORLATIXCommon.Application.WorkstationName = CoreLib.ComputerName();

            TORLATIXCommon.Application.Environment.SetProgramRoot(VXRootPathsProvider.ApplicationRootPath);
            TORLATIXCommon.Application.WorkstationID = TORLATIXCommon.WorkstationID();

            // An empty stored projects root is replaced by a default folder, and that default is
            // written back with OverwriteOnce so later runs read it from config.
            string projectsRoot = ((BaseConfig)TORLATIXCommon.Application.Configuration).GetFirstSettingString("Presets_ProjectsRoot", "");

            if (projectsRoot == string.Empty)
            {
                projectsRoot = @"C:\ValvaRia_Projects";
                ((BaseConfig)TORLATIXCommon.Application.Configuration).SetSetting("Presets_ProjectsRoot", ConfigControl.OverwriteOnce, projectsRoot);
            }
            // Later project paths are resolved against this root.
            TORLATIXCommon.Application.Environment.SetProjectRoot(projectsRoot);

            TORLATIXCommon.Application.Environment.SetAutoBackupPath(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + @"\VXBackup");

            TORLATIXCommon.Application.Environment.SetMetaResourcesPath(GetMetaResourcesPath());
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

            ErrorLogger.LoggerPath = TORLATIXCommon.Application.Environment.ProtocolPath;
            ProcessLogger.LoggerPath = TORLATIXCommon.Application.Environment.ProtocolPath;

            // Get returns an object array; only its first element is used, and "USA" and "ENG" on
            // the next lines are the defaults passed when the key is missing.
            TORLATIXCommon.Application.CountryType = (string)((object[])((BaseConfig)TORLATIXCommon.Application.Configuration).Get("[Program]", "CountryType", "USA"))[0];

            TORLATIXCommon.Application.LanguageType = (string)((object[])((BaseConfig)TORLATIXCommon.Application.Configuration).Get("[Program]", "LanguageType", "ENG"))[0];

            ((BaseConfig)TORLATIXCommon.Application.Configuration).SetOnce("[Program]", "ActivityWarningMinutes", ConfigControl.OverwriteOnce, 0.9);
            ((BaseConfig)TORLATIXCommon.Application.Configuration).SetOnce("[Program]", "ActivityIdleMinutes", ConfigControl.OverwriteOnce, 10.0);

            ((BaseConfig)TORLATIXCommon.Application.Configuration).SetOnce("[Login]", "DoNotSaveServerLogins", ConfigControl.OverwriteNever, false);
            ((BaseConfig)TORLATIXCommon.Application.Configuration).SetOnce("[Login]", "DoNotSaveValvaRiaLogins", ConfigControl.OverwriteNever, false);
            ((BaseConfig)TORLATIXCommon.Application.Configuration).SetOnce("[Login]", "ServerLoginIsValvaRiaLogin", ConfigControl.OverwriteNever, true);

            ((BaseConfig)TORLATIXCommon.Application.Configuration).SetOnce("[Layout]", "Layouts", ConfigControl.OverwriteNever, "Inspection", "Office", "ValvaRia v8");
            ((BaseConfig)TORLATIXCommon.Application.Configuration).SetOnce("[Program]", "PlaySound", ConfigControl.OverwriteNever, 0);
            ((BaseConfig)TORLATIXCommon.Application.Configuration).SetOnce("[Program]", "UseMetadataWorkspace", ConfigControl.OverwriteOnce, true);
            // Read back right after SetOnce, so the value comes from config whether it was just
            // written or was already there.
            DataConnector.UseMetadataWorkspace = BaseConfig.Scalar<bool>((object[])((BaseConfig)TORLATIXCommon.Application.Configuration).GetProgram("UseMetadataWorkspace"), 0);
            
            ((BaseConfig)TORLATIXCommon.Application.Configuration).SetOnce("[Folder]", "MSSQLDataFolder", ConfigControl.OverwriteNever, "");
            ((BaseConfig)TORLATIXCommon.Application.Configuration).SetOnce("[Folder]", "ORACLEDataFolder", ConfigControl.OverwriteNever, "");
            // The data folders are seeded with empty strings first so the two reads below always
            // find a key.
            TORLATIXCommon.Application.Environment.SetMSSQLDataPath(BaseConfig.Scalar<string>((object[])((BaseConfig)TORLATIXCommon.Application.Configuration).Get("[Folder]", "MSSQLDataFolder", ""), 0));
            TORLATIXCommon.Application.Environment.SetORACLEDataPath(BaseConfig.Scalar<string>((object[])((BaseConfig)TORLATIXCommon.Application.Configuration).Get("[Folder]", "ORACLEDataFolder", ""), 0));

            ((BaseConfig)TORLATIXCommon.Application.Configuration).Save();

            // DatabaseUpdater gets its folders only after the environment paths above are set;
            // moving these lines earlier would hand it unset values.
            DatabaseUpdater.MasterPath = TORLATIXCommon.Application.Environment.MasterPath;
            DatabaseUpdater.ProtocolPath = TORLATIXCommon.Application.Environment.ProtocolPath;
            DatabaseUpdater.SchemaPath = TORLATIXCommon.Application.Environment.SchemaPath;
            DatabaseUpdater.ScriptPath = TORLATIXCommon.Application.Environment.ScriptPath;
            DatabaseUpdater.ResourcesPath = TORLATIXCommon.Application.Environment.ResourcesPath;
            DatabaseUpdater.UpdatePath = TORLATIXCommon.Application.Environment.UpdatePath;

            ServiceHostHelper.DataRoot = TORLATIXCommon.Application.Environment.DataRoot;
            ServiceHostHelper.ServiceHostRoot = TORLATIXCommon.Application.Environment.ServiceHostPath;
            // Remote publishing is switched on here and the local service is switched off; Exit
            // and AfterLogin both test RemoteEnabled.
            ServiceHostHelper.ModuleRoot = null;
            ServiceHostHelper.RemoteEnabled = true;
            ServiceHostHelper.ServiceEnabled = false;
            ServiceHostHelper.Configuration = TORLATIXCommon.Application.Configuration;

            // The restore call sits left of || so it always runs; with IsRestored first, a true
            // value would skip the call by short-circuit.
            IsRestored = restoreService.RestoreProjectList(TORLATIXCommon.Application.Configuration) || IsRestored;

            IsRestored = restoreService.MergeParticipants() || IsRestored;

            // The restore request is removed after all restore steps, so they run again only if a
            // new request is made.
            restoreService.DeleteBackupRestoreRequest();


        }

        /// <summary>
        /// A Translation.lng file in the resources folder wins; without it translation is
        /// initialized from the program root instead.
        /// </summary>
        public static void Start(bool isTurkish = false)
        {
            string text = Path.Combine(TORLATIXCommon.Application.Environment.ResourcesPath, "Translation.lng");
            if (File.Exists(text))
            {
                Translation.Initialize(text, "");
            }
            else
            {
                Translation.Initialize("", TORLATIXCommon.Application.Environment.ProgramRoot);
            }

            // A stored language setting is applied as is; with no setting the Windows language is
            // used, unless isTurkish is true, in which case translation stays as just initialized.
            object obj = ((BaseConfig)TORLATIXCommon.Application.Configuration).GetSetting("Presets_VxLanguage").FirstOrDefault();

            if (obj == null)
            {
                if (!isTurkish)
                {
                    Translation.ChangeToWindowsSettings();
                    return;
                }
            }
            else
            {
                Translation.ChangeLanguage(obj.ToString());
            }
        }

        /// <summary>
        /// Stops the publisher and subscriber only when remote mode is on, which Init always sets;
        /// stopping them is not tied to whether AfterLogin ever started them.
        /// </summary>
        public static void Exit()
        {
            if (ServiceHostHelper.RemoteEnabled)
            {
                ServiceHostHelper.StopPublisher();
                ServiceHostHelper.StopSubscriber();
            }
        }

        /// <summary>
        /// Each command-line mode below ends with killing the current process, so a run performs at
        /// most one mode and never reaches the line after the mode blocks.
        /// </summary>
        public static void Maintenance()
        {
            // Catalog generation runs only when its mode flag is set and the data directory
            // exists; otherwise this block is skipped.
            if (TORLATIXCommon.CommandLine.CatGenMode && Directory.Exists(TORLATIXCommon.CommandLine.CatDataDir))
            {
                _logger.Info("Run workflow creating catalog XML files");
                SplashScreenGateway.UpdateProgress("Creating catalog XML files...", true);
                // Meta resources are read from the Program Files\TORLATIX\MetaResources folder
                // under the given data directory rather than from the installed location.
                DataConnector.MetaResourcePath = Path.Combine(TORLATIXCommon.CommandLine.CatDataDir, @"Program Files\TORLATIX\MetaResources");

                try
                {
                    _logger.Info("Creating WCSYS connection");
                    // This first connection comes from the catalog path value; its text is
                    // expected to name the WCSYS database, which the Replace below swaps.
                    string connectionString = PrepareWcCatConnection();

                    using (DataConnector sysCon = new DataConnector(PrepareEngine(TORLATIXCommon.CommandLine.WCCatPath), connectionString))
                    {
                        // define structure
                        string catalogXsd = Path.Combine(TORLATIXCommon.Application.Environment.SchemaPath, "VX_Catalog_Version_3.xsd");

                        string targetFolder = Path.Combine(TORLATIXCommon.CommandLine.CatDataDir, @"ProgramData\TORLATIX\Common\Catalogs");
                        // An output directory from the command line replaces the default Catalogs
                        // folder under the data directory.
                        if (TORLATIXCommon.CommandLine.OutputDir != "")
                        {
                            targetFolder = TORLATIXCommon.CommandLine.OutputDir;
                        }
                        CoreLib.CreateDirectory(targetFolder);

                        // load and export all catalogs
                        _logger.Info("Creating WCCAT_NEW connection");
                        // The system database is opened on a connector derived from sysCon that
                        // targets the WCSYS database.
                        SystemDatabase sysDb = new SystemDatabase(new DataConnector(sysCon, WCSYS_DATABASE), false);

                        // Every occurrence of the WCSYS name in the string is replaced, so all
                        // later catalog connectors point to WCCAT.
                        connectionString = connectionString.Replace(WCSYS_DATABASE, WCCAT_DATABASE);
                        using (DataConnector catCon = new DataConnector(PrepareEngine(TORLATIXCommon.CommandLine.WCCatPath), connectionString))
                        {
                            // An existing undeleted catalog directory entry matching these filters
                            // supplies the usage, status and connection fields copied into each
                            // new entry below.
                            CATDIR sampleCategory = sysDb.Entity.CATDIR.FirstOrDefault(t =>
                                t.CDIR_Deleted == null &&
                                t.CDIR_CustomType != null &&
                                t.CDIR_Country == "D" &&
                                t.CDIR_ObjectType == "SEC" &&
                                t.CDIR_CustomType.StartsWith("ISYBAU"));

                            // Keys of undeleted directory entries; a catalog whose key is already
                            // here is skipped, so no catalog gets a second entry.
                            List<Guid> sysKeysWinterdienst = sysDb.Entity.CATDIR.Where(t => t.CDIR_Deleted == null).Select(t => t.CDIR_PK).ToList();

                            using (DataConnector defCon = new DataConnector(catCon, WCCAT_DATABASE))
                            {
                                using (CatalogDatabase catDb = new CatalogDatabase(defCon, false))
                                {

                                    foreach (CATALOG catalog in catDb.Entity.CATALOG.Where(t => t.CAT_Deleted == null))
                                    {
                                        if (!sysKeysWinterdienst.Contains(catalog.CAT_PK))
                                        {
                                            // Identity, type, country, language and object type
                                            // come from the catalog row itself, while connection
                                            // details below are taken from the sample entry.
                                            CATDIR catalogInfo = CATDIR.CreateCATDIR(catalog.CAT_PK, catalog.V_CAT_Key, catalog.CAT_BaseType,
                                                                                     catalog.CAT_CustomType, catalog.CAT_Country,
                                                                                     catalog.CAT_Language,
                                                                                     catalog.CAT_ObjectType);
                                            catalogInfo.CDIR_Version = catalog.CAT_Version;
                                            catalogInfo.CDIR_Description = catalog.CAT_Description;
                                            catalogInfo.CDIR_TimeStamp = catalog.CAT_TimeStamp;
                                            // New entries are marked installed and visible in the
                                            // program and on the web.
                                            catalogInfo.CDIR_Installed = true;
                                            catalogInfo.CDIR_Visible = true;
                                            catalogInfo.CDIR_WebVisible = true;
                                            catalogInfo.CDIR_Usage = sampleCategory.CDIR_Usage;
                                            catalogInfo.CDIR_Status = sampleCategory.CDIR_Status;
                                            catalogInfo.CDIR_DatabaseType = sampleCategory.CDIR_DatabaseType;
                                            catalogInfo.CDIR_DatabaseOption = sampleCategory.CDIR_DatabaseOption;
                                            catalogInfo.CDIR_Authentication = sampleCategory.CDIR_Authentication;
                                            catalogInfo.CDIR_ServerOrPath = sampleCategory.CDIR_ServerOrPath;
                                            catalogInfo.CDIR_Service = sampleCategory.CDIR_Service;
                                            catalogInfo.CDIR_Port = sampleCategory.CDIR_Port;
                                            catalogInfo.CDIR_User = sampleCategory.CDIR_User;
                                            catalogInfo.CDIR_Password = sampleCategory.CDIR_Password;
                                            catalogInfo.CDIR_Encrypted = sampleCategory.CDIR_Encrypted;
                                            catalogInfo.CDIR_Database = sampleCategory.CDIR_Database;
                                            catalogInfo.CDIR_CreationDate = sampleCategory.CDIR_CreationDate;
                                            catalogInfo.CDIR_LastDate = sampleCategory.CDIR_LastDate;
                                            catalogInfo.CDIR_LastUsed = sampleCategory.CDIR_LastUsed;
                                            catalogInfo.CDIR_LastUsedBy = sampleCategory.CDIR_LastUsedBy;
                                            catalogInfo.CDIR_LastProcess = sampleCategory.CDIR_LastProcess;
                                            catalogInfo.CDIR_SortOrder = catalog.CAT_SortOrder;
                                            catalogInfo.CDIR_SysData = catalog.CAT_SysData;
                                            sysDb.Entity.CATDIR.AddObject(catalogInfo);
                                        }
                                    }
                                    // All new directory entries are committed together after the
                                    // loop, so none exists in the system database before this
                                    // call.
                                    sysDb.Commit(true, true);
                                }
                            }
                        }

                        // Read after the commit, so the list includes the entries just added as
                        // well as those that were already present.
                        CATDIR[] categories = sysDb.CATDIRS();
                        if (categories != null && categories.Length > 0)
                        {
                            List<CatalogHeader> catalogHeaders = new List<CatalogHeader>(categories.Length);
                            // The current user is set before any catalog editor is created.
                            TORLATIXCommon.Application.CurrentUser = new User("Setup");
                            foreach (CATDIR category in categories)
                            {
                                string catalogKey = category.CDIR_Key;
                                _logger.Info("Creating catalog [" + catalogKey + "]...");
                                SplashScreenGateway.UpdateProgress("Creating catalog [" + catalogKey + "]...", true);
                                NewCatalogEditor externeditor = new NewCatalogEditor();
                                // Each catalog gets its own connector, disposed when that catalog
                                // is done.
                                using (DataConnector catCon = new DataConnector(PrepareEngine(TORLATIXCommon.CommandLine.WCCatPath), connectionString))
                                {
                                    if (externeditor.catalogEditor.LoadCatalog(category, catCon, true))
                                    {
                                        // The numeric argument 3 matches the version 3 schema file
                                        // chosen above.
                                        externeditor.ExportCatalogToXML(targetFolder, catalogXsd, 3, true, true, true);
                                        // read header data for file b73cab56-4534-4d54-a5c9-88597c3c8ec1.xml
                                        CatalogHeader header = CreateCatalogHeader(((DataSet)externeditor.catalogEditor.CatalogBase).Tables["CATALOG"].Rows[0]);
                                        if (header != null)
                                        {
                                            // CAT_MetaData from WCCAT.CATALOG cannot be used here as this does not hold the original user-defined catalog name but possibly a default name
                                            // so we use CategoryKey instead.
                                            header.CatalogName = catalogKey;
                                            catalogHeaders.Add(header);
                                        }
                                    }
                                    else
                                    {
                                        // A failed load leaves a file named "_" plus the catalog
                                        // key plus ".error" in the target folder instead of an XML
                                        // file.
                                        using (StreamWriter sw = File.CreateText(Path.Combine(targetFolder, "_" + catalogKey + ".error")))
                                        {
                                            sw.WriteLine("Cannot export catalog!");
                                            sw.Close();
                                        }
                                    }
                                }
                                // The editor is disposed after each catalog so every iteration
                                // starts with a fresh one.
                                externeditor.Dispose();
                                externeditor = null;
                            }
                            // Written only when at least one directory entry exists; the list
                            // holds headers only for catalogs that loaded and gave a header.
                            SaveCatalogsTableOfContents(catalogHeaders, targetFolder);

                        }
                    }
                }
                catch (Exception e)
                {
                    // Any failure is logged and the mode stops there; files already written stay
                    // in the target folder.
                    _logger.Exception(e, "");
                }
                // Ends the process whether the catalog run succeeded or failed.
                Process.GetCurrentProcess().Kill();
            }

            if (TORLATIXCommon.CommandLine.CreateProtouchEnvironmentFileMode)
            {
                // The system connection takes its engine and connection text from the system path
                // argument.
                using (DataConnector sysCon = new DataConnector(PrepareEngine(TORLATIXCommon.CommandLine.WCSysPath), PrepareWcSysConnection()))
                {
                    CheckStateType state = sysCon.TryConnect();
                    // Only a connection state of Filled leads to an export; any other state writes
                    // nothing before the process is ended below.
                    if (state == CheckStateType.Filled)
                    {
                        SystemDatabase sysDb = new SystemDatabase(new DataConnector(sysCon, WCSYS_DATABASE), false);

                        string targetFolder = Path.GetDirectoryName(TORLATIXCommon.CommandLine.ProtouchEnvironmentFilePath);
                        string fileName = Path.GetFileName(TORLATIXCommon.CommandLine.ProtouchEnvironmentFilePath);
                        // Tables and columns listed by the two helpers are left out of the XML
                        // copy, which follows the WCSYS schema file.
                        DatabaseTransfer dbTransfer = new DatabaseTransfer(sysDb, WCSYS_DATABASE)
                        {
                            SchemaFilePath = Path.Combine(TORLATIXCommon.Application.Environment.SchemaPath, "WCSYS.xsd"),
                            SrcConnector = sysCon,
                            ExcludeTables = GetExcludedTablesForProTouch(),
                            ExcludeColumns = GetExcludedColumnsForProTouch()
                        };
                        // The output goes to the folder and file name split from the environment
                        // file path given on the command line.
                        dbTransfer.CopyToXML(targetFolder, fileName);
                        dbTransfer.Close();
                    }
                }

                // Ends the process whether or not an export happened.
                Process.GetCurrentProcess().Kill();
            }

            // Template generation runs only when its mode flag is set and its data directory
            // exists.
            if (TORLATIXCommon.CommandLine.TplGenMode && Directory.Exists(TORLATIXCommon.CommandLine.TplDataDir))
            {
                _logger.Info("Run workflow creating template XML files");
                SplashScreenGateway.UpdateProgress("Creating template XML files...", true);
                DataConnector.MetaResourcePath = Path.Combine(TORLATIXCommon.CommandLine.TplDataDir, @"Program Files\TORLATIX\MetaResources");

                try
                {
                    _logger.Info("Creating database connection");
                    string connectionString = PrepareWcCatConnection();

                    using (DataConnector sysCon = new DataConnector(PrepareEngine(TORLATIXCommon.CommandLine.WCCatPath), connectionString))
                    {
                        // define structure
                        string targetFolder = Path.Combine(TORLATIXCommon.CommandLine.TplDataDir, @"ProgramData\TORLATIX\Common\Exports");
                        CoreLib.CreateDirectory(targetFolder);

                        // load templates
                        _logger.Info("Query template data from system database");
                        // Templates are read from the system database on a connector derived from
                        // the catalog path connection.
                        SystemDatabase sysDb = new SystemDatabase(new DataConnector(sysCon, WCSYS_DATABASE), false);
                        SYSTPL[] templates = sysDb.SYSTPLS();

                        if (templates != null && templates.Length > 0)
                        {
                            using (TemplateCreator templateCreator = new TemplateCreator())
                            {
                                templateCreator.SystemDatabase = sysDb;

                                foreach (SYSTPL template in templates)
                                {
                                    _logger.Info("Export template " + template.TPL_Key);
                                    SysTemplate sysTpl = sysDb.NewSysTemplate(template);
                                    string exportFilePath;
                                    // Example: a template key ABC with version 2 is written as
                                    // ABC.2.xml, or as ABC.xml when NoVersion is set, so
                                    // unversioned runs overwrite older files of the same key.
                                    if (TORLATIXCommon.CommandLine.NoVersion)
                                    {
                                        exportFilePath = Path.Combine(targetFolder, template.TPL_Key + ".xml");
                                    }
                                    else
                                    {
                                        exportFilePath = Path.Combine(targetFolder,
                                            template.TPL_Key + "." + template.TPL_Version + ".xml");
                                    }
                                    // Set on every iteration before each export.
                                    templateCreator.ExportProperties = 3;
                                    templateCreator.ExportToExternalFile(exportFilePath, sysTpl, null,
                                                                         TORLATIXCommon.CommandLine.NoLegend);
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failure is logged and stops the remaining templates; files already written
                    // stay.
                    _logger.Exception(e, "");
                }
                // Ends the process whether the template run succeeded or failed.
                Process.GetCurrentProcess().Kill();
            }

            // Reached only when none of the three modes ran, because each of them ends the
            // process.
            DatabaseTransfer.ShowProgress = true;

        }


        /// <summary>
        /// Per-table columns left out of the ProTouch XML copy; a new dictionary is built on each
        /// call.
        /// </summary>
        private static Dictionary<string, List<string>> GetExcludedColumnsForProTouch()
        {
            return new Dictionary<string, List<string>>
                {
                    {
                        "CATDIR",
                        new List<string>
                            {
                                "CDIR_TimeStamp", "CDIR_SysData", "CDIR_LastProcess", "CDIR_LastUsedBy",
                                "CDIR_LastUsed", "CDIR_CreationDate", "CDIR_Encrypted", "CDIR_Password", "CDIR_User",
                                "CDIR_DatabaseOption", "CDIR_Database", "CDIR_ServerOrPath", "CDIR_Authentication",
                                "CDIR_DatabaseType", "CDIR_Installed", "CDIR_Workstation_ID", "CDIR_Encrypted"
                            }
                        },
                    {
                        "SYSTPL",
                        new List<string>
                            {
                                "TPL_TimeStamp", "TPL_ExportMap", "TPL_ImportMap", "TPL_UpdateUser", "TPL_UpdateDate",
                                "TPL_InstallUser", "TPL_InstallDate", "TPL_Updatable", "TPL_Editable", "TPL_IsSystem"
                            }
                    }
                };
        }

        /// <summary>
        /// Tables left out entirely from the ProTouch XML copy; a new list is built on each call.
        /// </summary>
        private static List<string> GetExcludedTablesForProTouch()
        {
            return new List<string>
                {
                    "CATUX", "CR", "HOSTDIR", "HOSTUX", "INI", "LANG", "MANDATOR", "METADIR", "METAUX", "PROCESS",
                    "PROGRAM", "PROGVIEW", "PROJDIR", "PROJUX", "SYSCLASS", "SYSCOL", "SYSCOLCOND", "SYSCOLEXT",
                    "SYSDAT", "SYSLIST", "SYSLOG", "SYSSYMBOL", "SYSTRASH", "SYSVAR", "TABLEDIR", "TYPE", "UGRIGHTS",
                    "UGROUP", "USER", "VXBUILD", "VXCFG", "VXCOLUMN", "VXCONSTRAINT", "VXDT", "VXSQL",
                    "VXTABLE", "VXVERSION", "WEBSPOOL", "WEBTOKEN"
                };
        }

        /// <summary>
        /// Everything after the first colon is the connection text; with no colon IndexOf gives -1,
        /// so the whole value is used.
        /// </summary>
        private static string PrepareWcCatConnection()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            // Assigning ConnectionString parses the key=value pairs and throws ArgumentException
            // when the text is not in that form.
            builder.ConnectionString = TORLATIXCommon.CommandLine.WCCatPath.Substring(TORLATIXCommon.CommandLine.WCCatPath.IndexOf(":") + 1);
            return builder.ConnectionString;
        }

        /// <summary>The engine the command-line value names before its first colon ("SQLite:Data Source=..."), SQL Server when it names none.</summary>
        private static DatabaseType PrepareEngine(string path)
        {
            // Example: "Data Source=C:\x" has its first colon at index 13, and "Data Source=C" is
            // no engine name, so SQL Server is used; a value with no colon or a leading colon also
            // gives SQL Server.
            int colon = path.IndexOf(":");
            return colon > 0 && Enum.TryParse(path.Substring(0, colon), true, out DatabaseType type) ? type : DatabaseType.MSSQL;
        }

        /// <summary>
        /// Same parsing as the catalog connection, applied to the system path argument.
        /// </summary>
        private static string PrepareWcSysConnection()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = TORLATIXCommon.CommandLine.WCSysPath.Substring(TORLATIXCommon.CommandLine.WCSysPath.IndexOf(":") + 1);
            return builder.ConnectionString;
        }

        /// <summary>
        /// writes all Catalog header data to an XML file Catalogs.toc into the target folder
        /// </summary>
        private static void SaveCatalogsTableOfContents(List<CatalogHeader> catalogHeaders, string targetFolder)
        {
            // FileMode.Create replaces an existing Catalogs.toc in the target folder.
            String file = System.IO.Path.Combine(targetFolder, "Catalogs.toc");
            XmlSerializer serializer = new XmlSerializer(typeof(List<CatalogHeader>));
            using (System.IO.FileStream fs = new FileStream(file, System.IO.FileMode.Create))
            {
                serializer.Serialize(fs, catalogHeaders);
            }
        }

        /// <summary>
        /// Returns null for a null row or a table without a CAT_PK column; the other columns read
        /// here must exist, or the indexer throws.
        /// </summary>
        private static CatalogHeader CreateCatalogHeader(DataRow catalogRow)
        {
            if (catalogRow == null || !catalogRow.Table.Columns.Contains("CAT_PK"))
            {
                return null;
            }
            Guid catalogKey;
            // A key that does not parse as a Guid leaves the header key as Guid.Empty.
            Guid.TryParse(catalogRow["CAT_PK"]?.ToString() ?? "", out catalogKey);

            // Convert.ToString turns DBNull values into empty strings, so missing data gives empty
            // fields rather than nulls.
            CatalogHeader catalogHeader = new CatalogHeader()
            {
                CAT_PK = catalogKey,
                CAT_Country = Convert.ToString(catalogRow["CAT_Country"]),
                CAT_Language = Convert.ToString(catalogRow["CAT_Language"]),
                CAT_ObjectType = Convert.ToString(catalogRow["CAT_ObjectType"]),
                CAT_BaseType = Convert.ToString(catalogRow["CAT_BaseType"]),
                CAT_CustomType = Convert.ToString(catalogRow["CAT_CustomType"]),
                CAT_Description = Convert.ToString(catalogRow["CAT_Description"])
            };
            return catalogHeader;
        }

        /// <summary>
        /// Returns the first matching attribute, including inherited ones, or null when the
        /// assembly has none.
        /// </summary>
        public static T GetAssemblyAttribute<T>() where T : Attribute
        {
            object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), inherit: true);
            if (customAttributes == null)
            {
                return default(T);
            }

            if (customAttributes.Length == 0)
            {
                return default(T);
            }

            return (T)customAttributes[0];
        }

        public static string Copyright
        {
            get
            {
                try
                {
                    AssemblyCopyrightAttribute assemblyAttribute = GetAssemblyAttribute<AssemblyCopyrightAttribute>();
                    return assemblyAttribute.Copyright;
                }
                catch
                {
                    return "©2011 CD Lab AG, Switzerland";
                }
            }
        }

        /// <summary>
        /// Gives DatabaseUpdater the global meta database and the system database of the logged-in
        /// session.
        /// </summary>
        public static void AfterLogin()
        {
            DatabaseUpdater.GlobalMeta = ValvaRiaCommon.Application.PresetGlobalMetaDatabase();
            DatabaseUpdater.SystemDatabase = TORLATIXCommon.Application.Environment.SystemDatabase;

            // The catalog and rehab maintenance editors open only when their command-line flag is
            // set and a system database exists.
            if (Core.Core.CommandLine.MaintCatalog && TORLATIXCommon.Application.Environment.SystemDatabase != null)
            {
                NewCatalogEditor ncEditor = new NewCatalogEditor();
                ncEditor.Show();
            }

            if (Core.Core.CommandLine.MaintRehab && TORLATIXCommon.Application.Environment.SystemDatabase != null)
            {
                NewRehabEditor nrEditor = new NewRehabEditor();
                nrEditor.Show();
            }
            CheckForDownloads();

            // Subscriber and Publisher are not required to work - we can start them once a user is logged in
            if (ServiceHostHelper.RemoteEnabled)
            {
                string publisherAddress = BaseConfig.Scalar<string>(((BaseConfig)TORLATIXCommon.Application.Configuration).GetSetting("ServiceHostRemotePublisher"));
                string subscriberAddress = BaseConfig.Scalar<string>(((BaseConfig)TORLATIXCommon.Application.Configuration).GetSetting("ServiceHostRemoteSubscriber"));
                if (!string.IsNullOrEmpty(publisherAddress) && !string.IsNullOrEmpty(subscriberAddress))
                {
                    // The subscriber starts before the publisher.
                    ServiceHostHelper.StartSubscriber(subscriberAddress);
                    ServiceHostHelper.StartPublisher(publisherAddress);
                    // wait 1 second before attaching the subscriber connection to the publisher
                    CoreLib.Wait(1);
                }
            }
        }

        /// <summary>
        /// Does nothing unless the auto-check-for-downloads setting is true.
        /// </summary>
        public static void CheckForDownloads()
        {
            if (((BaseConfig)TORLATIXCommon.Application.Configuration).GetFirstSettingBool("GeneralSettings_AutoCheckForDownloads", false))
            {
                String fileName = Path.Combine(TORLATIXCommon.Application.Environment.ProgramRoot, "Assemblies", "ValvaRiaTransfer.exe");
                if (File.Exists(fileName))
                {
                    // The transfer program starts minimized with /autodownload and is not waited
                    // for; only the returned process handle is released, and Process.Start may
                    // return null, hence the conditional call.
                    Process.Start(new ProcessStartInfo()
                    {
                        FileName = fileName,
                        WindowStyle = ProcessWindowStyle.Minimized,
                        Arguments = "/autodownload"
                    })?.Dispose();
                    // Returning here means the fallback path below is tried only when the
                    // installed program is missing.
                    return;
                }
                // Only for debugging
                fileName = @"C:\valvaria9\TORLATIX\App\ValvaRia.Transfer\bin\Debug\ValvaRiaTransfer.exe";
                // The fallback starts without arguments.
                if (File.Exists(fileName))
                {
                    Process.Start(fileName)?.Dispose();
                }
            }
        }

        /// <summary>
        /// Copies a fixed project's user and meta databases into new SQL Server Compact database
        /// files with a "~1" suffix in the same DB folder, logging to a fixed file.
        /// </summary>
        public static void Export()
        {
            DbConnectionProperties sourceConnProp = new DbConnectionProperties
            {
                WcuserDbType = DatabaseType.SQLCE3,
                WcuserAutentication = AuthenticationType.FileAccess,
                WcuserDatabase = "DEMO_DE_ISYBauXML.sdf",
                WcuserServer = @"C:\ValvaRia_Projects\DEMO_DE_ISYBauXML\DB",
                WcuserKey = "DEMO_DE_ISYBauXML",

                WcmetaDbType = DatabaseType.SQLCE3,
                WcmetaAutentication = AuthenticationType.FileAccess,
                WcmetaDatabase = "DEMO_DE_ISYBauXML_Meta.sdf",
                WcmetaServer = @"C:\ValvaRia_Projects\DEMO_DE_ISYBauXML\DB",
                WcmetaKey = "DEMO_DE_ISYBauXML_Meta"
            };
            DbConnectionProperties targetConnProp = new DbConnectionProperties
            {
                WcuserDbType = DatabaseType.SQLCE3,
                WcuserAutentication = AuthenticationType.FileAccess,
                WcuserDatabase = "DEMO_DE_ISYBauXML~1.sdf",
                WcuserServer = @"C:\ValvaRia_Projects\DEMO_DE_ISYBauXML\DB",
                WcuserKey = "DEMO_DE_ISYBauXML~1",

                WcmetaDbType = DatabaseType.SQLCE3,
                WcmetaAutentication = AuthenticationType.FileAccess,
                WcmetaDatabase = "DEMO_DE_ISYBauXML~1_Meta.sdf",
                WcmetaServer = @"C:\ValvaRia_Projects\DEMO_DE_ISYBauXML\DB",
                WcmetaKey = "DEMO_DE_ISYBauXML~1_Meta"
            };

            // Only data chosen by the export query definition is copied, and with
            // CreateDatabaseFileOnly set and AttachToProjectList false, the copy is not added to
            // the project list.
            DataExchangeCopyProjectConfig dataExchangeImportConfig = new DataExchangeCopyProjectConfig
            {
                ProjectName = "DEMO_DE_ISYBauXML~1",
                ProjectRootCatalog = @"C:\ValvaRia_Projects\DEMO_DE_ISYBauXML",
                OriginalDatabaseConnection = sourceConnProp,
                TargetDatabaseConnection = targetConnProp,

                CopyMediaFiles = true,
                CopyInspectionData = true,
                LimitExportedData = LimitExportedData.onlyFilteredDataChecked, // the export queries' definition decides what goes
                ExportQueriesDefinition = new VxFilterExportQueriesDefinition(),

                AttachToProjectList = false,
                CreateDatabaseFileOnly = true,

                AfterRecordContextChangedList = new HashSet<string> { "PROJECT", "SECOBSMM", "NODOBSMM" }
            };

            // Records of the three tables named in AfterRecordContextChangedList are passed to
            // OnExport as they are copied.
            dataExchangeImportConfig.AfterRecordContextChanged = OnExport;

            DataExchangeCopyProjectConfig context = dataExchangeImportConfig;

            ErrorLogger logger = new ErrorLogger();
            string logFile = @"C:\temp\exchange.log";
            // An old log is deleted first, so each run starts with a fresh log.
            if (File.Exists(logFile)) File.Delete(logFile);

            // Program information is written only when the log file opened.
            if (logger.OpenWriter(logFile, true)) logger.WriteProgramInfo(null);
            

            try
            {
                DataExchangeHandlerFactory handlerFactory = new DataExchangeHandlerFactory();
                DataExchangeContext exchangeContext = handlerFactory.GetImportContext("COPY_PROJECT", context);
                IDataExchangeHandler request = handlerFactory.GetImportHandler("COPY_PROJECT");

                // The estimate runs before the exchange logger is attached, so only the request
                // run below writes to the exchange log.
                request.EstimateRequest(exchangeContext);

                exchangeContext.Logger = new DataExchangeLogger(logger);

                request.HandleRequest(exchangeContext);
            }
            finally
            {
                // The log is closed even when the estimate or the copy throws.
                logger.Close();
            }
        }

        /// <summary>
        /// Of the tables listed for this callback, only SECOBSMM records are changed, each getting
        /// file number 99; PROJECT and NODOBSMM records pass through unchanged.
        /// </summary>
        private static void OnExport(object sender, string table, System.Data.Entity.Core.Objects.DataClasses.EntityObject obj)
        {
            if (table == "SECOBSMM")
            {
                ((SECOBSMM)obj).OMM_FileNo = 99;
            }
        }

    }
}
