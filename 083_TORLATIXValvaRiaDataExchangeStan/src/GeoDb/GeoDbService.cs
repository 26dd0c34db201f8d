/*
 * Reads an Esri file geodatabase. CheckDbPathAndStore accepts a folder only if it holds
 * geodatabase files and stores it in DbPath, and the reading methods open that path anew on each
 * call. Catalog queries on GDB_ItemTypes and GDB_Items find dataset and feature class names. The
 * table loaders search a table for chosen columns and turn each row into a dictionary keyed by
 * column name, with each value either typed as a GeoDBValue or converted to text, where geometry
 * becomes WKT through the shape helpers. Field read errors are logged through the optional logger,
 * and the results can be written to a semicolon-separated CSV beside the geodatabase folder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Database.Model;
using Esri.FileGDB;
using System.Xml.Linq;
using System.Linq;
using TORLATIX.Data;
using System.IO;

namespace TORLATIX.ValvaRia.DataExchange.Standards.GeoDb
{
    public class GeoDbService
    {
        /// <summary>
        /// Only CheckDbPathAndStore sets this, and only when the check passes. Every method that
        /// opens the geodatabase, and GetResultsFilePath, reads it, so it must be stored before
        /// those are called.
        /// </summary>
        public string DbPath { get; private set; }

        /// <summary>
        /// This is null when the parameterless constructor is used; WriteTextLineInErrorLogger then
        /// drops all messages.
        /// </summary>
        private readonly IExchangeLogger _logger;

        /// <summary>
        /// These are the file extensions CheckDbPath looks for to recognise a geodatabase folder.
        /// </summary>
        public const string GDB_FREELIST_EXTENSION = ".freelist";
        public const string GDB_INDEXES_EXTENSION = ".gdbindexes";
        public const string GDB_ATX_EXTENSION = ".atx";
        public const string GDB_TABLE_EXTENSION = ".gdbtable";
        public const string GDB_TABLX_EXTENSION = ".gdbtablx";
        public const string GDB_SPX_EXTENSION = ".spx";
        
        /// <summary>
        /// These item type names are compared with GDB_ItemTypes.Name to tell feature classes from
        /// feature datasets.
        /// </summary>
        private const string FeatureClass = "Feature Class";
        private const string FeatureDataSet = "Feature Dataset";


        public GeoDbService()
        {

        }

        public GeoDbService(IExchangeLogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// When the check fails, DbPath is left unchanged, so an earlier stored path stays in use.
        /// </summary>
        public bool CheckDbPathAndStore(string dbPath)
        {
            if(CheckDbPath(dbPath))
            {
                DbPath = dbPath;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true when the folder itself, not its subfolders, contains at least one file
        /// ending in any of the six extensions, compared ignoring case. For example, a folder
        /// holding only x.GDBTABLE passes. Null or empty input returns false before the file system
        /// is touched; a folder that does not exist makes Directory.EnumerateFiles throw.
        /// </summary>
        private bool CheckDbPath(string dbPath)
        {
            if(string.IsNullOrEmpty(dbPath))
            {
                return false;
            }

            var files = Directory.EnumerateFiles(dbPath, "*.*");

            return files.Any(f => f.EndsWith(GDB_ATX_EXTENSION,StringComparison.InvariantCultureIgnoreCase) ||
                f.EndsWith(GDB_SPX_EXTENSION,StringComparison.InvariantCultureIgnoreCase) ||
                f.EndsWith(GDB_FREELIST_EXTENSION,StringComparison.InvariantCultureIgnoreCase) ||
                f.EndsWith(GDB_INDEXES_EXTENSION,StringComparison.InvariantCultureIgnoreCase) ||
                f.EndsWith(GDB_TABLE_EXTENSION, StringComparison.InvariantCultureIgnoreCase) ||
                f.EndsWith(GDB_TABLX_EXTENSION, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Returns the name of the first catalog item whose type is "Feature Dataset", in the order
        /// GDB_Items returns rows, or null when none exists.
        /// </summary>
        public string GetDatabaseName()
        {
            using(var gdbFile = Geodatabase.Open(DbPath))
            {
                var rows = gdbFile.ExecuteSQL("SELECT UUID, Name FROM GDB_ItemTypes");

                // Maps each item type UUID to its type name, skipping rows where either is null.
                // Duplicate UUIDs would make ToDictionary throw.
                var rowItemTypes = rows.Where(r => !r.IsNull("UUID") && !r.IsNull("Name")).ToDictionary(r => r.GetGUID("UUID"), r => r.GetString("Name"));

                var allItems = gdbFile.ExecuteSQL("SELECT Type, Name, UUID FROM GDB_Items");

                foreach(var item in allItems)
                {
                    // The Type GUID is looked up with the indexer, so an item whose type UUID is
                    // missing from the map throws KeyNotFoundException rather than being skipped.
                    if(!item.IsNull("Name") && !item.IsNull("Type") && rowItemTypes[item.GetGUID("Type")] == FeatureDataSet)
                    {
                        return item.GetString("Name");
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the same type lookup as GetDatabaseName but collects every item typed "Feature
        /// Class".
        /// </summary>
        public IReadOnlyList<string> GetTablesNames()
        {
            using (var gdbFile = Geodatabase.Open(DbPath))
            {
                var rows = gdbFile.ExecuteSQL("SELECT UUID, Name FROM GDB_ItemTypes");

                var rowItemTypes = rows.Where(r => !r.IsNull("UUID") && !r.IsNull("Name")).ToDictionary(r => r.GetGUID("UUID"), r => r.GetString("Name"));

                var allItems = gdbFile.ExecuteSQL("SELECT Type, Name, UUID FROM GDB_Items");
                // ToList materialises the names before the using block disposes the geodatabase.
                return allItems.Where(row => !row.IsNull("Name") && !row.IsNull("Type") && rowItemTypes[row.GetGUID("Type")] == FeatureClass).Select(row => row.GetString("Name")).ToList();
            }
        }

        /// <summary>
        /// Returns every field name of the table in field order, upper-cased, so callers compare
        /// against upper-case names.
        /// </summary>
        public IList<string> LoadColumnNames(string tableName)
        {
            List<string> columnNames = new List<string>();

            using (var gdbFile = Geodatabase.Open(DbPath))
            {
                using (var table = gdbFile.OpenTable(tableName))
                {
                    var defaultSubtypeCode = table.DefaultSubtypeCode;
                    var extent = table.Extent;
                    var test = table.Documentation;

                    for (int i = 0; i < table.FieldInformation.Count; i++)
                    {
                        // ToUpper uses the current culture.
                        columnNames.Add(table.FieldInformation.GetFieldName(i).ToUpper());
                    }
                }
            }

            return columnNames;
        }

        /// <summary>
        /// The table is opened only for this lookup and disposed before the result is returned.
        /// </summary>
        public string GetFieldDefinition(string tableName, string fieldName)
        {
            using(var gdbFile = Geodatabase.Open(DbPath))
            {
                using(var table = gdbFile.OpenTable(tableName))
                {
                    return GetFieldDefinition(table, fieldName);
                }
            }
        }

        /// <summary>
        /// Looks the field up in the table's metadata XML and returns its definition text, or null
        /// when the metadata is empty or no label matches.
        /// </summary>
        public string GetFieldDefinition(Table table, string fieldName)
        {
            if(!string.IsNullOrEmpty(table.Documentation))
            {
                // XDocument.Parse throws on malformed metadata; that exception is not caught here.
                var descriptions = XDocument.Parse(table.Documentation);

                // This picks up attrlabl elements at any depth below the root's direct children,
                // and the label text is then compared exactly and case-sensitively.
                var fields = descriptions.Root.Descendants().Elements("attrlabl");

                var attribute = fields.FirstOrDefault(n => n.Value == fieldName);

                if(attribute != null)
                {
                    // If a label has no "attrdef" sibling after it, FirstOrDefault returns null
                    // and null is returned.
                    return attribute.ElementsAfterSelf("attrdef").FirstOrDefault()?.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Puts the CSV in the folder that contains the geodatabase folder.
        /// </summary>
        public string GetResultsFilePath(string tableName)
        {
            // For example, DbPath C:\data\x.gdb with table Pipes gives C:\data\Pipes.csv. DbPath
            // needs a backslash, because with none LastIndexOf returns -1 and Substring throws. A
            // trailing backslash keeps the .gdb folder itself as the target.
            return Path.Combine(DbPath.Substring(0, DbPath.LastIndexOf("\\")), tableName + ".csv");
        }

        public void PrintTableValuesToCSV<T>(List<Dictionary<string, T>> values, string tableName)
        {
            string path = GetResultsFilePath(tableName);

            // The file is written only when none exists at that path, so an earlier export for the
            // same table is kept and the new values are not written.
            if (!File.Exists(path))
            {
                using (StreamWriter streamWriter = new StreamWriter(path))
                {
                    // This first line declares the semicolon as the column delimiter.
                    streamWriter.WriteLine("sep=;");

                    if (values.Count > 0)
                    {
                        StringBuilder sb = new StringBuilder();

                        // Header cells come only from the first row's keys, each followed by ';'.
                        // For example, keys A and B give "A;B;", so every row is expected to share
                        // that key order.
                        foreach (var key in values[0].Keys)
                        {
                            sb.Append(key + ";");
                        }

                        streamWriter.WriteLine(sb.ToString());
                        sb.Clear();

                        // All rows are buffered and written in one call. Each value is followed by
                        // ';' and each row ends with Environment.NewLine, so the final WriteLine
                        // leaves one blank line at the end.
                        foreach (var valueLine in values)
                        {
                            foreach (var valueItem in valueLine)
                            {
                                sb.Append(string.Format("{0};", valueItem.Value));
                            }
                            sb.Append(Environment.NewLine);
                        }
                        //CSV file content is constructed - the csv file is written in the results directory
                        streamWriter.WriteLine(sb.ToString());
                    } else
                    {
                        // An empty list still creates the file, holding the separator line and
                        // this marker, which also stops later calls from writing to it.
                        streamWriter.WriteLine("table is empty");
                    }

                    streamWriter.Flush();
                }
            }
        }

        /// <summary>
        /// Reads every column. LoadColumnNames opens the geodatabase once for the names, then the
        /// overload opens it again for the search.
        /// </summary>
        public List<Dictionary<string, object>> LoadTableObjectValues(string tableName, string whereCondition = null)
        {
            var columnNames = LoadColumnNames(tableName);

            return LoadTableObjectValues(columnNames, tableName, whereCondition);
        }

        /// <summary>
        /// Each value keeps its field type through GetGeoValue.
        /// </summary>
        public List<Dictionary<string, GeoDBValue>> LoadTableGeoValues(IList<string> geoValues, string tableName, string whereCondition=null)
        {
            return LoadTableValues(geoValues, tableName, GetGeoValue, whereCondition);
        }

        /// <summary>
        /// Each value becomes text through GetStringValue, with geometry as WKT and null numeric
        /// fields as "0".
        /// </summary>
        public List<Dictionary<string, string>> LoadTableStringValues(IList<string> geoValues, string tableName, string whereCondition = null)
        {
            return LoadTableValues(geoValues, tableName, GetStringValue, whereCondition);
        }

        /// <summary>
        /// Uses the same string conversion as LoadTableStringValues, but the dictionary value type
        /// is object, so callers receive strings typed as object.
        /// </summary>
        public List<Dictionary<string, object>> LoadTableObjectValues(IList<string> geoValues, string tableName, string whereCondition = null)
        {
            return LoadTableValues<object>(geoValues, tableName, GetStringValue, whereCondition);
        }

        /// <summary>
        /// Check if table has rows
        /// </summary>
        /// <param name="tableName">Name of the table</param>
        public bool HasRows(string tableName)
        {
            // Any exception from opening the table or reading RowCount is swallowed and false is
            // returned, so a missing table and an empty one give the same answer.
            using (var gdbFile = Geodatabase.Open(DbPath))
            {
                try
                {
                    using (var table = gdbFile.OpenTable(tableName))
                    {
                        try
                        {
                            // A table that opens successfully answers from RowCount alone; no rows
                            // are read.
                            return table.RowCount > 0 ? true : false;
                        }
                        catch
                        {
                        }
                        finally
                        {
                            table.Close();
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    gdbFile.Close();
                }
            }
            return false;
        }

        /// <summary>
        /// Runs one search for the requested columns and builds one dictionary per returned row.
        /// loadValue is applied to each column in the order given. Table and geodatabase are closed
        /// in finally blocks, and any exception from the search still reaches the caller.
        /// </summary>
        private List<Dictionary<string, T>> LoadTableValues<T>(IList<string> geoValues, string tableName, Func<Row,string,T> loadValue, string whereCondition = null)
        {
            var values = new List<Dictionary<string, T>>();

            using (var gdbFile = Geodatabase.Open(DbPath))
            {
                try
                {
                    using (var table = gdbFile.OpenTable(tableName))
                    {
                        try
                        {
                            // Column names are joined with commas for the search's field list. For
                            // example, ["A","B"] gives "A,B".
                            string geoValuesString = string.Join(",", geoValues);
                            // A null where clause becomes an empty string, so the search is
                            // unfiltered.
                            whereCondition = whereCondition ?? string.Empty;

                            // RowInstance.Unique asks the API for a separate Row object for each
                            // result rather than a recycled one.
                            foreach (Row row in table.Search(geoValuesString, whereCondition, RowInstance.Unique))
                            {
                                Dictionary<string, T> val = new Dictionary<string, T>();

                                foreach (var geoValue in geoValues)
                                {
                                    // Duplicate names in geoValues make Dictionary.Add throw
                                    // ArgumentException.
                                    val.Add(geoValue, loadValue(row, geoValue));
                                }

                                values.Add(val);
                            }
                        }
                        finally
                        {

                            table.Close();

                        }
                    }
                }
                finally
                {
                    gdbFile.Close();
                }
            }

            return values;
        }

        /// <summary>
        /// Records the field's type first, then reads the value with the getter that matches it. A
        /// FileGDBException during the read is logged, and the GeoDBValue is returned with whatever
        /// Value it had at that point.
        /// </summary>
        private GeoDBValue GetGeoValue(Row source, string geoFieldName)
        {
            // GetFieldType runs before the try block, so an exception from it is not handled by
            // the catch below and ends the whole load.
            var geoDbColumn = new GeoDBValue()
            {
                Type = source.FieldInformation.GetFieldType(geoFieldName)
            };

            try
            {
                // Any type not listed in this switch, whether null or not, leaves Value null.
                if (!source.IsNull(geoFieldName))
                {
                    switch (geoDbColumn.Type)
                    {
                        case FieldType.SmallInteger:
                            geoDbColumn.Value = source.GetShort(geoFieldName);
                            break;
                        case FieldType.Integer:
                            geoDbColumn.Value = source.GetInteger(geoFieldName);
                            break;
                        case FieldType.Single:
                            geoDbColumn.Value = source.GetFloat(geoFieldName);
                            break;
                        case FieldType.Double:
                            geoDbColumn.Value = source.GetDouble(geoFieldName);
                            break;
                        case FieldType.String:
                            geoDbColumn.Value = source.GetString(geoFieldName);
                            break;
                        case FieldType.Date:
                            geoDbColumn.Value = source.GetDate(geoFieldName);
                            break;
                        case FieldType.OID:
                            // The OID, Geometry and GlobalID getters take no field name; they read
                            // the row's own object id, shape or global id, whatever field name was
                            // asked for.
                            geoDbColumn.Value = source.GetOID();
                            break;
                        case FieldType.Geometry:
                            geoDbColumn.Value = source.GetGeometry();
                            break;
                        case FieldType.Blob:
                            geoDbColumn.Value = source.GetBinary(geoFieldName);
                            break;
                        case FieldType.GUID:
                            geoDbColumn.Value = source.GetGUID(geoFieldName);
                            break;
                        case FieldType.GlobalID:
                            geoDbColumn.Value = source.GetGlobalID();
                            break;
                        case FieldType.XML:
                            geoDbColumn.Value = source.GetXML(geoFieldName);
                            break;
                        case FieldType.Raster:
                            geoDbColumn.Value = source.GetRaster(geoFieldName);
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // Only numeric nulls get a value; null strings, dates, geometries and the rest
                    // stay null.
                    switch (geoDbColumn.Type)
                    {
                        case FieldType.SmallInteger:
                        case FieldType.Integer:
                            geoDbColumn.Value = 0;
                            break;

                        case FieldType.Single:
                        case FieldType.Double:
                            // Both Single and Double nulls become a double 0d, so a Single field's
                            // null value has a different runtime type from its non-null values.
                            geoDbColumn.Value = 0d;
                            break;
                        default:
                            break;
                    }
                }

                if (geoFieldName.Equals("DATE_CCTV") && geoDbColumn.Value != null)
                {
                    // Only for the field named exactly DATE_CCTV, the value is reparsed from its
                    // text with DateTime.Parse under the current culture. A date value
                    // round-trips, and a string value must be a parsable date or a FormatException
                    // escapes, because only FileGDBException is caught.
                    geoDbColumn.Value = DateTime.Parse(geoDbColumn.Value.ToString());
                }
            }
            catch (FileGDBException ex)
            {
                string error = (ex.InnerException != null ? ex.Message + "; " + ex.InnerException.Message : ex.Message + (ex.StackTrace != null ? " StackTrace:" + ex.StackTrace : ""));
                // The message joins both messages with "; " when there is an inner exception, and
                // otherwise adds the stack trace when one is present.
                WriteTextLineInErrorLogger(_logger, "ERROR", string.Format("Cannot read value from geodatabase field:{0}. Error:{1}", geoFieldName, error));
            }

            return geoDbColumn;
        }

        /// <summary>
        /// Uses the same type dispatch as GetGeoValue but returns text. Numbers, dates, GUIDs and
        /// OIDs use ToString under the current culture. Unlisted types, null non-numeric fields and
        /// logged read failures give null.
        /// </summary>
        private string GetStringValue(Row source, string geoFieldName)
        {
            try
            {
                // The field type is read inside the try block here, unlike in GetGeoValue, so a
                // FileGDBException from GetFieldType is logged too.
                if (!source.IsNull(geoFieldName))
                {
                    var fieldType = source.FieldInformation.GetFieldType(geoFieldName);
                    switch (fieldType)
                    {
                        case FieldType.SmallInteger:
                            var shortVal = source.GetShort(geoFieldName);
                            return shortVal.ToString();
                        case FieldType.Integer:
                            return source.GetInteger(geoFieldName).ToString();
                        case FieldType.Single:
                            return source.GetFloat(geoFieldName).ToString();
                        case FieldType.Double:
                            return source.GetDouble(geoFieldName).ToString();
                        case FieldType.String:
                            return source.GetString(geoFieldName);
                        case FieldType.Date:
                            return source.GetDate(geoFieldName).ToString();
                        case FieldType.OID:
                            return source.GetOID().ToString();
                        case FieldType.Geometry:
                            // Renders the row's shape as WKT through GetShape.
                            // NotImplementedException from the shape builders is not a
                            // FileGDBException, so it escapes this method.
                            return GetShape(source.GetGeometry());
                        case FieldType.Blob:
                            return source.GetBinary(geoFieldName).ToString();
                        case FieldType.GUID:
                            return source.GetGUID(geoFieldName).ToString();
                        case FieldType.GlobalID:
                            return source.GetGlobalID().ToString();
                        case FieldType.XML:
                            return source.GetXML(geoFieldName);
                        case FieldType.Raster:
                            return source.GetRaster(geoFieldName).ToString();
                        default:
                            break;
                    }

                }
                else
                {
                    var fieldType = source.FieldInformation.GetFieldType(geoFieldName);
                    switch (fieldType)
                    {
                        // INTEGER Fields default to "0"
                        case FieldType.SmallInteger:
                        case FieldType.Integer:
                            return 0.ToString();

                        // FLOAT fields default to "0.00"
                        case FieldType.Single:
                        case FieldType.Double:
                            // The double 0.0 formats as "0", the same text as the integer case.
                            return 0.0.ToString();
                        default:
                            break;
                    }
                }
            }
            catch (FileGDBException ex)
            {
                string error = (ex.InnerException != null ? ex.Message + "; " + ex.InnerException.Message : ex.Message + (ex.StackTrace != null ? " StackTrace:" + ex.StackTrace : ""));
                // The message is built the same way as in GetGeoValue.
                WriteTextLineInErrorLogger(_logger, "ERROR", string.Format("Cannot read value from geodatabase field:{0}. Error:{1}", geoFieldName, error));
            }

            return null;
        }

        /// <summary>
        /// Dispatches on geometryType to the WKT builders; Null and any unlisted geometry give an
        /// empty string. The value must be a ShapeBuffer, otherwise the cast throws
        /// InvalidCastException.
        /// </summary>
        public string GetShape(object value)
        {
            ShapeBuffer pShape = (ShapeBuffer)value;

            switch (pShape.geometryType)
            {
                case GeometryType.Point:
                    return GetWktPointShape(pShape);
                case GeometryType.Multipoint:
                    return GetWktMultipointShape(pShape);
                case GeometryType.Polyline:
                    return GetWktPolylineShape(pShape);
                case GeometryType.Polygon:
                    return GetWktPolygonShape(pShape);
                case GeometryType.MultiPatch:
                    return GetWktMultiPatchShape(pShape);
                case GeometryType.Null:
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Splits the points into rings and passes them to ShapeWKTHelper.ToPolygon in part order.
        /// </summary>
        private string GetWktPolygonShape(ShapeBuffer shapeBuffer)
        {
            var polylineShape = (MultiPartShapeBuffer)shapeBuffer;

            var parts = new List<ShapeWKTHelper.WktPoint>[polylineShape.NumParts];

            for (int i = 0; i < polylineShape.NumParts; i++)
            {
                // Each part runs from its own start index up to the next part's start; only the
                // last part runs to NumPoints. For example, Parts [0,5] with NumPoints 9 gives
                // points 0–4 and 5–8.
                if (i + 1 < polylineShape.NumParts)
                {
                    parts[i] = GetWtkPolylinePoints(polylineShape, polylineShape.Parts[i], polylineShape.Parts[i + 1]);
                }
                else
                {
                    parts[i] = GetWtkPolylinePoints(polylineShape, polylineShape.Parts[i], polylineShape.NumPoints);
                }
            }

            return ShapeWKTHelper.ToPolygon(parts);
        }

        private string GetWktMultiPatchShape(ShapeBuffer shapeBuffer)
        {
            var multiPatchShape = (MultiPatchShapeBuffer)shapeBuffer;

            throw new NotImplementedException($"Shape of type {shapeBuffer.shapeType} was not implemented");
        }

        /// <summary>
        /// Renders a single-part polyline as LINESTRINGZM text built from points 0 up to NumPoints.
        /// </summary>
        private string GetWktPolylineShape(ShapeBuffer shapeBuffer)
        {
            var polylineShape = (MultiPartShapeBuffer)shapeBuffer;

            //no parts - firstPointIndex = 0; lenght = shapeBuffer.NumPoints
            if (polylineShape.NumParts == 1)
            {
                // Single path
                return ShapeWKTHelper.ToMultiPoint(ShapeWKTHelper.GeomType.LINESTRINGZM, GetWtkPolylinePoints(polylineShape, 0, polylineShape.NumPoints));
            }

            throw new NotImplementedException($"Shape of type {shapeBuffer.shapeType} with {polylineShape.NumParts} was not implemented");
        }

        /// <summary>
        /// POINT ([x y] | [x y m] | [x y z] | [x y z m] ) e.g. POINT (1 2) or POINT (1, 2, 3, 4)
        /// </summary>
        private string GetWktPointShape(ShapeBuffer shapeBuffer)
        {
            var pointShape = (PointShapeBuffer)shapeBuffer;
            switch (shapeBuffer.shapeType)
            {
                case ShapeType.Point:
                case ShapeType.PointM:
                    {
                        // This version's WKT points carry no measure, so M is not written.
                        return ShapeWKTHelper.ToWKTPoint(x: pointShape.point.x, y: pointShape.point.y);
                    }
                // Z comes from the buffer's Z property.
                case ShapeType.PointZ:
                    {
                        return ShapeWKTHelper.ToWKTPoint(x: pointShape.point.x, y: pointShape.point.y, z: pointShape.Z); 
                    }
                // PointZM takes the same path as PointZ, so its M value is dropped as well.
                case ShapeType.PointZM:
                    {
                       return ShapeWKTHelper.ToWKTPoint(x: pointShape.point.x, y: pointShape.point.y, z: pointShape.Z);
                    }
                default:
                    break;
            }
            throw new NotImplementedException($"Shape of type {shapeBuffer.shapeType} was not implemented");
        }

        //MULTIPOINT([x1 y1] | [x1 y1 m1] | [x1 y1 z1] | [x1 y1 z1 m1])
        private string GetWktMultipointShape(ShapeBuffer shapeBuffer)
        {
            // Builds one WktPoint per point and writes them with the LINESTRINGZM geometry type.
            var pointShape = (MultiPointShapeBuffer)shapeBuffer;
            var ShapeType = pointShape.shapeType;

            ShapeWKTHelper.WktPoint[] _points = new ShapeWKTHelper.WktPoint[pointShape.NumPoints];

            for (int i = 0; i < pointShape.NumPoints; i++)
            {
                // Z and M start at 0 and take the buffer's value only when the shape type carries
                // that ordinate and the value is not NaN. For example, a MultiPointZ point whose Z
                // is NaN gets Z 0.
                double zValues = 0;
                double mValues = 0;

                switch (ShapeType)
                {
                    case ShapeType.MultiPointZM:
                        if (!Double.IsNaN(pointShape.Zs[i])) { zValues = pointShape.Zs[i]; }

                        if (!Double.IsNaN(pointShape.Ms[i])) { mValues = pointShape.Ms[i]; }
                        break;
                    case ShapeType.MultiPointZ:
                        if (!Double.IsNaN(pointShape.Zs[i])) { zValues = pointShape.Zs[i]; }
                        break;
                    case ShapeType.MultiPointM:
                        if (!Double.IsNaN(pointShape.Ms[i])) { mValues = pointShape.Ms[i]; }
                        break;
                    default: break;
                }

                // Casting the double coordinates to decimal throws OverflowException for NaN,
                // infinity or values beyond decimal's range.
                _points[i] = _points[i] = new ShapeWKTHelper.WktPoint()
                {
                    X = (decimal)pointShape.Points[i].x,
                    Y = (decimal)pointShape.Points[i].y,
                    M = (decimal)mValues,
                    Z = (decimal)zValues
                };
            }

           return ShapeWKTHelper.ToMultiPoint(ShapeWKTHelper.GeomType.LINESTRINGZM, _points);
        }
     
        /// <summary>
        /// Copies the points from firstPointIndex up to but not including lenght, which is an end
        /// index and not a count. For example, (5, 9) yields the four points 5 to 8.
        /// </summary>
        private List<ShapeWKTHelper.WktPoint> GetWtkPolylinePoints(MultiPartShapeBuffer multiPartShape, int firstPointIndex, int lenght)
        {
            var ShapeType = multiPartShape.shapeType;

            // The capacity is sized for the whole shape, not for the one part being copied.
            var points = new List<ShapeWKTHelper.WktPoint>(multiPartShape.NumPoints);

            for (int i = firstPointIndex; i < lenght; i++)
            {
                double zValues = 0;
                double mValues = 0;
                
                // Polyline and polygon types share each case, so Z and M are handled the same way
                // as in GetWktMultipointShape.
                switch (ShapeType)
                {
                    case ShapeType.PolylineZM:
                    case ShapeType.PolygonZM:
                        if (!Double.IsNaN(multiPartShape.Zs[i]))
                        {
                            zValues = multiPartShape.Zs[i];
                        }
                        if (!Double.IsNaN(multiPartShape.Ms[i]))
                        {
                            mValues = multiPartShape.Ms[i];
                        }
                        break;
                    
                    case ShapeType.PolylineZ:
                    case ShapeType.PolygonZ:
                        if (!Double.IsNaN(multiPartShape.Zs[i]))
                        {
                            zValues = multiPartShape.Zs[i];
                        }
                        break;
                    
                    case ShapeType.PolylineM:
                    case ShapeType.PolygonM:
                        if (!Double.IsNaN(multiPartShape.Ms[i]))
                        {
                            mValues = multiPartShape.Ms[i];
                        }
                        break;
                    default:break;
                }

                // Coordinates convert to decimal, so the overflow rule of GetWktMultipointShape
                // applies here as well.
                points.Add (new ShapeWKTHelper.WktPoint()
                {
                    X = (decimal)multiPartShape.Points[i].x,
                    Y = (decimal)multiPartShape.Points[i].y,
                    Z = (decimal)zValues,
                    M = (decimal)mValues
                });
            }
        
            return points;
        }

        /// <summary>
        /// Writes nothing when the logger is null.
        /// </summary>
        private void WriteTextLineInErrorLogger(IExchangeLogger errorLogger, string type, string message)
        {
            if (errorLogger != null)
            {
                // Each line starts with the local time, down to seven fractional second digits,
                // then the type and the message, and the logger is flushed after every line.
                errorLogger.WriteTextLine(string.Format("{0} {1} {2}", DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff"), type, message));
                errorLogger.Flush();
            }
        }
    }

    /// <summary>
    /// Pairs a value read by GetGeoValue with the field type it came from. Value stays null for
    /// null non-numeric fields, unlisted types and reads that failed before a value was set.
    /// </summary>
    public class GeoDBValue
    {
        public object Value { get; set; }
        public FieldType Type { get; set; }
    }
}
