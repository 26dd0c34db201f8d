/*
 * Draws a 3-pixel green dashed diagonal from the bottom-left to the top-right corner of
 * ShapeRectangle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes
{
public class OverlappingAbortInspectionShape: GraphShape
{
public override void Draw(Graphics g)
{
using (var pen = new Pen(Color.Green, 3.0F)) {
pen.DashStyle = DashStyle.Dash;
g.SmoothingMode = SmoothingMode.HighQuality;
g.DrawLine(pen, Left, Bottom, Right, Top);
g.SmoothingMode = SmoothingMode.None;
}
}
}
}
