/*
 * Builds a throwaway SQLite project on disk with a one-class catalog and three templates, writes a
 * drone package beside it, and runs the drone Importer over that package. OpenProject sets
 * process-wide paths and configuration before any catalog, template or database is created, and it
 * is called before the Importer is built; NewPackage only writes files. The first test checks the
 * imported section, nodes, observations and copied media, then runs a second Importer over the
 * same package and expects a duplicate-flight warning. The second puts an incomplete flight ahead
 * of the good one and expects one import and no errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Drone.Import;
using TORLATIX.ValvaRia.Drone.Import.Flyability;
using TORLATIX.ValvaRia.Standards;
using Standards.Tests;
using Xunit;

namespace DroneTests
{
    /// <summary>
    /// A drone package imported into the open project, as VX's drone import wizard runs it: the
    /// tagged flight becomes a section between two manholes, with a start, a picture and an end
    /// observation at their distances along the trajectory, and its video, index file and picture
    /// in the project's media folders.
    /// </summary>
    public class DroneImportTests
    {
        /// <summary>
        /// The Schemas paths below are resolved against the folder the test assembly was loaded
        /// from.
        /// </summary>
        private static string Bin => Path.GetDirectoryName(typeof(DroneImportTests).Assembly.Location);

        /// <summary>An open SQLite project whose default job has a section catalog (codes MH, MHF, GP) and templates.</summary>
        private static WCProject OpenProject(string folder)
        {
            // These are static settings shared by the whole process: every call overwrites them,
            // so tests in one run share the last values written.
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "ValvaRiaTests_Install", "TORLATIX");
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(Bin, "Schemas", "UniDbDefinitions.xml"));
            DataConnector.SchemaResourcePath = Path.Combine(Bin, "Schemas");
            TORLATIXCommon.Application.Configuration = new ProgramConfig(null);
            TORLATIX.Core.BaseConfig.Instance = TORLATIXCommon.Application.Configuration;

            // The catalog holds one code class with just the three codes the imported observations
            // are checked against: MH for the start, GP for the picture and MHF for the end, as
            // the first test's expected op codes show.
            var catalog = new TestCatalog("UK_ENG_DRONE", (long)(CatalogStyleFlag.WellFormatted | CatalogStyleFlag.EnglishType));
            var general = catalog.CodeClass("General");
            foreach (string code in new[] { "MH", "MHF", "GP" })
                catalog.BaseCode(general, code);
            string catalogFolder = catalog.Save();
            // The helper is not kept: only the effect of constructing it for this catalog is
            // needed, with backgroundLoad turned off.
            new CatalogHelper(catalog.Name, catalogFolder, TestCatalog.SchemaFolder, catalogFolder, backgroundLoad: false);

            // Section, lateral and node templates of the catalog.
            string templates = Path.Combine(folder, "Templates");
            Directory.CreateDirectory(templates);
            // One fresh template id per kind, in the order section, lateral, node; ids[0], ids[1]
            // and ids[2] are wired into the job's default section, lateral and node templates
            // below, so the order matters.
            var ids = new[] { Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid() };
            string toc = "";
            for (int i = 0; i < ids.Length; i++)
            {
                // Each template file and its table-of-contents entry name the same id and the
                // catalog's key, which ties every template to this catalog.
                File.WriteAllText(Path.Combine(templates, "t" + i + ".xml"), $@"<Template ModelVersion=""3.0""><SupportedIdentifiers><TemplateIdentifier Id=""{ids[i]}"" Language=""en"" SystemOfUnits=""Metric"" /></SupportedIdentifiers><AssignedCatalogs><Catalog Id=""{catalog.Key}"" TemplateIdentifier=""{ids[i]}"" /></AssignedCatalogs><Name>T{i}</Name></Template>");
                toc += $@"<IdNameRelation TemplateId=""{ids[i]}"" FileXml=""t{i}.xml"" Key=""T{i}"" Version=""1"" SystemOfUnits=""Metric""><AssignedCatalog CatalogId=""{catalog.Key}"" OrdinalIndex=""1"" Country=""UK"" Language=""en"" /></IdNameRelation>";
            }
            // The table of contents is written only once the loop has gathered all three entries.
            File.WriteAllText(Path.Combine(templates, "WCTemplate.toc"), "<WCTemplateTOC>" + toc + "</WCTemplateTOC>");
            TORLATIX.ValvaRia.Template.TemplateCatalogProvider.TemplateDirectory = templates;

            // The user schema comes from the SQLite csdl metadata plus an index description and is
            // turned into an empty Project.db3 in the test folder.
            UniSchema schema = ConvertedSchemas.Of(Path.Combine(DataConnector.MetaResourcePath, "SQLite", "WCUSER.csdl"), Path.Combine(Bin, "Schemas", "UniSchemaIndexesWCX.xml"));
            UniDataProvider.CreateSQLiteDb(Path.Combine(folder, "Project.db3"), schema);
            var info = new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "Project.db3" };
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities((System.Data.Entity.Core.EntityClient.EntityConnection)connector.Connection))
            {
                // The project's path is the test folder, the same folder under which the first
                // test later looks for the copied video and picture.
                context.AddToPROJECT(new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "North", PRJ_Path = folder });
                // The default job points at the catalog by key and at the three templates by id.
                context.AddToJOB(new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "TV", JOB_Type = "TVI", JOB_IsDefault = true, JOB_DefSectionCat_REF = catalog.Key,
                    JOB_DefSectionTpl_REF = ids[0], JOB_DefLateralTpl_REF = ids[1], JOB_DefNodeTpl_REF = ids[2] });
                context.SaveChanges();
            }
            // The project is opened through a fresh connector after the seeding context has been
            // disposed; SetCurrent makes it the current project. The importer is given no project,
            // and the assertions read its results from this one.
            var project = WCProject.OpenUserDatabase(null, new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false));
            project.SetCurrent();
            // The section video and picture folders are created empty; the first test reads the
            // copied files from them.
            Directory.CreateDirectory(Path.Combine(folder, "Video", "Sec"));
            Directory.CreateDirectory(Path.Combine(folder, "Picture", "Sec"));
            return project;
        }

        /// <summary>A package: one flight with a trajectory (3 m a second), a video, and a start, a picture and a stop point.</summary>
        private static string NewPackage(string folder)
        {
            string package = Path.Combine(folder, "Package");
            Directory.CreateDirectory(Path.Combine(package, "map"));
            // The trajectory has one point a second, moving 3 m along x at a constant depth. The
            // start and stop tags at 1 s and 3 s fall on x 3 and x 9, which are 6 m apart; the
            // picture at 2 s falls on x 6, 3 m past the start.
            File.WriteAllText(Path.Combine(package, "map", "t.txt"), "time pos_x[m] pos_y[m] pos_z[m]\n0 0 0 -1\n1 3 0 -1\n2 6 0 -1\n3 9 0 -1\n4 12 0 -1\n");
            // The media files hold short texts, so the tests can recognise the copies by their
            // content.
            File.WriteAllText(Path.Combine(package, "v.mp4"), "video");
            File.WriteAllText(Path.Combine(package, "p.jpg"), "picture");
            // The efly index: flight F7 refers to the map folder, the trajectory and the video
            // above. Its three points of interest are a start-tagged one, an untagged one with a
            // comment and a picture, and a stop-tagged one, at times 1, 2 and 3.
            File.WriteAllText(Path.Combine(package, "f.efly"), @"{ ""contents"": { ""flights"": [ {
  ""properties"": { ""designation"": { ""flight_name"": ""F7"", ""mission_name"": ""M1"", ""date_time"": ""1700000000"" } },
  ""maps"": [ { ""folder"": ""map"", ""trajectories"": [ { ""traj_file"": ""t.txt"" } ] } ],
  ""files"": { ""videos"": [ ""v.mp4"" ] },
  ""pois"": [
    { ""name"": ""MH1"", ""comment"": """", ""tags"": [ ""start_inspection"" ], ""perspectives"": [ { ""cameraImage"": """", ""time"": ""1"" } ] },
    { ""name"": ""POI 2"", ""comment"": ""crack"", ""tags"": [], ""perspectives"": [ { ""cameraImage"": ""p.jpg"", ""time"": ""2"" } ] },
    { ""name"": ""MH2"", ""comment"": """", ""tags"": [ ""stop_inspection"" ], ""perspectives"": [ { ""cameraImage"": """", ""time"": ""3"" } ] } ] } ] } }");
            return package;
        }

        [Fact]
        public void TaggedFlightBecomesASectionWithItsObservationsAndMedia()
        {
            // A unique folder under the temp path keeps each run's project and package apart.
            string folder = Path.Combine(Path.GetTempPath(), "vxdrone-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            WCProject project = OpenProject(folder);
            var errors = new List<string>();
            var importer = new Importer();
            importer.Init();

            // Execute takes one config per package and three callbacks; the first two are ignored
            // here, and the last collects error texts, which must stay empty. Its result is
            // compared with the number of flights expected to be imported.
            int imported = importer.Execute(new List<ImporterConfig> { new ImporterConfig { PackagePath = NewPackage(folder) } }, step => { }, message => { }, errors.Add);

            Assert.Equal(1, imported);
            Assert.Empty(errors);
            var entities = project.UserDatabase.Entity;
            SECTION section = entities.SECTION.Single();
            Assert.Equal("F7", section.OBJ_Key);
            // 6 m is the distance from trajectory x 3 at the start tag to x 9 at the stop tag.
            Assert.Equal(6m, section.OBJ_Length);
            // The two nodes are keyed by the names of the start and stop points.
            Assert.Equal(new[] { "MH1", "MH2" }, entities.NODE.Select(n => n.OBJ_Key).OrderBy(k => k).ToArray());
            var observations = entities.SECOBS.OrderBy(o => o.OBS_SortOrder).ToList();
            // Ordered by sort order, the observations run start, picture, end at 0, 3 and 6 m,
            // each measured from the start point at x 3.
            Assert.Equal(new[] { "MH", "GP", "MHF" }, observations.Select(o => o.OBS_OpCode).ToArray());
            Assert.Equal(new[] { 0m, 3m, 6m }, observations.Select(o => o.OBS_Distance.Value).ToArray());
            // The picture point's comment becomes the middle observation's memo.
            Assert.Equal("crack", observations[1].OBS_Memo);
            // The video is copied under the flight name with a _1 suffix, and an index file of the
            // same name is written beside it.
            Assert.Equal("video", File.ReadAllText(Path.Combine(folder, "Video", "Sec", "F7_1.mp4")));
            Assert.Contains("Val00001=\"1.0;0.000;0\"", File.ReadAllText(Path.Combine(folder, "Video", "Sec", "F7_1.idx")));
            // The copied picture's file name is not fixed, so the folder must hold exactly one
            // file.
            Assert.Equal("picture", File.ReadAllText(Directory.GetFiles(Path.Combine(folder, "Picture", "Sec")).Single()));

            // The same flight again is not imported twice.
            importer = new Importer();
            importer.Init();
            importer.Execute(new List<ImporterConfig> { new ImporterConfig { PackagePath = Path.Combine(folder, "Package") } }, step => { }, message => { }, errors.Add);
            // The duplicate shows up in the importer's Warnings, not in the errors callback, and
            // the project still holds one section.
            Assert.Equal(ImportError.ErrorType.FLIGHT_ALREADY_EXISTS, importer.Warnings.Single().Error);
            Assert.Single(project.UserDatabase.Entity.SECTION);
        }

        [Fact]
        public void FlightWithoutCompleteInspectionDoesNotStopTheNextFlight()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vxdrone-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // the template provider reads its table of contents once a process: another test's template folder may have been read before
            var templateFiles = typeof(TORLATIX.ValvaRia.Template.TemplateCatalogProvider).GetField("_templateFiles", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            // The cached table of contents is cleared by reflection before the project is built,
            // so the provider reads this test's template folder. It is cleared again at the end,
            // so a later test starts without it as well.
            templateFiles.SetValue(TORLATIX.ValvaRia.Template.TemplateCatalogProvider.Instance, null);
            WCProject project = OpenProject(folder);
            string package = NewPackage(folder);
            // Flight F6 before F7 holds only a stop point: its start was not tagged.
            File.WriteAllText(Path.Combine(package, "f.efly"), File.ReadAllText(Path.Combine(package, "f.efly")).Replace(@"""flights"": [ {", @"""flights"": [ {
  ""properties"": { ""designation"": { ""flight_name"": ""F6"", ""mission_name"": ""M1"", ""date_time"": ""1700000000"" } },
  ""files"": { ""videos"": [ ""v.mp4"" ] },
  ""pois"": [ { ""name"": ""MH0"", ""comment"": """", ""tags"": [ ""stop_inspection"" ], ""perspectives"": [ { ""cameraImage"": """", ""time"": ""1"" } ] } ] }, {"));
            var errors = new List<string>();
            var importer = new Importer();
            importer.Init();

            int imported = importer.Execute(new List<ImporterConfig> { new ImporterConfig { PackagePath = package } }, step => { }, message => { }, errors.Add);

            // F6 has a stop point but no start, no map and no trajectory, and it comes first in
            // the flights list; the package still yields one import and no errors.
            Assert.Equal(1, imported);
            Assert.Empty(errors);
            // The only section is F7, so F6 left no section behind.
            Assert.Equal("F7", project.UserDatabase.Entity.SECTION.Single().OBJ_Key);
            templateFiles.SetValue(TORLATIX.ValvaRia.Template.TemplateCatalogProvider.Instance, null);
        }
    }
}
