// Stand-in for TatukGIS NDK's DXF layer (the GIS engine is not rebuilt): a vector layer keeps the fields
// and shapes added to it; the DXF layer writes its shapes as an AutoCAD R12 DXF text file, each shape on
// the CAD layer and in the colour its DXF_LAYER and DXF_COLOR fields name, with its DXF_LABEL as a text
// at its first point. Other attribute fields are kept on the shapes and not written.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace TatukGIS.NDK
{
    public partial class TGIS_LayerVector
    {
        /// <summary>Keeps the field's name, type, width and decimals.</summary>
        public void AddField(string name, TGIS_FieldType type, int width, int dec) =>
            Fields.Add(new TGIS_FieldInfo { Name = name, FieldType = type, Width = width, Decimal = dec });

        /// <summary>Keeps a copy of the shape (null for none) and gives back the kept copy, on which fields are set.</summary>
        public TGIS_Shape AddShape(TGIS_Shape shape)
        {
            if (shape == null) return null;
            var kept = new TGIS_Shape(shape.ExportToWKT());
            Shapes.Add(kept);
            kept.Uid = Shapes.Count;
            return kept;
        }
    }

    public class TGIS_LayerDXF : TGIS_LayerVector
    {
        private static readonly Regex Part = new Regex(@"\(([^()]*)\)");

        public TatukGIS.RTL.TObjectList<TGIS_LayerAbstract> SubLayers { get; set; } = new TatukGIS.RTL.TObjectList<TGIS_LayerAbstract>();

        /// <summary>Writes the kept shapes to the file at Path.</summary>
        public override void SaveAll()
        {
            var layers = new List<KeyValuePair<string, int>>();
            var entities = new StringBuilder();
            foreach (var shape in Shapes)
            {
                string layer = Convert.ToString(shape.GetField("DXF_LAYER"), CultureInfo.InvariantCulture);
                layer = string.IsNullOrWhiteSpace(layer) ? "0" : layer;
                int color = shape.GetField("DXF_COLOR") == null ? 7 : Convert.ToInt32(shape.GetField("DXF_COLOR"), CultureInfo.InvariantCulture);
                if (!layers.Any(l => l.Key == layer)) layers.Add(new KeyValuePair<string, int>(layer, color));
                WriteShape(entities, shape, layer, color);
            }

            var dxf = new StringBuilder();
            Group(dxf, 0, "SECTION"); Group(dxf, 2, "HEADER"); Group(dxf, 9, "$ACADVER"); Group(dxf, 1, "AC1009"); Group(dxf, 0, "ENDSEC");
            Group(dxf, 0, "SECTION"); Group(dxf, 2, "TABLES"); Group(dxf, 0, "TABLE"); Group(dxf, 2, "LAYER"); Group(dxf, 70, layers.Count.ToString(CultureInfo.InvariantCulture));
            foreach (var layer in layers)
            {
                Group(dxf, 0, "LAYER"); Group(dxf, 2, layer.Key); Group(dxf, 70, "0"); Group(dxf, 62, layer.Value.ToString(CultureInfo.InvariantCulture)); Group(dxf, 6, "CONTINUOUS");
            }
            Group(dxf, 0, "ENDTAB"); Group(dxf, 0, "ENDSEC");
            Group(dxf, 0, "SECTION"); Group(dxf, 2, "ENTITIES");
            dxf.Append(entities);
            Group(dxf, 0, "ENDSEC"); Group(dxf, 0, "EOF");
            File.WriteAllText(Path, dxf.ToString(), Encoding.ASCII);
        }

        private static void WriteShape(StringBuilder dxf, TGIS_Shape shape, string layer, int color)
        {
            var parts = Part.Matches(shape.ExportToWKT() ?? string.Empty).Cast<Match>()
                .Select(m => m.Groups[1].Value.Split(',').Select(Coordinates).Where(c => c != null).ToList())
                .Where(p => p.Count > 0).ToList();
            if (parts.Count == 0) return;

            var kind = shape.ShapeType;
            foreach (var points in parts)
            {
                if (kind == TGIS_ShapeType.Point || kind == TGIS_ShapeType.MultiPoint)
                {
                    foreach (var p in points)
                    {
                        Entity(dxf, "POINT", layer, color);
                        Point(dxf, 10, p);
                    }
                    continue;
                }

                Entity(dxf, "POLYLINE", layer, color);
                Group(dxf, 66, "1");
                Point(dxf, 10, new double[3]);
                Group(dxf, 70, kind == TGIS_ShapeType.Polygon ? "9" : "8");
                foreach (var p in points)
                {
                    Entity(dxf, "VERTEX", layer, color);
                    Point(dxf, 10, p);
                    Group(dxf, 70, "32");
                }
                Entity(dxf, "SEQEND", layer, color);
            }

            string label = Convert.ToString(shape.GetField("DXF_LABEL"), CultureInfo.InvariantCulture);
            if (!string.IsNullOrEmpty(label))
            {
                Entity(dxf, "TEXT", layer, color);
                Point(dxf, 10, parts[0][0]);
                Group(dxf, 40, "0.5");
                Group(dxf, 1, label);
            }
        }

        private static double[] Coordinates(string tuple)
        {
            var values = tuple.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (values.Length < 2) return null;
            return new[] { Number(values[0]), Number(values[1]), values.Length > 2 ? Number(values[2]) : 0 };
        }

        private static double Number(string text) => double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);

        private static void Entity(StringBuilder dxf, string name, string layer, int color)
        {
            Group(dxf, 0, name);
            Group(dxf, 8, layer);
            Group(dxf, 62, color.ToString(CultureInfo.InvariantCulture));
        }

        private static void Point(StringBuilder dxf, int code, double[] p)
        {
            for (int i = 0; i < 3; i++) Group(dxf, code + 10 * i, p[i].ToString("R", CultureInfo.InvariantCulture));
        }

        private static void Group(StringBuilder dxf, int code, string value) =>
            dxf.Append(code.ToString(CultureInfo.InvariantCulture).PadLeft(3)).Append("\r\n").Append(value).Append("\r\n");
    }
}

namespace TatukGIS.RTL
{
    public class TObjectList<T> : List<T> { }
}
