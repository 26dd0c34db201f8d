/*
 * Tests for the DDMS steps, each running one handler directly on a DataExchangeContext that
 * carries a hand-built Valvaria model, then checking what it produced: the lines of the exported
 * DXF file, the references set on lateral observations, the rows of the shape-file model, a copied
 * node inspection, the re-ordered observations, and the packed export folder. Tests that write
 * files use a folder under the system temp path named with a fresh Guid, so runs never share
 * files. Entities and LayerTable read a DXF file as alternating group-code and value lines.
 * DmsCatalog answers catalog queries with fixed values, and WriteMapping writes the XML mapping
 * files the shape-file model step reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.EFModelCreation;
using TORLATIX.ValvaRia.Data.SpecialModules;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ImportHandlers;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>DDMS (HADDMS) steps: the DXF drawing of an exported job, and the import's linking of lateral observations to connector nodes.</summary>
    public class HaddmsTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so this root path is set again before each
        /// test runs.
        /// </summary>
        public HaddmsTests()
        {
            // the program root the handlers' translation looks in, as the program sets it at start
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");
        }

        [Fact]
        public void DxfExportDrawsPipesNodesAndObservationsOnTheirLayersWithLabels()
        {
            // The handler writes its DXF file into this folder, which is the export's
            // ExportFileName.
            string folder = Path.Combine(Path.GetTempPath(), "vxddms-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // S1 runs from (100 200) to (110 200), so its first vertex has X 100 and its last X
            // 110; L1 runs north from (105 200).
            var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1", OBJ_Type = "SEC", OBJ_Shape_WKT = "LINESTRING (100 200, 110 200)" };
            var lateral = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "L1", OBJ_Type = "LAT", OBJ_Shape_WKT = "LINESTRING (105 200, 105 210)" };
            // The older inspection of S1: its OLD observation must not be drawn because a later
            // inspection exists.
            var old = new SECINSP { INS_PK = Guid.NewGuid(), INS_StartDate = new DateTime(2020, 1, 1), SECTION = section };
            old.SECOBS.Add(new SECOBS { OBS_PK = Guid.NewGuid(), OBS_OpCode = "OLD", OBS_Shape_WKT = "POINT (101 200)" });
            var latest = new SECINSP { INS_PK = Guid.NewGuid(), INS_StartDate = new DateTime(2024, 1, 1), SECTION = section };
            latest.SECOBS.Add(new SECOBS { OBS_PK = Guid.NewGuid(), OBS_OpCode = "CC", OBS_Distance = 4m, OBS_Shape_WKT = "POINT (104 200)" });
            // Marked deleted through OBS_Deleted, so GONE must not be drawn even though it belongs
            // to the latest inspection.
            latest.SECOBS.Add(new SECOBS { OBS_PK = Guid.NewGuid(), OBS_OpCode = "GONE", OBS_Deleted = DateTime.Now, OBS_Shape_WKT = "POINT (106 200)" });
            // The node's point has a Z of 3, which the DXF point must carry as group 30.
            var node = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "MH1", OBJ_Type = "NOD", OBJ_Shape_WKT = "POINT (100 200 3)" };
            // The NOSHAPE section has no WKT, so it must give neither a polyline nor a label.
            var model = new ValvariaModelExport
            {
                Projects = new[] { new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P1" } },
                FilteredSections = new[] { section, lateral, new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "NOSHAPE" } },
                FilteredNodes = new[] { node }
            };
            // The job number J7 names the output file, read back as J7.dxf.
            var context = new DataExchangeContext("DDMS", new DataExchangeGisExportConfig(new DataExchangeExportConfig { ExportFileName = folder }) { JobNumber = "J7" });
            context.SetValvariaModel(model);

            new HaddmsDxfExportHandler(null).HandleRequest(context);

            // Lines are trimmed so group codes compare as bare strings, whatever padding the
            // writer puts around them.
            var groups = File.ReadAllLines(Path.Combine(folder, "J7.dxf")).Select(l => l.Trim()).ToList();
            var entities = Entities(groups);
            // the pipe: a polyline on the Section layer in the section colour, its key as label at its first point
            var pipe = entities.Single(e => e.Name == "POLYLINE" && e.Value("8") == "Section");
            // Group 8 is the layer name and group 62 the colour number in DXF.
            Assert.Equal("72", pipe.Value("62"));
            // A polyline's vertices follow it as separate VERTEX entities; TakeWhile stops at the
            // first entity that is not one, such as the closing SEQEND.
            var vertices = entities.SkipWhile(e => e != pipe).Skip(1).TakeWhile(e => e.Name == "VERTEX").ToList();
            Assert.Equal(new[] { "100", "110" }, vertices.Select(v => v.Value("10")));
            // Group 1 holds the text and group 10 its X, so the label sits at S1's first point, X
            // 100.
            Assert.Contains(entities, e => e.Name == "TEXT" && e.Value("8") == "Section" && e.Value("1") == "S1" && e.Value("10") == "100");
            Assert.Contains(entities, e => e.Name == "POLYLINE" && e.Value("8") == "Lateral" && e.Value("62") == "52");
            // only the latest inspection's undeleted observations, labelled by their code
            var observations = entities.Where(e => e.Name == "POINT" && e.Value("8") == "Section Observation").ToList();
            // Of the three observation points, X 101 belongs to the older inspection and X 106 is
            // deleted, leaving only X 104.
            Assert.Equal(new[] { "104" }, observations.Select(o => o.Value("10")));
            Assert.Contains(entities, e => e.Name == "TEXT" && e.Value("1") == "CC");
            // Value returns null when an entity lacks group 1, so entities without text never
            // match here.
            Assert.DoesNotContain(entities, e => e.Value("1") == "OLD" || e.Value("1") == "GONE" || e.Value("1") == "NOSHAPE");
            var manhole = entities.Single(e => e.Name == "POINT" && e.Value("8") == "Node");
            // Groups 10, 20 and 30 are the point's X, Y and Z.
            Assert.Equal(new[] { "100", "200", "3", "132" }, new[] { manhole.Value("10"), manhole.Value("20"), manhole.Value("30"), manhole.Value("62") });
            // each layer is declared once in the table section with its colour
            Assert.Equal(new[] { "Section", "Section Observation", "Lateral", "Node" }, LayerTable(groups));
        }

        [Fact]
        public void AutoConnectLateralsLinksALateralObservationToTheNearestConnectorWithinHalfAMetre()
        {
            // B1 and B2 are the upstream ends of the two laterals, expected as the connected
            // nodes.
            var up = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "B1", OBJ_Type = "NOD" };
            var up2 = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "B2", OBJ_Type = "NOD" };
            // CN1 has its own point, at the end of lateral L1.
            var connector = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "CN1", OBJ_Type = "CON", OBJ_Shape_WKT = "POINT (10.3 0.2)" };
            // a connector without a point of its own stands at the end of the lateral that ends at it
            var unplaced = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "CN2", OBJ_Type = "CON" };
            var main = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1", OBJ_Shape_WKT = "LINESTRING (0 0, 20 0)" };
            // L1 runs from B1 down to CN1 at (10.3 0.2), just off the main line S1, which lies
            // along the X axis from 0 to 20.
            var lateral = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "L1", OBJ_Type = "LAT", OBJ_FromNode_REF = up.OBJ_PK, OBJ_ToNode_REF = connector.OBJ_PK, OBJ_Shape_WKT = "LINESTRING (10 8, 10.3 0.2)" };
            // L2 ends at (15.2 -0.1) at CN2, which has no point, so CN2's position comes from this
            // end.
            var lateral2 = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "L2", OBJ_Type = "LAT", OBJ_FromNode_REF = up2.OBJ_PK, OBJ_ToNode_REF = unplaced.OBJ_PK, OBJ_Shape_WKT = "LINESTRING (15 -8, 15.2 -0.1)" };
            var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = main.OBJ_PK, INS_InspectionDir = 2 };
            // An observation counts as a lateral one through this flag in OBS_CodeTypeFlags.
            long lateralFlag = (long)TORLATIX.ValvaRia.Catalog.CodeTypeFlag.LateralType;
            // At 10 m the point on S1 is (10 0); CN1 is sqrt(0.3² + 0.2²) ≈ 0.36 m away, within
            // half a metre.
            var near = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_OpCode = "CN", OBS_Distance = 10m, OBS_CodeTypeFlags = lateralFlag };
            // At 15 m the point is (15 0); CN2, placed at L2's end (15.2 -0.1), is sqrt(0.2² +
            // 0.1²) ≈ 0.22 m away.
            var atLateralEnd = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_OpCode = "CN", OBS_Distance = 15m, OBS_CodeTypeFlags = lateralFlag };
            // At 19 m the point is (19 0); CN2 is ≈ 3.80 m away and CN1 ≈ 8.7 m, both beyond half
            // a metre.
            var far = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_OpCode = "CN", OBS_Distance = 19m, OBS_CodeTypeFlags = lateralFlag };
            // Same distance as near, but with no lateral flag it must stay unlinked.
            var notLateral = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_OpCode = "DE", OBS_Distance = 10m, OBS_CodeTypeFlags = 0 };
            // The observations are listed out of distance order, so the result cannot rest on the
            // list's order.
            var model = new ValvariaModelImport
            {
                Sections = new List<SECTION> { main, lateral, lateral2 },
                Nodes = new List<NODE> { up, up2, connector, unplaced },
                SectionInspections = new List<SECINSP> { inspection },
                SectionObservations = new List<SECOBS> { far, notLateral, near, atLateralEnd }
            };
            var context = new DataExchangeContext("DDMS");
            context.SetValvariaModel(model);

            new AutoConnectLaterals(null).HandleRequest(context);

            // 10 m along the main line is (10 0), 0.36 m from the connector: linked to it, its lateral and the lateral's upstream node
            Assert.Equal(connector.OBJ_PK, near.OBS_Entry_REF);
            Assert.Equal(lateral.OBJ_PK, near.OBS_LateralSection_REF);
            Assert.Equal(up.OBJ_PK, near.OBS_ConnectedNode_REF);
            // CN2 is found through the end of L2, and the links follow L2 back to its upstream
            // node B2.
            Assert.Equal(new Guid?[] { unplaced.OBJ_PK, lateral2.OBJ_PK, up2.OBJ_PK }, new[] { atLateralEnd.OBS_Entry_REF, atLateralEnd.OBS_LateralSection_REF, atLateralEnd.OBS_ConnectedNode_REF });
            // 19 m along is 3.8 m from the nearest connector: not linked, and the import warns of it
            Assert.Null(far.OBS_Entry_REF);
            // The unlinked far observation is reported as a warning rather than as an error that
            // stops the import.
            Assert.True(context.AreWarnings);
            Assert.Null(notLateral.OBS_Entry_REF);
        }

        [Fact]
        public void ModelCreatingWritesTheNodeCodesAndAddsCleanAndSoundAfterTheFirstWaterLevel()
        {
            // A fresh folder holds the empty catalog directory, the mapping files and the export.
            string folder = Path.Combine(Path.GetTempPath(), "vxddmsmodel-" + Guid.NewGuid().ToString("N"));
            // no catalog installed: no code counts as structural or service
            TORLATIX.ValvaRia.Template.TemplateCatalogProvider.CatalogDirectory = Directory.CreateDirectory(Path.Combine(folder, "Catalogs")).FullName;
            // Wait blocks until the headers are loaded from the empty directory, so no catalog is
            // available when the handler runs.
            TORLATIX.ValvaRia.Template.TemplateCatalogProvider.Instance.LoadCatalogHeadersAsync().Wait();
            string mappings = Directory.CreateDirectory(Path.Combine(folder, "Mappings")).FullName;
            // Mapping files are looked up by name without extension: pipe and obs below.
            WriteMapping(Path.Combine(mappings, "pipe.xml"), GISMappingContext.Section, "SECTION", "OBJ_Key", "SUPP_REF");
            WriteMapping(Path.Combine(mappings, "obs.xml"), GISMappingContext.Observation, "SECOBS", "OBS_Memo", "REMARKS");

            var project = new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P1" };
            var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1", OBJ_Shape_WKT = "LINESTRING (0 0, 20 0)" };
            var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_StartDate = new DateTime(2024, 5, 1), INS_Section_FK = section.OBJ_PK, SECTION = section };
            // Sort orders 1 to 4 and distances 0, 5, 10 and 15 m follow the order of this array.
            string[] codes = { "START", "WL", "DE", "MH" };
            for (int i = 0; i < codes.Length; i++)
                inspection.SECOBS.Add(new SECOBS { OBS_PK = Guid.NewGuid(), OBS_OpCode = codes[i], OBS_SortOrder = i + 1, OBS_Distance = i * 5m });
            // Every collection the handler reads is set, even when empty.
            var model = new ValvariaModelExport
            {
                Projects = new[] { project }, Sections = new[] { section }, FilteredSections = new[] { section },
                SectionInspections = new[] { inspection }, SectionObservations = inspection.SECOBS.ToList(),
                Nodes = new NODE[0], FilteredNodes = new NODE[0], NodeInspections = new NODINSP[0], NodeEntries = new NODENTRY[0], NodeParts = new NODPART[0],
                Operators = new OPERATOR[0], Equipments = new EQUIPMENT[0], Documents = new DOCU[0]
            };
            // Each MappingConfiguration names an output file and the mapping file that fills its
            // columns.
            var config = new DataExchangeGisExportConfig(new DataExchangeExportConfig { ExportFileName = Path.Combine(folder, "out"), ProjectPath = folder })
            {
                MappingDirectory = mappings,
                Configuration = new List<MappingConfiguration>
                {
                    new MappingConfiguration { ExportFileName = "Continuous", ExportExtension = "shp", MappingFile = "pipe" },
                    new MappingConfiguration { ExportFileName = "Observation", ExportExtension = "shp", MappingFile = "obs" }
                }
            };
            var context = new DataExchangeContext("DDMS", config);
            context.SetValvariaModel(model);

            new HADDMSModelCreatingHandler(null, null).HandleRequest(context);

            // The handler fills a GisExportModel in the context rather than writing files; each
            // file model holds its rows.
            var observationFile = context.GetStandardModel<GisExportModel>().FileModel.Single(f => f.ExportFullPath.EndsWith("Observation.shp"));
            // CLEAN and SOUND are added right after the first WL, and MH is written as MHF.
            Assert.Equal(new[] { "START", "WL", "CLEAN", "SOUND", "DE", "MHF" }, observationFile.Rows.Select(r => (string)r["OBS_CODE"]));
            // The added rows take WL's chainage of 5 m; the distances appear as strings, so 5m is
            // written as "5".
            Assert.Equal(new[] { "0", "5", "5", "5", "10", "15" }, observationFile.Rows.Select(r => (string)r["START_CH"]));
        }

        [Fact]
        public void ANewNodeInspectionInTheSameDirectionTakesTheStructuralObservationsAtTheirOwnDepths()
        {
            // The schema files are looked up beside the test binaries.
            TORLATIX.Data.DataConnector.SchemaResourcePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schemas");
            // A node template, created by the shape-file tests' helper in its own temp folder, for
            // the ObjectCreator below.
            Guid template = GisShapeFileTests.Template(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxddmscopy-" + Guid.NewGuid().ToString("N"))).FullName);
            // The node is 2 m deep to its invert, shallower than the bottom observation at 2.5 m.
            var node = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "MH1", OBJ_DepthToInvert = 2m };
            var source = new NODINSP { INS_PK = Guid.NewGuid(), NODE = node };
            // the cover, a junction half a metre down with its bend at clock 0, and the bottom 2.5 m down, below the node's depth
            source.NODOBS.Add(new NODOBS { OBS_PK = Guid.NewGuid(), OBS_OpCode = "MH", OBS_Depth = 0m, OBS_DepthToGo = 2.5m });
            // Only this observation's code reference is in the catalog's set of coded references,
            // so it is the one copied as a coded observation.
            source.NODOBS.Add(new NODOBS { OBS_PK = Guid.NewGuid(), OBS_OpCode = "JN", OBS_Code_REF = DmsCatalog.Junction, OBS_Depth = 0.5m, OBS_DepthToGo = 2m, OBS_BendClkH = 0m });
            source.NODOBS.Add(new NODOBS { OBS_PK = Guid.NewGuid(), OBS_OpCode = "MHF", OBS_Depth = 2.5m, OBS_DepthToGo = 0m });
            var target = new NODINSP { INS_PK = Guid.NewGuid(), NODE = node };
            // The ObjectCreator builds the new observations from the node template.
            var creator = new ObjectCreator(new ObjectCreatorImportProject(new ObjectCreatorJob { NodeTemplateId = template }, "GB", "en", Guid.NewGuid(), "VX"));

            WrcAndDmsFeatures.CopyObservationsToNewInspectionDDMS(target, source, node, false, creator, null, new DmsCatalog());

            // same direction: each copy keeps its depth, and the end stays at the deepest observation
            var copied = target.NODOBS.OrderBy(o => o.OBS_SortOrder).ToList();
            // MH becomes START, MHF becomes END, and the junction keeps its code.
            Assert.Equal(new[] { "START", "JN", "END" }, copied.Select(o => o.OBS_OpCode));
            Assert.Equal(new decimal?[] { 0m, 0.5m, 2.5m }, copied.Select(o => o.OBS_Depth));
            // The clock position 0 is expected back as 12.
            Assert.Equal(12m, copied[1].OBS_BendClkH);
            // The inspected length follows the deepest observation, 2.5 m, not the node's 2 m
            // depth.
            Assert.Equal(2.5m, target.INS_InspectedLength);
        }

        [Fact]
        public void ImportOfAnInspectionWithoutCatalogPutsTheStartNodeFirstAndTheWaterLevelDirectlyAfterIt()
        {
            // The section has no template or catalog reference.
            var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1" };
            // no template or catalog reference: nothing to score, the import goes on
            var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = section.OBJ_PK, SECTION = section };
            // Sort orders 1 to 4 start with the deposit, although START and WL share its distance
            // 0.
            var deposit = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_OpCode = "DE", OBS_Distance = 0m, OBS_SortOrder = 1 };
            var start = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_OpCode = "START", OBS_Distance = 0m, OBS_SortOrder = 2 };
            var waterLevel = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_OpCode = "WL", OBS_Distance = 0m, OBS_SortOrder = 3 };
            var end = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_OpCode = "END", OBS_Distance = 10m, OBS_SortOrder = 4 };
            foreach (var observation in new[] { deposit, start, waterLevel, end })
                inspection.SECOBS.Add(observation);
            var model = new ValvariaModelImport
            {
                Projects = new List<PROJECT> { new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P1" } },
                Sections = new List<SECTION> { section },
                SectionInspections = new List<SECINSP> { inspection }
            };
            // The default shape-file import configuration is enough for this step.
            var context = new DataExchangeContext("DDMS", new DataExchangeImportShapeFilesConfig());
            context.SetValvariaModel(model);

            new HaddmsAdditionalModificationHandler(null).HandleRequest(context);

            // Expected order after the handler: START, WL, DE, END, renumbered from 1.
            Assert.Equal(new int?[] { 1, 2, 3, 4 }, new[] { start, waterLevel, deposit, end }.Select(o => o.OBS_SortOrder));
        }

        [Fact]
        public void PackingKeepsTheCopiedDocumentsAndLogsAndPacksAgainIntoTheSameFolder()
        {
            // The project folder holds the export folder and the Misc folders with a document and
            // a validation log.
            string project = Path.Combine(Path.GetTempPath(), "vxddmspack-" + Guid.NewGuid().ToString("N"));
            string export = Directory.CreateDirectory(Path.Combine(project, "out")).FullName;
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(project, "Misc", "Docu")).FullName, "plan.pdf"), "plan");
            // The log's name contains a space; it is expected beside the zip as Run_log.txt.
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(project, "Misc", "Validation")).FullName, "Run log.txt"), "log");
            var config = new DataExchangeGisExportConfig(new DataExchangeExportConfig { ExportFileName = export, ProjectPath = project }) { JobNumber = "J7" };

            // the same job exported twice into the same folder
            for (int run = 0; run < 2; run++)
            {
                // The shape file is written before each run so both runs have something to pack.
                File.WriteAllText(Path.Combine(export, "Continuous.shp"), "shape");
                var context = new DataExchangeContext("DDMS", config);
                context.SetValvariaModel(new ValvariaModelExport { Projects = new[] { new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_Key = "P1" } } });
                context.SetMediaModel(new TORLATIX.ValvaRia.DataExchange.Base.Common.Entities.MediaModel());
                // The same config and export folder serve both runs, so the second pack meets the
                // first run's output.
                new PackExportedProjectHandler(null).HandleRequest(context);
            }

            // the shape file is in the zip, the documents and logs beside it
            Assert.Equal(new[] { "J7.zip", "Run_log.txt", "plan.pdf" }, Directory.GetFiles(export).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
        }

        /// <summary>A DMS catalog whose only coded observation to copy is the junction.</summary>
        private sealed class DmsCatalog : IDdmsCatalogHelper
        {
            /// <summary>
            /// A new Guid is drawn once per test run and shared by every instance.
            /// </summary>
            public static readonly Guid Junction = Guid.NewGuid();
            public string BaseType => null;
            public string CustomType => "CD535";
            /// <summary>
            /// The observation text is just the code.
            /// </summary>
            public string GenerateObservationText(string code, object observation, IObservationTextDataProvider provider) => code;
            public Guid? GetOpCodeKey(string opCode) => null;
            public long GetOpCodeTypeFlags(string opCode) => 0;
            /// <summary>
            /// The same single reference is returned whatever flags are asked for, so the junction
            /// is the only coded observation.
            /// </summary>
            public HashSet<Guid?> GetCodeREFsWithCodeTypeFlags(long requiredCodeTypeFlags) => new HashSet<Guid?> { Junction };
            public object GetReverseOpCode(string val) => null;
        }

        /// <summary>
        /// Writes a mapping file with one table and one field mapping, serialised by XmlSerializer
        /// in the form the shape-file step reads.
        /// </summary>
        private static void WriteMapping(string path, GISMappingContext context, string table, string column, string mapColumn)
        {
            var mapping = new MappingFileModel { FileMappingContext = context };
            mapping.MappedTableItems.Add(new MappedTable { TableName = table, MappedFieldItems = new System.ComponentModel.BindingList<MappedField> { new MappedField { VxColumnName = column, MapColumnName = mapColumn } } });
            using (var writer = File.CreateText(path))
                new System.Xml.Serialization.XmlSerializer(typeof(MappingFileModel)).Serialize(writer, mapping);
        }

        /// <summary>
        /// One DXF entity: its name from group 0 and its following code and value pairs, in file
        /// order.
        /// </summary>
        private sealed class DxfEntity
        {
            public string Name;
            public List<KeyValuePair<string, string>> Codes = new List<KeyValuePair<string, string>>();
            /// <summary>
            /// Returns the value of the first pair with this code, or null when there is none,
            /// since the default KeyValuePair's value is null.
            /// </summary>
            public string Value(string code) => Codes.FirstOrDefault(c => c.Key == code).Value;
        }

        /// <summary>The ENTITIES section's entities with their group codes.</summary>
        private static List<DxfEntity> Entities(List<string> lines)
        {
            var result = new List<DxfEntity>();
            // Only even indices are codes, so the search checks code 2 with value ENTITIES at
            // those positions and starts reading at the pair after it; First throws when there is
            // no ENTITIES section.
            int start = Enumerable.Range(0, lines.Count / 2).Select(i => i * 2).First(i => lines[i] == "2" && lines[i + 1] == "ENTITIES") + 2;
            // Reading stops at the 0 ENDSEC pair that closes the section, or at the end of the
            // lines.
            for (int i = start; i + 1 < lines.Count && !(lines[i] == "0" && lines[i + 1] == "ENDSEC"); i += 2)
            {
                // A group 0 opens a new entity and every other pair joins the last one, so the
                // section must begin with a group 0 or Last throws.
                if (lines[i] == "0") result.Add(new DxfEntity { Name = lines[i + 1] });
                else result.Last().Codes.Add(new KeyValuePair<string, string>(lines[i], lines[i + 1]));
            }
            return result;
        }

        /// <summary>
        /// Layer names from the table section, read before the ENTITIES section begins.
        /// </summary>
        private static string[] LayerTable(List<string> lines)
        {
            var names = new List<string>();
            // The scan moves two lines at a time to keep codes and values aligned, and stops once
            // ENTITIES appears as a value.
            for (int i = 0; i + 3 < lines.Count && lines[i + 1] != "ENTITIES"; i += 2)
            {
                // A 0 LAYER pair followed by group 2 gives the layer's name in the next line.
                if (lines[i] == "0" && lines[i + 1] == "LAYER" && lines[i + 2] == "2") names.Add(lines[i + 3]);
            }
            return names.ToArray();
        }
    }
}
