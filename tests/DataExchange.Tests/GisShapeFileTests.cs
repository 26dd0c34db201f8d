using System;
using System.IO;
using System.Linq;
using NetTopologySuite.IO.Esri;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler;
using TORLATIX.ValvaRia.DataExchange.Standards.GDMS.ImportHandlers;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>The GIS export's file step and the GDMS shape file import's backup of its source files.</summary>
    public class GisShapeFileTests
    {
        // the program root the handlers' translation looks in, as the program sets it at start
        public GisShapeFileTests() => TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "DataExchangeTests_Install", "TORLATIX");

        [Fact]
        public void GisExportWritesEachFileModelAsAShapeFileWithItsFieldsAndPipesDownstream()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vxgis-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var pipes = new GisFileModel { ExportFullPath = Path.Combine(folder, "pipes.shp"), ShapeFormat = ShapeExportFormat.ZYXM };
            pipes.Columns.Add(new GisColumnModel { MapColumnName = "PIPE_REF", FieldType = "STR", FieldLength = 20 });
            pipes.Columns.Add(new GisColumnModel { MapColumnName = "LENGTH", FieldType = "DEC", FieldLength = 12, Precision = 2 });
            var pipe = new GisRowModel { ShapeWKT = "LINESTRING Z (10 20 1.5, 13 24 1.0)" };
            pipe["PIPE_REF"] = "SEC-1";
            pipe["LENGTH"] = 5.0m;
            pipes.Rows.Add(pipe);
            // a row without geometry is skipped, and a file model without rows writes no file
            pipes.Rows.Add(new GisRowModel { ShapeWKT = null });
            var empty = new GisFileModel { ExportFullPath = Path.Combine(folder, "nodes.shp") };
            var model = new GisExportModel();
            model.FileModel.Add(pipes);
            model.FileModel.Add(empty);

            var context = new DataExchangeContext("GIS EXPORT");
            context.SetStandardModel(model);
            new GisExportDataToFileHandler(null).HandleRequest(context);

            Assert.False(File.Exists(empty.ExportFullPath));
            var features = Shapefile.ReadAllFeatures(pipes.ExportFullPath);
            var feature = Assert.Single(features);
            Assert.Equal("SEC-1", feature.Attributes["PIPE_REF"]);
            Assert.Equal(5.0, System.Convert.ToDouble(feature.Attributes["LENGTH"]), 3);
            // the export writes pipes in the downstream direction: the line's points come reversed
            var points = feature.Geometry.Coordinates;
            Assert.Equal(new[] { 13.0, 10.0 }, points.Select(p => p.X).ToArray());
            Assert.Equal(new[] { 1.0, 1.5 }, points.Select(p => p.Z).ToArray());
            Assert.True(File.Exists(Path.Combine(folder, "pipes.dbf")) && File.Exists(Path.Combine(folder, "pipes.shx")));
        }

        [Fact]
        public void ShapeFileImportReadsEachShapeWithItsFieldsAndThePipesInFlowDirection()
        {
            string file = Path.Combine(Path.GetTempPath(), "vxshp-" + Guid.NewGuid().ToString("N"), "pipes.shp");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            var options = new NetTopologySuite.IO.Esri.Shapefiles.Writers.ShapefileWriterOptions(ShapeType.PolyLineZM,
                new NetTopologySuite.IO.Esri.Dbf.Fields.DbfCharacterField("PIPE_REF", 10), new NetTopologySuite.IO.Esri.Dbf.Fields.DbfNumericDoubleField("DIAMETER", 8, 0));
            using (var writer = Shapefile.OpenWrite(file, options))
            {
                writer.Geometry = new NetTopologySuite.IO.WKTReader().Read("LINESTRING Z (1 2 3, 4 5 6)");
                writer.Fields["PIPE_REF"].Value = "P-7";
                writer.Fields["DIAMETER"].Value = null;
                writer.Write();
            }

            // the step the shape file import's parsing handler reads each mapped file with
            var rows = new SourceFileReaderService().ReadSourceData(file);

            var row = Assert.Single(rows);
            Assert.Equal("P-7", row["PIPE_REF"]);
            Assert.Null(row["DIAMETER"]);
            // read downstream: the points reversed, the direction's code as the measure
            Assert.Equal("LINESTRING ZM(4 5 6 258,1 2 3 258)", row["SHAPE_WKT"]);
        }

        [Fact]
        public void GdmsImportKeepsTheSourceShapeFilesInTheProjectsMapFolder()
        {
            string source = Path.Combine(Path.GetTempPath(), "vxgdms-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(source, "area1"));
            File.WriteAllText(Path.Combine(source, "area1", "survey.shp"), "shp");
            File.WriteAllText(Path.Combine(source, "area1", "survey.DBF"), "dbf");
            File.WriteAllText(Path.Combine(source, "readme.txt"), "not a GIS file");
            string projects = Path.Combine(Path.GetTempPath(), "vxgdmsprojects-" + Guid.NewGuid().ToString("N"));
            var config = new DataExchangeImportShapeFilesConfig { ImportSourceDirectory = source, ProjectRootCatalog = projects, ProjectName = "Town" };

            // the first two steps of the GDMS update chain: back up the source files, then move the backup into the project
            new GdmsFilesCreateBackupHandler(new GdmsFilesMoveBackupHandler(null)).HandleRequest(new DataExchangeContext("GDMS FILES", config));

            string import = Assert.Single(Directory.GetDirectories(Path.Combine(projects, "Town", "Module", "Map")));
            Assert.StartsWith("Import_Into_New_", Path.GetFileName(import));
            Assert.Equal(new[] { "survey.DBF", "survey.shp" }, Directory.GetFiles(import).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray());
            Assert.False(Directory.Exists(config.OptionalImportBackupPath));
            Assert.True(File.Exists(Path.Combine(source, "area1", "survey.shp")));
        }
    }
}
