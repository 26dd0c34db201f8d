/*
 * Builds the program's environment and a SQLite project under a temporary root, then runs the
 * section inspection report on them: print settings, the report object from ReportCenterService,
 * the data bound for rendering, and the merged preview. The internal static helpers are shared by
 * the other test classes. Each caller runs SetUpProgram, then CreateProject, which sets the static
 * schema path and database definitions, and only then NewSystemDatabase or NewPrintSettings. The
 * project holds one section with two inspections, and only one of them has observations. Several
 * tests rely on that, because they call Single on the filtered inspections.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.Reporting.Base.Reports;
using TORLATIX.ValvaRia.Reporting.FormServices;
using TORLATIX.ValvaRia.Template;
using Xunit;

namespace Reporting.Tests
{
    /// <summary>
    /// The report center's section inspection report (ReportCenter.Print_SectionInspection) over a
    /// SQLite project: the print settings of the project, the report object the report center
    /// builds, the report's data, its preview page and the merge of the run's pages.
    /// </summary>
    [Collection("The program's folders")]
    public class SectionInspectionReportTests
    {
        /// <summary>
        /// The same identifier goes into template.xml, the template catalog TOC and all three
        /// default template references of the TV job, so these must stay equal.
        /// </summary>
        internal static readonly Guid Template = Guid.Parse("bbbbbbbb-0000-0000-0000-0000000000b1");

        /// <summary>The report with the data it hands to the renderer.</summary>
        private class SectionInspectionReportProbe : SectionInspectionReport
        {
            public SectionInspectionReportProbe(string reportFile, ReportObjectAndInspection objectAndInspection) : base(reportFile, objectAndInspection) { }

            /// <summary>
            /// m_sectionInspectionHeader is filled by GenerateReport, and Single throws unless it
            /// holds exactly one header.
            /// </summary>
            public string SectionKey => m_sectionInspectionHeader.Single().OBJ_Key;

            /// <summary>
            /// The codes come back in the header's own order, which the test checks against the
            /// observations' sort order.
            /// </summary>
            public string[] ObservationCodes => m_sectionInspectionHeader.Single().Observations.Select(o => o.OBS_OpCode).ToArray();
        }

        [Fact]
        public void SectionInspectionReportIsMadeFromTheInspectionAndItsObservations()
        {
            string root = Path.Combine(Path.GetTempPath(), "vxreport-" + Guid.NewGuid().ToString("N"));
            SetUpProgram(root);
            var info = CreateProject(root, out Guid projectPk, out Guid sectionPk, out Guid inspPk);
            var printSettings = NewPrintSettings(root, info, projectPk, sectionPk);
            // the layout the user chose in the report center, in the project's report folder
            Directory.CreateDirectory(printSettings.SourceReportPath);
            // The layout is an empty file with the name the report is given at 201.
            File.WriteAllText(Path.Combine(printSettings.SourceReportPath, "SEC-Inspection.lst"), "");

            // The service gets null and learns the project only through SetPrintSettings, which
            // must come before the queries below.
            var service = new ReportCenterService(null);
            service.SetPrintSettings(printSettings);
            SECTION section = PrintingQueriesHelper.GetSectionByPK(sectionPk, printSettings);
            // Single works here only because the inspection without observations (I0) is filtered
            // out, leaving I1.
            SECINSP inspection = service.FilterSectionInspections(sectionPk, MainObjectType.Section).Single();
            Assert.Equal(inspPk, inspection.INS_PK);
            // The initializer sets m_printSettings after the base constructor has run, and before
            // GenerateReport needs it.
            var report = new SectionInspectionReportProbe("SEC-Inspection.lst", service.NewReportObject(section, inspection)) { m_printSettings = printSettings };

            Assert.Equal(GenerateStatus.Success, report.GenerateReport(false, true, "Inspection"));

            Assert.Equal("SEC-1", report.SectionKey);
            // BCA was added first with sort order 2 and BAB second with sort order 1, so this
            // order comes from the sort order and not from insertion.
            Assert.Equal(new[] { "BAB", "BCA" }, report.ObservationCodes);
            // the run's pages merged into its preview and written to the document the user chose
            printSettings.OptGeneral.OutputFilePath = Path.Combine(root, "Report.pdf");
            string preview = printSettings.MergePreviewFiles();
            Assert.True(File.Exists(preview));
            Assert.True(File.Exists(printSettings.OptGeneral.OutputFilePath));
        }

        /// <summary>The program's folders and the template catalog, as at its start, under root.</summary>
        internal static void SetUpProgram(string root)
        {
            // the program's install layout (...\TORLATIX\<program folder>); the texts are looked up from there
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(root, "Install", "TORLATIX");
            // The whole environment object is replaced, and it is static state shared by every
            // test in the collection.
            TORLATIXCommon.Application.Environment = new TORLATIXCommon.Environment
            {
                DataRoot = Path.Combine(root, "Data"),
                ConfigPath = Path.Combine(root, "Config"),
                ReportsPath = Path.Combine(root, "Reports"),
                ResourcesPath = Path.Combine(root, "Resources"),
            };
            // the program's template and catalog folders, none installed, read as at the program's start
            TemplateCatalogProvider.TemplateDirectory = Directory.CreateDirectory(Path.Combine(root, "Templates")).FullName;
            // one template for sections, laterals and nodes
            File.WriteAllText(Path.Combine(root, "Templates", "template.xml"), $@"<?xml version=""1.0"" encoding=""utf-8""?>
<Template ModelVersion=""3.0"">
  <SupportedIdentifiers><TemplateIdentifier Id=""{Template}"" Language=""en"" SystemOfUnits=""Metric"" /></SupportedIdentifiers>
  <Name>Template</Name>
</Template>");
            // The TOC links the template's identifier to template.xml and to one catalog entry. No
            // Catalogs folder is created, so no catalog is present.
            File.WriteAllText(Path.Combine(root, "Templates", "WCTemplate.toc"), $@"<WCTemplateTOC>
  <IdNameRelation TemplateId=""{Template}"" FileXml=""template.xml"" Key=""Template"" Version=""1"" SystemOfUnits=""Metric"">
    <AssignedCatalog CatalogId=""11111111-0000-0000-0000-0000000000b1"" OrdinalIndex=""1"" Country=""GB"" Language=""en"" />
  </IdNameRelation>
</WCTemplateTOC>");
            TemplateCatalogProvider.CatalogDirectory = Path.Combine(root, "Catalogs");
            // Wait blocks until the headers are loaded, so the provider is ready before any
            // project is opened. A failure surfaces as an AggregateException.
            TemplateCatalogProvider.Instance.LoadCatalogHeadersAsync().Wait();
            // the program's media renaming patterns
            string renaming = Path.Combine(root, "MediaRenaming.xml");
            // The pattern list holds a single pattern named Custom.
            File.WriteAllText(renaming, "<Settings><AvailablePatternList><AvailablePatternElement><Name>Custom</Name></AvailablePatternElement></AvailablePatternList></Settings>");
            TORLATIX.ValvaRia.MediaRenaming.MediaNameProvider.ReloadRenamingConfigXml(renaming);
        }

        /// <summary>A print range names the objects' sort orders, or the grid's row numbers when VX shows them.</summary>
        [Fact]
        public void PrintRangeTakesSortOrdersOrRowNumbers()
        {
            string root = Path.Combine(Path.GetTempPath(), "vxrange-" + Guid.NewGuid().ToString("N"));
            SetUpProgram(root);
            var info = CreateProject(root, out Guid projectPk, out _, out _);
            var userDatabase = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false);
            var ids = new List<MainObjectID> { new MainObjectID(Guid.NewGuid(), MainObjectType.Section, 10), new MainObjectID(Guid.NewGuid(), MainObjectType.Section, 2), new MainObjectID(Guid.NewGuid(), MainObjectType.Section, 1) };
            var printSettings = new PrintSettings(ids, "SEC", projectPk, userDatabase, NewSystemDatabase(root), null, root);
            // Clearing the other two options leaves the range as the only selection rule.
            printSettings.OptGeneral.PrintAll = printSettings.OptGeneral.PrintCurrent = false;
            printSettings.OptGeneral.PrintRange = true;
            printSettings.OptGeneral.RangeInput = "1-2";

            // The sort orders are 10, 2 and 1, so the range 1-2 selects ids[2] and ids[1]. They
            // come back in list order, ids[1] then ids[2], not in sort order.
            Assert.Equal(new[] { ids[1], ids[2] }, printSettings.GetIdsToPrint().ToArray());
            printSettings.PrintRangeUseRowNumber = true;
            // With row numbers, 1-2 means the first two positions in the list: ids[0] and ids[1].
            Assert.Equal(new[] { ids[0], ids[1] }, printSettings.GetIdsToPrint().ToArray());
        }

        /// <summary>The program's system database (symbols, standards), empty.</summary>
        internal static SystemDatabase NewSystemDatabase(string root)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // Creates an empty WCSYS.DB3 from the conceptual schema plus the index schema, the
            // same way CreateProject builds the project file.
            UniDataProvider.CreateSQLiteDb(Path.Combine(root, "WCSYS.DB3"), ConvertedSchemas.Of(
                Path.Combine(DataConnector.MetaResourcePath, "SQLite", "WCSYS.csdl"), Path.Combine(bin, "Schemas", "UniSchemaIndexesWCX.xml")));
            // DataSource is the folder and DatabaseName the file inside it.
            return new SystemDatabase(new DataConnector(new DataConnector(new ConnectionInfo(DatabaseType.SQLite) { DataSource = root, DatabaseName = "WCSYS.DB3" }), "WCSYS"));
        }

        /// <summary>The print settings of a section report on the project's section.</summary>
        internal static PrintSettings NewPrintSettings(string root, ConnectionInfo info, Guid projectPk, Guid sectionPk)
        {
            var userDatabase = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false);
            // Sort order 1 matches the OBJ_SortOrder that CreateProject gives the section.
            var ids = new List<MainObjectID> { new MainObjectID(sectionPk, MainObjectType.Section, 1) };
            return new PrintSettings(ids, "SEC", projectPk, userDatabase, NewSystemDatabase(root), null, root);
        }

        internal static ConnectionInfo CreateProject(string folder, out Guid projectPk, out Guid sectionPk, out Guid inspPk)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // These two statics are set on every call. Later database creation in this process
            // depends on them.
            DataConnector.SchemaResourcePath = Path.Combine(bin, "Schemas");
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(bin, "Schemas", "UniDbDefinitions.xml"));
            Directory.CreateDirectory(folder);
            UniDataProvider.CreateSQLiteDb(Path.Combine(folder, "Project.db3"), ConvertedSchemas.Of(
                Path.Combine(DataConnector.MetaResourcePath, "SQLite", "WCUSER.csdl"), Path.Combine(bin, "Schemas", "UniSchemaIndexesWCX.xml")));
            var info = new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "Project.db3" };
            // Fresh keys are handed back through the out parameters, so each project is distinct.
            projectPk = Guid.NewGuid();
            sectionPk = Guid.NewGuid();
            inspPk = Guid.NewGuid();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                var project = new PROJECT { PRJ_PK = projectPk, PRJ_Key = "P1", PRJ_Path = folder };
                context.AddToPROJECT(project);
                var from = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "N1", PROJECT = project };
                var to = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "N2", PROJECT = project };
                context.AddToNODE(from);
                context.AddToNODE(to);
                // The section links to both nodes by key and carries sort order 1.
                var section = new SECTION { OBJ_PK = sectionPk, OBJ_Key = "SEC-1", OBJ_Type = "SEC", OBJ_Length = 25m, OBJ_SortOrder = 1, OBJ_FromNode_REF = from.OBJ_PK, OBJ_ToNode_REF = to.OBJ_PK, PROJECT = project };
                // I1 is not added to the context directly. It enters through its SECTION link, and
                // its observations enter through the SECOBS collection.
                var inspection = new SECINSP { INS_PK = inspPk, INS_Key = "I1", INS_Type = "TVI", INS_StartDate = new DateTime(2024, 5, 6), SECTION = section };
                inspection.SECOBS.Add(new SECOBS { OBS_PK = Guid.NewGuid(), OBS_OpCode = "BCA", OBS_Distance = 12.5m, OBS_SortOrder = 2 });
                inspection.SECOBS.Add(new SECOBS { OBS_PK = Guid.NewGuid(), OBS_OpCode = "BAB", OBS_Distance = 3.2m, OBS_SortOrder = 1 });
                // an inspection without observations, which the report center leaves out by default
                context.AddToSECINSP(new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = "I0", INS_Type = "TVI", INS_StartDate = new DateTime(2023, 1, 1), SECTION = section });
                // The single default TV job points all three default templates at the template
                // written by SetUpProgram.
                context.AddToJOB(new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "TV", JOB_Type = "TVI", JOB_IsDefault = true, JOB_DefSectionTpl_REF = Template, JOB_DefLateralTpl_REF = Template, JOB_DefNodeTpl_REF = Template });
                // A single SaveChanges writes the whole graph.
                context.SaveChanges();
            }
            return info;
        }
    }
}
