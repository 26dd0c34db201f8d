// Stand-in for Esri's File Geodatabase API (Esri.FileGDB): the types ValvaRia's code names, with no
// File Geodatabase engine behind them. Geodatabase.Open keeps the path it is handed and opens
// nothing real: it refuses with a FileGDBException, which every caller already handles as
// "connection to the geodatabase cannot be made". Table, Row, FieldInfo and the shape buffers keep
// what they are handed and return it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Esri.FileGDB
{
    public class FileGDBException : Exception
    {
        public FileGDBException(string message) : base(message) { }
    }

    public enum FieldType { SmallInteger, Integer, Single, Double, String, Date, OID, Geometry, Blob, Raster, GUID, GlobalID, XML }

    public enum RowInstance { Unique, Recycle }

    public enum GeometryType { Null, Point, Multipoint, Polyline, Polygon, MultiPatch }

    public enum ShapeType
    {
        Null, Point, PointM, PointZ, PointZM, Multipoint, MultiPointM, MultiPointZ, MultiPointZM,
        Polyline, PolylineM, PolylineZ, PolylineZM, Polygon, PolygonM, PolygonZ, PolygonZM, MultiPatch
    }

    public class Geodatabase : IDisposable
    {
        private Geodatabase(string path) { Path = path; }

        public string Path { get; }

        /// <summary>Refuses: there is no File Geodatabase engine to open the folder with.</summary>
        public static Geodatabase Open(string path)
        {
            throw NotAvailable(path);
        }

        public Table OpenTable(string path) { throw NotAvailable(Path + "/" + path); }

        public RowCollection ExecuteSQL(string sql) { throw NotAvailable(Path); }

        public string[] GetChildDatasets(string parentPath, string datasetType) { throw NotAvailable(Path + "/" + parentPath); }

        public void Close() { }

        public void Dispose() { Close(); }

        private static FileGDBException NotAvailable(string path)
        {
            return new FileGDBException("File geodatabase '" + path + "' cannot be opened: the Esri File Geodatabase API is a stand-in here.");
        }
    }

    public class FieldInfo
    {
        private readonly List<KeyValuePair<string, FieldType>> _fields;

        public FieldInfo(IEnumerable<KeyValuePair<string, FieldType>> fields) { _fields = fields.ToList(); }

        public int Count => _fields.Count;

        public string GetFieldName(int index) => _fields[index].Key;

        public FieldType GetFieldType(string name)
        {
            foreach (var field in _fields)
                if (string.Equals(field.Key, name, StringComparison.OrdinalIgnoreCase)) return field.Value;
            throw new FileGDBException("The field '" + name + "' was not found.");
        }
    }

    public class Envelope
    {
        public double xMin, yMin, xMax, yMax;
    }

    public class Table : IDisposable
    {
        private readonly List<Row> _rows;

        public Table(FieldInfo fieldInformation, IEnumerable<Row> rows, string documentation)
        {
            FieldInformation = fieldInformation;
            _rows = rows.ToList();
            Documentation = documentation;
        }

        public FieldInfo FieldInformation { get; }
        public string Documentation { get; }
        public int DefaultSubtypeCode { get; set; }
        public Envelope Extent { get; set; } = new Envelope();
        public int RowCount => _rows.Count;

        /// <summary>The kept rows; the where clause is not evaluated (no SQL engine here).</summary>
        public RowCollection Search(string subfields, string whereClause, RowInstance rowInstance) => new RowCollection(_rows);

        public void Close() { }

        public void Dispose() { Close(); }
    }

    public class RowCollection : IEnumerable<Row>
    {
        private readonly List<Row> _rows;
        public RowCollection(IEnumerable<Row> rows) { _rows = rows.ToList(); }
        public IEnumerator<Row> GetEnumerator() => _rows.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Row
    {
        private readonly IDictionary<string, object> _values;

        public Row(FieldInfo fieldInformation, IDictionary<string, object> values)
        {
            FieldInformation = fieldInformation;
            _values = new Dictionary<string, object>(values, StringComparer.OrdinalIgnoreCase);
        }

        public FieldInfo FieldInformation { get; }

        public bool IsNull(string field) => !_values.TryGetValue(field, out var value) || value == null;

        private T Get<T>(string field)
        {
            if (IsNull(field)) throw new FileGDBException("The value of field '" + field + "' is null.");
            return (T)_values[field];
        }

        private T GetOfType<T>(FieldType type)
        {
            for (int i = 0; i < FieldInformation.Count; i++)
            {
                var name = FieldInformation.GetFieldName(i);
                if (FieldInformation.GetFieldType(name) == type) return Get<T>(name);
            }
            throw new FileGDBException("The row has no " + type + " field.");
        }

        public short GetShort(string field) => Get<short>(field);
        public int GetInteger(string field) => Get<int>(field);
        public float GetFloat(string field) => Get<float>(field);
        public double GetDouble(string field) => Get<double>(field);
        public string GetString(string field) => Get<string>(field);
        public DateTime GetDate(string field) => Get<DateTime>(field);
        public Guid GetGUID(string field) => Get<Guid>(field);
        public string GetXML(string field) => Get<string>(field);
        public byte[] GetBinary(string field) => Get<byte[]>(field);
        public object GetRaster(string field) => Get<object>(field);
        public int GetOID() => GetOfType<int>(FieldType.OID);
        public Guid GetGlobalID() => GetOfType<Guid>(FieldType.GlobalID);
        public ShapeBuffer GetGeometry() => GetOfType<ShapeBuffer>(FieldType.Geometry);
    }

    public struct Point
    {
        public double x, y;
        public Point(double x, double y) { this.x = x; this.y = y; }
    }

    public class ShapeBuffer
    {
        public ShapeType shapeType { get; set; }
        public GeometryType geometryType { get; set; }
    }

    public class PointShapeBuffer : ShapeBuffer
    {
        public Point point { get; set; }
        public double Z { get; set; }
        public double M { get; set; }
    }

    public class MultiPointShapeBuffer : ShapeBuffer
    {
        public Point[] Points { get; set; } = new Point[0];
        public double[] Zs { get; set; } = new double[0];
        public double[] Ms { get; set; } = new double[0];
        public int NumPoints => Points.Length;
    }

    public class MultiPartShapeBuffer : MultiPointShapeBuffer
    {
        public int[] Parts { get; set; } = new int[0];
        public int NumParts => Parts.Length;
    }

    public class MultiPatchShapeBuffer : MultiPartShapeBuffer
    {
    }
}
