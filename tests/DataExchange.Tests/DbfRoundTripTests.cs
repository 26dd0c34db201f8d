using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.Entities;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>The shape file exchanges' attribute table: written by the DBF export, read back as the HADDMS import reads it.</summary>
    public class DbfRoundTripTests
    {
        [Fact]
        public void ExportedTableReadsBackWithItsColumnsAndValues()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vxdbf-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // the import takes the layer kind from the name: Point.shp.dbf is the point layer
            string file = Path.Combine(folder, "Point.shp.dbf");
            var model = new GisFileModel
            {
                ExportFullPath = file,
                Columns = new List<GisColumnModel>
                {
                    new GisColumnModel { MapColumnName = "ASSET_REF", FieldType = "TXT", FieldLength = 6 },
                    new GisColumnModel { MapColumnName = "DEPTH", FieldType = "DEC", FieldLength = 8, Precision = 2 },
                    new GisColumnModel { MapColumnName = "SCORE", FieldType = "INT" }
                },
                Rows = new List<GisRowModel>()
            };
            var first = new GisRowModel();
            first["ASSET_REF"] = "MH0001-LONG";
            first["DEPTH"] = 2.345m;
            first["SCORE"] = 3.7;
            var second = new GisRowModel();
            second["ASSET_REF"] = "MH0002";
            model.Rows.Add(first);
            model.Rows.Add(second);

            new DbfFileExportProvider().DoWrite(model);

            var table = DbfFileModel.GetDbfFileModel(file);
            Assert.Equal(ShapeFileType.Point, table.Type);
            Assert.Equal(new[] { "ASSET_REF", "DEPTH", "SCORE" }, table.Columns.Select(c => c.Name));
            Assert.Equal(2, table.Rows.Count);
            // text is cut to the column width, decimals rounded to the precision, integers rounded
            Assert.Equal("MH0001", table.Rows[0]["ASSET_REF"]);
            Assert.Equal("2.35", table.Rows[0]["DEPTH"]);
            Assert.Equal("4", table.Rows[0]["SCORE"]);
            // the record is cleared after each write, so the second row has no depth
            Assert.Equal("MH0002", table.Rows[1]["ASSET_REF"]);
            Assert.Null(table.Rows[1]["DEPTH"]);
            Directory.Delete(folder, true);
        }
    }
}
