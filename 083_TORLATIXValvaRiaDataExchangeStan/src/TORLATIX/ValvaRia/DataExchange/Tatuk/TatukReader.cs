/*
 * Reads vector layers through the TatukGIS NDK and returns plain .NET values. Every public method
 * opens a layer from the path passed in fieldName or fileName, adds it to a temporary viewer
 * window, and disposes the window when done. The path picks the reader: JSON uses TGIS_LayerJSON,
 * the Tab methods use TGIS_LayerTAB, and all others use GisCreateLayer. The results are field
 * lists, a coordinate system text prefixed with "WKT:", the first SUPP_SCH value, or one
 * dictionary per shape. The data readers call GetFields first, then ReadFieldData, which calls
 * ReadShape for each shape to build its geometry text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TatukGIS.NDK;
using TatukGIS.NDK.WinForms;
using FromShapeFiles = TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;

namespace TORLATIX.ValvaRia.DataExchange.Tatuk
{

    /// <summary>
    /// Describes one layer field; FieldType holds the name of the TGIS_FieldType value, for example
    /// "String".
    /// </summary>
    public class TatukFieldInfo
    {
        public string FieldName { get; set; }
        public string FieldType { get; set; }

        /// <summary>
        /// Key under which ReadFieldData stores each shape's geometry text.
        /// </summary>
        public const string ShapeField = "SHAPE_WKT";
    }

    public class TatukReader
    {
        /// <summary>
        /// Returns names exactly as NewName gives them, not upper-cased as GetFields does.
        /// </summary>
        public static List<TatukFieldInfo> ReadFieldInfo(string fieldName)  
        {
            var result = new List<TatukFieldInfo>();
     
            using ( var viewport = new TGIS_ViewerWnd())
            {
                TGIS_LayerVector layer = null;
                // The test is case-sensitive, so a ".JSON" path goes through GisCreateLayer
                // instead.
                if (fieldName.EndsWith(".json"))
                {
                    var jsonLayer = new TGIS_LayerJSON
                    {
                        Path = fieldName
                    };
                    jsonLayer.Open();
                    layer = jsonLayer;
                }
                else {
                    // The as cast gives null for non-vector layers, and null makes the method
                    // return an empty list.
                    layer = TGIS_Utils.GisCreateLayer(null, fieldName) as TGIS_LayerVector;
                }
                if (layer == null)
                {
                    return result;
                }

                try
                {
                    // An exception from Add is ignored; the field count below decides the result.
                    viewport.Add(layer);
                }
                catch 
                {
                 
                }

                if (layer.Fields.Count == 0)
                {
                    return result;
                }
             
                for (int i = 0; i < layer.Fields.Count; i++)
                {
                    var fieldInfo = layer.FieldInfo(i);
                    result.Add(new TatukFieldInfo()
                    {
                        FieldName = fieldInfo.NewName,
                        FieldType = fieldInfo.FieldType.ToString()
                    });
                }
            }

            return result;
        }

        public static List<TatukFieldInfo> ReadTabFieldInfo(string fieldName) 
        {
            var result = new List<TatukFieldInfo>();
             
            using ( var viewport = new TGIS_ViewerWnd())
            {
                var layer = new TGIS_LayerTAB();
                layer.Path = fieldName;

                // Failures of both Open and Add are ignored, and the method still reads the
                // layer's Fields.
                try
                {
                    layer.Open();
                    viewport.Add(layer);
                }
                catch
                {
                 
                }

                if (layer.Fields.Count == 0)
                {
                    return result;
                }

                for (int i = 0; i < layer.Fields.Count; i++)
                {
                    var fieldInfo = layer.FieldInfo(i);
                    result.Add(new TatukFieldInfo()
                    {
                        FieldName = fieldInfo.NewName,
                        FieldType = fieldInfo.FieldType.ToString()
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null when there is no vector layer, no coordinate system, or an EPSG code of 0.
        /// Otherwise it returns the full WKT, not the EPSG code, prefixed with "WKT:".
        /// </summary>
        public static string ReadCoordinateSystemFromFile(string fieldName)
        {
            using (var viewport = new TGIS_ViewerWnd())
            {
                var layer = TGIS_Utils.GisCreateLayer(null, fieldName) as TGIS_LayerVector;
                if (layer == null || layer.CS == null)
                {
                    return null;
                }

                viewport.Add(layer);
                var csCode = layer.CS.EPSG;
                if (csCode == 0)
                {
                    return null;
                }

                return "WKT:" + layer.CS.FullWKT;
            }
        }
        

        public static List<Dictionary<string, object>> ReadLayerData(string fieldName, FromShapeFiles.ShapeDirection shapeDirection, out string coordinateSystem)
        {
            var result = new List<Dictionary<string, object>>();
            // The out value stays null on every early return; it is set only once the layer has
            // fields.
            coordinateSystem = null;

            using (var viewport = new TGIS_ViewerWnd())
            {

                TGIS_LayerVector layer = null;
                if (fieldName.EndsWith(".json"))
                {
                    var jsonLayer = new TGIS_LayerJSON
                    {
                        Path = fieldName
                    };
                    jsonLayer.Open();
                    layer = jsonLayer;
                }
                else
                {
                    layer = TGIS_Utils.GisCreateLayer(null, fieldName) as TGIS_LayerVector;
                }

                if (layer == null)
                {
                    return result;
                }

                viewport.Add(layer);
                if (layer.Fields.Count == 0)
                {
                    return result;
                }

                coordinateSystem = "WKT:" + layer.CS.FullWKT;

                List<TatukFieldInfo> fields = GetFields(layer);
                ReadFieldData(layer, fields, result, shapeDirection);
              
            }
          
            return result;
        }

        /// <summary>
        /// Scans shapes in whole-world extent with the filter "1=1" and stops at the first SUPP_SCH
        /// value that is not DBNull. Any exception is caught, and the value found so far, or null,
        /// is returned.
        /// </summary>
        public static string GetFirstSuppSchFieldValue(string fileName)
        {

            string name = null;

            try
            {

                using (var viewport = new TGIS_ViewerWnd())
                {
                    var layer = TGIS_Utils.GisCreateLayer(null, fileName) as TGIS_LayerVector;
                    if (layer == null)
                    {
                        return name;
                    }

                    viewport.Add(layer);
                    // The field name must match "SUPP_SCH" exactly, case included.
                    if (layer.Fields.Count == 0 || !layer.Fields.Exists(x => x.Name == "SUPP_SCH"))
                    {
                        return name;
                    }

                    string whereStatement = "1=1";
                    layer.ForEach(TGIS_Utils.GisWholeWorld(),
                                        whereStatement,
                                        null,
                                        string.Empty,
                                        true,
                                        1.0,
                    delegate (TGIS_Shape shape, ref bool abort)
                    {
                        var fieldValue = shape.GetFieldEx("SUPP_SCH");
                        if (fieldValue != DBNull.Value)
                        {
                            name = fieldValue.ToString();
                            abort = true;
                        }

                    });
             
                }
            }
            catch 
            {
                
            }

            return name;
        }

        /// <summary>
        /// Unlike ReadTabFieldInfo, this method returns an empty list when Open or Add throws.
        /// </summary>
        public static List<Dictionary<string, object>> ReadTabLayerData(string fieldName, FromShapeFiles.ShapeDirection shapeDirection, out string coordinateSystem)
        {
            coordinateSystem = null;
            var result = new List<Dictionary<string, object>>();

            using (var viewport = new TGIS_ViewerWnd())
            {
                var layer = new TGIS_LayerTAB();
                layer.Path = fieldName;

                try
                {
                    layer.Open();
                    viewport.Add(layer);
                }
                catch 
                {
                    return result;
                }

                if (layer.Fields.Count == 0)
                {
                    return result;
                }

                coordinateSystem = "WKT:" + layer.CS.FullWKT;

                List<TatukFieldInfo> fields = GetFields(layer);
                ReadFieldData(layer, fields, result, shapeDirection);
            }

            return result;
        }

        /// <summary>
        /// Changes Memo fields on the layer itself to String before listing them, and upper-cases
        /// names so they can be matched later.
        /// </summary>
        static List<TatukFieldInfo> GetFields(TGIS_LayerVector layer)
        {
            var result = new List<TatukFieldInfo>();
            foreach (var item in layer.Fields.Where(x => x.FieldType == TGIS_FieldType.Memo))
            {
                item.FieldType = TGIS_FieldType.String;
            }

            for (int i = 0; i < layer.Fields.Count; i++)
            {
                var fieldInfo = layer.FieldInfo(i);
                result.Add(new TatukFieldInfo()
                {
                    FieldName = fieldInfo.NewName.ToUpper(),
                    FieldType = fieldInfo.FieldType.ToString()
                });
            }

            return result;
        }

        private static void ReadFieldData(TGIS_LayerVector layer, List<TatukFieldInfo> fields, List<Dictionary<string, object>> result, FromShapeFiles.ShapeDirection shapeDirection)
        {
            // Keeps only fields whose upper-cased NewName exists on the layer; values are then
            // fetched by that upper-cased name.
            fields = fields.Where(x => layer.Fields.Exists(f => f.NewName.ToUpper() == x.FieldName)).ToList();

            string whereStatement = "1=1";

            layer.ForEach(TGIS_Utils.GisWholeWorld(),
                                whereStatement,
                                null,
                                string.Empty,
                                true,
                                1.0,
            delegate (TGIS_Shape shape, ref bool abort)
            {
                var tempFieldData = new Dictionary<string, object>();
                foreach (var field in fields)
                {
                    var fieldValue = shape.GetFieldEx(field.FieldName);
                    // DBNull becomes null, so callers see an absent value as C# null.
                    if( fieldValue == DBNull.Value) 
                    {
                       tempFieldData[field.FieldName.ToUpper()] = null;
                    }
                    else 
                    {
                        tempFieldData[field.FieldName.ToUpper()] = fieldValue;
                    }
                    
                }

                // Written after the field values, so the geometry overwrites any field that is
                // also named SHAPE_WKT.
                tempFieldData[TatukFieldInfo.ShapeField] = ReadShape(shape, shapeDirection);

                result.Add(tempFieldData);
            });
        }

        /// <summary>
        /// Returns an empty string for shapes with no points and for shape types other than Arc and
        /// Polygon. A single point becomes POINT ZM whatever the shape type.
        /// </summary>
        static string ReadShape(TGIS_Shape shape, FromShapeFiles.ShapeDirection shapeDirection)
        {
            StringBuilder sb = new StringBuilder();
            var numPoints = shape.GetNumPoints();
            if (numPoints == 0)
            {
                return string.Empty;
            }

            if (numPoints == 1)
            {
                var tempPoint = shape.GetPoint3D(0, 0);
                // Up to eight decimals, trailing zeros dropped, invariant culture: X = 12.5 prints
                // as "12.5". The fourth value is fixed at 2.
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "POINT ZM({0:0.########} {1:0.########} {2:0.########} {3:0.########})", tempPoint.X,
                    tempPoint.Y, tempPoint.Z, 2);
            }

            switch (shape.ShapeType)
            {
                case TGIS_ShapeType.Arc:
                {

                    //Correct direction
                    if (shapeDirection == FromShapeFiles.ShapeDirection.Downstream)
                    {
                        // Downstream arcs are reversed first, so their points are written in the
                        // opposite order.
                        shape = shape.Reverse();
                    }
                    sb.Append("LINESTRING ZM(");

                    // Only part 0 is written; any further parts of a multi-part shape are left
                    // out.
                    var partSize = shape.GetPartSize(0);
                    for (int i = 0; i < partSize; i++)
                    {
                        if (i != 0)
                        {
                            sb.Append(",");
                        }

                        var point = shape.GetPoint3D(0, i);
                        // The fourth value of every arc point is the integer value of
                        // shapeDirection.
                        sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.########} {1:0.########} {2:0.########} {3:0.########}", point.X, point.Y, point.Z,  (int)shapeDirection);
                    }

                    sb.Append(")");

                    break;
                }
                case TGIS_ShapeType.Polygon:
                {
                    sb.Append("POLYGON ZM((");
                    // Only part 0, the first ring, is written, and every point's fourth value is
                    // 2.
                    var partSize = shape.GetPartSize(0);
                    for (int i = 0; i < partSize; i++)
                    {
                        if (i != 0)
                        {
                            sb.Append(",");
                        }

                        var point = shape.GetPoint3D(0, i);
                        sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:0.########} {1:0.########} {2:0.########} {3:0.########}", point.X, point.Y, point.Z, 2);
                    }

                    sb.Append("))");

                    break;
                }
            }

            return sb.ToString();
        }
    }
}
