/*
 * Builds one OdDrawing from the layers in mLayers, in the order AddLayer received them, and writes
 * it to mFilePath in the chosen format. Each layer is added to the drawing before its entities,
 * which then name it. Its lines, points and labels are each walked from begin() until the
 * iterator's node is the list's _Myhead, the end marker of the ring.
 */
using System;
using System.Collections.Generic;
using cliext;

namespace TORLATIX.ValvaRia.ExportMap
{
    /// <summary>
    /// The layers of the map and their writing through the drawing engine: each layer with its
    /// colour, its lines as polylines of the layer's width, its points as markers of the layer's
    /// style and size (Circle a circle, Cross two crossing lines) and its labels as texts of the
    /// layer's size (1 where it has none) turned along their direction. Fields are not written.
    /// </summary>
    public partial class ExportHandler
    {
        private readonly List<Layer> mLayers = new List<Layer>();

        public void AddLayer(Layer Layer)
        {
            mLayers.Add(Layer);
        }

        private void write(Format format)
        {
            var drawing = new OdDrawing();
            foreach (Layer layer in mLayers)
            {
                // A null or empty name becomes "0", and that one name is used for the layer and
                // for all of its entities.
                string name = string.IsNullOrEmpty(layer.GetName()) ? "0" : layer.GetName();
                Property property = layer.GetProperty();
                Color color = property.GetColor();
                drawing.AddLayer(name, color.R, color.G, color.B);

                LineList lines = layer.GetLines();
                for (LineIterator line = lines.begin(); line._Mynode != lines._Myhead; LineIterator.op_Increment(ref line))
                {
                    var points = new List<double[]>();
                    VertexList vertexes = line.get_ref().GetVertexes();
                    for (VertexIterator vertex = vertexes.begin(); vertex._Mynode != vertexes._Myhead; VertexIterator.op_Increment(ref vertex))
                        points.Add(ToArray(vertex.get_ref()));
                    drawing.AddPolyline(name, points, property.GetWidth());
                }

                PointList markers = layer.GetPoints();
                double size = property.GetSize();
                for (PointIterator point = markers.begin(); point._Mynode != markers._Myhead; PointIterator.op_Increment(ref point))
                {
                    double[] at = ToArray(point.get_ref().GetVertex());
                    // A style other than Circle or Cross draws nothing for that point.
                    if (property.GetStyle() == ValvaRiaMarkerStyle.Circle)
                    {
                        drawing.AddCircle(name, at, size);
                    }
                    else if (property.GetStyle() == ValvaRiaMarkerStyle.Cross)
                    {
                        // Both strokes reach size to each side of the point and keep its Z: at
                        // (10,20,5) with size 2 they run from (8,18,5) to (12,22,5) and from
                        // (8,22,5) to (12,18,5).
                        drawing.AddLine(name, new[] { at[0] - size, at[1] - size, at[2] }, new[] { at[0] + size, at[1] + size, at[2] });
                        drawing.AddLine(name, new[] { at[0] - size, at[1] + size, at[2] }, new[] { at[0] + size, at[1] - size, at[2] });
                    }
                }

                LabelList labels = layer.GetLbels();
                for (LabelIterator label = labels.begin(); label._Mynode != labels._Myhead; ++label)
                {
                    Vertex direction = label.get_ref().GetDirection();
                    // Degrees from the X axis: direction (0,1) gives 90 and (-1,0) gives 180. A
                    // zero direction gets 0, including one with a -0.0 X, for which Atan2 would
                    // give 180.
                    double angle = direction.X == 0 && direction.Y == 0 ? 0 : Math.Atan2(direction.Y, direction.X) * 180 / Math.PI;
                    // The text height falls back to 1 when size is 0 or negative.
                    drawing.AddText(name, ToArray(label.get_ref().GetPosition()), size > 0 ? size : 1, angle, label.get_ref().GetText());
                }
            }

            // Any format other than DXF or DXB is written as DWG.
            if (format == Format.DXF)
                drawing.WriteDxf(mFilePath);
            else if (format == Format.DXB)
                drawing.WriteDxb(mFilePath);
            else
                drawing.WriteDwg(mFilePath);
        }

        private static double[] ToArray(Vertex vertex)
        {
            return new[] { vertex.X, vertex.Y, vertex.Z };
        }
    }
}
