/*
 * Checks parts of the report layer over SQLite projects built by the SectionInspectionReportTests
 * helpers. These parts are the picture key printed when the number format is None, finding job
 * PDFs through a section's inspections, node symbol pattern matching, and reading back two option
 * groups after an XML save. The report tests each follow the same steps: create a fresh temp root
 * and project, edit the project, build print settings and write an empty layout file, then
 * generate and inspect the result. DocumentsPrinter's print method is swapped for a recorder, so
 * only the chosen file names are checked. Saved wraps an option group in a ReportOptions element,
 * so each option's constructor can read it back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using TORLATIX.Core.LOGIC;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.Reporting.Base.PrintSettingsOptions;
using TORLATIX.ValvaRia.Reporting.Base.ReportHelpers;
using TORLATIX.ValvaRia.Reporting.Base.Reports;
using TORLATIX.ValvaRia.Reporting.FormServices;
using Xunit;

namespace Reporting.Tests
{
    /// <summary>The report base (144): picture numbers, attached documents and node symbols, over a SQLite project.</summary>
    [Collection("The program's folders")]
    public class ReportBaseTests
    {
        /// <summary>
        /// A subclass of the report that exposes the observations it prepared, so the printed
        /// picture key can be checked.
        /// </summary>
        private class SectionInspectionReportProbe : SectionInspectionReport
        {
            public SectionInspectionReportProbe(string reportFile, ReportObjectAndInspection objectAndInspection) : base(reportFile, objectAndInspection) { }

            /// <summary>
            /// Single throws unless exactly one section inspection header was built; ToArray takes
            /// a copy of the observations at the time it is read.
            /// </summary>
            public ReportObservation[] Observations => m_sectionInspectionHeader.Single().Observations.ToArray();
        }

        /// <summary>Picture number format "None" (offered in the report center) prints the pictures' stored keys.</summary>
        [Fact]
        public void SectionInspectionWithPictureNumberFormatNonePrintsTheStoredKeys()
        {
            // A unique root per run keeps the project and layout files apart from other tests.
            string root = Path.Combine(Path.GetTempPath(), "vxpicnone-" + Guid.NewGuid().ToString("N"));
            SectionInspectionReportTests.SetUpProgram(root);
            var info = SectionInspectionReportTests.CreateProject(root, out Guid projectPk, out Guid sectionPk, out Guid inspPk);
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                // a picture of the first observation, with the key it was stored under
                var obs = context.SECOBS.Single(o => o.OBS_OpCode == "BAB");
                // The picture is stored as the observation's first picture (type PI1) under key
                // K-7.
                context.AddToSECOBSMM(new SECOBSMM { OMM_PK = Guid.NewGuid(), OMM_Observation_FK = obs.OBS_PK, OMM_Type = "PI1", OMM_Key = "K-7", OMM_FileName = "bab.jpg" });
                context.SaveChanges();
            }
            var printSettings = SectionInspectionReportTests.NewPrintSettings(root, info, projectPk, sectionPk);
            // Format None is chosen after the settings are built, so it overrides whatever they
            // start with.
            printSettings.OptSectionInspection.PrintPictureFormat = PictureNumberFormat.None;
            Directory.CreateDirectory(printSettings.SourceReportPath);
            // The empty file only has to exist under the layout name the report is given.
            File.WriteAllText(Path.Combine(printSettings.SourceReportPath, "SEC-Inspection.lst"), "");

            // The service is created with null and then given the print settings before any
            // lookups.
            var service = new ReportCenterService(null);
            service.SetPrintSettings(printSettings);
            SECTION section = PrintingQueriesHelper.GetSectionByPK(sectionPk, printSettings);
            // Single requires that exactly one inspection of the section passes the service's
            // filter.
            SECINSP inspection = service.FilterSectionInspections(sectionPk, MainObjectType.Section).Single();
            var report = new SectionInspectionReportProbe("SEC-Inspection.lst", service.NewReportObject(section, inspection)) { m_printSettings = printSettings };

            // Generation must finish before the probe's observations are read.
            Assert.Equal(GenerateStatus.Success, report.GenerateReport(false, true, "Inspection"));

            // With format None, OBS_PIC1_Key keeps the stored key as it is, not a generated
            // number.
            Assert.Equal("K-7", report.Observations.Single(o => o.OBS_OpCode == "BAB").OBS_PIC1_Key);
        }

        /// <summary>With job documents chosen, the PDFs attached to the jobs of the section's inspections are printed.</summary>
        [Fact]
        public void JobDocumentsOfASectionAreFoundThroughItsInspections()
        {
            string root = Path.Combine(Path.GetTempPath(), "vxjobdocs-" + Guid.NewGuid().ToString("N"));
            SectionInspectionReportTests.SetUpProgram(root);
            var info = SectionInspectionReportTests.CreateProject(root, out Guid projectPk, out Guid sectionPk, out Guid inspPk);
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                // the inspection done under the project's job, and a PDF attached to that job
                var job = context.JOB.Single();
                // Linking the inspection to the job is what lets the section reach the job's
                // documents.
                context.SECINSP.Single(i => i.INS_PK == inspPk).INS_Job_FK = job.JOB_PK;
                // The document points to the job through the JOB table's id and the job's key;
                // DOC_FileName ends in .pdf.
                context.AddToDOCU(new DOCU { DOC_PK = Guid.NewGuid(), DOC_Type = "DOC", DOC_TableDir_REF = DataDescriptor.Instance.GetTableId("JOB"), DOC_Record_REF = job.JOB_PK, DOC_FileName = "order.pdf" });
                context.SaveChanges();
            }
            var printSettings = SectionInspectionReportTests.NewPrintSettings(root, info, projectPk, sectionPk);
            // The file structure is rooted at the test folder, so document paths are resolved
            // there.
            printSettings.FileStructure = new V9FileStructure(root);
            // Only job documents are turned on, so any file printed must come through the job.
            var options = new PrintSettings.OptionDocuments { JobDocuments = true };
            var printed = new List<string>();
            var printer = new DocumentsPrinter(MainObjectType.Section, options, null);
            // The print method is swapped for a lambda that records the report file and returns
            // true, so nothing is rendered.
            printer.PrintReportMethod = (bool makeReport, bool tocItem, BackgroundWorker worker, DoWorkEventArgs e, string reportFile,
                Func<string, BaseReport> reportFactory, ref int progress, int partProgress, string[] progressReportParts) =>
            {
                printed.Add(reportFile);
                return true;
            };

            int progress = 0;
            // Print must return true, which follows from the recorder above returning true.
            Assert.True(printer.Print(null, null, 1, ref progress, 1, sectionPk, "SECTION", printSettings, "Documents.lst"));
            // Exactly one file was printed: the one PDF attached to the job.
            Assert.Single(printed);
        }

        /// <summary>Node symbol patterns: a star after a prefix matches codes with that prefix, and each pattern of a list is tried on its own.</summary>
        [Fact]
        public void SymbolPatternsMatchEachOnTheirOwn()
        {
            string root = Path.Combine(Path.GetTempPath(), "vxsymbol-" + Guid.NewGuid().ToString("N"));
            SectionInspectionReportTests.SetUpProgram(root);
            var info = SectionInspectionReportTests.CreateProject(root, out Guid projectPk, out Guid sectionPk, out _);
            var printSettings = SectionInspectionReportTests.NewPrintSettings(root, info, projectPk, sectionPk);

            // "BA*" matches any code that starts with BA, so BAB matches.
            Assert.True(printSettings.SymbolMatch("BA*", "BAB"));
            // XAB does not start with DC and is not exactly AB, so neither pattern matches, even
            // though the code ends in AB.
            Assert.False(printSettings.SymbolMatch("DC*,AB", "XAB"));
        }

        /// <summary>The option group as the report options file holds it.</summary>
        private static System.Xml.XmlDocument Saved(OptionBase option, string tagName)
        {
            var text = new StringWriter();
            // The using block disposes the writer before the text is read, so everything written
            // is in the StringWriter.
            using (var writer = new System.Xml.XmlTextWriter(text))
            {
                // The option writes its group under tagName inside this root element, which is how
                // the options file holds it.
                writer.WriteStartElement("ReportOptions");
                option.SaveOption(writer, tagName);
                writer.WriteEndElement();
            }
            var xmlDoc = new System.Xml.XmlDocument();
            // LoadXml fails if the option wrote malformed XML, which stops the test before
            // anything is compared.
            xmlDoc.LoadXml(text.ToString());
            return xmlDoc;
        }

        /// <summary>The output folder and file the user chose are read back from the saved report options.</summary>
        [Fact]
        public void SavedOutputPathsAreReadBack()
        {
            var general = new OptionGeneral { OutputFolderPath = @"C:\Reports", OutputFilePath = @"C:\Reports\Project.pdf" };

            // The same tag name must be passed to read back the group written above.
            var loaded = new OptionGeneral(Saved(general, "GeneralSettings"), "GeneralSettings");

            Assert.Equal(@"C:\Reports", loaded.OutputFolderPath);
            Assert.Equal(@"C:\Reports\Project.pdf", loaded.OutputFilePath);
        }

        /// <summary>A section drawing scale of 1:50000 is saved and read back.</summary>
        [Fact]
        public void SavedLargeSectionScaleIsReadBack()
        {
            // 50000 is a large scale value, checked to come back unchanged after saving and
            // loading.
            var section = new OptionSectionInspection { Scale = 50000 };

            var loaded = new OptionSectionInspection(Saved(section, "SectionInspection"), "SectionInspection");

            Assert.Equal(50000, loaded.Scale);
        }
    }
}
