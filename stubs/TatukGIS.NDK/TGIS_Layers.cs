// Stand-in for TatukGIS NDK's layer files and viewers (the GIS engine is not rebuilt): a layer keeps the path,
// the fields and the shapes it is handed and gives them back; opening a layer file reads nothing (no engine
// stands behind the stand-in), so a layer made from a file has no fields and no shapes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TatukGIS.NDK
{
    public enum TGIS_FieldType { String, Memo, Number, Float, Boolean, Date }

    public enum TGIS_ShapeType { Unknown, Point, MultiPoint, Arc, Polygon, MultiPatch, Complex, Connection }

    public struct TGIS_Point3D
    {
        public double X, Y, Z, M;
        public TGIS_Point3D(double x, double y, double z, double m) { X = x; Y = y; Z = z; M = m; }
    }

    public struct TGIS_Extent
    {
        public double XMin, YMin, XMax, YMax;
    }

    public partial class TGIS_FieldInfo
    {
        public string Name { get; set; }
        public string NewName { get; set; }
        public TGIS_FieldType FieldType { get; set; }
    }

    public delegate void TGIS_ForEachShapeEvent(TGIS_Shape shape, ref bool abort);

    public abstract class TGIS_LayerAbstract
    {
        public string Name { get; set; }
        public string Path { get; set; }

        /// <summary>Reads nothing: the stand-in has no engine for layer files.</summary>
        public virtual void Open() { }
    }

    public partial class TGIS_LayerVector : TGIS_LayerAbstract
    {
        public List<TGIS_FieldInfo> Fields { get; } = new List<TGIS_FieldInfo>();

        public List<TGIS_Shape> Shapes { get; } = new List<TGIS_Shape>();

        public TGIS_Extent Extent => TGIS_Utils.GisWholeWorld();

        public TGIS_FieldInfo FieldInfo(int index) => Fields[index];

        /// <summary>Calls back for each kept shape until the callback aborts; the filter is not evaluated.</summary>
        public void ForEach(TGIS_Extent extent, string query, TGIS_Shape shape, string de9im, bool skipDeleted, double scale, TGIS_ForEachShapeEvent callback)
        {
            bool abort = false;
            foreach (var s in Shapes)
            {
                callback(s, ref abort);
                if (abort) break;
            }
        }

        /// <summary>The kept shapes; the filter is not evaluated.</summary>
        public TGIS_LayerVectorEnumeratorFactory Loop(TGIS_Extent extent, string query) => new TGIS_LayerVectorEnumeratorFactory(Shapes);
    }

    public class TGIS_LayerVectorEnumeratorFactory
    {
        private readonly List<TGIS_Shape> _shapes;
        internal TGIS_LayerVectorEnumeratorFactory(List<TGIS_Shape> shapes) { _shapes = shapes; }
        public TGIS_LayerVectorEnumerator GetEnumerator() => new TGIS_LayerVectorEnumerator(_shapes);
    }

    public partial class TGIS_LayerVectorEnumerator
    {
        private readonly List<TGIS_Shape> _shapes;
        private int _index = -1;
        internal TGIS_LayerVectorEnumerator(List<TGIS_Shape> shapes) { _shapes = shapes; }
        public bool MoveNext() => ++_index < _shapes.Count;
        public TGIS_Shape GetCurrent() => _shapes[_index];
    }

    public partial class TGIS_LayerSHP : TGIS_LayerVector { }

    public class TGIS_LayerTAB : TGIS_LayerVector { }

    public class TGIS_LayerJSON : TGIS_LayerVector { }

    public static partial class TGIS_Utils
    {
        /// <summary>An empty vector layer of the file's kind that keeps name and path; nothing is read.</summary>
        public static TGIS_LayerAbstract GisCreateLayer(string name, string path)
        {
            var extension = System.IO.Path.GetExtension(path ?? string.Empty).ToLowerInvariant();
            TGIS_LayerVector layer = extension == ".tab" ? new TGIS_LayerTAB() : extension == ".json" || extension == ".geojson" ? new TGIS_LayerJSON() : (TGIS_LayerVector)new TGIS_LayerSHP();
            layer.Name = name;
            layer.Path = path;
            return layer;
        }

        public static TGIS_Extent GisWholeWorld() => new TGIS_Extent { XMin = -1e300, YMin = -1e300, XMax = 1e300, YMax = 1e300 };
    }
}

namespace TatukGIS.NDK.WinForms
{
    /// <summary>A viewer keeps the layers added to it; it draws nothing.</summary>
    public class TGIS_ViewerWnd : IDisposable
    {
        public List<TGIS_LayerAbstract> Items { get; } = new List<TGIS_LayerAbstract>();

        /// <summary>Keeps the layer, opened.</summary>
        public void Add(TGIS_LayerAbstract layer)
        {
            layer.Open();
            Items.Add(layer);
        }

        /// <summary>Opens the layer named by a layer or project file: a layer that keeps the path and reads nothing.</summary>
        public void Open(string path) => Add(TGIS_Utils.GisCreateLayer(System.IO.Path.GetFileNameWithoutExtension(path), path));

        public void Dispose() { }
    }

    public class TGIS_ViewerBmp : TGIS_ViewerWnd { }
}

namespace TatukGIS.NDK
{
    public partial class TGIS_Shape
    {
        private static readonly System.Text.RegularExpressions.Regex Tuple =
            new System.Text.RegularExpressions.Regex(@"-?[\d.]+(?:[eE][-+]?\d+)?(?:\s+-?[\d.]+(?:[eE][-+]?\d+)?){1,3}");

        /// <summary>The kept WKT's coordinates, in order (Z and M are 0 where the text has none).</summary>
        private List<TGIS_Point3D> Points() => Points(_wkt == null || _wkt.IndexOf('(') < 0 ? string.Empty : _wkt.Substring(_wkt.IndexOf('(')));

        /// <summary>The coordinates of the part-th part (the part-th innermost bracket of the kept WKT).</summary>
        private List<TGIS_Point3D> Points(int part)
        {
            var parts = System.Text.RegularExpressions.Regex.Matches(_wkt ?? string.Empty, @"\(([^()]*)\)");
            return Points(part < parts.Count ? parts[part].Groups[1].Value : string.Empty);
        }

        private static List<TGIS_Point3D> Points(string inner)
        {
            return Tuple.Matches(inner).Cast<System.Text.RegularExpressions.Match>().Select(m =>
            {
                var v = m.Value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => double.Parse(s, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                return new TGIS_Point3D(v[0], v[1], v.Length > 2 ? v[2] : 0, v.Length > 3 ? v[3] : 0);
            }).ToList();
        }

        public int GetNumPoints() => Points().Count;

        public TGIS_Point3D GetPoint3D(int part, int index) => Points(part)[index];

        /// <summary>The number of points in the part-th part.</summary>
        public int GetPartSize(int part) => Points(part).Count;

        public TGIS_Point3D GetFirstPoint3D() => Points().First();

        public TGIS_Point3D GetLastPoint3D() => Points().Last();

        /// <summary>The kind the kept WKT names.</summary>
        public TGIS_ShapeType ShapeType
        {
            get
            {
                var kind = (_wkt ?? string.Empty).TrimStart().ToUpperInvariant();
                if (kind.StartsWith("MULTIPOINT")) return TGIS_ShapeType.MultiPoint;
                if (kind.StartsWith("POINT")) return TGIS_ShapeType.Point;
                if (kind.StartsWith("LINESTRING") || kind.StartsWith("MULTILINESTRING")) return TGIS_ShapeType.Arc;
                if (kind.StartsWith("POLYGON") || kind.StartsWith("MULTIPOLYGON")) return TGIS_ShapeType.Polygon;
                return TGIS_ShapeType.Unknown;
            }
        }

        /// <summary>The shape with its parts and their points in the opposite order, each point with the values it has.</summary>
        public TGIS_Shape Reverse()
        {
            var part = new System.Text.RegularExpressions.Regex(@"\(([^()]*)\)");
            var parts = part.Matches(_wkt).Cast<System.Text.RegularExpressions.Match>()
                .Select(m => string.Join(", ", m.Groups[1].Value.Split(',').Select(t => t.Trim()).Reverse())).Reverse().ToList();
            int index = 0;
            return new TGIS_Shape(part.Replace(_wkt, m => "(" + parts[index++] + ")"));
        }
    }
}
