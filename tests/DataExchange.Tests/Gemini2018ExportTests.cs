/*
 * Two tests of the Gemini 235/2018 exchange, each driving handlers directly through a
 * DataExchangeContext and checking the result. The export test builds a one-project, one-job,
 * one-section model whose rows are linked by their foreign keys, runs the model-creating step with
 * the file-writing step as its successor, and searches the written text for the values it put in.
 * The import test fills the standard model with two inspections of one pipe, runs only the mapping
 * step, and checks that the mapped model has a single section holding both inspections. Both tests
 * first set the static program root.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Entities;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ImportHandlers;
using TORLATIX.ValvaRia.Database.Model;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>Gemini 235/2018 export: a section inspection's fields and observations written as the 2018 file lists them; and the import of inspections.</summary>
    public class Gemini2018ExportTests
    {
        [Fact]
        public void Gemini2018ExportWritesTheInspectionsWorkorderAndItsObservation()
        {
            // The program root is static and shared by the whole test process, so it is set here
            // before any handler is built.
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");
            // A new GUID-named folder for each run keeps an earlier run's export file from
            // satisfying the asserts.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxgemini-" + Guid.NewGuid().ToString("N"))).FullName;
            var project = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P1", PRJ_Memo = "client note" };
            var job = new JOB { JOB_PK = Guid.NewGuid(), JOB_Number = "J-77", JOB_Type = "TVI" };
            var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "H1", OBJ_State = "ACT" };
            // The inspection points at the section and the job through its foreign keys, and the
            // observation below points at the inspection, so every asserted value belongs to one
            // linked chain.
            var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = section.OBJ_PK, INS_Job_FK = job.JOB_PK, INS_OrderNumber = "WO-5", INS_StartDate = new DateTime(2024, 5, 17), INS_InspectionDir = 1 };
            var observation = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_Distance = 12.5m, OBS_OpCode = "BAB12", OBS_Observation = "crack", OBS_SortOrder = 1 };
            // Every collection is assigned, with empty arrays where the test needs no rows; the
            // section sits in both Sections and FilteredSections.
            var model = new ValvariaModelExport
            {
                Projects = new[] { project }, Jobs = new[] { job }, Jobpxs = new JOBPX[0], Participants = new PARTICIPANT[0], Operators = new OPERATOR[0],
                Sections = new[] { section }, FilteredSections = new[] { section }, SectionInspections = new[] { inspection }, SectionObservations = new[] { observation },
                SectionObservationMedias = new SECOBSMM[0], Nodes = new NODE[0], FilteredNodes = new NODE[0], NodeInspections = new NODINSP[0],
                NodeObservations = new NODOBS[0], NodeObservationMedias = new NODOBSMM[0], MeasurementSections = new SECMES[0], MeasurementSectionPoints = new SECMP[0]
            };
            string exportFile = Path.Combine(folder, "export.txt");
            var context = new DataExchangeContext("GEMINI 235/2018", new DataExchangeExportConfig { ExportFileName = exportFile, ProjectPath = folder });
            context.SetValvariaModel(model);

            // The model step hands the context on to the file step; the file step's null successor
            // ends the chain, and exportEmptyValues is switched on for the ini helper.
            new Gemini2018StandardModelCreatingExportHandler(
                new Gemini2018ExportDataToFileHandler(null, new FileStreamProvider(), new GeminiIniHelper() { exportEmptyValues = true })).HandleRequest(context);

            // The asserts only look for substrings, so the test pins the values but not the layout
            // of the file.
            string text = File.ReadAllText(exportFile);
            Assert.Contains("WO-5", text);
            Assert.Contains("J-77", text);
            Assert.Contains("client note", text);
            // The start date 2024-05-17 has to appear as year.month.day separated by dots.
            Assert.Contains("2024.05.17", text);
            Assert.Contains("crack", text);
        }

        [Fact]
        public void Gemini2018ImportOfTwoInspectionsOfOnePipeGivesOneSectionWithBothInspections()
        {
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");
            // The template folder is a fixed temp path shared across runs, not a fresh folder.
            TORLATIX.ValvaRia.Template.TemplateCatalogProvider.TemplateDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxgemini-templates")).FullName;
            // the pipe H1 inspected twice
            var standard = new GeminiStandardModel();
            // Both rows carry PipeID H1 and differ only in their InspectedDate.
            foreach (string date in new[] { "2023.04.03", "2024.05.17" })
                standard.SectionInspection.Add(new InspectionData { Data = { ["PipeID"] = "H1", ["InspectedDate"] = date } });
            var config = new DataExchangeImportConfig
            {
                DatabaseConnection = new DbConnectionProperties { WcuserKey = "GEMINI", WcmetaServer = "", WcmetaDbType = DatabaseType.SQLite },
                WorkstationId = Guid.NewGuid().ToString(),
                DefaultProjectUsage = "0",
                DefaultProjectStatus = "0",
                DefaultProjectCountry = "DK",
                ProjectRootCatalog = Path.GetTempPath(),
                ProjectName = "GEMINI",
            };
            var context = new DataExchangeContext("GEMINI 235/2018", config);
            context.SetStandardModel(standard);
            context.SetValvariaModel(new ValvariaModelImport());

            new Gemini2018VxModelMappingHandler(null).HandleRequest(context);

            var model = context.GetValvariaModel<ValvariaModelImport>();
            // Assert.Single requires the two rows with the same PipeID to become one section.
            SECTION section = Assert.Single(model.Sections);
            // Assert.Equal compares the sequences in order, so the inspections must come out in
            // their input order, older date first.
            Assert.Equal(new[] { new DateTime(2023, 4, 3), new DateTime(2024, 5, 17) }, model.SectionInspections.Where(i => i.INS_Section_FK == section.OBJ_PK).Select(i => i.INS_StartDate.Value));
        }
    }
}
