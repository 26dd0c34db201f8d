using System;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using FubarDev.FtpServer;
using Microsoft.Extensions.DependencyInjection;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ObservationModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.PhotoModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ProjectModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using Xunit;

namespace VX.Tests
{
    /// <summary>
    /// The command-line modes of VX started as installed: /protouchEnvironmentFile, /tplgen and
    /// /catgen against the installed SQLite system database (and a catalog database beside it) write their files and
    /// end the process; no window opens.
    /// </summary>
    public class ExchangeCommandLineTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "vxgen-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // rm: VX leaves a folder named with a Windows path (C:\ValvaRia_Projects), which the mapping of MONO_IOMAP hides from Directory.Delete
            if (Environment.GetEnvironmentVariable("VX_KEEP") == null)
                Process.Start("rm", "-rf \"" + dir + "\"").WaitForExit();
        }

        [Fact]
        public void Generator_modes_write_environment_template_and_catalog_files_and_end()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string root = Path.GetFullPath(Path.Combine(bin, "..", "..", "..", "..", ".."));
            // the layout made by VXInstall's program (a second VXInstall.Make in one test process fails: see the VX runs' fixtures)
            var install = new ProcessStartInfo("mono", "\"" + Path.Combine(root, "VXInstall", "bin", "Debug", "net48", "VXInstall.exe") + "\" \"" + dir + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true };
            string exe;
            using (Process installer = Process.Start(install))
            {
                exe = installer.StandardOutput.ReadToEnd().Trim().Split('\n').Last();
                installer.WaitForExit();
            }
            string docs = Path.Combine(dir, "docs"), sys = Path.Combine(docs, "sys");

            // the system database as an installation holds it: its own table directory (CATDIR with three columns),
            // a catalog entry with a password, the ISYBAU entry new catalog entries copy their settings from, a template
            Guid table = Guid.NewGuid(), template = Guid.NewGuid();
            Exec(sys, "WCSYS.DB3", "INSERT INTO TABLEDIR (TDIR_PK, TDIR_Key, TDIR_Schema, TDIR_OriginalPrefix, TDIR_CreationOrder) VALUES (@p0, 'CATDIR', 'WCSYS', 'CDIR_', 1)", table);
            foreach (string column in new[] { "CDIR_PK", "CDIR_Key", "CDIR_Password" })
                Exec(sys, "WCSYS.DB3", "INSERT INTO VXCOLUMN (VX_PK, VX_Table_FK, VX_Column, VX_Type, VX_IsPersistent, VX_CreationOrder) VALUES (@p0, @p1, @p2, 'nvarchar', 1, '1')", Guid.NewGuid(), table, column);
            Exec(sys, "WCSYS.DB3", "INSERT INTO CATDIR (CDIR_PK, CDIR_Key, CDIR_Password, CDIR_Country, CDIR_ObjectType, CDIR_CustomType, CDIR_Usage) VALUES (@p0, 'ISYBAU-SEC', 'secret', 'D', 'SEC', 'ISYBAU2006', 1)", Guid.NewGuid());
            Exec(sys, "WCSYS.DB3", "INSERT INTO SYSTPL (TPL_PK, TPL_Key, TPL_Version, TPL_Type) VALUES (@p0, 'NODETPL', '3', 'SEC')", template);
            string templates = Path.Combine(docs, "Common", "Templates");
            File.WriteAllText(Path.Combine(templates, "node.xml"), $@"<Template ModelVersion=""3.0""><SupportedIdentifiers><TemplateIdentifier Id=""{template}"" Language=""de"" SystemOfUnits=""Metric"" /></SupportedIdentifiers>
<View Name=""detail_n"" Kind=""Detail"" Id=""{Guid.NewGuid()}""><BoundObject ObjectName=""NODE"" /><Column Ordinal=""1"" DataType=""Text""><BoundProperty ObjectName=""NODE"" PropertyName=""NOD_Type"" /></Column></View><Name>NodeTemplate</Name></Template>");
            File.WriteAllText(Path.Combine(templates, "WCTemplate.toc"), $@"<WCTemplateTOC><IdNameRelation TemplateId=""{template}"" FileXml=""node.xml"" Key=""NODETPL"" Version=""3"" SystemOfUnits=""Metric""><AssignedCatalog CatalogId=""{Guid.NewGuid()}"" OrdinalIndex=""1"" Country=""D"" Language=""de"" /></IdNameRelation></WCTemplateTOC>");

            // the catalog database beside it (the WCCAT model VX ships) with one section catalog
            UniDataProvider.DatabaseDefinitions = TORLATIX.UniDataProvider.UniDbTypeMapping.UniDbDefinitions.CreateFromXml(Path.Combine(docs, "Common", "Schemas", "UniDbDefinitions.xml"));
            UniDataProvider.CreateSQLiteDb(Path.Combine(sys, "WCCAT.DB3"), TORLATIX.UniDataProvider.Schema.UniSchemaConverter.ConvertEFCSDLDefinition(
                Path.Combine(dir, "TORLATIX", "MetaResources", "SQLite", "WCCAT.csdl"), Path.Combine(docs, "Common", "Schemas", "UniSchemaIndexesWCX.xml")));
            Guid catalog = Guid.NewGuid();
            Exec(sys, "WCCAT.DB3", "INSERT INTO CATALOG (CAT_PK, CAT_Country, CAT_Language, CAT_ObjectType, CAT_BaseType, CAT_CustomType, CAT_Version, CAT_Description, CAT_SortOrder) VALUES (@p0, 'D', 'de', 'SEC', 'EN13508', 'ISYBAU2017', '1', 'Haltung', 1)", catalog);
            Exec(sys, "WCCAT.DB3", "INSERT INTO CATVER (VER_PK, VER_Version, VER_Date, VER_Type) VALUES (@p0, '3.0', @p1, 'CAT')", Guid.NewGuid(), new DateTime(2026, 1, 1));

            string system = "SQLite:Data Source=" + Path.Combine(sys, "WCSYS.DB3");
            string environment = Path.Combine(dir, "env.xml"), out1 = Path.Combine(dir, "tpl"), out2 = Path.Combine(dir, "cat");
            // a generating run's folder is an installation image: the data models under Program Files\TORLATIX
            foreach (string output in new[] { out1, out2 })
                foreach (string model in Directory.GetFiles(Path.Combine(dir, "TORLATIX", "MetaResources"), "*", SearchOption.AllDirectories))
                {
                    string target = Path.Combine(output, "Program Files", "TORLATIX", "MetaResources", model.Substring(Path.Combine(dir, "TORLATIX", "MetaResources").Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(model, target);
                }
            Run(exe, "/protouchEnvironmentFile", environment, "/wcsys=" + system);
            Run(exe, "/tplgen:" + out1, "/wccat=" + system);
            Run(exe, "/catgen:" + out2, "/wccat=" + system);

            // the environment file: the catalog entries without their excluded columns
            XElement[] entries = XDocument.Load(environment).Root.Elements("CATDIR").ToArray();
            Assert.Contains(entries, e => (string)e.Element("CDIR_Key") == "ISYBAU-SEC");
            Assert.DoesNotContain(entries, e => e.Element("CDIR_Password") != null);
            // the template as the template provider holds it, named by key and version
            string exported = Path.Combine(out1, "ProgramData", "TORLATIX", "Common", "Exports", "NODETPL.3.xml");
            Assert.Contains("NOD_Type", File.ReadAllText(exported));
            // the catalog: registered in the system database, written with its check, listed in the table of contents;
            // the ISYBAU entry, which the catalog database does not hold, is marked as an error
            string catalogs = Path.Combine(out2, "ProgramData", "TORLATIX", "Common", "Catalogs");
            XNamespace ns = "http://tempuri.org/ValvaRiaCatalog.xsd";
            XElement written = XDocument.Load(Path.Combine(catalogs, "EN13508_ISYBAU2017_D_de_SEC.xml")).Root.Element(ns + "CATALOG");
            Assert.Equal(catalog.ToString(), (string)written.Element(ns + "CAT_PK"));
            Assert.False(string.IsNullOrEmpty((string)written.Element(ns + "CAT_Check")));
            Assert.Contains("EN13508_ISYBAU2017_D_de", File.ReadAllText(Path.Combine(catalogs, "Catalogs.toc")));
            Assert.True(File.Exists(Path.Combine(catalogs, "_ISYBAU-SEC.error")));
        }

        private static void Exec(string folder, string file, string sql, params object[] values)
        {
            using (var connector = new DataConnector(new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = file }))
            using (DbCommand command = connector.CreateDbCommand(sql))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@p" + i;
                    parameter.Value = values[i];
                    command.Parameters.Add(parameter);
                }
                command.ExecuteNonQuery();
            }
        }

        /// <summary>VX with the arguments; it ends by itself (it kills its own process when a mode is done).</summary>
        private void Run(string exe, params string[] args)
        {
            var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            { UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(exe), RedirectStandardOutput = true, RedirectStandardError = true };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(dir, "userdata");
            using (Process vx = Process.Start(start))
            {
                vx.OutputDataReceived += (s, e) => { };
                vx.ErrorDataReceived += (s, e) => { };
                vx.BeginOutputReadLine();
                vx.BeginErrorReadLine();
                bool ended = vx.WaitForExit(90 * 1000);
                if (!ended) vx.Kill();
                Assert.True(ended, "VX did not end: " + string.Join(" ", args));
            }
        }
    }

    /// <summary>One start of VX for the data exchange jobs (the driver's ExchangeGroup, MergeGroup, ImportGroup, ShapeGroup, WebGroup, DownloadGroup) and ShellSelectGroup.</summary>
    public sealed class ExchangeRun : VxRun, IDisposable
    {
        public ExchangeRun() : base(FtpServer.Start(Web("Exchange+Merge+Import+Shape+Web+Download+ShellSelect"))) { }

        /// <summary>The web platform's stand-in the Web group starts, on the port VX's installed web settings name.</summary>
        private static string Web(string group)
        {
            Environment.SetEnvironmentVariable("VX_WEB", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ValvaRiaWeb.exe"));
            return group;
        }

        void IDisposable.Dispose()
        {
            Dispose();
            FtpServer.Stop();
        }
    }

    /// <summary>
    /// An FTP server on this machine (127.0.0.1, a free port; anonymous, a folder of its own) for the transfer window's
    /// upload and download; VX, started after it, finds its address and folder in VX_FTP.
    /// </summary>
    internal static class FtpServer
    {
        private static FubarDev.FtpServer.IFtpServerHost host;

        internal static string Folder { get; private set; }

        internal static string Start(string group)
        {
            Folder = Path.Combine(Path.GetTempPath(), "vxftp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var services = new ServiceCollection();
            services.Configure<FubarDev.FtpServer.FileSystem.DotNet.DotNetFileSystemOptions>(o => o.RootPath = Folder);
            services.AddFtpServer(b => b.UseDotNetFileSystem().EnableAnonymousAuthentication());
            services.AddSingleton<FubarDev.FtpServer.AccountManagement.Anonymous.IAnonymousPasswordValidator, FubarDev.FtpServer.AccountManagement.Anonymous.NoValidation>();
            services.Configure<FubarDev.FtpServer.FtpServerOptions>(o => { o.ServerAddress = "127.0.0.1"; o.Port = port; });
            host = services.BuildServiceProvider().GetRequiredService<FubarDev.FtpServer.IFtpServerHost>();
            host.StartAsync(System.Threading.CancellationToken.None).Wait();
            Environment.SetEnvironmentVariable("VX_FTP", "127.0.0.1:" + port + "|" + Folder);
            return group;
        }

        internal static void Stop()
        {
            host.StopAsync(System.Threading.CancellationToken.None).Wait();
            if (Environment.GetEnvironmentVariable("VX_KEEP") == null)
                Directory.Delete(Folder, true);
        }
    }

    /// <summary>The settings backup and its restore at the next start, in the two starts of the collection "Session".</summary>
    [Collection("Session")]
    public class SettingsRestoreTests
    {
        private readonly SessionRun vx;

        public SettingsRestoreTests(SessionRun vx) => this.vx = vx;

        [Fact]
        public void Settings_backup_is_restored_by_the_next_start()
        {
            Assert.True(vx.Seen.ContainsKey("restore request"), string.Join(" | ", vx.Seen));
            Assert.Equal("True", vx.Seen["backup created"]);
            // the request names the backup and the one group chosen in the picker
            Assert.Contains("settings.vxbac;Merge=false", vx.Seen["restore request"]);
            Assert.Contains("FilterConfig.conf", vx.Seen["restore request"]);
            // the next start restored the backup's filter configuration before it loaded its filter
            Assert.Equal("Saved query", vx.Seen["restored filters"]);
        }
    }

    public class ExchangeTests : IClassFixture<ExchangeRun>
    {
        private readonly ExchangeRun vx;

        public ExchangeTests(ExchangeRun vx) => this.vx = vx;

        [Fact]
        public void Copy_project_writes_a_registered_copy_with_the_sections_inspections_and_observations()
        {
            Assert.True(vx.Seen.ContainsKey("copy status"), string.Join(" | ", vx.Seen));
            // the copy without a name was refused, nothing written
            Assert.Equal("|0", vx.Seen["copy without name"]);
            Assert.Equal("Project successfully copied.", vx.Seen["copy status"]);
            string db = Path.Combine(vx.Folder, "copies", "P1copy", "DB");
            Assert.Equal("H1|H2", Query(db, "P1copy.db3", "SELECT OBJ_Key FROM SECTION ORDER BY OBJ_Key"));
            Assert.Equal("I-H1|I-H2", Query(db, "P1copy.db3", "SELECT INS_Key FROM SECINSP ORDER BY INS_Key"));
            Assert.Equal("6", Query(db, "P1copy.db3", "SELECT COUNT(*) FROM SECOBS"));
            Assert.Equal("P1copy", Query(db, "P1copy.db3", "SELECT PRJ_Key FROM PROJECT"));
            // attached to the project list
            Assert.Equal("P1copy.db3", Query(Path.Combine(vx.Folder, "docs", "sys"), "WCSYS.DB3", "SELECT PDIR_Database FROM PROJDIR WHERE PDIR_Key = 'P1copy'"));
        }

        [Fact]
        public void Export_writes_the_open_projects_sections_inspections_and_observations_to_an_exchange_file()
        {
            Assert.True(vx.Seen.ContainsKey("export protocol"), string.Join(" | ", vx.Seen));
            // the installed data exchange settings offer the ValvaRia standard; the wizard's protocol says it was done
            Assert.Equal("ValvaRia", vx.Seen["export formats"]);
            Assert.Contains("Project was successfully exported.", vx.Seen["export protocol"]);
            // the file as the standard writes it: the project's objects with their inspections and observations
            XElement file = XDocument.Load(Path.Combine(vx.Folder, "exchange", "P1.xml")).Root;
            Assert.Equal("P1", (string)file.Element("PROJECT").Element("PRJ_Key"));
            Assert.Equal(new[] { "H1", "H2" }, file.Elements("SECTION").Select(e => (string)e.Element("OBJ_Key")).OrderBy(k => k));
            Assert.Equal(new[] { "I-H1", "I-H2" }, file.Elements("SECINSP").Select(e => (string)e.Element("INS_Key")).OrderBy(k => k));
            Assert.Equal(6, file.Elements("SECOBS").Count());
            Assert.Equal(new[] { "S1", "S2", "S3" }, file.Elements("NODE").Select(e => (string)e.Element("OBJ_Key")).OrderBy(k => k));
        }

        [Fact]
        public void Import_of_the_exported_file_makes_a_new_project_with_its_sections_inspections_and_observations()
        {
            Assert.True(vx.Seen.ContainsKey("import protocol"), string.Join(" | ", vx.Seen));
            // the file is known as ValvaRia's own (its root WCUSER); the name it gives, P1, is a project's already
            Assert.EndsWith("next=True", vx.Seen["import file"]);
            Assert.Equal("panDatabase P1 next=False", vx.Seen["import target"]);
            Assert.Contains("Project was successfully imported.", vx.Seen["import protocol"]);
            // the new project in the projects folder of the settings, registered, with the exported objects
            string db = Path.Combine(vx.Folder, "projects", "P1imp", "DB");
            Assert.Equal("P1imp", Query(db, "P1imp.db3", "SELECT PRJ_Key FROM PROJECT"));
            Assert.Equal("H1|H2", Query(db, "P1imp.db3", "SELECT OBJ_Key FROM SECTION ORDER BY OBJ_Key"));
            Assert.Equal("S1|S2|S3", Query(db, "P1imp.db3", "SELECT OBJ_Key FROM NODE ORDER BY OBJ_Key"));
            Assert.Equal("I-H1|I-H2", Query(db, "P1imp.db3", "SELECT INS_Key FROM SECINSP ORDER BY INS_Key"));
            Assert.Equal("6", Query(db, "P1imp.db3", "SELECT COUNT(*) FROM SECOBS"));
            Assert.Equal("P1imp.db3", Query(Path.Combine(vx.Folder, "docs", "sys"), "WCSYS.DB3", "SELECT PDIR_Database FROM PROJDIR WHERE PDIR_Key = 'P1imp'"));
        }

        [Fact]
        public void Transfer_takes_a_project_up_to_an_FTP_server_and_back()
        {
            Assert.True(vx.Seen.ContainsKey("download status"), string.Join(" | ", vx.Seen));
            Assert.Contains("P1;DIR", vx.Seen["upload items"]);
            Assert.StartsWith("Transfer finished", vx.Seen["upload status"]);
            // on the server: the project's folder with its databases, listed for the download
            Assert.True(File.Exists(Path.Combine(FtpServer.Folder, "P1", "DB", "P1.db3")), string.Join("|", Directory.GetFileSystemEntries(FtpServer.Folder)));
            Assert.Contains("P1;", vx.Seen["download items"]);
            Assert.StartsWith("Transfer finished", vx.Seen["download status"]);
            // back: the same project
            string db = Path.Combine(vx.Folder, "back", "P1", "DB");
            Assert.Equal("H1|H2", Query(db, "P1.db3", "SELECT OBJ_Key FROM SECTION ORDER BY OBJ_Key"));
            Assert.Equal("6", Query(db, "P1.db3", "SELECT COUNT(*) FROM SECOBS"));
        }

        [Fact]
        public void Download_manager_downloads_the_work_groups_project_from_the_FTP_server_into_the_projects_folder()
        {
            Assert.True(vx.Seen.ContainsKey("download manager"), string.Join(" | ", vx.Seen));
            Assert.StartsWith("TORLATIX.App.ValvaRia.Transfer", vx.Seen["download manager login"]);
            // after sign-in the downloader names the FTP host of its settings and has fetched the work group's list
            // (project P1copy) and P1copy's file list from it
            string[] seen = vx.Seen["download manager"].Split('|');
            Assert.Contains("Host: [ftp://127.0.0.1:", seen[0]);
            Assert.Equal("P1copy", seen[1]);
            Assert.StartsWith("P1copy/P1copy\\DB\\", seen[2]);
            // downloaded into the projects folder of the settings and registered there
            string db = Path.Combine(vx.Folder, "projects", "P1copy", "DB");
            Assert.Equal("H1|H2", Query(db, "P1copy.db3", "SELECT OBJ_Key FROM SECTION ORDER BY OBJ_Key"));
            Assert.Equal(db, Query(Path.Combine(vx.Folder, "docs", "sys"), "WCSYS.DB3", "SELECT PDIR_ServerOrPath FROM PROJDIR WHERE PDIR_Key = 'P1copy'"));
        }

        [Fact]
        public void Media_distribution_hands_the_wizard_a_filtered_copy_of_the_open_project()
        {
            Assert.True(vx.Seen.ContainsKey("media project"), string.Join(" | ", vx.Seen));
            // the open SQLite project is always distributed as a copy, made inside the project's folder
            Assert.EndsWith("P1.db3|P1|True", vx.Seen["media project"]);
            string db = Path.Combine(vx.Folder, "media");
            Assert.Equal("H1|H2", Query(db, "P1.db3", "SELECT OBJ_Key FROM SECTION ORDER BY OBJ_Key"));
            Assert.Equal("I-H1|I-H2", Query(db, "P1.db3", "SELECT INS_Key FROM SECINSP ORDER BY INS_Key"));
            Assert.Equal("6", Query(db, "P1.db3", "SELECT COUNT(*) FROM SECOBS"));
        }

        [Fact]
        public void Media_distribution_writes_the_light_viewer_package_the_light_viewer_reads()
        {
            Assert.True(vx.Seen.ContainsKey("light viewer status"), string.Join(" | ", vx.Seen));
            // without a target folder the wizard refuses, nothing written
            Assert.Equal("Please choose a target folder and the light viewer package.|False", vx.Seen["light viewer without folder"]);
            string package = Path.Combine(vx.Folder, "lightviewer");
            Assert.Equal("The light viewer package was written to " + package + ".", vx.Seen["light viewer status"]);
            // the light viewer's own reader (084) on the package's index (its setting LuceneDataPath ../App_Data: App.config),
            // run one folder below the package as the light viewer is
            string directory = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.Combine(package, "App_Data");
            try
            {
                var projects = new ProjectService();
                Assert.Equal("P1", projects.GetProjectName());
                // (in the order of their keys: the index's hits come back in the order of its segments)
                var sections = projects.GetDataForView(ProjectConst.TabSection, projects.GetTemplateColumnInfoForView(ProjectConst.TabSection))
                    .OrderBy(row => row.Dict["OBJ_Key"].ToString(), StringComparer.Ordinal).ToList();
                Assert.Equal("H1|H2", string.Join("|", sections.Select(row => row.Dict["OBJ_Key"])));
                var inspections = sections.Select(row => projects.GetInspectionsForProjectItem(int.Parse(row.Id)).Single()).ToList();
                Assert.Equal("I-H1|I-H2", string.Join("|", inspections.Select(inspection => inspection.Name)));
                var observations = new ObservationService();
                var columns = observations.GetTemplateColumnInfoForView(ProjectConst.TabSection);
                Assert.Equal("BCD|BAB|BDB", string.Join("|", observations.GetDataForInspection(ProjectConst.TabSection, columns, inspections[0].Id).Select(row => row.Dict["OBS_OpCode"])));
                // H1's photo, copied with the package under Projects/P1
                var photo = new PhotoService().GetPhotoForInspection(new ProjectItemDTO { InspectionId = inspections[0].Id }).Single();
                Assert.Equal("H1_BAB", photo.FileName);
                Assert.Equal(Path.Combine(package, "Projects", "P1", "Picture", "Sec", "H1_BAB.jpg"), Path.GetFullPath(photo.FullPath.Replace('\\', '/')));
                Assert.Empty(new PhotoService().GetPhotoForInspection(new ProjectItemDTO { InspectionId = inspections[1].Id }));
            }
            finally
            {
                Environment.CurrentDirectory = directory;
            }
        }

        [Fact]
        public void Merge_adds_the_new_section_and_inspection_of_a_field_copy_to_the_project()
        {
            Assert.True(vx.Seen.ContainsKey("merge finish"), string.Join(" | ", vx.Seen));
            Assert.Equal("The projects were merged.", vx.Seen["merge finish"]);
            string db = Path.GetDirectoryName(vx.Project);
            Assert.Equal("H1|H2|H3", Query(db, "P1.db3", "SELECT OBJ_Key FROM SECTION WHERE OBJ_Key LIKE 'H%' ORDER BY OBJ_Key"));
            Assert.Equal("I-H1|I-H2|I-H3", Query(db, "P1.db3", "SELECT INS_Key FROM SECINSP WHERE INS_Key LIKE 'I-H%' ORDER BY INS_Key"));
        }

        [Fact]
        public void Drone_import_adds_the_tagged_flight_as_a_section_with_its_observations_and_video_once()
        {
            Assert.True(vx.Seen.ContainsKey("drone finish 1"), string.Join(" | ", vx.Seen));
            Assert.StartsWith("Packages imported: 1 of 1.", vx.Seen["drone finish 0"]);
            // the same flight again is refused (the package counts as read)
            Assert.EndsWith("Section F7 already exists; the flight was not imported", vx.Seen["drone finish 1"]);
            string db = Path.GetDirectoryName(vx.Project);
            Assert.Equal("6", Query(db, "P1.db3", "SELECT CAST(OBJ_Length AS INTEGER) FROM SECTION WHERE OBJ_Key = 'F7'"));
            Assert.Equal("MH1|MH2", Query(db, "P1.db3", "SELECT OBJ_Key FROM NODE WHERE OBJ_Key LIKE 'MH%' ORDER BY OBJ_Key"));
            Assert.Equal("MH 0|GP 3|MHF 6", Query(db, "P1.db3", "SELECT OBS_OpCode || ' ' || CAST(OBS_Distance AS INTEGER) FROM SECOBS JOIN SECINSP ON OBS_Inspection_FK = INS_PK JOIN SECTION ON INS_Section_FK = OBJ_PK WHERE OBJ_Key = 'F7' ORDER BY OBS_SortOrder"));
            Assert.Equal("video", File.ReadAllText(Path.Combine(Path.GetDirectoryName(db), "Video", "Sec", "F7_1.mp4")));
        }

        [Fact]
        public void Shape_file_import_makes_a_registered_project_with_the_mapped_pipes_and_their_lines()
        {
            Assert.True(vx.Seen.ContainsKey("shape finish"), string.Join(" | ", vx.Seen));
            Assert.Equal("Project successfully created!", vx.Seen["shape finish"]);
            string db = Path.Combine(vx.Folder, "projects", "SHP1", "DB");
            Assert.Equal("SHP1", Query(db, "SHP1.db3", "SELECT PRJ_Key FROM PROJECT"));
            // the file's PIPE_REF as the key, its line read downstream as the section's shape
            Assert.Equal("SH1 LINESTRING ZM(25 0 0 258,0 0 0 258)|SH2 LINESTRING ZM(25 40 0 258,25 0 0 258)", Query(db, "SHP1.db3", "SELECT OBJ_Key || ' ' || OBJ_Shape_WKT FROM SECTION ORDER BY OBJ_Key"));
            Assert.Equal("SHP1.db3", Query(Path.Combine(vx.Folder, "docs", "sys"), "WCSYS.DB3", "SELECT PDIR_Database FROM PROJDIR WHERE PDIR_Key = 'SHP1'"));
        }

        [Fact]
        public void Web_projects_manager_signs_in_at_the_web_and_lists_the_companys_web_projects_beside_the_open_one()
        {
            Assert.True(vx.Seen.ContainsKey("web projects"), string.Join(" | ", vx.Seen));
            Assert.Contains("enabled=True", vx.Seen["tool DATAEXCHANGE_MANAGEWEBPROJECTS"]);
            // the forged token is refused, the user's token signs in
            Assert.Equal("<p>False</p>|<p>True</p>", vx.Seen["web sign-in"]);
            // the web projects of the company (Harbour, and the one of P1's id, which the imported P1imp has too: VX lists a
            // project by its id) beside the registered projects of this machine
            Assert.Equal("Harbour vx=False web=True|P1copy vx=True web=False|P1imp vx=True web=True|SHP1 vx=True web=False", vx.Seen["web projects"]);
            Assert.Equal("4 projects", vx.Seen["web status"]);
        }

        [Fact]
        public void Enterprise_synchronization_keeps_the_signed_in_companys_master_projects_and_work_orders()
        {
            Assert.True(vx.Seen.ContainsKey("enterprise sync"), string.Join(" | ", vx.Seen));
            // from the web's master projects of the user's company, into the user's repository (ValvaRiaVX/Enterprise); the
            // work order of a project on this machine goes by the local project's name (P1's id, which P1imp has: see above)
            Assert.Equal("North district|P1copy Submitted|P1imp InProgress|WO Quay Draft", vx.Seen["enterprise sync"]);
            // the enterprise view's work orders panel lists them by status
            Assert.Equal(new[] { "Draft:WO Quay", "InProgress:P1imp", "Submitted:P1copy" }, vx.Seen["enterprise view"].Split('|').OrderBy(o => o));
        }

        [Fact]
        public void Enterprise_upload_media_is_refused_at_the_licences_storage_and_behind_it_puts_the_project_on_the_web()
        {
            Assert.True(vx.Seen.ContainsKey("upload media work order"), string.Join(" | ", vx.Seen));
            // the dialog lists the submitted work order of a project on this machine
            Assert.Equal("P1copy checked=True", vx.Seen["upload media orders"]);
            // the company licence of the web gives no storage: the upload manager refuses the project (its queue log still
            // says it was added)
            Assert.StartsWith("Failed NotEnoughSpace|", vx.Seen["upload media refused"]);
            Assert.EndsWith("Project P1copy with media added to queue.", vx.Seen["upload media refused"]);
            // behind that check: the databases (the upload's copies), the project file and the photo on the web's storage,
            // the photo as large as on this machine; the web imported it
            string[] stored = vx.Seen["upload media stored"].Split('|');
            Assert.Equal(new[] { "OnWeb", "DB/P1copy.db3", "DB/P1copy_Meta.db3", "Picture/Sec/H1_BAB.jpg", "project.vx" }, stored.Select(f => f.Split(' ')[0]));
            Assert.Contains(vx.Seen["upload media local"], stored);
            // VX set the work order on the web ready to review (4), uploaded in full (0)
            Assert.Equal("4 0", vx.Seen["upload media work order"]);
        }

        [Fact]
        public void Enterprise_overview_passes_the_connection_check_and_opens_the_overview_page()
        {
            Assert.True(vx.Seen.ContainsKey("thrown ENTERPRISE_OVERVIEW"), string.Join(" | ", vx.Seen));
            // the web answers the check, VX hands the page's address to the system; Mono finds no program to open it with
            Assert.Contains("Cannot find the specified file", vx.Seen["thrown ENTERPRISE_OVERVIEW"]);
            Assert.Contains("EnterpriseWebConnector.OpenEnterpriseOverview", vx.Seen["thrown ENTERPRISE_OVERVIEW"]);
        }

        [Fact]
        public void File_loader_shell_with_select_opens_the_project_and_makes_the_object_current()
        {
            Assert.True(vx.Seen.ContainsKey("shell select"), string.Join(" | ", vx.Seen));
            // from the project VX opened last (the imported P1imp) to the shape file import's SHP1, its section SH2 current
            Assert.StartsWith("P1imp ", vx.Seen["shell select before"]);
            Assert.Equal("RanToCompletion SHP1 SH2", vx.Seen["shell select"]);
        }

        [Fact]
        public void Settings_backup_to_the_web_is_restored_from_the_web()
        {
            Assert.True(vx.Seen.ContainsKey("web restore request"), string.Join(" | ", vx.Seen));
            Assert.StartsWith("The backup is on ValvaRia Web.|1 ", vx.Seen["web backup"]);
            Assert.Matches($"^{Environment.MachineName}-{Environment.UserName}-\\d{{14}}\\.vxbac$", vx.Seen["web backups"]);
            // the request names the backup downloaded from the web and the group chosen; it holds the filter configuration
            // of the backup time, which the next start restores (SettingsRestoreTests)
            string[] request = vx.Seen["web restore request"].Split('|');
            Assert.EndsWith(vx.Seen["web backups"] + ";Merge=false", request[0]);
            Assert.Contains(request, line => line.EndsWith("FilterConfig.conf"));
            using (ZipArchive zip = ZipFile.OpenRead(request[0].Split(';')[0].Replace('\\', Path.DirectorySeparatorChar)))
            using (var reader = new StreamReader(zip.Entries.First(e => e.FullName.EndsWith("FilterConfig.conf")).Open()))
                Assert.Contains("<Name>Web query</Name>", reader.ReadToEnd());
        }

        [Fact]
        public void Geodatabase_import_is_refused_by_the_stand_in_and_VX_says_so()
        {
            Assert.True(vx.Seen.ContainsKey("gdb source"), string.Join(" | ", vx.Seen));
            // VX says the folder cannot be opened (the File Geodatabase API's stand-in), and the source step lists no table
            Assert.Contains("The geodatabase cannot be opened:", vx.Seen["gdb refused"]);
            Assert.Contains("pipes.gdb' cannot be opened", vx.Seen["gdb refused"]);
            Assert.Equal("PANEL_SHAPES_MAPPING True tables=0", vx.Seen["gdb source"]);
        }

        [Fact]
        public void Converter_takes_a_V8_project_and_stops_where_MS_Access_is_needed()
        {
            Assert.True(vx.Seen.ContainsKey("converter finish"), string.Join(" | ", vx.Seen));
            // without a V8 database the wizard does not go on
            Assert.Equal("next=False", vx.Seen["converter without source"]);
            Assert.StartsWith("The project was not converted:", vx.Seen["converter finish"]);
            Assert.Contains("P8.mdb cannot be opened (MS Access)", vx.Seen["converter finish"]);
            Assert.False(Directory.Exists(Path.Combine(vx.Folder, "projects", "P8")));
        }

        internal static string Query(string folder, string file, string sql)
        {
            using (var connector = new DataConnector(new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = file }))
            using (DbCommand command = connector.CreateDbCommand(sql))
            using (DbDataReader reader = command.ExecuteReader())
            {
                var values = new System.Collections.Generic.List<string>();
                while (reader.Read()) values.Add(Convert.ToString(reader[0]));
                return string.Join("|", values);
            }
        }
    }
}
