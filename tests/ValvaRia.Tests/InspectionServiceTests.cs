/*
 * Tests inspection operations on an open SQLite project built from scratch. The static constructor
 * sets global paths, schema definitions and configuration. It saves a test catalog with the codes
 * BDB, SA and BAB and three templates with a table of contents, then points the environment at
 * them. Each test opens a new project with one 30 m section and a default job using that catalog
 * and those templates, adds inspections built by Inspection, and calls InspectionService. Two
 * tests combine two abandoned runs and check observation distances and sort numbers; the third
 * reverses one inspection. Dispose clears the template cache after each test.
 */
using System;
using System.IO;
using System.Linq;
using Standards.Tests;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LOGIC.InspectionOperations;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using Xunit;

namespace ValvaRiaTests
{
    /// <summary>
    /// Inspection operations of the section window on an open project: two abandoned runs of a 30 m section combined
    /// into one (COMBINEABANDONED's dialog), and an inspection's observations reversed when its direction changes.
    /// </summary>
    public class InspectionServiceTests : IDisposable
    {
        /// <summary>
        /// Bin is the test assembly's folder; the Schemas folder is looked for under it.
        /// </summary>
        private static string Bin => Path.GetDirectoryName(typeof(InspectionServiceTests).Assembly.Location);

        private static readonly Guid CatalogKey;
        /// <summary>
        /// Three template ids, which OpenProject assigns in this order as the job's section,
        /// lateral and node templates.
        /// </summary>
        private static readonly Guid[] TemplateIds = { Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid() };
        private static readonly string Templates;

        static InspectionServiceTests()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vxinspections-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // These globals are set once per process, before any project is opened.
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "ValvaRiaTests_Install", "TORLATIX");
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(Bin, "Schemas", "UniDbDefinitions.xml"));
            DataConnector.SchemaResourcePath = Path.Combine(Bin, "Schemas");
            TORLATIXCommon.Application.Configuration = new ProgramConfig(null);
            TORLATIX.Core.BaseConfig.Instance = TORLATIXCommon.Application.Configuration;

            // The section catalog (codes BDB, BAB, SA) and the section, lateral and node templates of the default job.
            var catalog = new TestCatalog("UK_ENG_INSPECTIONS", (long)(CatalogStyleFlag.WellFormatted | CatalogStyleFlag.EnglishType));
            var codes = catalog.CodeClass("General");
            catalog.BaseCode(codes, "BDB");
            catalog.BaseCode(codes, "SA");
            catalog.CharExt(catalog.BaseCode(codes, "BA"), "BAB");
            string catalogFolder = catalog.Save();
            // the catalog's standard (scoring looks for its object type)
            string file = Path.Combine(catalogFolder, catalog.Name + ".xml");
            // The saved catalog XML is edited in place: the CATALOG row gets three more column
            // elements in the row's own namespace.
            var xml = System.Xml.Linq.XDocument.Load(file);
            var row = xml.Root.Elements().First(e => e.Name.LocalName == "CATALOG");
            foreach (var (column, value) in new[] { ("CAT_BaseType", "WRC"), ("CAT_CustomType", "MSCC5"), ("CAT_ObjectType", "SEC") })
                row.Add(new System.Xml.Linq.XElement(row.Name.Namespace + column, value));
            xml.Save(file);
            // The helper is constructed for the edited catalog with background loading off; the
            // instance itself is not kept.
            new CatalogHelper(catalog.Name, catalogFolder, TestCatalog.SchemaFolder, catalogFolder, backgroundLoad: false);
            CatalogKey = catalog.Key;
            // DataRoot is the temp folder made above, and CatalogPath is the folder the catalog
            // was saved to.
            TORLATIXCommon.Application.Environment = new TORLATIXCommon.Environment { DataRoot = folder, CatalogPath = catalogFolder };

            string templates = Path.Combine(folder, "Templates");
            Directory.CreateDirectory(templates);
            string toc = "";
            for (int i = 0; i < TemplateIds.Length; i++)
            {
                // Each template file carries its id, metric units and the catalog key; its table
                // of contents entry maps that id to file tN.xml, key TN and the same catalog.
                File.WriteAllText(Path.Combine(templates, "t" + i + ".xml"), $@"<Template ModelVersion=""3.0""><SupportedIdentifiers><TemplateIdentifier Id=""{TemplateIds[i]}"" Language=""en"" SystemOfUnits=""Metric"" /></SupportedIdentifiers><AssignedCatalogs><Catalog Id=""{CatalogKey}"" TemplateIdentifier=""{TemplateIds[i]}"" /></AssignedCatalogs><Name>T{i}</Name></Template>");
                toc += $@"<IdNameRelation TemplateId=""{TemplateIds[i]}"" FileXml=""t{i}.xml"" Key=""T{i}"" Version=""1"" SystemOfUnits=""Metric""><AssignedCatalog CatalogId=""{CatalogKey}"" OrdinalIndex=""1"" Country=""UK"" Language=""en"" /></IdNameRelation>";
            }
            // The three entries are wrapped in one WCTemplateTOC root element.
            File.WriteAllText(Path.Combine(templates, "WCTemplate.toc"), "<WCTemplateTOC>" + toc + "</WCTemplateTOC>");
            Templates = templates;
        }

        /// <summary>The template index, read once per process, is read again from the folder now set.</summary>
        private static void RereadTemplates()
        {
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            // Setting the file list to null and clearing the dictionary of cached templates
            // through reflection makes the next use read the directory set at that time.
            typeof(TemplateCatalogProvider).GetField("_templateFiles", flags).SetValue(TemplateCatalogProvider.Instance, null);
            ((System.Collections.IDictionary)typeof(TemplateCatalogProvider).GetField("_cachedTemplates", flags).GetValue(TemplateCatalogProvider.Instance)).Clear();
        }

        /// <summary>
        /// xUnit disposes the class after each test, so no test sees templates cached by another.
        /// </summary>
        public void Dispose() => RereadTemplates();

        /// <summary>A new open SQLite project with section S1 of 30 m and a default television job.</summary>
        private static WCProject OpenProject(out SECTION section, out Guid catalogKey)
        {
            // The directory is set and the cache cleared before the job below refers to the
            // templates.
            TemplateCatalogProvider.TemplateDirectory = Templates;
            RereadTemplates();
            string folder = Path.Combine(Path.GetTempPath(), "vxinspections-" + Guid.NewGuid().ToString("N"));
            // Each test's project gets its own temp folder and database file.
            var info = ProjectTests.NewDatabase(folder, "WCUSER", "Project.db3");
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities((System.Data.Entity.Core.EntityClient.EntityConnection)connector.Connection))
            {
                var project = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "North", PRJ_Path = folder };
                context.AddToPROJECT(project);
                context.AddToSECTION(new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1", OBJ_Type = "SEC", OBJ_Length = 30m, PROJECT = project });
                // The default job refers to the test catalog for sections and to the three
                // templates.
                context.AddToJOB(new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "TV", JOB_Type = "TVI", JOB_IsDefault = true, JOB_DefSectionCat_REF = CatalogKey,
                    JOB_DefSectionTpl_REF = TemplateIds[0], JOB_DefLateralTpl_REF = TemplateIds[1], JOB_DefNodeTpl_REF = TemplateIds[2] });
                context.SaveChanges();
            }
            // The project is opened through a new connector after the seed context is disposed,
            // and is then made current.
            var opened = WCProject.OpenUserDatabase(null, new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false));
            opened.SetCurrent();
            // Single holds because the project was seeded with exactly one section.
            section = opened.UserDatabase.Entity.SECTION.Single();
            catalogKey = CatalogKey;
            return opened;
        }

        /// <summary>An inspection of the section, its observations given as code@distance.</summary>
        private static SECINSP Inspection(SECTION section, Guid catalogKey, int direction, DateTime start, decimal length, params (string code, decimal distance, int? clock)[] observations)
        {
            // The direction is stored as given; the tests pass 1 for a first run and 2 for a
            // second run from the other end.
            var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Catalog_REF = catalogKey, INS_InspectionDir = direction, INS_StartDate = start, INS_InspectedLength = length, SECTION = section };
            int sortOrder = 1;
            // Distance to go is the run length minus the distance, and sort orders count up from
            // 1; in a 10 m run, BAB at 4 m has 6 m to go.
            foreach (var (code, distance, clock) in observations)
                inspection.SECOBS.Add(new SECOBS { OBS_PK = Guid.NewGuid(), OBS_OpCode = code, OBS_Distance = distance, OBS_DistanceToGo = length - distance, OBS_ClockPos1 = clock, OBS_SortOrder = sortOrder++ });
            return inspection;
        }

        [Fact]
        public void Combining_without_a_new_length_continues_the_distances_on_the_section_length()
        {
            WCProject project = OpenProject(out SECTION section, out Guid catalog);
            var first = Inspection(section, catalog, 1, new DateTime(2024, 5, 1), 10m, ("BDB", 0m, null), ("BAB", 4m, 3), ("SA", 10m, null));
            // The second run's distances are measured from the far end, so its BDB at 0 m lands at
            // 30 m on the section.
            var second = Inspection(section, catalog, 2, new DateTime(2024, 5, 2), 12m, ("BDB", 0m, null), ("SA", 12m, null));
            // The inspections are saved before the service works on them.
            project.UserDatabase.Entity.SaveChanges();

            // the dialog's empty new length is sent as 0
            SECINSP combined = new InspectionService(project).CombineAbandonedInspections(first, second, project.UserDatabase.Entity, 0);

            // the second run turned round onto the 30 m: 12 m from the far end is 18 m
            Assert.Equal(new[] { "BDB@0", "BAB@4", "SA@10", "SA@18", "BDB@30" },
                combined.SECOBS.OrderBy(o => o.OBS_SortOrder).Select(o => o.OBS_OpCode + "@" + o.OBS_Distance.Value.ToString("0.##")).ToArray());
            // With no new length given, the inspected length is the sum of the runs: 10 + 12 = 22
            // m.
            Assert.Equal(22m, combined.INS_InspectedLength);
        }

        [Fact]
        public void Combining_keeps_the_later_runs_observation_where_the_runs_meet_and_numbers_all_in_order()
        {
            WCProject project = OpenProject(out SECTION section, out Guid catalog);
            // both runs see the crack at 10 m from S1 (3 o'clock from S1 is 9 o'clock from the far end)
            var first = Inspection(section, catalog, 1, new DateTime(2024, 5, 1), 10m, ("BDB", 0m, null), ("BAB", 10m, 3));
            // The second run's BAB at 20 m from the far end lies at 30 - 20 = 10 m, the same place
            // as the first run's BAB, so only one BAB is left at 10 m.
            var second = Inspection(section, catalog, 2, new DateTime(2024, 5, 2), 20m, ("BDB", 0m, null), ("BAB", 20m, 9));
            project.UserDatabase.Entity.SaveChanges();

            // Here the new length of 30 m is passed instead of 0.
            SECINSP combined = new InspectionService(project).CombineAbandonedInspections(first, second, project.UserDatabase.Entity, 30m);

            Assert.Equal(new[] { "BDB@0", "BAB@10", "BDB@30" },
                combined.SECOBS.OrderBy(o => o.OBS_SortOrder).Select(o => o.OBS_OpCode + "@" + o.OBS_Distance.Value.ToString("0.##")).ToArray());
            // The sort orders are checked as a set: once the duplicate is dropped, the three
            // observations are numbered 1 to 3 with no gap.
            Assert.Equal(new[] { 1, 2, 3 }, combined.SECOBS.Select(o => o.OBS_SortOrder.Value).OrderBy(n => n).ToArray());
        }

        [Fact]
        public void Reversing_an_inspection_turns_a_continuous_defect_round()
        {
            WCProject project = OpenProject(out SECTION section, out Guid catalog);
            // A 30 m inspection: BDB at 0 m, a crack observed at 5 m and 12 m, SA at 30 m.
            var inspection = Inspection(section, catalog, 1, new DateTime(2024, 5, 1), 30m, ("BDB", 0m, null), ("BAB", 5m, 3), ("BAB", 12m, 3), ("SA", 30m, null));
            var observations = inspection.SECOBS.OrderBy(o => o.OBS_SortOrder).ToArray();
            // the crack runs from 5 m (its start, A01) to 12 m (its end, B01)
            (observations[1].OBS_CD_Code1, observations[1].OBS_CD_Code2) = ("A01", "1");
            (observations[2].OBS_CD_Code1, observations[2].OBS_CD_Code2) = ("B01", "9");
            // The continuous defect codes are set on the tracked observations before they are
            // saved.
            project.UserDatabase.Entity.SaveChanges();

            // ReverseObservations is static and changes the inspection's observations in place, so
            // the array above still holds the changed objects.
            InspectionService.ReverseObservations(inspection);

            // seen from the other end the crack starts at 18 m and ends at 25 m, under the next free number
            Assert.Equal("18 A02 1|25 B02 9", string.Join("|", observations.Where(o => o.OBS_CD_Code1 != null).OrderBy(o => o.OBS_Distance)
                .Select(o => o.OBS_Distance.Value.ToString("0.##") + " " + o.OBS_CD_Code1 + " " + o.OBS_CD_Code2)));
            // Taken in the original sort order, each distance d becomes 30 - d: 0, 5, 12 and 30
            // turn into 30, 25, 18 and 0. The observation now at 18 m carries the start code with
            // second code 1, and the one at 25 m carries the end code with second code 9.
            Assert.Equal(new[] { 30m, 25m, 18m, 0m }, observations.Select(o => o.OBS_Distance.Value).ToArray());
        }
    }
}
