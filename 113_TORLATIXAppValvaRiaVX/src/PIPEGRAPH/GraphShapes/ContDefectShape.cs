/*
 * Draws a linear shape's two lane strips and then overlays Tomato-colored horizontal stripes on
 * both of them.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using TORLATIX.ValvaRia.GraphDrawing;
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes
{
public class ContDefectShape: LinearShape
{
public override void Draw(Graphics g)
{
base.Draw(g);
var br = Brushes.Tomato;
DashRectangle(g, this.ShapeRectangle, 5, br);
DashRectangle(g, this.m_leftRectangle, 5, br);
}
private void DashRectangle(Graphics g, Rectangle startRectangle, int space, Brush brush)
{
// Each stripe is space pixels tall, starts space below the top and repeats every 2*space. With top
// 0, height 20 and space 5, it fills rows 5-10 and 15-20, and Intersect clips the last stripe at
// the bottom.
var r = new Rectangle(startRectangle.Location, startRectangle.Size);
r.Y = r.Y + space;
r.Height = space;
while (r.Y < startRectangle.Bottom) {
	r.Intersect(startRectangle);
	g.FillRectangle(brush, r);
	r.Y = r.Y + space + space;
	
}
}
}
}
