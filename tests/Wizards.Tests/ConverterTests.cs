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
                Assert.StartsWith(Path.Combine(dir, "P8_Converter_"), converter.ErrorLogFile);
                converter.Dispose();
                Assert.Contains("The V8 database P8.mdb cannot be opened (MS Access).", File.ReadAllText(converter.ErrorLogFile));
            }
        }

        [Fact]
        public void SubstituteTo_falls_back_to_the_default_row_when_the_value_is_shorter_than_its_part()
        {
            var mapping = new TORLATIX.ValvaRia.Converter.MappingDataSet();
            var table = mapping.Tables.Add("_Substitute.Shape");
            table.Columns.Add("V8Column");
            table.Columns.Add("V9Default");
            table.Rows.Add("CIR", "Circle");
            table.Rows.Add("#DEFAULT", "Other");

            // the part is characters 2-4 ("Shape,2,3"); "AB" has none of them
            Assert.Equal("Other", mapping.SubstituteTo("Shape,2,3", "AB"));
        }
    }
}
