/*
 * Draws a measured line whose text label shows its length in calibrated units. The pixel length is
 * multiplied by a conversion factor fixed in the constructor from the project calibration width.
 * Scaling and handle drags recompute the label text and place it just above the line's midpoint,
 * while a plain move shifts the label by the same delta. The label is drawn after the line, inside
 * the same rotation transform.
 */
using System;
using System.Windows.Media;
using System.Windows;
using ValvaRia.Draw.ViewModel;
using System.Globalization;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using ValvaRia.Draw.UserControls;

namespace ValvaRia.Draw.Core.Graphics
{
  public class GraphicsDimensionLine : GraphicsLine
  {
    public GraphicsDimensionLine(Point start,
                                  Point end,
                                  double lineWidth,
                                  Color objectColor,
                                  double actualScale,
                                  DashStyle lineStyle,
                                  GraphicsText graphicsText,
                                  double width,
                                  double rotationAngle,
                                  Point rotationCenter,
                                  ArrowStyles directionArrowStyle,
                                  ArrowStyles startArrowStyle,
                                  ArrowStyles endArrowStyle,
                                  Color startArrowColor,
                                  Color endArrowColor,
                                  double startArrowLength,
                                  double endArrowLength,
                                  double startArrowWidth,
                                  double endArrowWidth) : base(start,
                                                               end,
                                                               lineWidth,
                                                               objectColor,
                                                               actualScale,
                                                               lineStyle,
                                                               rotationAngle,
                                                               rotationCenter,
                                                               directionArrowStyle,
                                                               startArrowStyle,
                                                               endArrowStyle,
                                                               startArrowColor,
                                                               endArrowColor,
                                                               startArrowLength,
                                                               endArrowLength,
                                                               startArrowWidth,
                                                               endArrowWidth)
    {
      m_graphicsText = graphicsText;
      // A width of 0 leaves the factor at 0; otherwise a calibration width of 10 with width 200
      // gives 0.05 units per pixel.
      if(width != 0)
        m_conversion = ViewModelData.SettingsProjectSettings.CalibrationWidth / width;
      
    }

    /// <summary>
    /// The default width of 0 leaves the conversion at 0. The label is a default text object, so
    /// drawing, moving and dragging a handle have a label to work on.
    /// </summary>
    public GraphicsDimensionLine() : this(new Point(0, 0), new Point(100, 100), 1, Colors.Black,1,
                                          DashStyles.Solid, new GraphicsText(), 0, 0, new Point(), 
                                          ArrowStyles.None, ArrowStyles.None, ArrowStyles.None, 
                                          Colors.Black, Colors.Black, 0, 0, 0, 0)
    {
    }

    /// <summary>
    /// Calculates distance between first and second point
    /// </summary>
    public double DistanceBeetwenPoints
    {
      get 
      { 
        // The length is truncated, not rounded, to two decimals: 150 px at 0.05 is 7.5, and
        // 123.456 becomes 12345.6, truncated to 12345, so 123.45.
        var distance =  CalculateDistanceInPixels() * m_conversion * 100;

        return Math.Truncate(distance) / 100;
      }
    }

    private double CalculateDistanceInPixels()
    {
      // Straight-line pixel length between the end points, unaffected by rotation.
      return (End - Start).Length;
    }

    protected override void DoDraw(DrawingContext drawingContext)
    {
     base.DoDraw(drawingContext);
     // Drawn after the line so the label lies on top of it.
     m_graphicsText.Draw(drawingContext);
     
    }

    protected override void DoScale(double scaleX, double scaleY)
    {
      base.DoScale(scaleX, scaleY);
      // Scaling can change the length, so the label text is recomputed and the label is moved.
      UpdateLabel();
    }

    protected override void DoMoveHandleTo(Point point, int handleNumber, bool preserveAspectRatio)
    {
      base.DoMoveHandleTo(point, handleNumber, preserveAspectRatio);
      // A handle drag changes the length, so the label text and position follow.
      UpdateLabel();
    }

    private void UpdateLabel()
    {
      // Uses the invariant culture, so the decimal separator is always a dot; the unit comes from
      // the project settings.
      m_graphicsText.Text = DistanceBeetwenPoints.ToString(CultureInfo.InvariantCulture)+" " + ViewModelData.SettingsProjectSettings.CalibrationUnit;
      MoveTextToNewPosition();
    }

    protected override void DoMove(double deltaX, double deltaY)
    {
      base.DoMove(deltaX, deltaY);
      // A plain move keeps the length, so the label is only shifted and its text is left alone.
      m_graphicsText.Move(deltaX, deltaY);
    }

    private void MoveTextToNewPosition()
    {
      // Both branches give the midpoint of the line along each axis.
      var textLeft = Start.X < End.X ? Start.X + (End.X - Start.X) / 2 : End.X + (Start.X - End.X) / 2;
      var textTop = Start.Y < End.Y ? Start.Y + (End.Y - Start.Y) / 2 : End.Y + (Start.Y - End.Y) / 2;
      m_graphicsText.Left = textLeft;
      // A 55-wide, 20-tall box placed from 50 to 30 units above the midpoint: for the line
      // (0,0)–(100,100) the label spans 50–105 across and 0–20 down.
      m_graphicsText.Right = textLeft + 55;
      m_graphicsText.Top = textTop - 50;
      m_graphicsText.Bottom = textTop - 30;

    }

    private GraphicsText m_graphicsText;
    /// <summary>
    /// Units per pixel; stays 0 when the constructor got a width of 0, and then every distance
    /// shows 0.
    /// </summary>
    double m_conversion;
  }
}
