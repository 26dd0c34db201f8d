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
    /// <summary>The PACP / LACP / MACP 8.0 export chain: the PACP 8 and MACP 8 models from the project's inspections, their SQLite database and its validation.</summary>
    public class BrarezaExportTests
    {
        private const string Standard = "PACP / LACP / MACP 8.0";

        [Fact]
        public void Pacp8ExportChainWritesTheInspectionIntoACopyOfThePatternAndValidatesIt()
        {
            // the program root the handlers' translation looks in, as the program sets it at start
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");
            string folder = Path.Combine(Path.GetTempPath(), "vxpacp-" + Guid.NewGuid().ToString("N"));
            // an installation without templates: every inspection formats with the units' defaults
            TORLATIX.ValvaRia.Template.TemplateCatalogProvider.TemplateDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxpacp-templates")).FullName;
            TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment = new TORLATIX.ValvaRia.Database.TORLATIXCommon.Environment { DataRoot = folder };
            string configPath = Path.Combine(folder, "config");
            Directory.CreateDirectory(Path.Combine(configPath, "db3"));
            CreatePattern(Path.Combine(configPath, "db3", "PACP8.db3"));

            var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "SEC-1", OBJ_Type = "SEC", OBJ_Unit = "m", OBJ_Usage = "SS" };
            var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_State = "CI", INS_Catalog_REF = Guid.NewGuid(), SECTION = section };
            var observations = new[]
            {
                new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_SortOrder = 1, OBS_Distance = 0m, OBS_OpCode = "AMH" },
                new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_SortOrder = 2, OBS_Distance = 0m, OBS_OpCode = "MWL", OBS_Q3_Value = "5" },
                // a longitudinal crack is graded 2 on a sanitary sewer: the 4 kept here is what the validation must catch
                new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_SortOrder = 3, OBS_Distance = 12.3m, OBS_OpCode = "CL", OBS_ClockPos1 = 12, OBS_GradeS = 4 },
                new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_SortOrder = 4, OBS_Distance = 40m, OBS_OpCode = "AMH" },
            };
            foreach (var observation in observations)
                inspection.SECOBS.Add(observation);
            var node = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Key = "MH-1", OBJ_Type = "NOD", OBJ_CoF = 2.5m };
            var manholeInspection = new NODINSP { INS_PK = Guid.NewGuid(), INS_ProcessingState = "CI", NODE = node, INS_Node_FK = node.OBJ_PK, INS_Spare1 = "spare" };
            var model = new ValvariaModelExport
            {
                Sections = new[] { section }, FilteredSections = new[] { section }, SectionInspections = new[] { inspection }, SectionObservations = observations,
                SectionStatistics = new SECSTAT[0], Jobs = new JOB[0], Jobpxs = new JOBPX[0], Secpx = new SECPX[0], Participants = new PARTICIPANT[0],
                Operators = new OPERATOR[0], Nodes = new[] { node }, Locations = new LOCATION[0], Documents = new DOCU[0],
                NodeInspections = new[] { manholeInspection }, NodeObservations = new NODOBS[0], NodeObservationMedias = new NODOBSMM[0],
                NodeParts = new NODPART[0], NodeStatistics = new NODSTAT[0], NodeEntries = new NODENTRY[0]
            };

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

            using (var connection = new SQLiteConnection($"Data source=\"{config.ExportFileName}\";Version=3;BinaryGuid=False;"))
            {
                connection.Open();
                Assert.Equal(new[] { "AMH", "MWL", "CL", "AMH" }, Column(connection, "SELECT PACP_Code FROM PACP_Conditions ORDER BY CAST(Distance AS REAL), rowid"));
                Assert.Equal(new[] { "SEC-1" }, Column(connection, "SELECT Pipe_Segment_Reference FROM PACP_Inspections"));
                Assert.Equal(new[] { "MH-1" }, Column(connection, "SELECT Manhole_Number FROM MACP_Inspections"));
                Assert.Equal(new[] { "spare" }, Column(connection, "SELECT Custom_Field_One FROM MACP_Custom_Fields"));
                Assert.Equal(new[] { "ValvaRia" }, Column(connection, "SELECT SoftwareVendor FROM DB_Version"));
            }

            // the invalid export is kept and flagged; the validator's output lies beside it
            Assert.True(config.ConfigInfo.Warnings);
            string output = File.ReadAllText(Assert.Single(Directory.GetFiles(folder, "out_validation_*_output.json")));
            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<BrarezaValidationResult>(output);
            ValidationError grade = result.ValidationErrors.SingleOrDefault(e => e.Field == "Grade");
            Assert.True(grade != null, output);
            Assert.Equal("PACP_Conditions", grade.Entity);
            Assert.Equal("CALCULATION_ERROR", grade.Code);
            Assert.Equal("4", grade.Value);
        }

        private static DataTable TypeTable()
        {
            var table = new DataTable();
            foreach (var column in new[] { "Standard", "Index", "Pattern" })
                table.Columns.Add(column);
            table.Rows.Add(Standard, "pacp", "PACP8.db3");
            return table;
        }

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
            var tables = Validator.ValidationFields.ToDictionary(t => t.Key, t => t.Value.ToDictionary(f => f.CodenameEn,
                f => f.Type == FieldType.Integer || f.Type == FieldType.Boolean ? "INTEGER" : "TEXT", StringComparer.OrdinalIgnoreCase));
            foreach (var property in typeof(PACPv8).GetProperties().Concat(typeof(MACP8Model).GetProperties()).Where(p => typeof(IEnumerable).IsAssignableFrom(p.PropertyType)))
            {
                var columns = tables.TryGetValue(PacpName(property), out var known) ? known : tables[PacpName(property)] = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (var column in property.PropertyType.GetGenericArguments()[0].GetProperties())
                    if (!columns.ContainsKey(PacpName(column)))
                        columns[PacpName(column)] = "TEXT";
            }

            SQLiteConnection.CreateFile(file);
            using (var connection = new SQLiteConnection($"Data source=\"{file}\";Version=3;"))
            {
                connection.Open();
                foreach (var table in tables)
                    using (var command = new SQLiteCommand($"CREATE TABLE [{table.Key}] ({string.Join(", ", table.Value.Select(c => $"[{c.Key}] {c.Value}"))})", connection))
                        command.ExecuteNonQuery();
            }
        }

        private static string PacpName(System.Reflection.PropertyInfo property)
        {
            var attribute = property.GetCustomAttributes(true).FirstOrDefault(a => a.GetType().Name == "PacpNameAttribute");
            return (string)attribute?.GetType().GetProperty("Name").GetValue(attribute) ?? property.Name;
        }
    }
}
