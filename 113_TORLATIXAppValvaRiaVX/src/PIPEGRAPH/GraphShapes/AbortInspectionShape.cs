/*
 * Draws a 3-pixel red diagonal from the bottom-left to the top-right corner of ShapeRectangle,
 * antialiased only while the line is drawn.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using TORLATIX.ValvaRia.GraphDrawing;
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes
{
public class AbortInspectionShape: GraphShape
{
public override void Draw(Graphics g)
{
using (var pen = new Pen(Color.Red, 3.0F)) {
	g.SmoothingMode = SmoothingMode.HighQuality;
	g.DrawLine(pen, Left, Bottom, Right, Top);
	g.SmoothingMode = SmoothingMode.None;
}
}
}
}
