/*
 * Draws a closed, filled polygon on top of the polyline shape. The constructor rebuilds the
 * geometry as one closed path figure and stores line and fill styles straight into the base
 * fields. Drawing fills and strokes that path in one call and adds the selection tracker.
 * Serialization goes through PropertiesGraphicsPolygon.
 */
using System;
using System.Windows;
using System.Windows.Media;
using ValvaRia.Draw.Core.FillStyles;

namespace ValvaRia.Draw.Core.Graphics
{
  public class GraphicsPolygon : GraphicsPolyline
  {
    public GraphicsPolygon(Point[] points,
                              double lineWidth,
                              Color objectColor,
                              PropertiesFillBrush propertiesFillBrush,
                              Color fillColor,
                              double actualScale,
                              DashStyle dashStyle,
                              double rotationAngle = 0,
                              Point rotationCenter = default(Point)) : base(points, lineWidth, objectColor, actualScale, dashStyle, rotationAngle, rotationCenter)
    {
      // Runs after the base constructor and rebuilds the geometry as a closed figure with the fill
      // settings.
      Fill(points, lineWidth, objectColor, propertiesFillBrush, fillColor, actualScale, dashStyle);
    }

    /// <summary>
    /// The default shape joins two points, and its actual scale of 0 makes ActualLineWidth use the
    /// raw width.
    /// </summary>
    public GraphicsPolygon() : this(new Point[] { new Point(0, 0), new Point(100, 100) }, 1, Colors.Black, null, Colors.Black, 0, DashStyles.Solid, 0, new Point()) { }

    public override PropertiesGraphicsBase CreateSerializedObject()
    {
      return new PropertiesGraphicsPolygon(this);
    }

    protected override void DoDraw(DrawingContext drawingContext)
    {
      if (drawingContext == null)
        throw new ArgumentNullException("drawingContext");

      // One call fills and strokes the path; the brush comes from the fill style for the current
      // fill color, and the pen from the scaled line width and dash style.
      drawingContext.DrawGeometry(PropertiesFillStyle.GetBrush(FillColor), new Pen(new SolidColorBrush(ObjectColor), ActualLineWidth) { DashStyle = LineStyle }, m_pathGeometry);

      // Replaces the base DoDraw, so the tracker is drawn here when selected.
      if (IsSelected)
        DrawTracker(drawingContext);
    }

    protected override void MakeGeometryFromPoints(ref Point[] points)
    {
      // A null array becomes two default points, both at the origin.
      if (points == null)
        points = new Point[2];

      // IsClosed adds the edge from the last point back to the first, so the fill has a closed
      // outline.
      var figure = new PathFigure { IsClosed = true };

      if (points.Length >= 1)
        figure.StartPoint = points[0];

      for (int i = 1; i < points.Length; i++)
        figure.Segments.Add(new LineSegment(points[i], true) { IsSmoothJoin = true });

      m_pathGeometry = new PathGeometry();
      m_pathGeometry.Figures.Add(figure);

      // Called only after m_pathGeometry holds the new figure.
      MakePointsFromGeometry();
    }

    private void Fill(Point[] points, 
                      double lineWidth, 
                      Color objectColor, 
                      PropertiesFillBrush propertiesFillBrush, 
                      Color fillColor, 
                      double actualScale, 
                      DashStyle lineStyle)
    {
      // Fields are set directly rather than through the properties, so no redraw runs for each
      // one.
      MakeGeometryFromPoints(ref points);
      m_graphicsLineWidth = lineWidth;
      m_graphicsLineStyle = lineStyle;
      m_graphicsObjectColor = objectColor;
      m_graphicsActualScale = actualScale;
      m_propertiesFillBrush = propertiesFillBrush;
      m_fillColor = fillColor;
    }
  }
}
