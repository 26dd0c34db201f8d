// Stand-in for TatukGIS NDK, continued: what the layer validation (073's ValidationDataProvider) asks of layers and
// shapes: a layer read again, the loop over its shapes, a shape's number in its layer and copy, its first and last
// point and its distance to another shape; the geometry is handed to NetTopologySuite.
using System;
using System.Linq;
using NetTopologySuite.IO;

namespace TatukGIS.NDK
{
    public partial class TGIS_LayerVector
    {
        /// <summary>Reads the layer's file again.</summary>
        public void ReOpen() => Open();

        public TGIS_LayerVectorEnumeratorFactory Loop(TGIS_Extent extent) => Loop(extent, null);
    }

    public partial class TGIS_LayerVectorEnumerator : IDisposable
    {
        public void Dispose() { }
    }

    public partial class TGIS_Shape
    {
        /// <summary>The shape's number in its layer (1 for the first), 0 for a shape in no layer.</summary>
        public long Uid { get; internal set; }

        public TGIS_Shape CreateCopy()
        {
            var copy = new TGIS_Shape(_wkt) { Uid = Uid };
            foreach (var field in _fields)
                copy._fields[field.Key] = field.Value;
            return copy;
        }

        public TGIS_Point GetFirstPoint()
        {
            var points = Points();
            return points.Count == 0 ? new TGIS_Point(0, 0) : new TGIS_Point(points[0].X, points[0].Y);
        }

        public TGIS_Point GetLastPoint()
        {
            var points = Points();
            return points.Count == 0 ? new TGIS_Point(0, 0) : new TGIS_Point(points[points.Count - 1].X, points[points.Count - 1].Y);
        }

        /// <summary>The shortest distance between the two shapes' geometries (0 where they meet).</summary>
        public double Distance2Shape(TGIS_Shape shape)
        {
            var reader = new WKTReader();
            return reader.Read(_wkt).Distance(reader.Read(shape._wkt));
        }
    }

    public static partial class TGIS_Utils
    {
        /// <summary>The length of the line between two points.</summary>
        public static double GisLineLength(TGIS_Point a, TGIS_Point b) => Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
    }
}
