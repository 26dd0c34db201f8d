/*
 * Draws a lateral connection as a diagonal bar polygon set in a local 0-30 pixel box. Callers
 * mirror the point array in place and then move it into position with translateShape.
 * ShapeRectangle plays no part in drawing or hit testing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using TORLATIX.ValvaRia.GraphDrawing;
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes
{
public class LateralConnectionSymbolShape: GraphShape
{
/// <summary>
/// There are five points, and the last repeats the first. One end of the bar lies between points 0
/// and 1, the other between points 2 and 3.
/// </summary>
public Point[] lateralPoints = new Point[]{
	new Point(0, 5),
	new Point(5, 0),
	new Point(30, 25),
	new Point(25, 30),
	new Point(0, 5)};
public Brush fillBrush;
public void mirrorShapeHorizontal()
{
// Reflects about the fixed value 29, not the current position, so mirroring must come before
// translateShape. For example, (30,25) becomes (-1,25).
var size = 29;
for (var i = 0; i < lateralPoints.Length; i++) {
	lateralPoints[i].X = size - lateralPoints[i].X;
	
}
}
public void mirrorShapeVertical()
{
var size = 29;
for (var i = 0; i < lateralPoints.Length; i++) {
	lateralPoints[i].Y = size - lateralPoints[i].Y;
	
}
}
public void translateShape(int transX, int transY)
{
for (var i = 0; i < lateralPoints.Length; i++) {
	lateralPoints[i].X += transX;
	lateralPoints[i].Y += transY;
	
}
}
public override void Draw(Graphics g)
{
var pen = HighLight ? _highlightPen : Pens.Black;
g.FillPolygon(this.fillBrush, this.lateralPoints);
g.DrawPolygon(pen, this.lateralPoints);
}
public override WCHighLightRegion GetHighlightRegion()
{
if (!IsClickable)
	return null;
// For the untranslated points, the end midpoints are (2.5,2.5) and (27.5,27.5). The radius is the
// distance from point 0 to the first midpoint, sqrt(12.5) ≈ 3.54, which is half the bar's width.
PointF lateralMidPoint = new PointF((this.lateralPoints[0].X + this.lateralPoints[1].X) * 0.5F, (this.lateralPoints[0].Y + this.lateralPoints[1].Y) * 0.5F);
PointF centeredLineP1 = new PointF((this.lateralPoints[2].X + this.lateralPoints[3].X) * 0.5F, (this.lateralPoints[2].Y + this.lateralPoints[3].Y) * 0.5F);
PointF lateralEdge = new PointF(this.lateralPoints[0].X - lateralMidPoint.X, this.lateralPoints[0].Y - lateralMidPoint.Y);
var radius = (float)Math.Sqrt(lateralEdge.X * lateralEdge.X + lateralEdge.Y * lateralEdge.Y);
var hl = new WCHighLightRegionCylinder2D(ref lateralMidPoint, ref centeredLineP1, radius, this, ToolTip);
hl.OnClick = this.Click;
return hl;
}
}
}
