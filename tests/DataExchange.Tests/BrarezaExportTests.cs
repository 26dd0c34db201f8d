/*
 * Tests the PACP, LACP and MACP exchange handlers. Each test builds a model in memory, sets it on
 * a DataExchangeContext and runs one or more handlers through a DataExchangeHandlersChain. Results
 * are read back from the context's standard model. For the full 8.0 chain, they come instead from
 * the SQLite file the chain writes and from the validator's JSON output beside it. That chain
 * starts from a pattern database under the config folder, which CreatePattern builds and TypeTable
 * names. The application root, template directory and environment are static settings shared by
 * every test that reads them. Tests set them before any handler runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using EvteVik;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Export;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>The PACP / LACP / MACP 8.0 export chain: the PACP 8 and MACP 8 models from the project's inspections, their SQLite database and its validation; and single steps of the 6.0 and 8.0 export and the 4.4 and 8.0 import.</summary>
    public class BrarezaExportTests
    {
        /// <summary>
        /// This one string is the context's standard, the FileName schema type and the Standard
        /// column of TypeTable, so all three agree.
        /// </summary>
        private const string Standard = "PACP / LACP / MACP 8.0";

        [Fact]
        public void Pacp8ExportChainWritesTheInspectionIntoACopyOfThePatternAndValidatesIt()
        {
            // the program root the handlers' translation looks in, as the program sets it at start
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");
            // A new folder per run, named with a GUID in "N" form (32 hex digits, no dashes),
            // keeps each run's export and validation files apart.
            string folder = Path.Combine(Path.GetTempPath(), "vxpacp-" + Guid.NewGuid().ToString("N"));
            // an installation without templates: every inspection formats with the units' defaults
            TORLATIX.ValvaRia.Template.TemplateCatalogProvider.TemplateDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxpacp-templates")).FullName;
            // DataRoot points at the test folder, and the pattern below is placed under its
            // config/db3 subfolder, the same configPath later given in ConfigInfo.
            TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment = new TORLATIX.ValvaRia.Database.TORLATIXCommon.Environment { DataRoot = folder };
            string configPath = Path.Combine(folder, "config");
            Directory.CreateDirectory(Path.Combine(configPath, "db3"));
            // The export is written into a copy of this pattern, so it must exist before the chain
            // runs. Its file name matches the Pattern column of TypeTable.
            CreatePattern(Path.Combine(configPath, "db3", "PACP8.db3"));

            var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "SEC-1", OBJ_Type = "SEC", OBJ_Unit = "m", OBJ_Usage = "SS" };
            var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_State = "CI", INS_Catalog_REF = Guid.NewGuid(), SECTION = section };
            // Two rows sit at distance 0, so the query below needs rowid as well as distance to
            // read them back in insert order.
            var observations = new[]
            {
                new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_SortOrder = 1, OBS_Distance = 0m, OBS_OpCode = "AMH" },
                new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_SortOrder = 2, OBS_Distance = 0m, OBS_OpCode = "MWL", OBS_Q3_Value = "5" },
                // a longitudinal crack is graded 2 on a sanitary sewer: the 4 kept here is what the validation must catch
                new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_SortOrder = 3, OBS_Distance = 12.3m, OBS_OpCode = "CL", OBS_ClockPos1 = 12, OBS_GradeS = 4 },
                new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_SortOrder = 4, OBS_Distance = 40m, OBS_OpCode = "AMH" },
            };
            // The observations go into the inspection's SECOBS collection as well as into
            // SectionObservations, so both the navigation and the flat list hold them.
            foreach (var observation in observations)
                inspection.SECOBS.Add(observation);
            var node = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "MH-1", OBJ_Type = "NOD", OBJ_CoF = 2.5m };
            // INS_Spare1 is the value read back later from MACP_Custom_Fields.Custom_Field_One.
            var manholeInspection = new NODINSP { INS_PK = Guid.NewGuid(), INS_ProcessingState = "CI", NODE = node, INS_Node_FK = node.OBJ_PK, INS_Spare1 = "spare" };
            // Every collection of the model is given, and the unused ones are zero-length arrays
            // rather than null.
            var model = new ValvariaModelExport
            {
                Sections = new[] { section }, FilteredSections = new[] { section }, SectionInspections = new[] { inspection }, SectionObservations = observations,
                SectionStatistics = new SECSTAT[0], Jobs = new JOB[0], Jobpxs = new JOBPX[0], Secpx = new SECPX[0], Participants = new PARTICIPANT[0],
                Operators = new OPERATOR[0], Nodes = new[] { node }, Locations = new LOCATION[0], Documents = new DOCU[0],
                NodeInspections = new[] { manholeInspection }, NodeObservations = new NODOBS[0], NodeObservationMedias = new NODOBSMM[0],
                NodeParts = new NODPART[0], NodeStatistics = new NODSTAT[0], NodeEntries = new NODENTRY[0]
            };

            // ConfigInfo carries the config path where the pattern was created and the type table
            // that names it. All three type flags are set to true.
            var config = new DataExchangeExportConfig
            {
                ExportFileName = Path.Combine(folder, "out.db3"), ProjectPath = folder,
                FileName = new FileName { SchemaType = Standard, StandardType = new Dictionary<string, bool> { { "Type PACP", true }, { "Type LACP", true }, { "Type MACP", true } } },
                ConfigInfo = new ConfigInfo { ConfigPath = configPath, TypeTable = TypeTable() }
            };
            var context = new DataExchangeContext(Standard, config);
            context.SetValvariaModel(model);
            // the 8.0 chain's model, database and validation steps as the factory lays them out
            new DataExchangeHandlersChain()
                .Add(successor => new PipelineAssessmentModelCreatingHandlerV8(successor, new DbVersionCreator()))
                .Add(successor => new BrarezaSqliteDatabaseExportHandler<PACPv8>(successor, "pacp"))
                .Add(successor => new MACP8ModelCreatingHandler(successor, new DbVersionCreator()))
                .Add(successor => new BrarezaSqliteDatabaseExportHandler<MACP8Model>(successor, "macp"))
                .Add(successor => new BrarezaV8ValidationExportHandler(successor))
                .Build().HandleRequest(context);

            // BinaryGuid=False has System.Data.SQLite store GUIDs as text rather than as blobs.
            using (var connection = new SQLiteConnection($"Data source=\"{config.ExportFileName}\";Version=3;BinaryGuid=False;"))
            {
                connection.Open();
                // Distance is cast to REAL so 12.3 sorts before 40 numerically whatever the column
                // type, and rowid breaks the tie between the two rows at 0. That gives AMH, MWL,
                // CL, AMH.
                Assert.Equal(new[] { "AMH", "MWL", "CL", "AMH" }, Column(connection, "SELECT PACP_Code FROM PACP_Conditions ORDER BY CAST(Distance AS REAL), rowid"));
                Assert.Equal(new[] { "SEC-1" }, Column(connection, "SELECT Pipe_Segment_Reference FROM PACP_Inspections"));
                Assert.Equal(new[] { "MH-1" }, Column(connection, "SELECT Manhole_Number FROM MACP_Inspections"));
                Assert.Equal(new[] { "spare" }, Column(connection, "SELECT Custom_Field_One FROM MACP_Custom_Fields"));
                // The DB_Version row comes from the DbVersionCreator handed to the model-creating
                // handlers.
                Assert.Equal(new[] { "ValvaRia" }, Column(connection, "SELECT SoftwareVendor FROM DB_Version"));
            }

            // the invalid export is kept and flagged; the validator's output lies beside it
            Assert.True(config.ConfigInfo.Warnings);
            // Assert.Single fails unless exactly one file in the folder matches the pattern. Its
            // text is also the message of the null check below, so a failure shows the whole
            // validator output.
            string output = File.ReadAllText(Assert.Single(Directory.GetFiles(folder, "out_validation_*_output.json")));
            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<BrarezaValidationResult>(output);
            // SingleOrDefault throws if the validator reports more than one Grade error and gives
            // null if it reports none.
            ValidationError grade = result.ValidationErrors.SingleOrDefault(e => e.Field == "Grade");
            Assert.True(grade != null, output);
            Assert.Equal("PACP_Conditions", grade.Entity);
            Assert.Equal("CALCULATION_ERROR", grade.Code);
            // "4" is the grade kept on the CL observation.
            Assert.Equal("4", grade.Value);
        }

        [Fact]
        public void V6ModelsLeaveProjectAndWorkOrderEmptyForAnInspectionWhoseJobIsNotExported()
        {
            const string standard = "PACP / LACP / MACP 6.0";
            string folder = Path.Combine(Path.GetTempPath(), "vxpacp6-" + Guid.NewGuid().ToString("N"));
            // both inspections name a job that the exported model does not hold
            Guid job = Guid.NewGuid();
            var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "SEC-1", OBJ_Type = "SEC", OBJ_Unit = "m", OBJ_Usage = "SS" };
            var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Job_FK = job, INS_Section_FK = section.OBJ_PK, SECTION = section };
            var node = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "MH-1", OBJ_Type = "NOD" };
            var manholeInspection = new NODINSP { INS_PK = Guid.NewGuid(), INS_Job_FK = job, NODE = node, INS_Node_FK = node.OBJ_PK };
            // Observations, media and documents are empty: only the two inspections and their
            // missing job matter here.
            var context = ModelContext(standard, folder, new[] { section }, new[] { inspection }, new[] { node }, new[] { manholeInspection }, new NODOBS[0], new NODOBSMM[0], new DOCU[0]);

            // the context holds one standard model at a time: each step is looked at before the next runs
            new DataExchangeHandlersChain().Add(successor => new TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Export.PacpV6ModelCreatingHandler(successor)).Build().HandleRequest(context);
            // Assert.Single also proves that one section inspection yields exactly one PACP
            // inspection row.
            var pacp = Assert.Single(context.GetStandardModel<TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities.PacpV6>().Inspections);
            Assert.Equal("SEC-1", pacp.PipeSegmentReference);
            // The job named by the inspection is absent from the model's Jobs, which ModelContext
            // leaves empty, and Project and WorkOrder stay null.
            Assert.Null(pacp.Project);
            Assert.Null(pacp.WorkOrder);

            // The MACP handler runs on the same context and the same model as the PACP one.
            new DataExchangeHandlersChain().Add(successor => new TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Export.MacpV6ModelCreatingHandler(successor)).Build().HandleRequest(context);
            var macp = Assert.Single(context.GetStandardModel<TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities.MacpV6>().Inspections);
            Assert.Null(macp.WorkOrder);
            Assert.Null(macp.Project);
        }

        [Fact]
        public void Macp8ModelNamesRenamedMediaAfterTheirCopies()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vxmacp8-" + Guid.NewGuid().ToString("N"));
            var node = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "MH-1", OBJ_Type = "NOD", OBJ_CoF = 2.5m };
            var manholeInspection = new NODINSP { INS_PK = Guid.NewGuid(), INS_ProcessingState = "CI", NODE = node, INS_Node_FK = node.OBJ_PK };
            var observation = new NODOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = manholeInspection.INS_PK, OBS_OpCode = "MMC" };
            var picture = new NODOBSMM { OMM_PK = Guid.NewGuid(), OMM_Observation_FK = observation.OBS_PK, OMM_Type = "PI1", OMM_FileName = "pic.jpg" };
            // DOC_Record_REF points at the manhole inspection, so the document belongs to it
            // rather than to an observation.
            var document = new DOCU { DOC_PK = Guid.NewGuid(), DOC_Record_REF = manholeInspection.INS_PK, DOC_FileName = "doc.jpg" };
            var context = ModelContext(Standard, folder, new SECTION[0], new SECINSP[0], new[] { node }, new[] { manholeInspection }, new[] { observation }, new[] { picture }, new[] { document });
            // the renaming preset gives the picture and the document new names
            var media = new TORLATIX.ValvaRia.DataExchange.Base.Common.Entities.MediaModel();
            media.MediaRenamings.Add(new TORLATIX.ValvaRia.DataExchange.Base.Common.Entities.MediaRenamingModel { SourceName = "pic.jpg", TargetName = "MH-1_PI1.jpg" });
            media.MediaRenamings.Add(new TORLATIX.ValvaRia.DataExchange.Base.Common.Entities.MediaRenamingModel { SourceName = "doc.jpg", TargetName = "MH-1_DOC.jpg" });
            // The same media model holds the renamings before the handler runs, and afterwards the
            // files to be copied, which the last assert reads.
            context.SetMediaModel(media);

            new DataExchangeHandlersChain()
                .Add(successor => new MACP8ModelCreatingHandler(successor, new DbVersionCreator()))
                .Build().HandleRequest(context);

            // each row names the file as it is copied into the export
            var macp = context.GetStandardModel<MACP8Model>();
            // Rows carry the TargetName, not the source names pic.jpg and doc.jpg.
            Assert.Equal("MH-1_PI1.jpg", Assert.Single(macp.ConditionsMedias).FileName);
            Assert.Equal("MH-1_DOC.jpg", Assert.Single(macp.InspectionsMedias).FileName);
            // Backslashes are turned into slashes so Path.GetFileName splits the path on any
            // platform. The names are sorted because the order of Files is not part of the check.
            Assert.Equal(new[] { "MH-1_DOC.jpg", "MH-1_PI1.jpg" }, media.Files.Select(f => Path.GetFileName(f.OutputFile.Replace('\\', '/'))).OrderBy(n => n).ToArray());
        }

        [Fact]
        public void Macp8ImportAttachesOneClipToTheFirstObservationAndKeepsTheOtherVideosAsDocuments()
        {
            // an installation without templates: the inspection takes the default node template
            TORLATIX.ValvaRia.Template.TemplateCatalogProvider.TemplateDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxpacp-templates")).FullName;
            var inspection = new Macp8Inspection { InspectionId = Guid.NewGuid(), ManholeNumber = "MH-1" };
            var condition = new Macp8Condition { ConditionId = Guid.NewGuid(), InspectionId = inspection.InspectionId, MacpCode = "MMC" };
            var standardModel = new MACP8Model();
            standardModel.Inspections.Add(inspection);
            standardModel.Conditions.Add(condition);
            // the first condition carries two videos
            standardModel.ConditionsMedias.Add(new ConditionMedia { MediaCondId = Guid.NewGuid(), ConditionId = condition.ConditionId, FileName = "first.mpg" });
            standardModel.ConditionsMedias.Add(new ConditionMedia { MediaCondId = Guid.NewGuid(), ConditionId = condition.ConditionId, FileName = "second.mpg" });
            var vxModel = new ValvariaModelImport();
            // The import model already holds one PROJECT when the mapping runs.
            vxModel.Projects.Add(new PROJECT { PRJ_PK = Guid.NewGuid() });
            // The context is built for the 8.0 standard with an import config and the "macp"
            // argument.
            var context = new DataExchangeContext("PACP / LACP / MACP 8.0", new DataExchangeImportConfig(), "macp");
            context.SetStandardModel(standardModel);
            context.SetValvariaModel(vxModel);

            new DataExchangeHandlersChain().Add(successor => new TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Import.MACP8VxModelMappingHandler(successor)).Build().HandleRequest(context);

            // Both videos hang on the same condition. Only first.mpg becomes an observation media
            // of type CLI, and second.mpg becomes a DOC_CLI document.
            Assert.Equal("first.mpg", Assert.Single(vxModel.NodeObservationMedias.Where(m => m.OMM_Type == "CLI")).OMM_FileName);
            Assert.Equal("second.mpg", Assert.Single(vxModel.Documents.Where(d => d.DOC_Type == "DOC_CLI")).DOC_FileName);
        }

        [Fact]
        public void Lacp44ImportGivesTheLateralInspectionItsOwnCustomFields()
        {
            TORLATIX.ValvaRia.Template.TemplateCatalogProvider.TemplateDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxpacp-templates")).FullName;
            var standardModel = new TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities.PacpV4_4();
            // InspectionId 1 links this lateral inspection to the custom-field row with the same
            // id below.
            standardModel.LacpInspections.Add(new TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities.LacpInspectionsV4_4 { InspectionId = 1, LateralSegmentReference = "LAT-1" });
            standardModel.LacpCustomFields.Add(new TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities.LacpCustomField { InspectionId = 1, CustomFieldOne = "lateral" });
            var vxModel = new ValvariaModelImport();
            // The import config gives a WCUSER key, a workstation id, default project usage and
            // status, a project root under the temp folder and a project name.
            var config = new DataExchangeImportConfig
            {
                DatabaseConnection = new DbConnectionProperties { WcuserKey = "LACP", WcmetaServer = "" },
                WorkstationId = Guid.NewGuid().ToString(), DefaultProjectUsage = "0", DefaultProjectStatus = "0", ProjectRootCatalog = Path.GetTempPath(), ProjectName = "Lacp"
            };
            var context = new DataExchangeContext("PACP / LACP / MACP 4.4", config, "lacp");
            context.SetStandardModel(standardModel);
            context.SetValvariaModel(vxModel);

            new DataExchangeHandlersChain().Add(successor => new TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Import.PacpV4_4VxModelMappingHandler(successor)).Build().HandleRequest(context);

            // The lateral's custom field ends up in INS_Spare1 of the single section inspection
            // mapped from LAT-1.
            Assert.Equal("lateral", Assert.Single(vxModel.SectionInspections).INS_Spare1);
        }

        /// <summary>A model-creating context for one standard, without a project database: no template is loaded.</summary>
        private static DataExchangeContext ModelContext(string standard, string folder, SECTION[] sections, SECINSP[] inspections, NODE[] nodes, NODINSP[] manholeInspections,
            NODOBS[] manholeObservations, NODOBSMM[] manholeMedia, DOCU[] documents)
        {
            // Only the passed-in arrays are filled. Section observations and every other table are
            // zero-length arrays.
            var model = new ValvariaModelExport
            {
                Sections = sections, FilteredSections = sections, SectionInspections = inspections, SectionObservations = new SECOBS[0],
                SectionStatistics = new SECSTAT[0], Jobs = new JOB[0], Jobpxs = new JOBPX[0], Secpx = new SECPX[0], Participants = new PARTICIPANT[0],
                Operators = new OPERATOR[0], Nodes = nodes, Locations = new LOCATION[0], Documents = documents,
                NodeInspections = manholeInspections, NodeObservations = manholeObservations, NodeObservationMedias = manholeMedia,
                NodeParts = new NODPART[0], NodeStatistics = new NODSTAT[0], NodeEntries = new NODENTRY[0]
            };
            // ConfigInfo is created bare, with no config path or type table set.
            var config = new DataExchangeExportConfig
            {
                ExportFileName = Path.Combine(folder, "out.db3"), ProjectPath = folder,
                FileName = new FileName { SchemaType = standard, StandardType = new Dictionary<string, bool> { { "Type PACP", true }, { "Type LACP", true }, { "Type MACP", true } } },
                ConfigInfo = new ConfigInfo()
            };
            var context = new DataExchangeContext(standard, config);
            context.SetValvariaModel(model);
            return context;
        }

        /// <summary>
        /// One row maps the 8.0 standard and index "pacp" to PACP8.db3, the file the first test
        /// creates. The three columns are added without a type and so hold strings.
        /// </summary>
        private static DataTable TypeTable()
        {
            var table = new DataTable();
            foreach (var column in new[] { "Standard", "Index", "Pattern" })
                table.Columns.Add(column);
            table.Rows.Add(Standard, "pacp", "PACP8.db3");
            return table;
        }

        /// <summary>
        /// Returns the first column of every row as text. A NULL comes back as an empty string,
        /// since DBNull.ToString() returns one.
        /// </summary>
        private static string[] Column(SQLiteConnection connection, string sql)
        {
            using (var command = new SQLiteCommand(sql, connection))
            using (var reader = command.ExecuteReader())
            {
                var values = new List<string>();
                while (reader.Read())
                    values.Add(reader.GetValue(0).ToString());
                return values.ToArray();
            }
        }

        /// <summary>
        /// The 8.0 pattern database the program copies for a new export: one table per table of the
        /// PACP 8 model and of the validator, with the columns either names; numbers of the integer
        /// and 0/1 kinds as INTEGER, the rest as TEXT.
        /// </summary>
        private static void CreatePattern(string file)
        {
            // Starts from the validator's tables: each table maps to its fields keyed by
            // CodenameEn, ignoring case. Integer and Boolean fields become INTEGER and all others
            // TEXT.
            var tables = Validator.ValidationFields.ToDictionary(t => t.Key, t => t.Value.ToDictionary(f => f.CodenameEn,
                f => f.Type == FieldType.Integer || f.Type == FieldType.Boolean ? "INTEGER" : "TEXT", StringComparer.OrdinalIgnoreCase));
            // Every enumerable property of the two model types is treated as a table named by
            // PacpName. The properties of its element type become its columns.
            foreach (var property in typeof(PACPv8).GetProperties().Concat(typeof(MACP8Model).GetProperties()).Where(p => typeof(IEnumerable).IsAssignableFrom(p.PropertyType)))
            {
                // An existing validator table is extended in place, and a new one is registered in
                // tables by the assignment inside the conditional expression.
                var columns = tables.TryGetValue(PacpName(property), out var known) ? known : tables[PacpName(property)] = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                // A column is added as TEXT only when the validator has not already typed it, so
                // validator types win over the models.
                foreach (var column in property.PropertyType.GetGenericArguments()[0].GetProperties())
                    if (!columns.ContainsKey(PacpName(column)))
                        columns[PacpName(column)] = "TEXT";
            }

            SQLiteConnection.CreateFile(file);
            using (var connection = new SQLiteConnection($"Data source=\"{file}\";Version=3;"))
            {
                connection.Open();
                // One CREATE TABLE per table, with names bracket-quoted so spaces or reserved
                // words are allowed. For example, table X with A INTEGER and B TEXT gives CREATE
                // TABLE [X] ([A] INTEGER, [B] TEXT).
                foreach (var table in tables)
                    using (var command = new SQLiteCommand($"CREATE TABLE [{table.Key}] ({string.Join(", ", table.Value.Select(c => $"[{c.Key}] {c.Value}"))})", connection))
                        command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The attribute is matched by its type name, so any attribute class called
        /// PacpNameAttribute counts. Its Name property is read by reflection, and the property's
        /// own name is used when there is no attribute or Name is null.
        /// </summary>
        private static string PacpName(System.Reflection.PropertyInfo property)
        {
            var attribute = property.GetCustomAttributes(true).FirstOrDefault(a => a.GetType().Name == "PacpNameAttribute");
            return (string)attribute?.GetType().GetProperty("Name").GetValue(attribute) ?? property.Name;
        }
    }
}
