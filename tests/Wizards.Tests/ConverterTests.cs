/*
 * Exercises the V8 converter in three ways. First, Convert runs on an .mdb file that holds only a
 * short text, not a database. Second, MappingDataSet.SubstituteTo is called directly. Third, the
 * private CopyRow step is invoked through reflection, reading from an in-memory SQLite table. The
 * mapping tables are built by hand: a "_Substitute.<name>" table maps V8 values to V9 values and
 * may hold a "#DEFAULT" row, and a table named after the V8 table lists how its columns are
 * copied.
 */
using System;
using System.IO;
using TORLATIX.Data;
using Xunit;

namespace WizardsTests
{
    /// <summary>
    /// The V8 converter's driver (131 Converter.Convert, as VX's converter wizard and the batch converter call it)
    /// on a V8 project database: its first step opens the .mdb with MS Access (OLE DB), which this machine has not.
    /// </summary>
    public class ConverterTests
    {
        [Fact]
        public void Convert_reports_in_its_error_log_that_the_V8_database_cannot_be_opened()
        {
            string dir = Path.Combine(Path.GetTempPath(), "vxconv-" + Guid.NewGuid().ToString("N"));
            // The project's database lies at <dir>/P8/DB/P8.mdb, and dir is also the protocol
            // root.
            string db = Path.Combine(dir, "P8", "DB");
            Directory.CreateDirectory(db);
            File.WriteAllText(Path.Combine(db, "P8.mdb"), "Standard Jet DB");
            using (var converter = new TORLATIX.ValvaRia.Converter.Converter())
            {
                converter.ProtocolRoot = dir;
                converter.V8Connector = new DataConnector(DatabaseType.AccessDB, db, "P8.mdb");
                converter.V8DatabasePath = db;

                // Convert answers whether errors happened
                Assert.True(converter.Convert("P8.mdb", null));
                // The error log is expected under ProtocolRoot, named after the project followed
                // by "_Converter_".
                Assert.StartsWith(Path.Combine(dir, "P8_Converter_"), converter.ErrorLogFile);
                // The log is read only after Dispose; the using block then calls Dispose a second
                // time on exit.
                converter.Dispose();
                Assert.Contains("The V8 database P8.mdb cannot be opened (MS Access).", File.ReadAllText(converter.ErrorLogFile));
            }
        }

        [Fact]
        public void SubstituteTo_falls_back_to_the_default_row_when_the_value_is_shorter_than_its_part()
        {
            var mapping = new TORLATIX.ValvaRia.Converter.MappingDataSet();
            // The table name's suffix, Shape, matches the first part of the "Shape,2,3" spec
            // passed to SubstituteTo.
            var table = mapping.Tables.Add("_Substitute.Shape");
            table.Columns.Add("V8Column");
            table.Columns.Add("V9Default");
            table.Rows.Add("CIR", "Circle");
            // The #DEFAULT row gives the result when no other row applies, here "Other".
            table.Rows.Add("#DEFAULT", "Other");

            // the part is characters 2-4 ("Shape,2,3"); "AB" has none of them
            Assert.Equal("Other", mapping.SubstituteTo("Shape,2,3", "AB"));
        }

        [Fact]
        public void CopyRow_joins_two_columns_whose_first_is_substituted_with_the_raw_value_as_default()
        {
            var mapping = new TORLATIX.ValvaRia.Converter.MappingDataSet();
            var substitutes = mapping.Tables.Add("_Substitute.Material");
            substitutes.Columns.Add("V8Column");
            substitutes.Columns.Add("V9Default");
            substitutes.Rows.Add("PVC", "Plastic");
            var rows = mapping.Tables.Add("S_T.SECTION");
            foreach (string column in new[] { "V8Column", "V9Column", "V9Default", "V9Substitute", "V9Caption", "V9DataType" })
                rows.Columns.Add(column);
            // One mapping row: the V8 columns S_Material and S_Suffix go into OBJ_AssetNumber, and
            // "+Material" names the _Substitute.Material table for the first column.
            rows.Rows.Add("S_Material+S_Suffix", "OBJ_AssetNumber", "!!", "+Material", null, "String");

            using (var connection = new System.Data.SQLite.SQLiteConnection("Data Source=:memory:"))
            using (var converter = new TORLATIX.ValvaRia.Converter.Converter())
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    // The single source row is ('PVC', '-1').
                    command.CommandText = "CREATE TABLE S_T (S_Material TEXT, S_Suffix TEXT); INSERT INTO S_T VALUES ('PVC', '-1');";
                    command.ExecuteNonQuery();
                }
                var reader = new DataConnector(connection).CreateReader();
                // The field properties are keyed without regard to case. PrepareMapping fills the
                // table name into the {0} of the SELECT template.
                var fields = new System.Collections.Generic.Dictionary<string, BaseReader.FieldProperty>(StringComparer.OrdinalIgnoreCase)
                {
                    { "S_Material", new BaseReader.FieldProperty { Name = "S_Material" } },
                    { "S_Suffix", new BaseReader.FieldProperty { Name = "S_Suffix" } },
                };
                Exception error = null;
                Assert.True(reader.PrepareMapping("S_T", "SELECT * FROM {0}", fields, ref error));
                // Moves the reader to the single row before CopyRow reads from it.
                Assert.True(reader.Read());
                converter.Mapping = mapping;
                string schemas = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schemas");
                // The type definitions and schema path are set before CopyRow runs.
                TORLATIX.UniDataProvider.UniDataProvider.DatabaseDefinitions = TORLATIX.UniDataProvider.UniDbTypeMapping.UniDbDefinitions.CreateFromXml(Path.Combine(schemas, "UniDbDefinitions.xml"));
                DataConnector.SchemaResourcePath = schemas;
                // The business object that CopyRow writes into.
                var section = new TORLATIX.ValvaRia.Business.Section("S1");

                // CopyRow is the private step every table's conversion copies its mapped columns with

                typeof(TORLATIX.ValvaRia.Converter.Converter)
                    .GetMethod("CopyRow", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(converter, new object[] { section, "S_T", rows.Select(), reader, true, new string[0] });
                // The reader is released once CopyRow has read the row.
                reader.Dispose();

                // S_Material "PVC" becomes "Plastic" through _Substitute.Material, and S_Suffix
                // "-1" is appended unchanged, giving "Plastic-1".
                Assert.Equal("Plastic-1", section.Data.OBJ_AssetNumber);
            }
        }
    }
}
