/*
 * Serializable snapshot of a polygon's points, line style, fill style, id, selection and rotation.
 * The constructor reads these from a live GraphicsPolygon, and CreateGraphics builds a new polygon
 * from them. ScaleInternal resizes the stored points, fill brush and line width before a rebuild.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using ValvaRia.Draw.Core.FillStyles;
using ValvaRia.Draw.Extensions;

namespace ValvaRia.Draw.Core.Graphics
{
  public class PropertiesGraphicsPolygon : PropertiesGraphicsBase
  {
    public PropertiesGraphicsPolygon() : base(0, new Point())
    {
    }

    public PropertiesGraphicsPolygon(GraphicsPolygon polygon) : base(polygon.RotationAngle, polygon.RotationCenter)
    {
      if (polygon == null)
        throw new ArgumentNullException("polygon cannot be null");

      // Captures the points and styles as they stand, and the rotation goes to the base, so
      // CreateGraphics can rebuild the same shape.
      points = polygon.GetPoints();
      lineWidth = polygon.LineWidth;
      lineStyle = polygon.LineStyle;
      objectColor = polygon.ObjectColor;
      actualScale = polygon.ActualScale;
      ID = polygon.Id;
      selected = polygon.IsSelected;
      fillBrush = CopyFillStyle(polygon.PropertiesFillStyle);
      fillColor = polygon.FillColor;
    }

    public override GraphicsBase CreateGraphics()
    {
      var graphics = new GraphicsPolygon(points, lineWidth, objectColor, fillBrush, fillColor, actualScale, lineStyle, RotationAngle, RotationCenter);
      // An id of 0 means none was stored; the new polygon then keeps its hash-code id and stays
      // unselected.
      if (ID != 0)
      {
        graphics.Id = ID;
        graphics.IsSelected = selected;
      }
      return graphics;
    }

    protected override void ScaleInternal(double scale)
    {
      // Each point, the fill brush and the line width are scaled by the same factor: at 2, a 1.5
      // line width becomes 3.
      points = points.Select(x => x.Scale(scale)).ToArray();
      fillBrush.Scale(scale);
      lineWidth = lineWidth * scale;
    }

    public Point[] Points
    {
      get { return points; }
      set { points = value; }
    }

    public double LineWidth
    {
      get { return lineWidth; }
      set { lineWidth = value; }
    }

    public Color ObjectColor
    {
      get { return objectColor; }
      set { objectColor = value; }
    }

    public DashStyle LineStyle
    {
      get { return lineStyle; }
      set { lineStyle = value; }
    }

    public PropertiesFillBrush FillBrush
    {
      get { return fillBrush; }
      set { fillBrush = value; }
    }

    public Color FillColor
    {
      get { return fillColor; }
      set { fillColor = value; }
    }

    private Point[] points;
    private double lineWidth;
    private Color objectColor;
    private DashStyle lineStyle;
    private PropertiesFillBrush fillBrush;
    private Color fillColor;
  }
}
