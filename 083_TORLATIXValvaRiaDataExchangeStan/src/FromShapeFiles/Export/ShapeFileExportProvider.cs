/*
 * Writes a GisFileModel to a vector file through the TatukGIS layer API. DoWrite creates a layer
 * named after the target path and sets it to the model's WKT coordinate system. It then defines
 * the attribute fields from the column list. For each row it turns the WKT into a shape, adds it
 * and copies the row's values into its fields, and finally it builds and saves the layer. The two
 * static parsers turn WKT into XYZM or XY shapes, and the direction given to the constructor
 * decides whether line shapes are reversed before they are stored.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;
using System;
using System.IO;
using TatukGIS.NDK;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export
{
    public class ShapeFileExportProvider : IGisFileExportProvider
    {
        /// <summary>
        /// Direction chosen by the caller; only Downstream changes the output, by reversing every
        /// arc before it is added.
        /// </summary>
        private ShapeDirection _shapeDirection;

        public ShapeFileExportProvider(ShapeDirection shapeDirection)
        {
            _shapeDirection = shapeDirection;
        }

        public void DoWrite(GisFileModel fileModel)
        {
            using (var layer = CreateLayer(fileModel))
            {
                AddFieldsDefinition(layer, fileModel);

                foreach (var gisRowModel in fileModel.Rows)
                {
                    // The XY format uses the 2D parser, which keeps only X and Y; every other
                    // format uses the XYZM parser, which fills a missing Z or M with 0.
                    var currentShape = fileModel.ShapeFormat == ShapeExportFormat.XY 
                        ? GetShape2DFromWKT(gisRowModel.ShapeWKT)
                        : GetShapeFromWKT(gisRowModel.ShapeWKT);

                    // A row whose WKT is null, is shorter than 8 characters or names an
                    // unrecognised type yields no shape and is left out of the file.
                    if (currentShape == null) continue;

                    if (currentShape.ShapeType == TGIS_ShapeType.Arc && _shapeDirection == ShapeDirection.Downstream)
                        currentShape = currentShape.Reverse();

                    // Field values below are written on the shape returned by AddShape, not on the
                    // parsed one.
                    currentShape = layer.AddShape(currentShape);

                    // Every key of the row becomes a field name; the geometry lives in ShapeWKT,
                    // which is a property, so it is not among the keys.
                    foreach (var column in gisRowModel)
                        currentShape.SetField(column.Key, column.Value);
                }

                // The layer's shape type comes from its first stored shape, or is Unknown when
                // nothing was added; the extent is left at its default.
                layer.Build(fileModel.ExportFullPath, default(TGIS_Extent), GetLayerType(layer));
                layer.SaveAll();
            }
        }

        private TGIS_LayerVector CreateLayer(GisFileModel fileModel)
        {
            // Caption and layer name are both the file name without folder or extension, so
            // "C:\out\pipes.shp" gives "pipes".
            string layerCaption = Path.GetFileNameWithoutExtension(fileModel.ExportFullPath);
            var layer = TGIS_Utils.GisCreateLayer(Path.GetFileNameWithoutExtension(fileModel.ExportFullPath), fileModel.ExportFullPath) as TGIS_LayerVector;
            layer.Caption = layerCaption;
            // New shapes default to XYZM, and the coordinate system is applied from the model's
            // WKT text.
            layer.DefaultDimension = TGIS_DimensionType.XYZM;
            layer.DefaultShapeType = TGIS_ShapeType.Connection;
            layer.View3D.Mode = TGIS_3DLayerType.Default;
            layer.SetCSByWKT(fileModel.CoordinateSystem);
            return layer;
        }

        private void AddFieldsDefinition(TGIS_LayerVector layer, GisFileModel fileModel)
        {
            // Columns are added in list order with their length and precision, and GetFieldType
            // maps each type code.
            foreach (GisColumnModel column in fileModel.Columns)
            {
                var type = GetFieldType(column.FieldType);
                layer.AddField(column.MapColumnName, type, column.FieldLength, column.Precision);
            }
        }

        private TGIS_FieldType GetFieldType(string colDataType)
        {
            // Only the exact upper-case codes match: "DEC" gives Float, "INT" gives Number and
            // "DAT" gives Date. Anything else, null included, becomes String.
            switch (colDataType)
            {
                case "DEC":
                    return TGIS_FieldType.Float;

                case "INT":
                    return TGIS_FieldType.Number;

                case "DAT":
                    return TGIS_FieldType.Date;

                default:
                    return TGIS_FieldType.String;
            }
        }

        private TGIS_ShapeType GetLayerType(TGIS_LayerVector layer)
        {
            // The shape with id 1 stands for the type of the whole layer.
            var firstShape = layer.GetShape(1);
            if (firstShape == null) return TGIS_ShapeType.Unknown;

            return firstShape.ShapeType;
        }

        /// <summary>
        /// Parses a WKT string into an XYZM shape. The type name is the trimmed text before the
        /// first "(". For example, "POINT Z (1 2 3)" gives the type "POINT Z" and the inner text "1
        /// 2 3", which becomes the point X=1, Y=2, Z=3, M=0. Point variants read only the text
        /// between the first "(" and the first ")", split on single spaces. Lines and polygons hand
        /// the whole string to ImportFromWKT, and an unrecognised type name returns null.
        /// </summary>
        public static TGIS_Shape GetShapeFromWKT(string wktstring)
        {
            if (wktstring == null)
            {
                return null;
            }
            // A string shorter than 8 characters, such as "POINT()" with 7, is rejected before any
            // parsing.
            if (wktstring.Length < 8)
            {
                return null;
            }
            string wktstring1 = wktstring;
            TGIS_Shape _shp = null;

            int start = wktstring.IndexOf("(");
            int end = wktstring.IndexOf(")");
            string shapetype = wktstring1.Substring(0, start).Trim();

            switch (shapetype)
            {
                case "POINT ZM":
                case "MULTIPOINT ZM":

                    // Point variants build a single-part point: ZM reads four values, Z reads
                    // three and sets M to 0, and plain POINT reads two and sets Z and M to 0.
                    _shp = new TGIS_ShapePoint(TGIS_DimensionType.XYZM);
                    _shp.AddPart();
                    wktstring1 = wktstring1.Substring(start + 1, end - start - 1);
                    var w_strs = wktstring1.Split(' ');

                    //in wktstring could be even scientific format. need to fix this issue, we will iterate each value an rid of scientific format to 0 value:
                    if (wktstring1.IndexOf("E") != -1)
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            if (w_strs[i].IndexOf("E") != -1)
                            {
                                w_strs[i] = "0";
                            }
                        }
                    }

                    // Values are taken by position: index 0 is X, 1 is Y, 2 is Z and 3 is M.
                    _shp.AddPoint3D(new TGIS_Point3D(System.Convert.ToDouble(w_strs[0]), System.Convert.ToDouble(w_strs[1]), System.Convert.ToDouble(w_strs[2]), System.Convert.ToDouble(w_strs[3])));
                    break;

                case "POINT Z":
                case "MULTIPOINT Z":
                    _shp = new TGIS_ShapePoint(TGIS_DimensionType.XYZM);
                    _shp.AddPart();
                    wktstring1 = wktstring1.Substring(start + 1, end - start - 1);
                    var _strs = wktstring1.Split(' ');

                    //in wktstring could be even scientific format. need to fix this issue, we will iterate each value an rid of scientific format to 0 value:
                    if (wktstring1.IndexOf("E") != -1)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            if (_strs[i].IndexOf("E") != -1)
                            {
                                _strs[i] = "0";
                            }
                        }
                    }

                    _shp.AddPoint3D(new TGIS_Point3D(System.Convert.ToDouble(_strs[0]), System.Convert.ToDouble(_strs[1]), System.Convert.ToDouble(_strs[2]), System.Convert.ToDouble(0)));
                    break;

                case "POINT":
                case "MULTIPOINT":
                    _shp = new TGIS_ShapePoint(TGIS_DimensionType.XYZM);

                    _shp.AddPart();
                    wktstring1 = wktstring1.Substring(start + 1, end - start - 1);
                    var strs = wktstring1.Split(' ');

                    //in wktstring could be even scientific format. need to fix this issue, we will iterate each value an rid of scientific format to 0 value:
                    if (wktstring1.IndexOf("E") != -1)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            if (strs[i].IndexOf("E") != -1)
                            {
                                strs[i] = "0";
                            }
                        }
                    }

                    _shp.AddPoint3D(new TGIS_Point3D(System.Convert.ToDouble(strs[0]), System.Convert.ToDouble(strs[1]), System.Convert.ToDouble(0), System.Convert.ToDouble(0)));
                    break;

                case "LINESTRING ZM":
                case "LINESTRING Z":
                case "LINESTRING":
                    // Each line or polygon variant maps to one XYZM shape class, whatever
                    // dimension suffix the WKT carries; the library parses the coordinates.
                    _shp = new TGIS_ShapeArc(TGIS_DimensionType.XYZM);
                    _shp.ImportFromWKT(wktstring1);

                    break;

                case "POLYGON":
                case "POLYGON Z":
                case "POLYGON ZM":
                case "MULTIPOLYGON":
                case "MULTIPOLYGON Z":
                case "MULTIPOLYGON ZM":
                    _shp = new TGIS_ShapePolygon(TGIS_DimensionType.XYZM);
                    _shp.ImportFromWKT(wktstring1);
                    break;

                default:
                    break;
            }

            return _shp;
        }

        /// <summary>
        /// Parses the same way as GetShapeFromWKT but into XY shapes. Every point variant keeps
        /// only its first two values, so "POINT ZM (1 2 3 4)" gives X=1, Y=2 and drops 3 and 4.
        /// Lines and polygons are still passed whole to ImportFromWKT.
        /// </summary>
        public static TGIS_Shape GetShape2DFromWKT(string wktstring)
        {
            if (wktstring == null)
            {
                return null;
            }
            if (wktstring.Length < 8)
            {
                return null;
            }
            string wktstring1 = wktstring;
            TGIS_Shape _shp = null;

            int start = wktstring.IndexOf("(");
            int end = wktstring.IndexOf(")");
            string shapetype = wktstring1.Substring(0, start).Trim();

            switch (shapetype)
            {
                case "POINT":
                case "POINT Z":
                case "POINT ZM":
                case "MULTIPOINT":
                case "MULTIPOINT Z":
                case "MULTIPOINT ZM":

                    _shp = new TGIS_ShapePoint(TGIS_DimensionType.XY);
                    _shp.AddPart();
                    wktstring1 = wktstring1.Substring(start + 1, end - start - 1);
                    var strs = wktstring1.Split(' ');

                    //in wktstring could be even scientific format. need to fix this issue, we will iterate each value an rid of scientific format to 0 value:
                    if (wktstring1.IndexOf("E") != -1)
                    {
                        // The bound on strs.Length lets a two-value point pass without reading
                        // past the end of the array.
                        for (int i = 0; i < 4 && i < strs.Length; i++)
                        {
                            if (strs[i].IndexOf("E") != -1)
                            {
                                strs[i] = "0";
                            }
                        }
                    }

                    _shp.AddPoint(new TGIS_Point(System.Convert.ToDouble(strs[0]), System.Convert.ToDouble(strs[1])));
                    break;

                case "LINESTRING ZM":
                case "LINESTRING Z":
                case "LINESTRING":
                    _shp = new TGIS_ShapeArc(TGIS_DimensionType.XY);
                    _shp.ImportFromWKT(wktstring1);

                    break;

                case "POLYGON":
                case "POLYGON Z":
                case "POLYGON ZM":
                case "MULTIPOLYGON":
                case "MULTIPOLYGON Z":
                case "MULTIPOLYGON ZM":
                    _shp = new TGIS_ShapePolygon(TGIS_DimensionType.XY);
                    _shp.ImportFromWKT(wktstring1);
                    break;

                default:
                    break;
            }

            return _shp;
        }        
    }
}
