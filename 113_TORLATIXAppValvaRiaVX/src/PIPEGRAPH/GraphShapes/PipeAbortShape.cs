/*
 * Draws a white rectangle bounded by dotted 2-pixel black lines on the left and right and solid
 * black lines along the top and bottom.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes
{
public class PipeAbortShape: GraphShape
{
public override void Draw(Graphics g)
{
g.FillRectangle(Brushes.White, this.ShapeRectangle);
g.DrawRectangle(Pens.White, this.ShapeRectangle);
using (var pen = new Pen(Color.Black, 2.0F)) {
	pen.DashStyle = DashStyle.Dot;
	g.DrawLine(pen, this.ShapeRectangle.Left + 1, this.ShapeRectangle.Top, this.ShapeRectangle.Left + 1, this.ShapeRectangle.Bottom);
	g.DrawLine(pen, this.ShapeRectangle.Right, this.ShapeRectangle.Top, this.ShapeRectangle.Right, this.ShapeRectangle.Bottom);
	g.DrawLine(Pens.Black, this.ShapeRectangle.Left, this.ShapeRectangle.Top, this.ShapeRectangle.Right, this.ShapeRectangle.Top);
	g.DrawLine(Pens.Black, this.ShapeRectangle.Left, this.ShapeRectangle.Bottom, this.ShapeRectangle.Right, this.ShapeRectangle.Bottom);
}
}
public override TORLATIX.ValvaRia.GraphDrawing.WCHighLightRegion GetHighlightRegion()
{
// The region ignores IsClickable and receives null for both the object and the tooltip arguments,
// so it carries no Click.
return new TORLATIX.ValvaRia.GraphDrawing.WCHighLightRegionRectangle(ref ShapeRectangle, null, null);
}
}
}
