/*
 * Covers one observation in each direction of the RIBX exchange. Step makes the standard's
 * internal handlers by reflection, and UseInstalledLayout copies the Schemas tree into a documents
 * folder where the handlers find their data descriptor. The export test builds a model with one
 * section between manholes 0070 and 0080 and one BCD start observation. It runs the model-creating
 * handler and checks that the observation's quantification is the start node key, leading zeros
 * kept. The import test gives the mapping handler a SufX section with one BAB observation and
 * checks the first quantification and the short video position in the imported SECOBS. The
 * collection attribute keeps them serial with WriteDataIntoDatabaseTests, which sets the same
 * documents root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.SufX.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.Database.Model;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>RIBX (SufX) export and import: a section observation written from and read into the ValvaRia model.</summary>
    [Collection(nameof(WriteDataIntoDatabaseTests))] // it sets the documents root, as that test does
    public class RibxExchangeTests
    {
        /// <summary>The RIBX steps are internal to the data exchange; they are made as the factory makes them.</summary>
        private static IDataExchangeHandler Step(string name, params object[] args) =>
            (IDataExchangeHandler)Activator.CreateInstance(typeof(SufXStandardModel).Assembly
                .GetType("TORLATIX.ValvaRia.DataExchange.Exchange.SufX." + name, true), args);

        /// <summary>The data descriptor that the sections' and nodes' table names come from, in the documents root.</summary>
        private static void UseInstalledLayout()
        {
            // The same install root as the old export tests.
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");
            string documents = Path.Combine(Path.GetTempPath(), "vxribx-docs"), schemas = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schemas");
            // Every file under Schemas is copied, subfolders included, into Common/Schemas of the
            // documents folder; overwrite is on, so a rerun over an existing copy does not fail.
            foreach (string file in Directory.GetFiles(schemas, "*", SearchOption.AllDirectories))
            {
                // Length + 1 strips the Schemas folder and its separator, leaving the relative
                // path.
                string target = Path.Combine(documents, "Common", "Schemas", file.Substring(schemas.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
            TORLATIX.Core.VXRootPathsProvider.DocumentsRootPath = documents;
        }

        [Fact]
        public void RibxExportWritesTheNodeKeyOfAStartObservationAsItIs()
        {
            UseInstalledLayout();
            var from = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "0070" };
            var to = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "0080" };
            // Flow direction and inspection direction are both 1, so the start observation sits at
            // the from node, 0070.
            var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1", OBJ_Type = "SEC", OBJ_FromNode_REF = from.OBJ_PK, OBJ_ToNode_REF = to.OBJ_PK, OBJ_FlowDir = 1 };
            var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_InspectionDir = 1, SECTION = section };
            // Completed is set after construction.
            inspection.V_INS_Completed = true;
            var start = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_OpCode = "BCD", OBS_Distance = 0, OBS_SortOrder = 1, SECINSP = inspection };
            // Every collection is set, with empty arrays where there is no data; FilteredNodes is
            // empty while Nodes holds both manholes.
            var model = new ValvariaModelExport
            {
                Projects = new PROJECT[0], Jobs = new JOB[0], Jobpxs = new JOBPX[0], Participants = new PARTICIPANT[0], SysCol = new SYSCOL[0], SysList = new SYSLIST[0],
                Sections = new[] { section }, FilteredSections = new[] { section }, SectionInspections = new[] { inspection },
                SectionObservations = new[] { start }, SectionObservationMedias = new SECOBSMM[0], MeasurementSections = new SECMES[0], MeasurementSectionPoints = new SECMP[0],
                Nodes = new[] { from, to }, FilteredNodes = new NODE[0],
            };
            var context = new DataExchangeContext("RIBX", new DataExchangeExportConfig { ExportFileName = Path.Combine(Path.GetTempPath(), "vxribx-out"), ProjectPath = Path.GetTempPath() });
            context.SetValvariaModel(model);

            // The explicit array passes one null constructor argument; a bare null would become
            // the whole params array instead.
            Step("ExportHandlers.SufXModelCreatingHandler", new object[] { null }).HandleRequest(context);

            ObservationSufX exported = Assert.Single(Assert.Single(context.GetStandardModel<SufXStandardModel>().Sections).Observations);
            // The key is written as text, so 0070 keeps its leading zeros.
            Assert.Equal("0070", exported.Quantification);
        }

        [Fact]
        public void RibxImportKeepsTheFirstQuantificationAndAShortVideoPosition()
        {
            UseInstalledLayout();
            // The template directory points at an empty folder under the temp path.
            TORLATIX.ValvaRia.Template.TemplateCatalogProvider.TemplateDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxribx-templates")).FullName;
            var config = new DataExchangeImportConfig
            {
                ImportFilesNames = new List<string> { Path.Combine(Path.GetTempPath(), "vxribx-" + Guid.NewGuid().ToString("N") + ".ribx") },
                DatabaseConnection = new DbConnectionProperties { WcuserKey = "RIBX", WcmetaServer = "", WcmetaDbType = DatabaseType.SQLite },
                WorkstationId = Guid.NewGuid().ToString(),
                DefaultProjectUsage = "0",
                DefaultProjectStatus = "0",
                DefaultProjectCountry = "NLD",
                ProjectRootCatalog = Path.GetTempPath(),
                ProjectName = "RIBX",
            };
            var context = new DataExchangeContext("RIBX", config);
            context.SetValvariaModel(new ValvariaModelImport());
            context.SetMediaModel(new MediaImportModel());
            // Quantification 5 should land in OBS_Q1_Value and the short form 0:12:30 in
            // OBS_TimeCtr unchanged.
            var observation = new ObservationSufX { OpCode = "BAB", Char1 = "A", Quantification = "5", Position = 3.5m, VideoPosition = "0:12:30" };
            context.SetStandardModel(new SufXStandardModel
            {
                Header = new HeaderSufX { LanguageCode = "NL" },
                Sections = new List<SectionSufX> { new SectionSufX { SectionName = "S1", StartNode = "N1", EndNode = "N2", Observations = new List<ObservationSufX> { observation } } },
                Nodes = new List<NodeSufX>(),
            });

            // Two constructor arguments: a null first, then a new ImportDatabaseProvider.
            Step("ImportHandler.SufiXVxModelMappingHandler", null, new ImportDatabaseProvider()).HandleRequest(context);

            SECOBS imported = Assert.Single(context.GetValvariaModel<ValvariaModelImport>().SectionObservations);
            Assert.Equal("5", imported.OBS_Q1_Value);
            Assert.Equal("0:12:30", imported.OBS_TimeCtr);
        }
    }
}
