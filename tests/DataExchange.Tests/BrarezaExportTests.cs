using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using EvteVik;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Validation;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>The PACP / LACP / MACP 8.0 chain's last steps: the SQLite export of a PACP 8 model and its validation.</summary>
    public class BrarezaExportTests
    {
        private const string Standard = "PACP / LACP / MACP 8.0";

        [Fact]
        public void Pacp8SqliteExportWritesTheModelIntoACopyOfThePatternAndTheValidatorReadsItBack()
        {
            // the program root the handlers' translation looks in, as the program sets it at start
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");
            string folder = Path.Combine(Path.GetTempPath(), "vxpacp-" + Guid.NewGuid().ToString("N"));
            string configPath = Path.Combine(folder, "config");
            Directory.CreateDirectory(Path.Combine(configPath, "db3"));
            CreatePattern(Path.Combine(configPath, "db3", "PACP8.db3"));

            var inspectionId = Guid.NewGuid();
            var model = new PACPv8();
            model.DbVersions.Add(new DbVersionCreator().CreateDbVersionRecord());
            model.Inspections.Add(new Pacp8Inspection
            {
                InspectionId = inspectionId, PipeSegmentReference = "SEC-1", InspectionDate = new DateTime(2024, 5, 6),
                InspectionStatus = "CI", PipeUse = "SS", Direction = "D", Height = "300", Shape = "C", Material = "VCP"
            });
            model.Conditions.Add(new Pacp8Conditions { ConditionId = Guid.NewGuid(), InspectionId = inspectionId, Distance = 0m, PacpCode = "MWL", ValuePercent = "5" });
            // a longitudinal crack is graded 2: the 4 written here is what the validator must catch
            model.Conditions.Add(new Pacp8Conditions { ConditionId = Guid.NewGuid(), InspectionId = inspectionId, Distance = 12.3m, PacpCode = "CL", ClockAtFrom = 12, Grade = 4 });
            model.Conditions.Add(new Pacp8Conditions { ConditionId = Guid.NewGuid(), InspectionId = inspectionId, Distance = 40m, PacpCode = "AMH" });

            var config = new DataExchangeExportConfig
            {
                ExportFileName = Path.Combine(folder, "out.db3"),
                FileName = new FileName { SchemaType = Standard },
                ConfigInfo = new ConfigInfo { ConfigPath = configPath, TypeTable = TypeTable() }
            };
            var context = new DataExchangeContext(Standard, config);
            context.SetStandardModel(model);
            new BrarezaSqliteDatabaseExportHandler<PACPv8>(null, "pacp").HandleRequest(context);

            using (var connection = new SQLiteConnection($"Data source=\"{config.ExportFileName}\";Version=3;BinaryGuid=False;"))
            {
                connection.Open();
                Assert.Equal(new[] { "MWL", "CL", "AMH" }, Column(connection, "SELECT PACP_Code FROM PACP_Conditions ORDER BY CAST(Distance AS REAL)"));
                Assert.Equal(new[] { "SEC-1" }, Column(connection, "SELECT Pipe_Segment_Reference FROM PACP_Inspections"));
                Assert.Equal(new[] { "ValvaRia" }, Column(connection, "SELECT SoftwareVendor FROM DB_Version"));
            }

            BrarezaValidationResult result = new EvteVikV8().Validate(config.ExportFileName);
            Assert.False(result.Valid);
            Assert.Equal(config.ExportFileName, result.Source);
            ValidationError grade = result.ValidationErrors.SingleOrDefault(e => e.Field == "Grade");
            Assert.True(grade != null, string.Join("\n", result.ValidationErrors.Select(e => $"{e.Entity} {e.Id} {e.Field}={e.Value} {e.Code} {e.Message}")));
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
            foreach (var property in typeof(PACPv8).GetProperties().Where(p => typeof(IEnumerable).IsAssignableFrom(p.PropertyType)))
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
