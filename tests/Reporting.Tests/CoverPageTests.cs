/*
 * Builds a throwaway SQLite project under a fresh temp folder with the
 * SectionInspectionReportTests helpers, edits it through the entity context, writes an empty cover
 * layout and checks that the cover page report generates successfully. The first test removes the
 * project's jobs and points the existing inspections, plus new lateral and manhole inspections, at
 * the shared template and a catalog registered just for the test. The second test marks the
 * section's inspections deleted, adds a new one, and reads the variable handed to the renderer
 * through a probe subclass. Both tests set static program paths, so the class sits in the "The
 * program's folders" collection, which xUnit runs serially.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.Reporting.Base.Reports;
using TORLATIX.ValvaRia.Template;
using Xunit;

namespace Reporting.Tests
{
    /// <summary>The report center's cover page (ReportCenter.Print_CoverPage) over a SQLite project.</summary>
    [Collection("The program's folders")]
    public class CoverPageTests
    {
        /// <summary>A project without a job (its inspections name their template and catalog) has no participants: the cover page is made.</summary>
        [Fact]
        public void CoverPageOfAProjectWithoutAJobIsMade()
        {
            // A GUID in "N" format (32 hex digits, no dashes) gives each run its own root, so
            // leftovers from earlier runs cannot collide with this one.
            string root = Path.Combine(Path.GetTempPath(), "vxcover-" + Guid.NewGuid().ToString("N"));
            SectionInspectionReportTests.SetUpProgram(root);
            // one catalog installed: without a job the print settings take the standards from the inspections' template and catalog
            Guid catalog = Guid.NewGuid();
            // File.Create does not create missing folders, so the catalog directory must exist
            // before the table of contents is written into it.
            Directory.CreateDirectory(TemplateCatalogProvider.CatalogDirectory);
            // The table of contents is a serialized List<CatalogHeader> with one entry whose
            // CAT_PK is the same GUID the inspections reference below.
            using (var toc = File.Create(Path.Combine(TemplateCatalogProvider.CatalogDirectory, "Catalogs.toc")))
                new XmlSerializer(typeof(List<CatalogHeader>)).Serialize(toc, new List<CatalogHeader> { new CatalogHeader { CatalogName = "Catalog", CAT_PK = catalog } });
            // Blocks until the headers are loaded; this must follow the write above, or the new
            // catalog would be unknown when the print settings look it up.
            TemplateCatalogProvider.Instance.LoadCatalogHeadersAsync().Wait();
            // These environment paths are static and shared by every test in the process.
            TORLATIXCommon.Application.Environment.CatalogPath = TemplateCatalogProvider.CatalogDirectory;
            TORLATIXCommon.Application.Environment.LogoPath = Path.Combine(root, "Logo");
            // The project is created only after the catalog and logo paths are set, so the project
            // is built with those paths in place.
            var info = SectionInspectionReportTests.CreateProject(root, out Guid projectPk, out Guid sectionPk, out _);
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                // the project's job taken away; a lateral and a manhole inspected as well
                foreach (var job in context.JOB.ToList())
                    context.DeleteObject(job);
                // Single throws unless the project database holds exactly one project.
                var project = context.PROJECT.Single();
                project.PRJ_DefTemplate_REF = SectionInspectionReportTests.Template;
                var node = context.NODE.First();
                // The lateral is never added on its own; the new inspection's SECTION reference
                // brings it into the context when that inspection is added.
                var lateral = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "LAT-1", OBJ_Type = "LAT", OBJ_SortOrder = 2, PROJECT = project };
                foreach (var inspection in context.SECINSP.ToList())
                {
                    inspection.INS_Template_REF = SectionInspectionReportTests.Template;
                    inspection.INS_Catalog_REF = catalog;
                }
                context.AddToSECINSP(new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = "L1", INS_Type = "TVI", INS_StartDate = new DateTime(2024, 5, 6), SECTION = lateral,
                    INS_Template_REF = SectionInspectionReportTests.Template, INS_Catalog_REF = catalog });
                context.AddToNODINSP(new NODINSP { INS_PK = Guid.NewGuid(), INS_Key = "M1", INS_Type = "TVI", NODE = node,
                    INS_Template_REF = SectionInspectionReportTests.Template, INS_Catalog_REF = catalog });
                // One SaveChanges stores the job deletions, the reference changes and both new
                // inspections together.
                context.SaveChanges();
            }
            // Print settings are built only after the changes are saved, so they read the edited
            // project.
            var printSettings = SectionInspectionReportTests.NewPrintSettings(root, info, projectPk, sectionPk);
            // the cover layout the user chose in the report center
            Directory.CreateDirectory(printSettings.SourceReportPath);
            // An empty file is written only so that a layout named Cover.lst exists at the source
            // report path.
            File.WriteAllText(Path.Combine(printSettings.SourceReportPath, "Cover.lst"), "");

            // m_printSettings is set through the object initializer, after the constructor has
            // run.
            var report = new CoverPage("Cover.lst") { m_printSettings = printSettings };

            Assert.Equal(GenerateStatus.Success, report.GenerateReport(false, true, "Cover page"));
        }

        /// <summary>The cover page's first section inspection variables come from its live inspection, not from a deleted one stored beside it.</summary>
        [Fact]
        public void CoverPageTakesTheLiveInspectionOfTheFirstSection()
        {
            string root = Path.Combine(Path.GetTempPath(), "vxcover-" + Guid.NewGuid().ToString("N"));
            SectionInspectionReportTests.SetUpProgram(root);
            TORLATIXCommon.Application.Environment.LogoPath = Path.Combine(root, "Logo");
            var info = SectionInspectionReportTests.CreateProject(root, out Guid projectPk, out Guid sectionPk, out _);
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                // Single throws unless there is exactly one project.
                context.PROJECT.Single().PRJ_DefTemplate_REF = SectionInspectionReportTests.Template;
                // the section's inspections deleted, then inspected again
                foreach (var inspection in context.SECINSP.ToList())
                    inspection.INS_Deleted = new DateTime(2024, 6, 1);
                // The deletion marks are stored before the new inspection is added.
                context.SaveChanges();
                // Single requires that the project have exactly one section; the new inspection is
                // attached to that same section.
                context.AddToSECINSP(new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = "I2", INS_Type = "TVI", INS_StartDate = new DateTime(2024, 7, 1), SECTION = context.SECTION.Single() });
                context.SaveChanges();
            }
            var printSettings = SectionInspectionReportTests.NewPrintSettings(root, info, projectPk, sectionPk);
            Directory.CreateDirectory(printSettings.SourceReportPath);
            File.WriteAllText(Path.Combine(printSettings.SourceReportPath, "Cover.lst"), "");

            // The probe is used instead of CoverPage so that the renderer's variables can be read
            // after generation.
            var report = new CoverPageProbe("Cover.lst") { m_printSettings = printSettings };

            Assert.Equal(GenerateStatus.Success, report.GenerateReport(false, true, "Cover page"));
            // "I2" is the key of the only inspection without a deletion mark, so this value shows
            // that the deleted inspections were passed over.
            Assert.Equal("I2", report.Variables["SectionInspection.INS_Key"]);
        }

        /// <summary>The cover page with the variables it hands to the renderer.</summary>
        private class CoverPageProbe : CoverPage
        {
            public CoverPageProbe(string reportFile) : base(reportFile) { }

            /// <summary>
            /// Exposes the renderer's variable collection, so a test can read the values
            /// GenerateReport filled in.
            /// </summary>
            public combit.Reporting.VariableCollection Variables => m_LL.Variables;
        }
    }
}
