/*
 * Turns the shapefiles and standalone dBASE tables in one folder into named in-memory row tables
 * for validation, and measures geometry between rows of those tables. LoadAllLayers reads each
 * shapefile through a vector layer into a DataRows, then reads the .dbf tables that share no base
 * name with a shapefile. The distance and line-end methods take two rows loaded this way and pull
 * back the shape stored in each row's SHAPE_TATUK column. ShpLayerPaths and DbfLayerPaths stay
 * null until LoadAllLayers has run.
 */
using TORLATIX.GISValidator.Interface;
using TORLATIX.GISValidator.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TatukGIS.NDK;
using ValvaRia.DBF;

namespace TORLATIX.TatukWrapper.Validation
{
    public class ValidationDataProvider : IValidationDataProvider
    {
        public string RootPath { get; private set; }

        public string RulesPath { get; private set; }

        public string[] ShpLayerPaths { get; private set; }

        public string[] DbfLayerPaths { get; private set; }

        public ValidationDataProvider(string rootPath, string documentsPath)
        {
            this.RootPath = rootPath;

            // Rules are looked for under the given documents folder, for example
            // documentsPath\PeldeVex\LayerValidation.
            this.RulesPath = Path.Combine(documentsPath, "PeldeVex", "LayerValidation");
        }

        public Dictionary<string, DataRows> LoadAllLayers()
        {
            // RootPath may name the folder itself or a file inside it; for a file path, its parent
            // folder is scanned.
            var workingDir = Directory.Exists(this.RootPath)
                ? this.RootPath
                : Path.GetDirectoryName(this.RootPath);

            if (string.IsNullOrEmpty(workingDir))
            {
                return new Dictionary<string, DataRows>();
            }

            this.ShpLayerPaths = Directory.GetFiles(workingDir, "*.shp");

            var layers = new Dictionary<string, DataRows>();

            foreach (var file in this.ShpLayerPaths)
            {
                var l = this.CreateTGisLayer(file);
                // When two shapefiles give the same layer name, only the first one found is
                // loaded, but every layer is still disposed.
                if (!layers.ContainsKey(l.Name))
                {
                    var enumerator = l.Loop(TGIS_Utils.GisWholeWorld()).GetEnumerator();

                    var rows = new List<List<object>>();

                    var columnsIndex = new Dictionary<string, int>();

                    // Attribute fields take positions 0 to n-1, so the SHAPE_ columns added below
                    // always come after them.
                    for (var i = 0; l.Fields.Count > i; i++)
                    {
                        columnsIndex.Add(l.Fields[i].Name, i);
                    }

                    while (enumerator.MoveNext())
                    {
                        var shape = enumerator.GetCurrent();

                        var row = new List<object>();
                        l.Fields.ForEach(f =>
                        {
                            row.Add(shape.GetField(f.Name));
                        });

                        var firstPt = shape.GetFirstPoint();
                        var lastPt = shape.GetLastPoint();
                        var shapeWkt = shape.ExportToWKT();

                        // Each AddColumnValue call registers its column name only on the first
                        // row, at the next free position, and appends the value on every row. This
                        // keeps positions aligned: with 3 fields, SHAPE_UID is at 3, SHAPE_WKT at
                        // 4 and SHAPE_TATUK at 9.
                        this.AddColumnValue(shape.Uid, row, "SHAPE_UID", columnsIndex);

                        this.AddColumnValue(shapeWkt, row, "SHAPE_WKT", columnsIndex);

                        this.AddColumnValue(firstPt.X, row, "SHAPE_FirstPoint_X", columnsIndex);
                        this.AddColumnValue(firstPt.Y, row, "SHAPE_FirstPoint_Y", columnsIndex);

                        this.AddColumnValue(lastPt.X, row, "SHAPE_LastPoint_X", columnsIndex);
                        this.AddColumnValue(lastPt.Y, row, "SHAPE_LastPoint_Y", columnsIndex);

                        this.AddColumnValue(shape.CreateCopy(), row, "SHAPE_TATUK", columnsIndex);

                        rows.Add(row);
                    }

                    layers.Add(l.Name, new DataRows(columnsIndex, rows, l.Name));
                }

                l.Dispose();
            }

            var dbfFiles = Directory.GetFiles(workingDir, "*.dbf");
            var dbfToExclude = this.ShpLayerPaths.Select(file => Path.GetFileNameWithoutExtension(file)).ToArray();

            // A table is skipped only when its base name equals a shapefile's base name.
            this.DbfLayerPaths = dbfFiles.Where(dbf => !dbfToExclude.Contains(Path.GetFileNameWithoutExtension(dbf))).ToArray();

            foreach (var file in this.DbfLayerPaths)
            {
                var fn = Path.GetFileNameWithoutExtension(file);
                // This also skips a table whose base name matches a layer name already loaded,
                // besides the shapefile base names excluded above.
                if (layers.ContainsKey(fn))
                {
                    continue;
                }

                var dbfRows = DbfCommon.GetAllDbfFileData(file);
                // A table with no rows yields no layer, because its column names are read from the
                // first row.
                if (dbfRows.Count <= 0)
                {
                    continue;
                }

                var columnIndices = new Dictionary<string, int>();
                // Column positions follow the key order of the first row only, and every row's
                // values are taken in its own key order.
                for (var i = 0; dbfRows[0].Keys.Count > i; i++)
                {
                    columnIndices.Add(dbfRows[0].Keys.ElementAt(i), i);
                }

                // Wrapping each row in a one-item list and flattening gives one value list per
                // record, the same as a plain projection.
                var rows = dbfRows.SelectMany(row => new List<List<object>> { row.Values.ToList() }).ToList();

                layers.Add(fn, new DataRows(columnIndices, rows, fn));
            }

            return layers;
        }

        public double CalculateNearestDistanceBetweenShapes(
            DataRows currentLayer,
            List<object> currentRow,
            DataRows raletedLayer,
            List<object> raletedRow)
        {
            // Both shapes are read back from the SHAPE_TATUK column that LoadAllLayers filled;
            // rows from .dbf-only tables have no such column.
            var currentShp = DataRows.GetShapeTatuk(currentRow, currentLayer.Columns) as TGIS_Shape;
            var raletedShp = DataRows.GetShapeTatuk(raletedRow, raletedLayer.Columns) as TGIS_Shape;

            if (currentShp == null || raletedShp == null)
            {
                // NaN, not an exception, signals that one of the rows has no shape.
                return double.NaN;
            }

            return raletedShp.Distance2Shape(currentShp);
        }

        public LineEndsMatchPointShapeResult CalculateLineEndsMatchPointShape(
            DataRows currentLayer,
            List<object> currentRow,
            DataRows raletedLayer,
            List<object> raletedRow)
        {
            var currentShp = DataRows.GetShapeTatuk(currentRow, currentLayer.Columns) as TGIS_Shape;
            var raletedShp = DataRows.GetShapeTatuk(raletedRow, raletedLayer.Columns) as TGIS_Shape;

            if (currentShp == null || raletedShp == null)
            {
                return null;
            }

            // The result holds the distances from the current shape's first and last points to the
            // related shape's centroid, in that order; null means a shape is missing.
            var raletedCentroid = raletedShp.Centroid();
            return new LineEndsMatchPointShapeResult(
                TGIS_Utils.GisLineLength(currentShp.GetFirstPoint(), raletedCentroid),
                TGIS_Utils.GisLineLength(currentShp.GetLastPoint(), raletedCentroid));
        }

        private void AddColumnValue(
            object value,
            List<object> row,
            string columnName,
            Dictionary<string, int> columns)
        {
            if (!columns.ContainsKey(columnName))
            {
                columns.Add(columnName, columns.Count);
            }

            row.Add(value);
        }

        private TGIS_LayerVector CreateTGisLayer(string file)
        {
            // The layer is named after the file's base name, which later becomes its key in the
            // result dictionary. A file that does not open as a vector layer yields null.
            var layer = TGIS_Utils.GisCreateLayer(Path.GetFileNameWithoutExtension(file), file) as TGIS_LayerVector;
            if (layer != null)
            {
                // ReOpen runs before the layer is returned, so its fields and shapes are read from
                // the file before the caller loops over them.
                layer.ReOpen();
                return layer;
            }

            return null;
        }
    }
}
