/*
 * Draws a white box with a black border and a Tomato-colored X made of two 2-pixel diagonals, each
 * inset 2 pixels from the corners.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using TORLATIX.ValvaRia.GraphDrawing;
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes
{
public class LateralErrorSymbolShape: GraphShape
{
public override void Draw(Graphics g)
{
g.FillRectangle(Brushes.White, this.ShapeRectangle);
g.DrawRectangle(Pens.Black, this.ShapeRectangle);
using (var pen = new Pen(Color.Tomato, 2.0F)) {
	g.SmoothingMode = SmoothingMode.HighQuality;
	g.DrawLine(pen, Left + 2, Top + 2, Right - 2, Bottom - 2);
	g.DrawLine(pen, Left + 2, Bottom - 2, Right - 2, Top + 2);
	g.SmoothingMode = SmoothingMode.None;
}
}
}
}
