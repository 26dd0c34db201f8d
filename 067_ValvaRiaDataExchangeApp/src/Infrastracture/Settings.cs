/*
 * Configures the process-wide environment once, through one shared `Settings` object.
 * `InitializeEnvironment` chooses a data root and loads the XML configuration and translations. It
 * then sets the projects root and the relative resource folders, wires the RPC client, opens the
 * SQLite system database with the "Admin" user, loads the template catalog headers and installs
 * the export query provider. Steps depend on earlier ones: the data root comes first because later
 * paths are combined with it.
 */
namespace ValvaRia.DataExchange.App.Infrastracture
{
    using System;
    using System.Collections.Specialized;
    using System.Configuration;
    using System.IO;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using TORLATIX.Core;
    using TORLATIX.Data;
    using TORLATIX.ValvaRia;
    using TORLATIX.ValvaRia.Database;
    using TORLATIX.ValvaRia.Template;
    using ValvaRia.DataExchange.App.Helpers;

    /// <summary>
    /// The constructor is private, and the only instance is the one `Nested` creates and `Instance`
    /// returns.
    /// </summary>
    public sealed class Settings : ISettings
    {
        private const string ConfigurationPathName = "ConfigurationPath";
        private const string VRToolFolderName = "VisionReportConverterTool";

        /// <summary>
        /// Stays false until `InitializeEnvironment` reaches the assignment near its end. From then
        /// on, every later call returns at once.
        /// </summary>
        private bool IsSettingsLoaded;
        private readonly NameValueCollection appSettings;

        private Settings()
        {
            // Reads the application configuration file's `appSettings` section, which `ReadString`
            // looks keys up in.
            appSettings = ConfigurationManager.AppSettings;
        }

        public void InitializeEnvironment()
        {
            if (IsSettingsLoaded)
            {
                return;
            }

            TORLATIXCommon.Application.Environment.DataRoot = GetDataRootPath();
            VXRootPathsProvider.DocumentsRootPath = TORLATIXCommon.Application.Environment.DataRoot;
            TORLATIX.Net.Net.DocumentsRootPath = VXRootPathsProvider.DocumentsRootPath;
            // `Directory.CreateDirectory` does nothing when the folder already exists, so repeated
            // starts are harmless.
            Directory.CreateDirectory(Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common"));
            Directory.CreateDirectory(Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, VRToolFolderName));

            TORLATIX.ValvaRia.UISettings.Initialize();
            // The configuration file "DXTConfig.xml" lives in the tool folder under the data root,
            // and the same object is exposed through `BaseConfig.Instance`.
            TORLATIXCommon.Application.Configuration = new ProgramConfig(null, Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, VRToolFolderName, "DXTConfig.xml"));
            BaseConfig.Instance = (BaseConfig)TORLATIXCommon.Application.Configuration;
            // the presets the wizard reads (projects root, database type) from that configuration, as VX reads them at start
            TORLATIX.ValvaRia.UISettings.Current.ReadFromConfiguration(BaseConfig.Instance);
            TORLATIXCommon.Application.WorkstationID = TORLATIXCommon.WorkstationID();

            string lngMasterFile = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common\\Resources\\VXTranslation.lng");

            Translation.LazyLoading = true;
            Translation.Initialize(lngMasterFile, Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common\\Resources"));
            Translation.ChangeToWindowsSettings();

            // An empty or missing "Presets_ProjectsRoot" setting falls back to
            // "C:\ValvaRia_Projects", and the chosen folder is created if absent.
            string projectRootPath = BaseConfig.Instance.GetFirstSettingString("Presets_ProjectsRoot", "");
            if (string.IsNullOrEmpty(projectRootPath))
            {
                projectRootPath = "C:\\ValvaRia_Projects";
            }

            if (!Directory.Exists(projectRootPath))
            {
                Directory.CreateDirectory(projectRootPath);
            }

            TORLATIXCommon.Application.Environment.ProjectRoot = projectRootPath;
            // The program root is the executable's startup folder. The folders set after it are
            // given as relative strings such as "Common\\Protocols".
            TORLATIXCommon.Application.Environment.SetProgramRoot(Application.StartupPath);
            TORLATIXCommon.Application.Environment.SetMetaResourcesPath("MetaResources");
            TORLATIXCommon.Application.Environment.SetProtocolPath("Common\\Protocols");
            TORLATIXCommon.Application.Environment.SetMasterPath("Common\\Master");
            TORLATIXCommon.Application.Environment.SetScriptPath("Common\\Scripts");
            TORLATIXCommon.Application.Environment.SetResourcesPath("Common\\Resources");
            TORLATIXCommon.Application.Environment.SetCatalogPath("Common\\Catalogs");
            TORLATIXCommon.Application.Environment.SetSchemaPath("Common\\Schemas");
            TORLATIXCommon.Application.Environment.SetMemoPath("Common\\Memos");
            TORLATIXCommon.Application.Environment.SetUpdatePath("Common\\Updates");
            TORLATIXCommon.Application.Environment.SetDataExchangePath("Common\\DataExchange");
            TORLATIXCommon.Application.Environment.SetConfigPath("Common\\Config");

            AutoNaming.DefaultInstance = new DefaultAutonaming();

            TORLATIX.App.ValvaRia.VX.CallBackDispatcher.Init();
            // a project's database update before its export goes through the installation's RPC server, as in VX
            TORLATIX.ValvaRia.Database.RpcImplementation.RpcFeatures.SetDefaultRpcClient(() => CalveFen.Rpc.ClientNet48.ValvaRiaRpcClient.Instance);

            // The system database is the SQLite file "WCSYS.db3" in "Common\Resources\sqlCE" under
            // the data root, with empty credentials.
            DataConnector systemConnector = new DataConnector(new ConnectionInfo { DatabaseType = DatabaseType.SQLITE, Authentication = AuthenticationType.NONSECURE, UserName = "", Password = "", Options = "", DataSource = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common\\Resources\\sqlCE\\"), DatabaseName = "WCSYS.db3" });

            TORLATIXCommon.Application.Environment.SystemConnector = systemConnector;
            TORLATIXCommon.Application.Environment.SystemDatabase = new SystemDatabase(new DataConnector(systemConnector, "WCSYS", true), false);
            TORLATIXCommon.Application.CurrentUser = TORLATIXCommon.Application.Environment.SystemDatabase.FindUserByKey("Admin");

            // The flag is set before the template catalog load and the export provider set-up. If
            // either of those throws, a later call still returns early.
            IsSettingsLoaded = true;

            TemplateCatalogProvider.TemplateDirectory = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common", "Templates");
            TemplateCatalogProvider.CatalogDirectory = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common", "Catalogs");

            // The async load runs on the thread pool and the caller blocks on `Result`, so the
            // awaits inside do not need the calling thread's synchronization context. Failures
            // surface as an `AggregateException`.
            _ = Task.Run(async () => await TemplateCatalogProvider.LoadCatalogHeadersAsync()).Result;

            ExportQueriesDefinitionProvider.CreateInstance();
        }

        public string ConfigurationPath
        {
            get
            {
                string path = ReadString(ConfigurationPathName);
                return path;
            }
        }

        private string ReadString(string key)
        {
            // A key absent from `appSettings` yields an empty string rather than null.
            return appSettings[key] ?? string.Empty;
        }

        public static ISettings Instance
        {
            get { return Nested.Instance; }
        }

        private static class Nested
        {
            public static ISettings Instance
            {
                get { return instance; }
            }

            private static readonly ISettings instance = new Settings();
        }

        private string GetDataRootPath()
        {
            // Reads `VXRootPathsProvider.DocumentsRootPath` as it stands before
            // `InitializeEnvironment` overwrites it. If "VisionReportConverterTool\TORLATIX" does
            // not exist under that root, the same subfolder of the machine's common documents
            // folder is used, whether or not it exists.
            var docPath = Path.Combine(VXRootPathsProvider.DocumentsRootPath, VRToolFolderName, "TORLATIX");
            var commonDocPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), VRToolFolderName, "TORLATIX");
            if (!Directory.Exists(docPath))
            {
                return commonDocPath;
            }

            return docPath;
        }
    }
}
