/*
 * Draws a pipe as a horizontal white-to-light-gray gradient box with a black border, crossed by
 * the segment lines added through addLinePipe. It replaces the dotted drawing of PipeAbortShape
 * but keeps its hit region.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using TORLATIX.ValvaRia.GraphDrawing;
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes
{
public class PipeWithSegmentsShape: PipeAbortShape
{
public void addLinePipe(float x1, float y1, float x2, float y2)
{
LineCoords coords = new LineCoords();
coords.x1 = x1;
coords.y1 = y1;
coords.x2 = x2;
coords.y2 = y2;
// Coordinates are absolute rather than relative to ShapeRectangle, and lines are only ever added.
segmentLines.Add(coords);
}
private List<LineCoords> segmentLines = new List<LineCoords>();
private class LineCoords
{
public float x1;
public float y1;
public float x2;
public float y2;
}
public override void Draw(Graphics g)
{
Color color1 = Color.White;
Color color2 = Color.LightGray;

using (var br = new LinearGradientBrush(this.ShapeRectangle, color1, color2, 0.0F)) {
g.FillRectangle(br, this.ShapeRectangle);
var segmentPen = Pens.DarkGray;
foreach (var s in segmentLines)
	g.DrawLine(segmentPen, s.x1, s.y1, s.x2, s.y2);
g.DrawRectangle(System.Drawing.Pens.Black, this.ShapeRectangle);
}
// Paints a 10-pixel white band starting one pixel below the box and one pixel wider than it,
// covering whatever was drawn there.
var white = new Rectangle(Left, this.Bottom + 1, this.Width + 1, 10);
g.FillRectangle(System.Drawing.Brushes.White, white);
}
}
}
