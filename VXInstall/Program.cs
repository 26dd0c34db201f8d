// Makes the installed layout ValvaRia VX starts from, out of the build output (README, "ValvaRia VX"):
//   <dir>/TORLATIX/ValvaRiaVX       the program (113's build output); VX takes the folder above it, named
//                                    TORLATIX, as its program root
//   <dir>/TORLATIX/MetaResources    the data models the system database is opened with
//   <dir>/TORLATIX/RpcServer        the RPC server VX starts from its program root
//   <dir>/TORLATIX/Plugins          the plug-ins VX loads (the Plugin*.dll of the plug-in folders' builds)
//   <dir>/TORLATIX/VXFileLoader     the file loader (026) that hands a project file to the running VX (/shell)
//   <dir>/TORLATIX/Assemblies       the download manager (017) as ValvaRiaTransfer.exe, where VX starts it
//   <dir>/TORLATIX/dataroot.vx      names the documents root
//   <dir>/docs                      the documents root: Common/Schemas, Common/Templates (the template
//                                    of VXInstall/Templates), Common/Catalogs (its observation catalog,
//                                    VXInstall/Catalogs; an empty MethodCatalogs), Common/DataExchange, Common/Config/WebIntegrationConfig.conf
//                                    (web stand-in) and ScoringCatalogSelector.xml (VXInstall/Common: the catalog's scoring),
//                                    Common/Resources/sqlCE (empty WCUSER and WCMETA databases),
//                                    Common/WorkProcessProtocols/Templates/LINING.xlsx (a work report template),
//                                    ServiceConfig.xml (licence server stand-in), the system
//                                    database sys/WCSYS.DB3 and ValvaRiaVX/Config/Program.config naming it
// The system database holds one user group and the user the login dialog's "Operator" choice signs in with
// (its password is the dialog's: the user name in lower case), stored encrypted as the login reads it, the system
// types (TYPE) and the data dictionary of the four models (their tables and columns).
// Usage: mono VXInstall.exe <dir> [licence port] [web port] [VX build folder]
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;

namespace VXInstall
{
    public static class Program
    {
        public const string UserName = "Operator";

        /// <summary>The installed template (Templates/Sewer.xml) and its observation catalog (Catalogs/WRC_MSCC-5_UK_ENG_SEC.xml).</summary>
        public static readonly Guid Template = new Guid("5e3a0c1d-7b11-4f0e-9a51-0c0ffee00001"), Catalog = new Guid("5e3a0c1d-7b11-4f0e-9a51-0c0ffee000c1");

        /// <summary>The lanes-for-drains variant of the installed template (Sewer_LFD.xml, written from Sewer.xml).</summary>
        public static readonly Guid LanesForDrainsTemplate = new Guid("5e3a0c1d-7b11-4f0e-9a51-0c0ffee00002");

        /// <summary>The JSWA template (the key 096's Japan report plug-in acts on), installed with that plug-in.</summary>
        public static readonly Guid JswaTemplate = new Guid("5e3a0c1d-7b11-4f0e-9a51-0c0ffee00003");

        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: VXInstall <dir> [licence port] [web port] [VX build folder]");
                return 2;
            }
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
            string dir = Path.GetFullPath(args[0]);
            // the data classes log under a program root they take from the working folder when this program
            // stands outside a TORLATIX folder: that is the layout's folder, not the caller's
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            string exe = Make(dir,
                args.Length > 1 ? int.Parse(args[1]) : 5701,
                args.Length > 2 ? int.Parse(args[2]) : 5702,
                args.Length > 3 ? args[3] : Path.Combine(root, "113_TORLATIXAppValvaRiaVX", "bin", "Debug", "net48"),
                Path.Combine(root, "CalveFen.Rpc.Server", "bin", "Debug", "net10.0"));
            // the plug-ins VX loads from its program root's Plugins folder (MainForm.Initialization.cs): each plug-in folder's build
            string plugins = Path.Combine(dir, "TORLATIX", "Plugins");
            Directory.CreateDirectory(plugins);
            foreach (string output in Directory.GetDirectories(root, "*_Plugin*").Select(f => Path.Combine(f, "bin", "Debug", "net48")).Where(Directory.Exists))
                foreach (string plugin in Directory.GetFiles(output, "Plugin*.dll"))
                    File.Copy(plugin, Path.Combine(plugins, Path.GetFileName(plugin)), true);
            Console.WriteLine(exe);
            return 0;
        }

        /// <summary>Makes the layout in dir and answers the path of the program to start.</summary>
        public static string Make(string dir, int licencePort, int webPort, string build, string rpcServer)
        {
            string program = Path.Combine(dir, "TORLATIX"), docs = Path.Combine(dir, "docs"), sys = Path.Combine(docs, "sys");
            Copy(build, Path.Combine(program, "ValvaRiaVX"));
            Copy(Path.Combine(build, "MetaResources"), Path.Combine(program, "MetaResources"));
            Copy(rpcServer, Path.Combine(program, "RpcServer"));
            Directory.CreateDirectory(Path.Combine(program, "Modules"));
            // the map's place (VX's PeldeVexFullPath): the example program of the map's library, where it was built
            string map = Path.GetFullPath(Path.Combine(build, "..", "..", "..", "..", "stubs", "PeldeVex", "bin", "Debug", "net48"));
            if (Directory.Exists(map))
                Copy(map, Path.Combine(program, "PeldeVex"));
            // the OSD simulator (121: the Virtual OSD the device layer talks to over its mailslots), where it was built
            string simulator = Path.GetFullPath(Path.Combine(build, "..", "..", "..", "..", "121_OSDSimulator", "bin", "Debug", "net48"));
            if (Directory.Exists(simulator))
                Copy(simulator, Path.Combine(program, "OSD_Simulator"));
            // ZaltaRex (009: the 3D sensor simulator the 3D measurement's device layer talks to over its mailslots), where it was built
            string zaltaRex = Path.GetFullPath(Path.Combine(build, "..", "..", "..", "..", "009_ZaltaRex", "bin", "Debug", "net48"));
            if (Directory.Exists(zaltaRex))
                Copy(zaltaRex, Path.Combine(program, "ZaltaRex"));
            // the remote-support tool VX's remote support starts (<documents root>/Support/TeamViewer): stubs/TeamViewer
            string support = Path.GetFullPath(Path.Combine(build, "..", "..", "..", "..", "stubs", "TeamViewer", "bin", "Debug", "net48"));
            if (Directory.Exists(support))
                Copy(support, Path.Combine(docs, "Support", "TeamViewer"));
            // the file loader the shell starts with a project file (/shell), beside the program's folder, where it looks for VX
            string loader = Path.GetFullPath(Path.Combine(build, "..", "..", "..", "..", "026_VXFileLoader", "bin", "Debug", "net48"));
            if (Directory.Exists(loader))
                Copy(loader, Path.Combine(program, "VXFileLoader"));
            // the Merger app VX's merge starts (ValvaRiaMerger\Valvaria.Merger.App.exe, without its window): the host of the
            // app's command-line merge (stubs/ValvaRiaMergerHost; the app's own host is WPF)
            string merger = Path.GetFullPath(Path.Combine(build, "..", "..", "..", "..", "stubs", "ValvaRiaMergerHost", "bin", "Debug", "net10.0"));
            if (Directory.Exists(merger))
            {
                Copy(merger, Path.Combine(program, "ValvaRiaMerger"));
                File.Copy(Path.Combine(merger, "ValvaRiaMergerHost.exe"), Path.Combine(program, "ValvaRiaMerger", "Valvaria.Merger.App.exe"), true);
            }
            // the download manager VX's WORKORDER_DOWNLOADMAN starts (Assemblies\ValvaRiaTransfer.exe): 017's build, where it was built
            string transfer = Path.GetFullPath(Path.Combine(build, "..", "..", "..", "..", "017_TORLATIXAppValvaRia", "bin", "Debug", "net48"));
            if (Directory.Exists(transfer))
            {
                Copy(transfer, Path.Combine(program, "Assemblies"));
                foreach (string ext in new[] { ".exe", ".exe.config" })
                    File.Copy(Path.Combine(transfer, "TORLATIX.App.ValvaRia.Transfer" + ext), Path.Combine(program, "Assemblies", "ValvaRiaTransfer" + ext), true);
            }
            // the Spirallo time-of-flight viewer VX's Spirallo window starts (..\LaserScan\ValvaRia.Spirallo.Tof.exe beside the
            // program's folder): its stand-in (stubs/ValvaRia.Spirallo.Tof), where it was built
            string tof = Path.GetFullPath(Path.Combine(build, "..", "..", "..", "..", "stubs", "ValvaRia.Spirallo.Tof", "bin", "Debug", "net48"));
            if (Directory.Exists(tof))
                Copy(tof, Path.Combine(program, "LaserScan"));
            // the laser scan program VX's SCAN_LASERS starts (<program root>/LaserScan/TORLATIX.LaserScan.App.exe): its stand-in
            // (stubs/TORLATIX.LaserScan.App), where it was built
            string laserScan = Path.GetFullPath(Path.Combine(build, "..", "..", "..", "..", "stubs", "TORLATIX.LaserScan.App", "bin", "Debug", "net48"));
            if (Directory.Exists(laserScan))
                Copy(laserScan, Path.Combine(program, "LaserScan"));
            // the scanner program VX's CleverScan starts (<program root>/CleverScan/CleverScan.exe): its stand-in
            // (stubs/CleverScan), where it was built
            string cleverScan = Path.GetFullPath(Path.Combine(build, "..", "..", "..", "..", "stubs", "CleverScan", "bin", "Debug", "net48"));
            if (Directory.Exists(cleverScan))
                Copy(cleverScan, Path.Combine(program, "CleverScan"));
            File.WriteAllText(Path.Combine(program, "dataroot.vx"), docs);

            Copy(Path.Combine(build, "Schemas"), Path.Combine(docs, "Common", "Schemas"));
            Copy(Path.Combine(build, "Schema"), Path.Combine(docs, "Common", "Schemas"));
            // the project templates' folder (VX's TemplateCatalogProvider.TemplateDirectory) and the observation
            // catalogs' (CatalogDirectory): the template and catalog shipped beside this program
            string shipped = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            Copy(Path.Combine(shipped, "Templates"), Path.Combine(docs, "Common", "Templates"));
            // and its lanes-for-drains variant (WCTemplate.toc), the template a project on it is switched to: the same with
            // an identifier and a name of its own
            string templates = Path.Combine(docs, "Common", "Templates");
            File.WriteAllText(Path.Combine(templates, "Sewer_LFD.xml"), File.ReadAllText(Path.Combine(templates, "Sewer.xml"))
                .Replace(Template.ToString(), LanesForDrainsTemplate.ToString()).Replace("<Name>WRC_MSCC5_UK</Name>", "<Name>WRC_MSCC5_UK_LFD</Name>"));
            InstallCatalogs(Path.Combine(docs, "Common", "Catalogs"), Path.Combine(shipped, "Catalogs"));
            // the rehab catalogs' folder (empty: the rehab catalog editor saves there; the work order panes list it)
            Directory.CreateDirectory(Path.Combine(docs, "Common", "Catalogs", "MethodCatalogs"));
            // the symbol images the pipe graph draws (PipeNetworkDrawing: Common/Resources/Symbol)
            Copy(Path.Combine(shipped, "Resources"), Path.Combine(docs, "Common", "Resources"));
            // the data exchange settings, schemas and transformations (063's DataExchange folder), where VX's
            // DataExchangePath points
            Copy(Path.Combine(build, "DataExchange"), Path.Combine(docs, "Common", "DataExchange"));
            // with the installed catalog as the ValvaRia norm's default catalog and the installed template as the
            // import's default template (an installation's data exchange settings name its own)
            string exchangeConfig = Path.Combine(docs, "Common", "DataExchange", "config", "ConfigDataExchange.xml");
            XDocument exchange = XDocument.Load(exchangeConfig);
            exchange.Root.Element("DefaultValues").Add(new XElement("defaultValvaRiaVxTemplate", Template.ToString()));
            XElement norm = exchange.Root.Elements("Norm").Single(n => (string)n.Attribute("name") == "ValvaRia");
            foreach (var (name, value) in new[] { ("customType", "MSCC-5"), ("country", "UK"), ("baseType", "WRC"), ("key", "WRC_MSCC-5_UK_ENG_SEC"),
                ("sec", Catalog.ToString()), ("lat", Catalog.ToString()), ("nod", Catalog.ToString()), ("default", "1") })
                norm.Element("Catalog").SetAttributeValue(name, value);
            exchange.Save(exchangeConfig);
            Directory.CreateDirectory(Path.Combine(docs, "Common", "Config"));
            // the scoring settings (Common/Config/ScoringCatalogSelector.xml: the installed catalog's scoring method)
            Copy(Path.Combine(shipped, "Common"), Path.Combine(docs, "Common"));
            // the validation rule sets' folder the project windows' validation panel lists (PanelForValidation)
            Directory.CreateDirectory(Path.Combine(docs, "Common", "DataValidator"));
            // the work report template of the work process LINING (Common/WorkProcessProtocols/Templates/<work process>.xlsx,
            // where the positions list's work report looks): its cells {VALVARIA(table, field)} are filled in by the work
            // report editor, the test pressure is entered by its user within {RANGE(0,10)}
            string protocols = Path.Combine(docs, "Common", "WorkProcessProtocols", "Templates");
            Directory.CreateDirectory(protocols);
            using (var book = new ClosedXML.Excel.XLWorkbook())
            {
                var sheet = book.AddWorksheet("Sheet1");
                foreach (var (row, label, value) in new[] { (1, "Installation protocol", ""), (2, "Section", "{VALVARIA(\"SECTION\", \"OBJ_Key\")}"),
                    (3, "Work process", "{VALVARIA(\"WORKPROC\", \"WP_Key\")}"), (4, "Test pressure (bar)", "{RANGE(0,10)}") })
                {
                    sheet.Cell(row, 1).Value = label;
                    if (value.Length > 0) sheet.Cell(row, 2).Value = value;
                }
                book.SaveAs(Path.Combine(protocols, "LINING.xlsx"));
            }
            // the Miraculix editor's mappings folder, which it lists when a template is chosen (MiraculixEditorConstants)
            Directory.CreateDirectory(Path.Combine(docs, "Common", "Config", "MiraculixEditor"));
            new XElement("WebIntegrationConfig", new XElement("ValvaRiaWebPath", $"http://127.0.0.1:{webPort}/"))
                .Save(Path.Combine(docs, "Common", "Config", "WebIntegrationConfig.conf"));
            new XElement("WebIntegrationConfig", new XElement("LicensingServerUrl", $"http://127.0.0.1:{licencePort}/"))
                .Save(Path.Combine(docs, "ServiceConfig.xml"));

            Directory.CreateDirectory(sys);
            var connection = new ConnectionInfo(DatabaseType.SQLite) { DataSource = sys, DatabaseName = "WCSYS.DB3" };
            MakeSystemDatabase(connection, Path.Combine(build, "Schemas"), Path.Combine(build, "MetaResources"));
            // the installed catalog in the system database's catalog directory (CATDIR, keyed by the catalog), as a shipped
            // system database lists its catalogs: the template editor's tree lists it and imports its templates from there
            var system = new SystemDatabase(new DataConnector(new DataConnector(connection), "WCSYS"));
            CatalogDir directory = system.NewCatalogDir("WRC", "MSCC-5", "UK", "ENG", "SEC");
            directory.PrimaryKey = Catalog;
            system.Insert(directory);
            system.Commit();
            // the empty project and meta databases VX copies from its resources (Common/Resources/sqlCE): the global
            // meta editor's and the job wizard's temporary project, the global meta database
            string sqlCE = Path.Combine(docs, "Common", "Resources", "sqlCE");
            Directory.CreateDirectory(sqlCE);
            foreach (string model in new[] { "WCUSER", "WCMETA" })
                UniDataProvider.CreateSQLiteDb(Path.Combine(sqlCE, model + ".db3"), ConvertedSchemas.Of(
                    Path.Combine(build, "MetaResources", "SQLite", model + ".csdl"), Path.Combine(build, "Schemas", "UniSchemaIndexesWCX.xml")));
            // the media renaming patterns (047: ValvaRiaVX/Config/MediaRenaming.xml), the default OSD overlay (Config/OSD)
            Copy(Path.Combine(shipped, "Config"), Path.Combine(docs, "ValvaRiaVX", "Config"));
            new XDocument(new XElement("wcconfig",
                new XElement("Connection", new XAttribute("name", "[Connection]"),
                    new XElement("item", new XAttribute("key", "Local"), new XAttribute("Control", "3"), BaseConfig.Collapse(new object[] { connection.DatabaseTypeText, sys, connection.DatabaseName, "", "", false, false, "" }, false))),
                new XElement("Login", new XAttribute("name", "[Login]"),
                    new XElement("item", new XAttribute("key", "LastDirectory"), new XAttribute("Control", "3"), "Local"),
                    new XElement("item", new XAttribute("key", "LastUser"), new XAttribute("Control", "3"), UserName)),
                // the country, language and standard of the presets (catalogs, templates), as the settings dialog keeps them: the
                // program's own defaults (on a machine without a region and no translation loaded VX asks for these)
                new XElement("Setting", new XAttribute("name", "[Setting]"),
                    new XElement("item", new XAttribute("key", "Presets_Country"), new XAttribute("Control", "3"), "USA"),
                    new XElement("item", new XAttribute("key", "Presets_Language"), new XAttribute("Control", "3"), "ENG"),
                    // and the standard the new project wizard offers first: the installed catalog's
                    new XElement("item", new XAttribute("key", "Presets_Standard"), new XAttribute("Control", "3"), Catalog.ToString()),
                    // the folder new projects go to (an import's new project, say): the layout's own, where the tests' project is
                    new XElement("item", new XAttribute("key", "Presets_ProjectsRoot"), new XAttribute("Control", "3"), Path.Combine(dir, "projects")))))
                .Save(Path.Combine(docs, "ValvaRiaVX", "Config", "Program.config"));
            // the data converter's data root, when its build (067) is the one installed (its Settings: <documents
            // root>/VisionReportConverterTool/TORLATIX): the documents root's Common, with the system database as
            // Common/Resources/sqlCE/WCSYS.db3 and in it the user Admin the converter works as, and its configuration
            // DXTConfig.xml (the program's: the projects root)
            if (File.Exists(Path.Combine(build, "ValvaRia.DataExchange.App.exe")))
            {
                string converter = Path.Combine(docs, "VisionReportConverterTool", "TORLATIX");
                Copy(Path.Combine(docs, "Common"), Path.Combine(converter, "Common"));
                var converterSystem = new ConnectionInfo(DatabaseType.SQLite) { DataSource = Path.Combine(converter, "Common", "Resources", "sqlCE"), DatabaseName = "WCSYS.db3" };
                File.Copy(connection.FullName, converterSystem.FullName, true);
                system = new SystemDatabase(new DataConnector(new DataConnector(converterSystem), "WCSYS"));
                User admin = system.NewUser("Admin", new CryptoCoder().EncryptString("admin"));
                admin.Data.USER_UserGroup_FK = system.FindUserByKey(UserName).Data.USER_UserGroup_FK;
                system.Insert(admin);
                system.Commit();
                Directory.CreateDirectory(Path.Combine(converter, "VisionReportConverterTool"));
                File.Copy(Path.Combine(docs, "ValvaRiaVX", "Config", "Program.config"), Path.Combine(converter, "VisionReportConverterTool", "DXTConfig.xml"), true);
            }
            return Path.Combine(program, "ValvaRiaVX", "TORLATIX.App.ValvaRia.VX.exe");
        }

        /// <summary>
        /// A project database for VX to open (File, Open project): a new SQLite database of the WCUSER model, as the
        /// data tests make it, at dir/P1/DB/P1.db3 with its meta database P1_Meta.db3 (WCMETA), with the project P1
        /// (or the name given) on the installed template (or the template given: its default job 01), the manholes S1 (a part, an inlet and an outlet), S2, S3, the sections H1
        /// (S1 to S2) and H2 (S2 to S3), H1's two history entries, the lateral L1 on H1, and per section and on the lateral an inspection of three
        /// observations (H1's BAB with a photo). Make has set the schema paths. Answers the database's path.
        /// </summary>
        public static string MakeProject(string dir, string name = "P1", Guid? template = null)
        {
            // the project's folders, as the new project wizard makes them
            var folders = new V9FileStructure(Path.Combine(dir, name));
            folders.Create();
            string folder = folders.DatabasePath;
            var connection = new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = name + ".db3" };
            UniSchema schema = ConvertedSchemas.Of(Path.Combine(DataConnector.MetaResourcePath, "SQLite", "WCUSER.csdl"), Path.Combine(DataConnector.SchemaResourcePath, "UniSchemaIndexesWCX.xml"));
            UniDataProvider.CreateSQLiteDb(connection.FullName, schema);
            // its meta database beside it, which the project names
            UniSchema metaSchema = ConvertedSchemas.Of(Path.Combine(DataConnector.MetaResourcePath, "SQLite", "WCMETA.csdl"), Path.Combine(DataConnector.SchemaResourcePath, "UniSchemaIndexesWCX.xml"));
            UniDataProvider.CreateSQLiteDb(Path.Combine(folder, name + "_Meta.db3"), metaSchema);
            // each with the version row of its model, as the database service writes it into a new database
            SYSVER metaVersion = ValvaRiaData.SCHEMAS.SCHEMAList.First(v => v.VER_Type == "WCMETA");
            var metaConnection = new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = name + "_Meta.db3" };
            using (var connector = new DataConnector(new DataConnector(metaConnection), "WCMETA", true))
            using (var meta = new TORLATIX.ValvaRia.Data.EF.WCMETAEntities(connector.ToString()))
            {
                meta.METAVER.AddObject(new METAVER { VER_PK = metaVersion.VER_PK, VER_Version = metaVersion.VER_Version, VER_Date = metaVersion.VER_Date, VER_Type = metaVersion.VER_Type,
                    VER_Creator = metaVersion.VER_Creator, VER_Update = metaVersion.VER_Update, VER_GUID = Guid.NewGuid() });
                meta.SaveChanges();
            }
            using (var connector = new DataConnector(new DataConnector(connection), "WCUSER", true))
            using (var ent = new TORLATIX.ValvaRia.Data.EF.WCUSEREntities(connector.ToString()))
            {
                SYSVER version = ValvaRiaData.SCHEMAS.SCHEMAList.First(v => v.VER_Type == "WCUSER");
                ent.USRVER.AddObject(new USRVER { VER_PK = version.VER_PK, VER_Version = version.VER_Version, VER_Date = version.VER_Date, VER_Type = version.VER_Type,
                    VER_Creator = version.VER_Creator, VER_Update = version.VER_Update, VER_GUID = Guid.NewGuid() });
                var project = new Project(name);
                project.Data.PRJ_Path = Path.Combine(dir, name);
                project.Data.PRJ_MetaDatabaseType = "SQLITE";
                project.Data.PRJ_MetaServerOrPath = folder;
                project.Data.PRJ_MetaDatabase = name + "_Meta.db3";
                Project.Insert(ent, project);
                // its default inspection job names the installed template and catalog for each kind of object, as
                // the new project wizard's does
                var job = new Job("01", "TVI");
                job.Data.JOB_IsDefault = true;
                job.Data.JOB_DefSectionTpl_REF = job.Data.JOB_DefLateralTpl_REF = job.Data.JOB_DefNodeTpl_REF = template ?? Template;
                job.Data.JOB_DefSectionCat_REF = job.Data.JOB_DefLateralCat_REF = job.Data.JOB_DefNodeCat_REF = Catalog;
                BaseObjects.Insert(ent, job);
                var nodes = new[] { "S1", "S2", "S3" }.Select(key => new Node(key)).ToArray();
                foreach (Node node in nodes)
                {
                    node.Data.OBJ_Project_FK = project.PrimaryKey;
                    BaseObjects.Insert(ent, node);
                    // saved one by one, as the program saves a new object: the next takes the next free sort order
                    ent.SaveChanges();
                }
                // S1's structure, as the node wizard lists it: a cover and an inlet at 6 o'clock, an outlet at 12
                ent.NODPART.AddObject(new NODPART { NOP_PK = Guid.NewGuid(), NOP_Node_FK = nodes[0].PrimaryKey, NOP_Key = "1", NOP_SortOrder = 1, NOP_Type = "COV", NOP_Material = "CI" });
                foreach (var (order, type, clock) in new[] { (1, "INL", 6), (2, "OUL", 12) })
                    ent.NODENTRY.AddObject(new NODENTRY { NOE_PK = Guid.NewGuid(), NOE_Node_FK = nodes[0].PrimaryKey, NOE_Key = order.ToString(), NOE_SortOrder = order, NOE_Type = type, NOE_ClockPosition = clock });
                for (int i = 0; i < 2; i++)
                {
                    var section = new Section("H" + (i + 1), "SEC");
                    section.Data.OBJ_Project_FK = project.PrimaryKey;
                    section.Data.OBJ_FromNode_REF = nodes[i].PrimaryKey;
                    section.Data.OBJ_ToNode_REF = nodes[i + 1].PrimaryKey;
                    section.Data.OBJ_Length = 30m + 10m * i;
                    BaseObjects.Insert(ent, section);
                    ent.SaveChanges();
                    var inspection = new SecInspection("I-H" + (i + 1), "UKN", new DateTime(2026, 11, 2 + i));
                    inspection.Data.INS_Section_FK = section.PrimaryKey;
                    // on the default job, its template and catalog, as a new inspection of the job gets them
                    inspection.Data.INS_Job_FK = job.PrimaryKey;
                    inspection.Data.INS_Template_REF = template ?? Template;
                    inspection.Data.INS_Catalog_REF = Catalog;
                    BaseObjects.Insert(ent, inspection);
                    foreach (var (distance, code) in new[] { (0m, "BCD"), (4.5m + i, "BAB"), (12.25m, "BDB") })
                    {
                        var observation = new SecObservation(distance, code);
                        observation.Data.OBS_Inspection_FK = inspection.PrimaryKey;
                        // stamped in the order entered, as the observation entry stamps it (the sonar recorder records on the first)
                        observation.Data.OBS_TimeStamp = new DateTime(2026, 11, 2 + i).AddMinutes((double)distance);
                        BaseObjects.Insert(ent, observation);
                        if (i > 0 || code != "BAB")
                            continue;
                        // H1's BAB has a photo (1200 x 900) in the project's section pictures
                        ent.SECOBSMM.AddObject(new SECOBSMM { OMM_PK = Guid.NewGuid(), OMM_Observation_FK = observation.PrimaryKey, OMM_Type = "PI1", OMM_Key = "H1_BAB", OMM_FileName = "H1_BAB.jpg" });
                        using (var photo = new System.Drawing.Bitmap(1200, 900))
                            photo.Save(Path.Combine(folders.PictureSecPath, "H1_BAB.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    if (i > 0)
                        continue;
                    // H1's history: two entries, as the section window's history lists them
                    foreach (var (order, text) in new[] { (1, "Built"), (2, "Relined") })
                        ent.SECHIST.AddObject(new SECHIST { H_PK = Guid.NewGuid(), H_Section_FK = section.PrimaryKey, H_EnteringDate = new DateTime(2020 + order, 1, 1), H_Type = "INFO", H_ShortText = text, H_SortOrder = order });
                    var lateral = new LateralSection("L1");
                    lateral.Data.OBJ_Project_FK = project.PrimaryKey;
                    lateral.Data.OBJ_Section_REF = section.PrimaryKey;
                    BaseObjects.Insert(ent, lateral);
                    var lateralInspection = new LsInspection();
                    lateralInspection.Data.INS_Key = "I-L1";
                    lateralInspection.Data.INS_LateralSection_FK = lateral.PrimaryKey;
                    lateralInspection.Data.INS_Job_FK = job.PrimaryKey;
                    lateralInspection.Data.INS_Template_REF = template ?? Template;
                    lateralInspection.Data.INS_Catalog_REF = Catalog;
                    BaseObjects.Insert(ent, lateralInspection);
                    foreach (var (distance, code) in new[] { (0m, "BCD"), (2m, "BAB"), (3.5m, "BDB") })
                    {
                        var observation = new LsObservation(distance, code);
                        observation.Data.OBS_Inspection_FK = lateralInspection.PrimaryKey;
                        BaseObjects.Insert(ent, observation);
                    }
                }
                ent.SaveChanges();
            }
            return connection.FullName;
        }

        /// <summary>
        /// Installs 096's Japan report plug-in into the layout made in dir: the dll in the plug-ins folder, its settings
        /// where the host's config folder for it is (the documents root's Plugins/ReportJapan/Settings.xml, as its
        /// setting panel saves them: a check list, the dialog after a section is saved) and the template it acts on (the
        /// installed template under the key JSWA).
        /// </summary>
        public static void InstallJapanReport(string dir, string plugin, params string[] checks)
        {
            File.Copy(plugin, Path.Combine(dir, "TORLATIX", "Plugins", Path.GetFileName(plugin)), true);
            new XElement("ReportJapanSettings", new XElement("CheckList", checks.Select(c => new XElement("Item", c))), new XElement("ShowDialogAfterSavingSection", true))
                .Save(Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "docs", "Plugins", "ReportJapan")).FullName, "Settings.xml"));
            string templates = Path.Combine(dir, "docs", "Common", "Templates");
            string sewer = File.ReadAllText(Path.Combine(templates, "Sewer.xml")).Replace(Template.ToString(), JswaTemplate.ToString());
            XDocument jswa = XDocument.Parse(sewer);
            jswa.Root.Element("Name").Value = "JSWA";
            jswa.Save(Path.Combine(templates, "JSWA.xml"));
            XDocument toc = XDocument.Load(Path.Combine(templates, "WCTemplate.toc"));
            var entry = new XElement(toc.Root.Element("IdNameRelation"));
            entry.SetAttributeValue("TemplateId", JswaTemplate);
            entry.SetAttributeValue("FileXml", "JSWA.xml");
            entry.SetAttributeValue("Key", "JSWA");
            toc.Root.Add(entry);
            toc.Save(Path.Combine(templates, "WCTemplate.toc"));
        }

        /// <summary>A new SQLite system database (the WCSYS model VX ships) with a user group, the operator and the data dictionary.</summary>
        public static void MakeSystemDatabase(ConnectionInfo connection, string schemas, string metaResources)
        {
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(schemas, "UniDbDefinitions.xml"));
            DataConnector.SchemaResourcePath = schemas;
            DataConnector.MetaResourcePath = metaResources;
            UniSchema schema = ConvertedSchemas.Of(Path.Combine(metaResources, "SQLite", "WCSYS.csdl"), Path.Combine(schemas, "UniSchemaIndexesWCX.xml"));
            File.Delete(connection.FullName);
            UniDataProvider.CreateSQLiteDb(connection.FullName, schema);
            var system = new SystemDatabase(new DataConnector(new DataConnector(connection), "WCSYS"));
            UserGroup group = system.NewUserGroup("Administrators", 9);
            system.Insert(group);
            User user = system.NewUser(UserName, new CryptoCoder().EncryptString(UserName.ToLowerInvariant()));
            user.Data.USER_UserGroup_FK = group.PrimaryKey;
            system.Insert(user);
            // the system types a shipped system database lists (TYPE: the countries, languages, currencies and the other
            // type lists the windows choose from), those the program knows from its older databases (ReverseCompatibilityHelper)
            TemplateConversionEx.InitConversionOnUpgrade();
            var systemTypes = (System.Collections.Generic.List<ReverseCompatibilityHelper.SystemType>)typeof(ReverseCompatibilityHelper)
                .GetProperty("_systemTypes", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            foreach (ReverseCompatibilityHelper.SystemType systemType in systemTypes)
            {
                _Type type = system.NewType(systemType.Name, systemType.Code);
                type.Data.TYP_Description = systemType.Description;
                type.Data.TYP_SortOrder = systemType.SortOrder;
                type.Data.TYP_IsSystem = true;
                type.BypassSortOrder = type.BypassSysData = true;
                system.Insert(type);
            }
            // the data dictionary a shipped system database holds: each model's tables (TABLEDIR) and their columns
            // (VXCOLUMN) in creation order, which the database copies go by (DatabaseTransfer.Copy: MetaDB's index transfer)
            foreach (string model in new[] { "WCSYS", "WCUSER", "WCMETA", "WCCAT" })
            {
                UniSchema tables = ConvertedSchemas.Of(Path.Combine(metaResources, "SQLite", model + ".csdl"), Path.Combine(schemas, "UniSchemaIndexesWCX.xml"));
                tables.SchemaObjects.AutoSetCreationOrder();
                foreach (UniSchemaObject table in tables.SchemaObjects)
                {
                    TableDir entry = system.NewTableDir(table.Name, 0, model, table.CreationOrder);
                    string key = table.SchemaProperties.FirstOrDefault(c => c.IsPrimaryKey)?.Name ?? "";
                    entry.Data.TDIR_OriginalPrefix = key.EndsWith("PK") ? key.Substring(0, key.Length - 2) : "";
                    entry.BypassSortOrder = entry.BypassSysData = true;
                    system.Insert(entry);
                    int order = 0;
                    foreach (UniSchemaProperty column in table.SchemaProperties)
                    {
                        VxColumn entryColumn = system.NewVxColumn(new VXCOLUMN { VX_PK = Guid.NewGuid(), VX_Table_FK = entry.PrimaryKey, VX_Column = column.Name,
                            VX_Type = column.DataType?.Name, VX_IsPersistent = true, VX_CreationOrder = order++ });
                        entryColumn.Insertable = true;
                        entryColumn.BypassSortOrder = entryColumn.BypassSysData = true;
                        system.Insert(entryColumn);
                    }
                }
            }
            system.Commit();
        }

        /// <summary>
        /// Installs the lateral catalog (Catalogs/Laterals/WRC_MSCC-5_UK_ENG_LAT.xml) beside the section catalog into the
        /// layout made in dir. Only the starts that score laterals get it: with a lateral catalog installed the new project
        /// wizard takes it for laterals and finds no template for it (the installed template is the section catalog's).
        /// </summary>
        public static void InstallLateralCatalog(string dir)
        {
            string shipped = Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "Catalogs");
            InstallCatalogs(Path.Combine(dir, "docs", "Common", "Catalogs"), shipped, Path.Combine(shipped, "Laterals"));
        }

        /// <summary>
        /// Installs the catalog files as VX reads them: the texts and codes its catalog reader decrypts
        /// (CatalogBase.DecryptCatalog) encrypted.
        /// </summary>
        private static void InstallCatalogs(string to, params string[] folders)
        {
            string[] files = folders.SelectMany(from => Directory.GetFiles(from, "*.xml")).ToArray();
            string[] encrypted = { "CLASS_Item", "BC_Item", "BC_Code", "BC_ObsText", "CE_Item", "CE_Code", "CE_ObsText", "COL_Column_ID", "COL_Caption",
                "LC_Class_ID", "LC_Caption", "LIST_Caption", "PARAM_Caption", "PARAM_Prefix", "PARAM_Suffix", "RAT_Grade", "RAT_Score",
                "RAO_Formula", "RAV_Formula", "RAP_Formula" };
            Directory.CreateDirectory(to);
            foreach (string file in files)
            {
                XDocument catalog = XDocument.Load(file);
                foreach (XElement value in catalog.Root.Elements().Elements().Where(e => encrypted.Contains(e.Name.LocalName)))
                    value.Value = CatalogCrypto.EnCrypt(value.Value);
                catalog.Save(Path.Combine(to, Path.GetFileName(file)));
            }
            // and converted into Version4 with its table of contents, which the scoring reads (AutoScoring) and the new
            // project wizard's countries and languages come from
            // (each conversion writes a table of contents of its own file's catalogs: the one kept lists them all)
            string version4 = Directory.CreateDirectory(Path.Combine(to, "Version4")).FullName, toc = Path.Combine(version4, "WCCatalog.toc");
            var catalogs = new TORLATIX.ValvaRia.Catalog.WCCatalogToc();
            foreach (string file in files)
            {
                new TORLATIX.ValvaRia.Catalog.Conversion.CatalogConverter(file, version4).Convert();
                catalogs.CatalogHeaders.AddRange(TORLATIX.ValvaRia.Catalog.WCCatalogToc.ReadFromXml(toc).CatalogHeaders);
            }
            catalogs.SaveAsXml(toc);
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, file.Substring(from.Length).TrimStart(Path.DirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
        }
    }
}
