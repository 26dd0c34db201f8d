// Stand-in for TatukGIS NDK's built shapes and shape files (the GIS engine is not rebuilt): a shape is built
// from a point or a WKT text as the callers do it (an XY shape drops Z and M); a vector layer built as a file
// layer saves its kept shapes and fields as an Esri shape file (.shp, .shx, .dbf, .prj), and a shape file layer
// opened (added to a viewer) reads them, both through NetTopologySuite's shapefile reader and writer. A shape of
// another kind than the layer's is not written.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using NetTopologySuite.IO;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;

namespace TatukGIS.NDK
{
    public enum TGIS_DimensionType { Unknown, XY, XYZ, XYM, XYZM }

    public enum TGIS_3DLayerType { Default, Off }

    public class TGIS_Layer3D
    {
        public TGIS_3DLayerType Mode { get; set; }
    }

    public partial class TGIS_FieldInfo
    {
        public int Width { get; set; }
        public int Decimal { get; set; }
    }

    public partial class TGIS_LayerVector
    {
        private static readonly Regex Dimensions = new Regex(@"^\s*[A-Za-z]+\s+(Z|M|ZM)\s*\(", RegexOptions.IgnoreCase);

        private TGIS_ShapeType _fileShapeType = TGIS_ShapeType.Unknown;

        public string Caption { get; set; }

        public TGIS_DimensionType DefaultDimension { get; set; } = TGIS_DimensionType.XY;

        public TGIS_ShapeType DefaultShapeType { get; set; }

        public TGIS_Layer3D View3D { get; } = new TGIS_Layer3D();

        /// <summary>The kept shape of the uid (the first is 1), or null.</summary>
        public TGIS_Shape GetShape(int uid) => uid >= 1 && uid <= Shapes.Count ? Shapes[uid - 1] : null;

        /// <summary>Makes the layer a file layer of the kind at the path (the extent is not kept).</summary>
        public void Build(string path, TGIS_Extent extent, TGIS_ShapeType shapeType)
        {
            Path = path;
            _fileShapeType = shapeType;
        }

        /// <summary>Writes the kept shapes of the layer's kind and their fields as a shape file at Path.</summary>
        public virtual void SaveAll()
        {
            bool measured = Shapes.Any(s => Dimensions.IsMatch(s.ExportToWKT() ?? string.Empty));
            var options = new ShapefileWriterOptions(FileShapeType(measured), Fields.Select(DbfFieldOf).ToArray());
            if (!string.IsNullOrEmpty(CS?.WKT))
            {
                options.Projection = CS.WKT;
            }

            var reader = new WKTReader();
            using (var writer = Shapefile.OpenWrite(Path, options))
            {
                foreach (var shape in Shapes.Where(s => SameKind(s.ShapeType)))
                {
                    writer.Geometry = reader.Read(shape.ExportToWKT());
                    foreach (var field in Fields)
                    {
                        writer.Fields[field.Name].Value = DbfValue(field.FieldType, shape.GetField(field.Name));
                    }
                    writer.Write();
                }
            }
        }

        private bool SameKind(TGIS_ShapeType kind) =>
            kind == _fileShapeType || _fileShapeType == TGIS_ShapeType.Unknown && kind == TGIS_ShapeType.Point;

        private ShapeType FileShapeType(bool measured)
        {
            switch (_fileShapeType)
            {
                case TGIS_ShapeType.Arc: return measured ? ShapeType.PolyLineZM : ShapeType.PolyLine;
                case TGIS_ShapeType.Polygon: return measured ? ShapeType.PolygonZM : ShapeType.Polygon;
                case TGIS_ShapeType.MultiPoint: return measured ? ShapeType.MultiPointZM : ShapeType.MultiPoint;
                default: return measured ? ShapeType.PointZM : ShapeType.Point;
            }
        }

        private static DbfField DbfFieldOf(TGIS_FieldInfo field)
        {
            switch (field.FieldType)
            {
                case TGIS_FieldType.Number:
                case TGIS_FieldType.Float:
                    return new DbfNumericDoubleField(field.Name, field.Width > 0 ? field.Width : 18, field.Decimal);
                case TGIS_FieldType.Date:
                    return new DbfDateField(field.Name);
                case TGIS_FieldType.Boolean:
                    return new DbfLogicalField(field.Name);
                default:
                    return new DbfCharacterField(field.Name, field.Width > 0 ? Math.Min(field.Width, 254) : 254);
            }
        }

        private static object DbfValue(TGIS_FieldType type, object value)
        {
            if (value == null || value is DBNull)
            {
                return null;
            }
            switch (type)
            {
                case TGIS_FieldType.Number:
                case TGIS_FieldType.Float:
                    return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                case TGIS_FieldType.Date:
                    return Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                case TGIS_FieldType.Boolean:
                    return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
                default:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }
    }

    public partial class TGIS_Shape
    {
        private static readonly Regex Tuples = new Regex(@"(-?[\d.]+(?:[eE][-+]?\d+)?)\s+(-?[\d.]+(?:[eE][-+]?\d+)?)(?:\s+-?[\d.]+(?:[eE][-+]?\d+)?){1,2}");

        private readonly TGIS_DimensionType _dimension;

        internal TGIS_Shape(TGIS_DimensionType dimension) : this((string)null)
        {
            _dimension = dimension;
        }

        /// <summary>Begins a part: a point shape has one.</summary>
        public void AddPart() { }

        public void AddPoint(TGIS_Point point) =>
            _wkt = string.Format(CultureInfo.InvariantCulture, "POINT ({0} {1})", point.X, point.Y);

        public void AddPoint3D(TGIS_Point3D point) =>
            _wkt = string.Format(CultureInfo.InvariantCulture, "POINT ZM ({0} {1} {2} {3})", point.X, point.Y, point.Z, point.M);

        /// <summary>Takes the geometry of the WKT; an XY shape keeps X and Y only.</summary>
        public void ImportFromWKT(string wkt)
        {
            _wkt = wkt?.Trim();
            if (_wkt != null && _dimension == TGIS_DimensionType.XY)
            {
                _wkt = Tuples.Replace(Regex.Replace(_wkt, @"^([A-Za-z]+)\s+(?:ZM|Z|M)\s*\(", "$1 (", RegexOptions.IgnoreCase), "$1 $2");
            }
        }
    }

    public partial class TGIS_LayerSHP
    {
        /// <summary>Reads the shape file at Path (when there is one): its fields, its shapes with their values and the
        /// coordinate system of its .prj.</summary>
        public override void Open()
        {
            if (!System.IO.File.Exists(Path))
            {
                return;
            }

            Fields.Clear();
            Shapes.Clear();
            var writer = new WKTWriter(3);
            using (var reader = Shapefile.OpenRead(Path))
            {
                foreach (var field in reader.Fields)
                {
                    Fields.Add(new TGIS_FieldInfo { Name = field.Name, NewName = field.Name, FieldType = FieldTypeOf(field), Width = field.Length, Decimal = field.NumericScale });
                }
                while (reader.Read(out bool deleted))
                {
                    if (deleted || reader.Geometry == null || reader.Geometry.IsEmpty)
                    {
                        continue;
                    }
                    var shape = new TGIS_Shape(writer.Write(reader.Geometry).Replace("NaN", "0"));
                    foreach (var field in reader.Fields)
                    {
                        shape.SetField(field.Name, field.Value ?? DBNull.Value);
                    }
                    Shapes.Add(shape);
                    shape.Uid = Shapes.Count;
                }
                if (!string.IsNullOrEmpty(reader.Projection))
                {
                    CS = TGIS_CSFactory.ByWKT(reader.Projection);
                }
            }
        }

        private static TGIS_FieldType FieldTypeOf(DbfField field)
        {
            switch (field.FieldType)
            {
                case NetTopologySuite.IO.Esri.Dbf.DbfType.Numeric:
                case NetTopologySuite.IO.Esri.Dbf.DbfType.Float:
                    return field.NumericScale > 0 ? TGIS_FieldType.Float : TGIS_FieldType.Number;
                case NetTopologySuite.IO.Esri.Dbf.DbfType.Date:
                    return TGIS_FieldType.Date;
                case NetTopologySuite.IO.Esri.Dbf.DbfType.Logical:
                    return TGIS_FieldType.Boolean;
                default:
                    return TGIS_FieldType.String;
            }
        }
    }

    public class TGIS_ShapePoint : TGIS_Shape
    {
        public TGIS_ShapePoint(TGIS_DimensionType dimension) : base(dimension) { }
    }

    public class TGIS_ShapeArc : TGIS_Shape
    {
        public TGIS_ShapeArc(TGIS_DimensionType dimension) : base(dimension) { }
    }

    public class TGIS_ShapePolygon : TGIS_Shape
    {
        public TGIS_ShapePolygon(TGIS_DimensionType dimension) : base(dimension) { }
    }
}
