/*
 * Tests the WRc exports from end to end. The first test writes a new SQLite project database
 * through the entity context and reads it back into an export model. It then builds the WRc 3
 * standard model from the header and observation builders, runs the file-writing step and checks
 * the written record lines. The second test calls the third header builder directly on in-memory
 * entities to check node depths and a section that is missing from the model. The third runs the
 * WRc 5 model-creating step with the generic file writer after it and checks the XML that results.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v3.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v3.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v5.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v5.Export;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>WRc 3 export of a section with an inspection and an observation from a SQLite project database.</summary>
    public class WRcExportTests
    {
        [Fact]
        public void WRc3ExportWritesTheHeaderAndObservationRecordsOfTheInspection()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // the program root the handlers' translation looks in, as the program sets it at start
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");
            UniDataProvider.DatabaseDefinitions = UniDbDefinitions.CreateFromXml(Path.Combine(bin, "Schemas", "UniDbDefinitions.xml"));
            // Each run gets a fresh folder, named with a 32-digit hex Guid, so runs never share a
            // database or an export file.
            string folder = Path.Combine(Path.GetTempPath(), "vxwrc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The project database is made from the WCUSER entity schema, converted together with
            // the index definitions.
            UniDataProvider.CreateSQLiteDb(Path.Combine(folder, "Project.db3"), ConvertedSchemas.Of(
                Path.Combine(DataConnector.MetaResourcePath, "SQLite", "WCUSER.csdl"), Path.Combine(bin, "Schemas", "UniSchemaIndexesWCX.xml")));
            var info = new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "Project.db3" };
            // The context is opened from the string form of the outer connector, which wraps a
            // connector built from the SQLite connection info.
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                var project = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P1" };
                context.AddToPROJECT(project);
                var job = new JOB { JOB_PK = Guid.NewGuid(), JOB_Number = "J42", JOB_Key = "JOBKEY", JOB_Type = "TVI", JOB_Project = "P1" };
                context.AddToJOB(job);
                // Only the project and the job are added explicitly. The section, the inspection
                // and the observation reach the context through their navigation links, and the
                // one SaveChanges stores them all.
                var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "SEC-1", OBJ_Catchment = "CATCH", PROJECT = project };
                var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = "I1", SECTION = section, JOB = job };
                inspection.SECOBS.Add(new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Distance = 12.34m, OBS_CD_Code1 = "ABC", OBS_OpCode = "CC", OBS_ClockPos1 = 3, OBS_ClockPos2 = 9, OBS_Memo = "crack" });
                context.SaveChanges();
            }

            var model = new ValvariaModelExport();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                // A second context reads the data back as saved, so the foreign keys the builders
                // match on come from the database. Each set is turned into a list inside the using
                // block, so the model keeps plain lists after the context is disposed.
                model.Sections = context.SECTION.ToList();
                model.Jobs = context.JOB.ToList();
                model.SectionInspections = context.SECINSP.ToList();
                model.SectionObservations = context.SECOBS.ToList();
                model.SectionObservationMedias = context.SECOBSMM.ToList();
                model.Nodes = context.NODE.ToList();
            }
            model.Operators = new OPERATOR[0];
            model.Equipments = new EQUIPMENT[0];

            // the WRc 3 standard model, one inspection with its records, as the chain's model-creating step lays it out
            var standard = new WRcV3StandardModel();
            // Each inspection becomes one WRc 3 inspection: six header records from their
            // builders, then one OD1 record for each observation whose inspection key matches.
            foreach (SECINSP secInspection in model.SectionInspections)
            {
                var wrc = new WRcV3Inspection
                {
                    OH1 = new OH1Builder(model).Build(secInspection), OH2 = new OH2Builder(model).Build(secInspection),
                    OH3 = new OH3Builder(model).Build(secInspection), OH4 = new OH4Builder(model).Build(secInspection),
                    OH5 = new OH5Builder(model).Build(secInspection), OH6 = new OH6Builder(model).Build(secInspection)
                };
                wrc.OD1List.AddRange(model.SectionObservations.Where(o => o.OBS_Inspection_FK == secInspection.INS_PK).Select(o => new OD1Builder(model).Build(secInspection, o)));
                standard.SectionInsections.Add(wrc);
            }

            string exportFile = Path.Combine(folder, "out", "export.wrc");
            Directory.CreateDirectory(Path.GetDirectoryName(exportFile));
            // The WRc config wraps the base config, whose file name sets where the handler writes.
            var exchange = new DataExchangeContext("WRC 3", new DataExchangeExportConfigWRc(new DataExchangeExportConfig { ExportFileName = exportFile }));
            exchange.SetValvariaModel(model);
            exchange.SetStandardModel(standard);
            // Only the file-writing step runs here, because the standard model is already set on
            // the context. The step also makes the Picture/Sec folder next to the export file,
            // which is checked below.
            new WRcV3ExportDataToFileHandler(null, new FileStreamProvider()).HandleRequest(exchange);

            string[] lines = File.ReadAllLines(exportFile);
            // The first three characters of each line name its record: the six headers in order,
            // then the one observation.
            Assert.Equal(new[] { "0H1", "0H2", "0H3", "0H4", "0H5", "0H6", "0D1" }, lines.Select(l => l.Substring(0, 3)).ToArray());
            Assert.Contains("J42", lines[0]);
            Assert.Contains("SEC-1", lines[0]);
            // The observation's distance of 12.34 is expected as 012.3, and its clock positions 3
            // and 9 are expected as 0309.
            Assert.StartsWith("0D1       012.3ACCC  0309", lines[6]);
            Assert.True(Directory.Exists(Path.Combine(folder, "out", "Picture", "Sec")));
        }

        [Fact]
        public void WRc3NodeRecordPutsEachNodesDepthInItsOwnColumnAndStandsAMissingSection()
        {
            var toNode = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "MH2", OBJ_DepthToInvert = 2.5m };
            // The to-node's key and depth come from the node that the section's OBJ_ToNode_REF
            // points to among the model's nodes. The from-node depth is taken from the section
            // itself.
            var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "SEC-1", OBJ_FromNodeDepth = 1.25m, OBJ_ToNode_REF = toNode.OBJ_PK };
            var model = new ValvariaModelExport { Sections = new[] { section }, Nodes = new[] { toNode } };

            OH3 oh3 = new OH3Builder(model).Build(new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = section.OBJ_PK });
            // an inspection whose section is not in the model
            OH3 orphan = new OH3Builder(model).Build(new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = Guid.NewGuid() });

            // Depths are written in hundredths without a point: 1.25 gives 125 and 2.5 gives 250.
            Assert.Equal(new[] { "125", "MH2", "250" }, new[] { oh3.FromNodeDepth, oh3.NodeToKey, oh3.NodeToDepth });
            // When no section matches, the builder still returns a record and leaves its depth
            // null instead of throwing.
            Assert.Null(orphan.FromNodeDepth);
        }

        [Fact]
        public void WRc5ManholeSurveyHeaderNamesTheExportedFirstPhotoAsItsPhotographicVolume()
        {
            var node = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "MH1" };
            var inspection = new NODINSP { INS_PK = Guid.NewGuid(), INS_Node_FK = node.OBJ_PK };
            var observation = new NODOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_OpCode = "DAB" };
            // This first photo of the observation supplies both values checked in the survey
            // header: its target disk as the storage and its file name as the volume.
            var photo = new NODOBSMM { OMM_PK = Guid.NewGuid(), OMM_Observation_FK = observation.OBS_PK, OMM_Type = "PI1", OMM_FileName = "p1.jpg", OMM_FilePath = "photos", OMM_TargetDisk = "DVD1" };
            var model = new ValvariaModelExport
            {
                Sections = new SECTION[0], SectionInspections = new SECINSP[0], Jobs = new JOB[0], Jobpxs = new JOBPX[0], Participants = new PARTICIPANT[0], Operators = new OPERATOR[0],
                Nodes = new[] { node }, NodeInspections = new[] { inspection }, NodeObservations = new[] { observation }, NodeObservationMedias = new[] { photo }, NodeParts = new NODPART[0]
            };
            string folder = Path.Combine(Path.GetTempPath(), "vxwrc5-" + Guid.NewGuid().ToString("N"));
            string exportFile = Path.Combine(folder, "out", "export.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(exportFile));
            var exchange = new DataExchangeContext("WRC 5", new DataExchangeExportConfigWRc(new DataExchangeExportConfig { ExportFileName = exportFile, ProjectPath = folder }));
            exchange.SetValvariaModel(model);

            // The model-creating step is given the file writer as the step that follows it. This
            // one call therefore builds the WRc 5 standard model from the export model and writes
            // it, with no standard model set by hand.
            new WRcV5ModelCreatingHandler(new WRcExportDataToFileHandler<WRcV5StandardModel>(null, new FileStreamProvider())).HandleRequest(exchange);

            string xml = File.ReadAllText(exportFile);
            Assert.Contains("<PhotographicStorage>DVD1</PhotographicStorage>", xml);
            Assert.Contains("<PhotographicVolume>p1.jpg</PhotographicVolume>", xml);
        }
    }
}
