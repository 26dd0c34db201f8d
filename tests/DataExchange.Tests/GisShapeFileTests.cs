/*
 * Tests of the GIS and shape file exchange: the shape file export, the GDMS export model, reading
 * a shape file, the GDMS and plain shape file import chains, the GDMS inspection direction,
 * duplicate check, image attachment and source backup steps. Most tests write mapping files built
 * by Mapping, and source files such as .csv, .shp or .dbf files, into their own GUID-named temp
 * folder. They then point a config at that folder and run one handler, or a chain of handlers, on
 * a DataExchangeContext. Several pieces of static state are shared across tests: the program root
 * set by the constructor, the template directory and cached table of contents that Template
 * resets, BaseConfig.Instance and the schema path, so these must be set up again before each
 * handler that reads them.
 */
using System;
using System.IO;
using System.Linq;
using NetTopologySuite.IO.Esri;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler;
using TORLATIX.ValvaRia.DataExchange.Standards.GDMS.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ImportHandlers;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>The GIS export's file step and the GDMS shape file import's backup of its source files.</summary>
    public class GisShapeFileTests
    {
        // the program root the handlers' translation looks in, as the program sets it at start
        public GisShapeFileTests() => TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");

        [Fact]
        public void GisExportWritesTheSectionsAsAShapeFileWithTheirLatestInspectionAndPipesDownstream()
        {
            // The folder name is unique for each run, so the shape file read at the end can only
            // be this export's.
            string folder = Path.Combine(Path.GetTempPath(), "vxgis-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The two fixed keys serve both as the mapping's table keys and as the column rows'
            // bound tables. The fresh template id is shared by the SYSCOL rows and ConfigInfo.
            Guid sectionTable = new Guid("8524D730-9D96-4F03-9504-FBA7C6861EEB"), inspectionTable = new Guid("9A02C9D3-D23D-4335-B0C9-745115B73D09"), template = Guid.NewGuid();
            // The pairs map OBJ_Key to PIPE_REF and OBJ_Length to LENGTH.
            var mapping = Mapping(GISMappingContext.Section, sectionTable.ToString(), "SECTION", "OBJ_Key", "PIPE_REF", "OBJ_Length", "LENGTH");
            // The single table of a second mapping is moved into the first one, so one mapping
            // file covers both SECTION and SECINSP. The index 0 holds because Mapping adds exactly
            // one table.
            mapping.MappedTableItems.Add(Mapping(GISMappingContext.Section, inspectionTable.ToString(), "SECINSP", "INS_StartDate", "INSP_DATE").MappedTableItems[0]);
            // The configuration below names this file as MappingFile "pipes", without its
            // extension.
            MappingFileModel.SaveMappingFile(Path.Combine(folder, "pipes.xml"), mapping);
            // The line runs from (10,20) to (13,24): dx 3 and dy 4 give a length of 5, which
            // matches OBJ_Length 5.0.
            var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "SEC-1", OBJ_Length = 5.0m, OBJ_Shape_WKT = "LINESTRING Z (10 20 1.5, 13 24 1.0)" };
            // The two inspections are dated 2023-03-01 and 2024-05-06; the INSP_DATE assert
            // expects the later one.
            var model = new ValvariaModelExport
            {
                Projects = new[] { new PROJECT { PRJ_PK = Guid.NewGuid() } },
                Sections = new[] { section }, FilteredSections = new[] { section },
                SectionInspections = new[]
                {
                    new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = section.OBJ_PK, INS_StartDate = new DateTime(2023, 3, 1) },
                    new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = section.OBJ_PK, INS_StartDate = new DateTime(2024, 5, 6) }
                },
                Nodes = new NODE[0], NodeInspections = new NODINSP[0], NodeEntries = new NODENTRY[0], NodeParts = new NODPART[0],
                // the column types of the export's template: a decimal and a date; the key is text by default
                SysCol = new[]
                {
                    new SYSCOL { COL_Template_FK = template, COL_Bound_TableDir_REF = sectionTable, COL_Bound_Column = "OBJ_Length", COL_DataType = "DEC", COL_Length = 12 },
                    new SYSCOL { COL_Template_FK = template, COL_Bound_TableDir_REF = inspectionTable, COL_Bound_Column = "INS_StartDate", COL_DataType = "DAT", COL_Length = 8 }
                }
            };
            // ExportFileName is only the folder; the output name comes from the Configuration
            // entry "pipes" plus "shp", which gives the pipes.shp read below.
            var config = new DataExchangeGisExportConfig(new DataExchangeExportConfig { ExportFileName = folder, ProjectPath = folder, ExportingMediaFilesType = ExportingMediaFilesType.None,
                ConfigInfo = new ConfigInfo { DefaultValvaRiaVxTemplate = template.ToString() } })
            {
                MappingDirectory = folder,
                Configuration = new[] { new MappingConfiguration { ExportFileName = "pipes", ExportExtension = "shp", MappingFile = "pipes" } }
            };
            var context = new DataExchangeContext("GIS EXPORT", config);
            context.SetValvariaModel(model);

            // the GIS export chain's model and file steps
            new GisStandardModelCreatingHandler(new GisExportDataToFileHandler(null), null).HandleRequest(context);

            // One filtered section has to give exactly one feature.
            var feature = Assert.Single(Shapefile.ReadAllFeatures(Path.Combine(folder, "pipes.shp")));
            Assert.Equal("SEC-1", feature.Attributes["PIPE_REF"]);
            // The value is converted to double and compared to 3 decimals, so the test does not
            // depend on the CLR type the reader returns for the numeric field.
            Assert.Equal(5.0, System.Convert.ToDouble(feature.Attributes["LENGTH"]), 3);
            Assert.Equal(new DateTime(2024, 5, 6), feature.Attributes["INSP_DATE"]);
            // the export writes pipes in the downstream direction: the line's points come reversed
            var points = feature.Geometry.Coordinates;
            // The X values come out as 13 then 10, the input order reversed, and the Z values 1.0
            // then 1.5 follow their points.
            Assert.Equal(new[] { 13.0, 10.0 }, points.Select(p => p.X).ToArray());
            Assert.Equal(new[] { 1.0, 1.5 }, points.Select(p => p.Z).ToArray());
        }

        [Fact]
        public void GdmsExportWritesThePipesIntoTheContinuousFileWithItsFixedColumnsIn2D()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vxgdmsexp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Template writes the template files into this folder and points the template provider
            // at it.
            Guid template = Template(folder);
            // The pairs map OBJ_Number to ASSET_REF and OBJ_Key to SUPP_REF, which are the two
            // values checked in the row below.
            MappingFileModel.SaveMappingFile(Path.Combine(folder, "Continuous.xml"),
                Mapping(GISMappingContext.Section, "8524D730-9D96-4F03-9504-FBA7C6861EEB", "SECTION", "OBJ_Number", "ASSET_REF", "OBJ_Key", "SUPP_REF"));
            var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "P1", OBJ_Number = "A1", OBJ_Shape_WKT = "LINESTRING Z (10 20 1.5, 13 24 1.0)" };
            // The project's default template is the one Template just wrote, and the inspection
            // carries both the section's key and its SECTION navigation property.
            var model = new ValvariaModelExport
            {
                Projects = new[] { new PROJECT { PRJ_PK = Guid.NewGuid(), PRJ_DefTemplate_REF = template } },
                Sections = new[] { section }, FilteredSections = new[] { section }, FilteredNodes = new NODE[0],
                SectionInspections = new[] { new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = section.OBJ_PK, SECTION = section, INS_StartDate = new DateTime(2024, 5, 6) } },
                SectionObservations = new SECOBS[0],
                Nodes = new NODE[0], NodeInspections = new NODINSP[0], NodeEntries = new NODENTRY[0], NodeParts = new NODPART[0], NodeObservations = new NODOBS[0], SysCol = new SYSCOL[0]
            };
            var config = new DataExchangeGisExportConfig(new DataExchangeExportConfig { ExportFileName = folder, ProjectPath = folder, ExportingMediaFilesType = ExportingMediaFilesType.None,
                ConfigInfo = new ConfigInfo { DefaultValvaRiaVxTemplate = template.ToString() } })
            {
                MappingDirectory = folder,
                Configuration = new[] { new MappingConfiguration { ExportFileName = "Continuous", ExportExtension = "shp", MappingFile = "Continuous" } }
            };
            var context = new DataExchangeContext("GDMS", config);
            context.SetValvariaModel(model);
            // the host's process log (the first export of a project finds no earlier export to keep rows from)
            context.ProcessLogger = new DataExchangeLogger((text, error) => { });

            // Only the model step runs, with a null successor, so no file is written and the
            // asserts read the GisExportModel left in the context.
            new TORLATIX.ValvaRia.DataExchange.Standards.GDMS.ExportHandlers.GdmsModelCreatingHandler(null).HandleRequest(context);

            var file = Assert.Single(context.GetStandardModel<GisExportModel>().FileModel);
            // The format is XY even though the section's WKT has Z values.
            Assert.Equal(ShapeExportFormat.XY, file.ShapeFormat);
            // UPSTR_REF is not in the mapping file, so its presence shows a column the file always
            // has.
            Assert.Contains("UPSTR_REF", file.Columns.Select(c => c.MapColumnName));
            var row = Assert.Single(file.Rows);
            // Rows are keyed by the file column names from the mapping, not by the model column
            // names.
            Assert.Equal("A1", row["ASSET_REF"]);
            Assert.Equal("P1", row["SUPP_REF"]);
        }

        [Fact]
        public void ShapeFileImportReadsEachShapeWithItsFieldsAndThePipesInFlowDirection()
        {
            // The file sits in a new GUID folder, which is created on the next line before the
            // writer opens it.
            string file = Path.Combine(Path.GetTempPath(), "vxshp-" + Guid.NewGuid().ToString("N"), "pipes.shp");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // The type is PolyLineZM, with a 10-character text field and a numeric field of width
            // 8 and 0 decimals.
            var options = new NetTopologySuite.IO.Esri.Shapefiles.Writers.ShapefileWriterOptions(ShapeType.PolyLineZM,
                new NetTopologySuite.IO.Esri.Dbf.Fields.DbfCharacterField("PIPE_REF", 10), new NetTopologySuite.IO.Esri.Dbf.Fields.DbfNumericDoubleField("DIAMETER", 8, 0));
            using (var writer = Shapefile.OpenWrite(file, options))
            {
                writer.Geometry = new NetTopologySuite.IO.WKTReader().Read("LINESTRING Z (1 2 3, 4 5 6)");
                writer.Fields["PIPE_REF"].Value = "P-7";
                // DIAMETER is written as null; the assert below expects null back rather than
                // zero.
                writer.Fields["DIAMETER"].Value = null;
                writer.Write();
            }

            // the step the shape file import's parsing handler reads each mapped file with
            var rows = new SourceFileReaderService().ReadSourceData(file);

            // One shape written gives exactly one row.
            var row = Assert.Single(rows);
            Assert.Equal("P-7", row["PIPE_REF"]);
            Assert.Null(row["DIAMETER"]);
            // read downstream: the points reversed, the direction's code as the measure
            Assert.Equal("LINESTRING ZM(4 5 6 258,1 2 3 258)", row["SHAPE_WKT"]);
        }

        /// <summary>A template of the project in its own template folder, the one the program's template provider reads.</summary>
        internal static Guid Template(string folder)
        {
            // A fresh id on each call keeps each test's template distinct from any template read
            // earlier.
            Guid template = Guid.NewGuid();
            // The template document declares the id under SupportedIdentifiers.
            File.WriteAllText(Path.Combine(folder, "t.xml"), $@"<Template ModelVersion=""3.0""><SupportedIdentifiers><TemplateIdentifier Id=""{template}"" Language=""en"" SystemOfUnits=""Metric"" /></SupportedIdentifiers><Name>T</Name></Template>");
            // The table of contents links the same id to t.xml.
            File.WriteAllText(Path.Combine(folder, "WCTemplate.toc"), $@"<WCTemplateTOC><IdNameRelation TemplateId=""{template}"" FileXml=""t.xml"" Key=""T"" Version=""1"" SystemOfUnits=""Metric""><AssignedCatalog CatalogId=""{Guid.NewGuid()}"" OrdinalIndex=""1"" Country=""UK"" Language=""en"" /></IdNameRelation></WCTemplateTOC>");
            TORLATIX.ValvaRia.Template.TemplateCatalogProvider.TemplateDirectory = folder;
            // the provider reads its table of contents once a process, and another test's template folder may have been read before
            typeof(TORLATIX.ValvaRia.Template.TemplateCatalogProvider).GetField("_templateFiles", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(TORLATIX.ValvaRia.Template.TemplateCatalogProvider.Instance, null);
            // Callers pass this id on as the project's or config's default template.
            return template;
        }

        /// <summary>
        /// The params array holds pairs of model column and file column; an odd count would index
        /// past its end. For example, ("OBJ_Key","PIPE_REF","OBJ_Length","LENGTH") runs the loop at
        /// i=0 and i=2 and gives two fields. Each call builds a mapping with exactly one table, and
        /// FileMappingContext is set only on that outer mapping, so a table merged in from another
        /// call loses its context.
        /// </summary>
        private static MappingFileModel Mapping(GISMappingContext context, string tablePk, string tableName, params string[] vxAndFileColumns)
        {
            var table = new MappedTable { TablePk = new Guid(tablePk), TableName = tableName };
            for (int i = 0; i < vxAndFileColumns.Length; i += 2)
            {
                table.MappedFieldItems.Add(new MappedField { VxColumnName = vxAndFileColumns[i], MapColumnName = vxAndFileColumns[i + 1] });
            }
            // The context passed in becomes the whole file's mapping context.
            var mapping = new MappingFileModel { FileMappingContext = context };
            mapping.MappedTableItems.Add(table);
            return mapping;
        }

        [Fact]
        public void GdmsImportMapsTheJobsFileAndTellsSurveyedPipesApartByAssetNumberAndKey()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vxgdmsmap-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // the template new sections take their defaults from
            Guid template = Template(folder);
            // the program's settings, as it loads them at start (the naming of new objects reads them)
            TORLATIX.Core.BaseConfig.Instance = new TORLATIX.Core.BaseConfig(null, "Program.config", folder);
            // the schemas the new sections and nodes are made from, where the program ships them
            TORLATIX.Data.DataConnector.SchemaResourcePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schemas");
            // The CSV holds a header line and one job, J7.
            File.WriteAllText(Path.Combine(folder, "jobs.csv"), "JOB_REF,JOB_NAME\nJ7,Town survey\n");
            // The survey file fills each section's key and number, and its JOB table keys each
            // pipe to a job through JOB_REF.
            var sectionMapping = Mapping(GISMappingContext.Survey, "8524D730-9D96-4F03-9504-FBA7C6861EEB", "SECTION", "OBJ_Key", "SUPP_REF", "OBJ_Number", "ASSET_REF");
            sectionMapping.MappedTableItems.Add(Mapping(GISMappingContext.Survey, "5CB09269-319C-4FD9-B225-B8749F0541E2", "JOB", "JOB_Key", "JOB_REF").MappedTableItems[0]);
            MappingFileModel.SaveMappingFile(Path.Combine(folder, "survey.xml"), sectionMapping);
            // The job mapping takes JOB_Key from JOB_REF and the description from JOB_NAME.
            MappingFileModel.SaveMappingFile(Path.Combine(folder, "job.xml"), Mapping(GISMappingContext.Job, "5CB09269-319C-4FD9-B225-B8749F0541E2", "JOB", "JOB_Key", "JOB_REF", "JOB_Description", "JOB_NAME"));
            var fields = new NetTopologySuite.IO.Esri.Dbf.Fields.DbfField[]
            {
                new NetTopologySuite.IO.Esri.Dbf.Fields.DbfCharacterField("SUPP_REF", 10), new NetTopologySuite.IO.Esri.Dbf.Fields.DbfCharacterField("ASSET_REF", 10),
                new NetTopologySuite.IO.Esri.Dbf.Fields.DbfCharacterField("JOB_REF", 10)
            };
            // The shape type is 2D PolyLine, and each of the three records below carries job J7.
            using (var writer = Shapefile.OpenWrite(Path.Combine(folder, "survey.shp"), new NetTopologySuite.IO.Esri.Shapefiles.Writers.ShapefileWriterOptions(ShapeType.PolyLine, fields)))
            {
                // one pipe reference under two asset numbers, and the first pair once more
                foreach (var pipe in new[] { new[] { "P1", "A1", "0 0, 10 0" }, new[] { "P1", "A2", "10 0, 20 0" }, new[] { "P1", "A1", "0 0, 10 0" } })
                {
                    writer.Geometry = new NetTopologySuite.IO.WKTReader().Read("LINESTRING (" + pipe[2] + ")");
                    writer.Fields["SUPP_REF"].Value = pipe[0];
                    writer.Fields["ASSET_REF"].Value = pipe[1];
                    writer.Fields["JOB_REF"].Value = "J7";
                    writer.Write();
                }
            }
            // MappingRelations pairs each source file name with a mapping file name given without
            // its extension; one template serves as the default for sections, laterals and nodes.
            var config = new DataExchangeImportShapeFilesConfig
            {
                ImportSourceDirectory = folder, MappingDirectory = folder,
                MappingRelations = new System.Collections.Generic.Dictionary<string, string> { { "jobs.csv", "job" }, { "survey.shp", "survey" } },
                DatabaseConnection = new TORLATIX.ValvaRia.Database.Model.DbConnectionProperties { WcuserKey = "TOWN", WcmetaServer = "", WcmetaDbType = TORLATIX.Data.DatabaseType.SQLite },
                WorkstationId = Guid.NewGuid().ToString(), DefaultProjectUsage = "0", DefaultProjectStatus = "0",
                DefaultProjectCountry = "GBR", ProjectRootCatalog = folder, ProjectName = "Town",
                DefaultSecTemplateId = template, DefaultLatTemplateId = template, DefaultNodTemplateId = template
            };
            var context = new DataExchangeContext("GDMS FILES", config);

            // the GDMS import's parsing, model and mapping steps, the licence checks answered by the no-licence provider
            new HaddmsFromShapeFilesModelParsingHandler(new FromShapeFilesVxModelWithDefaultsCreatingHandler(
                new GdmsVxModelMappingHandler(null, new TORLATIX.ValvaRia.DataExchange.Base.Common.DefaultLicenseProvider()))).HandleRequest(context);

            var model = context.GetValvariaModel<ValvariaModelImport>();
            // The job appears once even though jobs.csv and all three survey rows reference J7,
            // and its description comes from the CSV.
            var job = Assert.Single(model.Jobs);
            Assert.Equal("Town survey", job.JOB_Description);
            // Only A1 and A2 are expected: the repeated P1/A1 row adds no third section. The
            // numbers are sorted because their order is not asserted.
            Assert.Equal(new[] { "A1", "A2" }, model.Sections.Select(x => x.OBJ_Number).OrderBy(n => n).ToArray());
            // Both sections keep the shared reference P1 as their key.
            Assert.All(model.Sections, x => Assert.Equal("P1", x.OBJ_Key));
        }

        [Fact]
        public void ShapeFileImportGivesARegulatorsObservationNoPositionWithoutTheSpatialToolsLicence()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vxshpobs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Guid template = Template(folder);
            TORLATIX.Core.BaseConfig.Instance = new TORLATIX.Core.BaseConfig(null, "Program.config", folder);
            TORLATIX.Data.DataConnector.SchemaResourcePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schemas");
            MappingFileModel.SaveMappingFile(Path.Combine(folder, "node.xml"),
                Mapping(GISMappingContext.Node, "DCD22357-6358-4024-96B0-2CED3ED790DB", "NODE", "OBJ_Key", "NODE_REF", "OBJ_Type", "TYPE", "OBJ_DepthToInvert", "DEPTH"));
            // The observation mapping finds its node by key and fills the NODOBS code and
            // distance; it maps no X or Y column.
            var observationMapping = Mapping(GISMappingContext.Observation, "DCD22357-6358-4024-96B0-2CED3ED790DB", "NODE", "OBJ_Key", "NODE_REF");
            observationMapping.MappedTableItems.Add(Mapping(GISMappingContext.Observation, "0F55C029-66AA-4118-A64E-F247FDC5F469", "NODOBS", "OBS_OpCode", "CODE", "OBS_Distance", "DIST").MappedTableItems[0]);
            MappingFileModel.SaveMappingFile(Path.Combine(folder, "obs.xml"), observationMapping);
            // This one node, R1, is the node the observation row refers to.
            File.WriteAllText(Path.Combine(folder, "nodes.csv"), "NODE_REF,TYPE,DEPTH\nR1,REG,3.2\n");
            // the observation's own position, in the columns the spatial tools read
            File.WriteAllText(Path.Combine(folder, "obs.csv"), "NODE_REF,CODE,DIST,X,Y\nR1,DEF,0.5,100.5,200.5\n");
            var config = new DataExchangeImportShapeFilesConfig
            {
                ImportSourceDirectory = folder, MappingDirectory = folder,
                MappingRelations = new System.Collections.Generic.Dictionary<string, string> { { "nodes.csv", "node" }, { "obs.csv", "obs" } },
                DatabaseConnection = new DbConnectionProperties { WcuserKey = "TOWN", WcmetaServer = "", WcmetaDbType = TORLATIX.Data.DatabaseType.SQLite },
                WorkstationId = Guid.NewGuid().ToString(), DefaultProjectUsage = "0", DefaultProjectStatus = "0",
                DefaultProjectCountry = "GBR", ProjectRootCatalog = folder, ProjectName = "Town",
                DefaultSecTemplateId = template, DefaultLatTemplateId = template, DefaultNodTemplateId = template
            };
            var context = new DataExchangeContext("SHAPE FILES", config);

            // the shape file import's parsing, model and mapping steps, the licence checks answered by the no-licence provider
            new FromShapeFilesModelParsingHandler(new FromShapeFilesVxModelWithDefaultsCreatingHandler(
                new FromShapeFilesVxModelMappingHandler(null, new TORLATIX.ValvaRia.DataExchange.Base.Common.DefaultLicenseProvider()))).HandleRequest(context);

            // Exactly one node observation comes from the single obs.csv row.
            var observation = Assert.Single(context.GetValvariaModel<ValvariaModelImport>().NodeObservations);
            // DIST "0.5" is read as the decimal 0.5.
            Assert.Equal(0.5m, observation.OBS_Distance);
            // With the no-licence provider, the X and Y values give the observation no shape.
            Assert.Null(observation.OBS_Shape_WKT);
        }

        [Fact]
        public void ShapeFileImportReadsTheObservationFilesAfterOneMatchingNoTableAndKeepsAFullConstructionDate()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vxshpobs2-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Guid template = Template(folder);
            TORLATIX.Core.BaseConfig.Instance = new TORLATIX.Core.BaseConfig(null, "Program.config", folder);
            TORLATIX.Data.DataConnector.SchemaResourcePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schemas");
            MappingFileModel.SaveMappingFile(Path.Combine(folder, "node.xml"),
                Mapping(GISMappingContext.Node, "DCD22357-6358-4024-96B0-2CED3ED790DB", "NODE", "OBJ_Key", "NODE_REF", "OBJ_ConstructionDate", "BUILT"));
            // an observation file whose mapping names neither a section nor a node table, read before the one that does
            MappingFileModel.SaveMappingFile(Path.Combine(folder, "loose.xml"),
                Mapping(GISMappingContext.Observation, "0F55C029-66AA-4118-A64E-F247FDC5F469", "NODOBS", "OBS_OpCode", "CODE"));
            var observationMapping = Mapping(GISMappingContext.Observation, "DCD22357-6358-4024-96B0-2CED3ED790DB", "NODE", "OBJ_Key", "NODE_REF");
            observationMapping.MappedTableItems.Add(Mapping(GISMappingContext.Observation, "0F55C029-66AA-4118-A64E-F247FDC5F469", "NODOBS", "OBS_OpCode", "CODE", "OBS_Distance", "DIST").MappedTableItems[0]);
            MappingFileModel.SaveMappingFile(Path.Combine(folder, "obs.xml"), observationMapping);
            // The BUILT value is a full year-month-day date.
            File.WriteAllText(Path.Combine(folder, "nodes.csv"), "NODE_REF,BUILT\nR1,2001-05-06\n");
            // This row has only an observation code and no node reference.
            File.WriteAllText(Path.Combine(folder, "loose.csv"), "CODE\nXYZ\n");
            File.WriteAllText(Path.Combine(folder, "obs.csv"), "NODE_REF,CODE,DIST\nR1,DEF,0.5\n");
            var config = new DataExchangeImportShapeFilesConfig
            {
                ImportSourceDirectory = folder, MappingDirectory = folder,
                MappingRelations = new System.Collections.Generic.Dictionary<string, string> { { "nodes.csv", "node" }, { "loose.csv", "loose" }, { "obs.csv", "obs" } },
                DatabaseConnection = new DbConnectionProperties { WcuserKey = "TOWN", WcmetaServer = "", WcmetaDbType = TORLATIX.Data.DatabaseType.SQLite },
                WorkstationId = Guid.NewGuid().ToString(), DefaultProjectUsage = "0", DefaultProjectStatus = "0",
                DefaultProjectCountry = "GBR", ProjectRootCatalog = folder, ProjectName = "Town",
                DefaultSecTemplateId = template, DefaultLatTemplateId = template, DefaultNodTemplateId = template
            };
            var context = new DataExchangeContext("SHAPE FILES", config);

            new FromShapeFilesModelParsingHandler(new FromShapeFilesVxModelWithDefaultsCreatingHandler(
                new FromShapeFilesVxModelMappingHandler(null, new TORLATIX.ValvaRia.DataExchange.Base.Common.DefaultLicenseProvider()))).HandleRequest(context);

            var model = context.GetValvariaModel<ValvariaModelImport>();
            // Only DEF is expected: the loose file's XYZ adds no observation, and obs.csv is still
            // read after it.
            Assert.Equal("DEF", Assert.Single(model.NodeObservations).OBS_OpCode);
            // The date has to come through whole as 2001-05-06, not cut to a year.
            Assert.Equal(new DateTime(2001, 5, 6), Assert.Single(model.Nodes).OBJ_ConstructionDate);
        }

        [Fact]
        public void GdmsImportKeepsTheDirectionOfTheStartNodeRemarkPastTheObservationsAfterIt()
        {
            var from = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "N1" };
            var to = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "N2" };
            // The section runs from N1 to N2, so N2 is its to-node.
            var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "P1", OBJ_FromNode_REF = from.OBJ_PK, OBJ_ToNode_REF = to.OBJ_PK };
            // The inspection reaches its section only through the SECTION navigation property,
            // without setting INS_Section_FK.
            var inspection = new SECINSP { INS_PK = Guid.NewGuid(), SECTION = section };
            // the survey starts at the section's to-node, then a defect follows
            inspection.SECOBS.Add(new SECOBS { OBS_PK = Guid.NewGuid(), OBS_OpCode = "MH", OBS_Observation = "Start at N2" });
            // The defect follows the start remark in the observation list, which the step is
            // checked against.
            inspection.SECOBS.Add(new SECOBS { OBS_PK = Guid.NewGuid(), OBS_OpCode = "CC", OBS_Observation = "Crack" });
            // Only the two nodes and the inspection go into the model; the section is reached
            // through inspection.SECTION.
            var model = new ValvariaModelImport();
            model.Nodes.AddRange(new[] { from, to });
            model.SectionInspections.Add(inspection);
            // An empty config is enough, since this step reads no files.
            var context = new DataExchangeContext("GDMS FILES", new DataExchangeImportShapeFilesConfig());
            context.SetValvariaModel(model);

            new GdmsInspectionDirectionUpdateHandler(null).HandleRequest(context);

            // 2 is the value expected when the survey starts at the to-node, and the later CC
            // observation must not change it.
            Assert.Equal(2, inspection.INS_InspectionDir);
        }

        [Fact]
        public void GdmsImportStopsOnPipesRepeatingTheSameReferenceAndAssetNumberWhenTheUserDeclines()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vxgdmsdup-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var fields = new NetTopologySuite.IO.Esri.Dbf.Fields.DbfField[]
                { new NetTopologySuite.IO.Esri.Dbf.Fields.DbfCharacterField("SUPP_REF", 10), new NetTopologySuite.IO.Esri.Dbf.Fields.DbfCharacterField("ASSET_REF", 10) };
            // Only the attribute table is written, in code page 1252; the relation below still
            // names the .shp file.
            using (var writer = new NetTopologySuite.IO.Esri.Dbf.DbfWriter(Path.Combine(folder, "Continuous.dbf"), fields, System.Text.Encoding.GetEncoding(1252)))
            {
                // one reference under two asset numbers is no duplicate; the same pair twice is
                foreach (var pipe in new[] { new[] { "P1", "A1" }, new[] { "P1", "A2" }, new[] { "P1", "A1" } })
                {
                    writer.Fields["SUPP_REF"].Value = pipe[0];
                    writer.Fields["ASSET_REF"].Value = pipe[1];
                    writer.Write();
                }
            }
            // No mapping directory is given to this validation step.
            var config = new DataExchangeImportShapeFilesConfig
            {
                ImportSourceDirectory = folder,
                MappingRelations = new System.Collections.Generic.Dictionary<string, string> { { "Continuous.shp", "survey" } }
            };
            var context = new DataExchangeContext("GDMS FILES", config);
            // The callback captures whatever the step raises, and returning false answers as a
            // user who declines to go on.
            object shown = null;
            context.RaiseMessageToUI += duplicates => { shown = duplicates; return false; };

            // Declining makes the step throw an ArgumentException.
            Assert.Throws<ArgumentException>(() => new GdmsShapeFilesGisDataValidationHandler(null).HandleRequest(context));

            // A single entry is expected: P1/A1 is reported once, and P1/A2 is not reported.
            var entry = Assert.IsType<TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.Entities.DuplicatedShapeEntryModel>(Assert.Single((System.Collections.IEnumerable)shown));
            // Type carries the file name without its extension.
            Assert.Equal(new[] { "Continuous", "P1", "A1" }, new[] { entry.Type, entry.SUPP_REF, entry.ASSET_REF });
        }

        [Fact]
        public void GdmsUpdateAttachesAnImageToThePipeOfItsAssetNumberAndReference()
        {
            string source = Path.Combine(Path.GetTempPath(), "vxgdmsimg-" + Guid.NewGuid().ToString("N"));
            // The project folder lies inside the source folder, and its section picture folder is
            // created beforehand.
            string project = Path.Combine(source, "project");
            // the project's section picture folder, as the step names it
            Directory.CreateDirectory(Path.Combine(project, "Picture\\Sec"));
            // The name joins the asset number, a caret, the reference, an underscore and a memo;
            // the bytes are just a few bytes under a .jpg name.
            File.WriteAllBytes(Path.Combine(source, "A1^P1_crack.jpg"), new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            // The catalog directory points at a folder that is never created, and the headers are
            // loaded from it synchronously before the step runs.
            TORLATIX.ValvaRia.Template.TemplateCatalogProvider.CatalogDirectory = Path.Combine(source, "no catalogs");
            TORLATIX.ValvaRia.Template.TemplateCatalogProvider.LoadCatalogHeadersAsync().Wait();
            var model = new ValvariaModelImport();
            // A2 goes in first, so the match cannot simply be the first section; each section gets
            // one inspection.
            foreach (var number in new[] { "A2", "A1" })
            {
                var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "P1", OBJ_Number = number };
                section.SECINSP.Add(new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = section.OBJ_PK });
                model.Sections.Add(section);
            }
            var context = new DataExchangeContext("GDMS FILES", new DataExchangeImportShapeFilesConfig { ImportSourceDirectory = source, ProjectRootCatalog = project });
            context.SetValvariaModel(model);

            new GdmsFilesImportImages(null).HandleRequest(context);

            // The single image becomes one section observation.
            var photo = Assert.Single(model.SectionObservations);
            // The observation belongs to the inspection of the A1 section, chosen by the file
            // name's asset number and reference.
            Assert.Equal("A1", model.Sections.Single(x => x.SECINSP.Single().INS_PK == photo.OBS_Inspection_FK).OBJ_Number);
            // The memo is the text after the underscore, without the extension.
            Assert.Equal("crack", photo.OBS_Memo);
            // The media's file name must exist in the project's section picture folder, so the
            // image is copied there.
            Assert.True(File.Exists(Path.Combine(project, "Picture\\Sec", Assert.Single(model.SectionMedias).OMM_FileName)));
        }

        [Fact]
        public void GdmsImportKeepsTheSourceShapeFilesInTheProjectsMapFolder()
        {
            string source = Path.Combine(Path.GetTempPath(), "vxgdms-" + Guid.NewGuid().ToString("N"));
            // The GIS files sit in a subfolder, next to a text file that is not a GIS file.
            Directory.CreateDirectory(Path.Combine(source, "area1"));
            File.WriteAllText(Path.Combine(source, "area1", "survey.shp"), "shp");
            File.WriteAllText(Path.Combine(source, "area1", "survey.DBF"), "dbf");
            File.WriteAllText(Path.Combine(source, "readme.txt"), "not a GIS file");
            // The projects folder is not created here.
            string projects = Path.Combine(Path.GetTempPath(), "vxgdmsprojects-" + Guid.NewGuid().ToString("N"));
            var config = new DataExchangeImportShapeFilesConfig { ImportSourceDirectory = source, ProjectRootCatalog = projects, ProjectName = "Town" };

            // the first two steps of the GDMS update chain: back up the source files, then move the backup into the project
            new GdmsFilesCreateBackupHandler(new GdmsFilesMoveBackupHandler(null)).HandleRequest(new DataExchangeContext("GDMS FILES", config));

            // Exactly one import folder has to appear under Town/Module/Map in the projects
            // folder.
            string import = Assert.Single(Directory.GetDirectories(Path.Combine(projects, "Town", "Module", "Map")));
            Assert.StartsWith("Import_Into_New_", Path.GetFileName(import));
            // Only the two GIS files arrive, lifted out of area1, and readme.txt is left behind.
            // In ordinal order "survey.DBF" sorts before "survey.shp" because 'D' comes before
            // 's'.
            Assert.Equal(new[] { "survey.DBF", "survey.shp" }, Directory.GetFiles(import).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray());
            // After the move step, the backup path set in the config no longer exists.
            Assert.False(Directory.Exists(config.OptionalImportBackupPath));
            // The source files stay where they were, so the backup is a copy and not a move of the
            // source.
            Assert.True(File.Exists(Path.Combine(source, "area1", "survey.shp")));
        }
    }
}
