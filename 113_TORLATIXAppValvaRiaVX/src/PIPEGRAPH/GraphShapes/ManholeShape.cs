/*
 * Draws a manhole as a dark gradient disc with eight small white dots around the center and a
 * white ring inside them, all sized as fractions of Width.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes
{
public class ManholeShape: ManholeBaseShape
{
public override void Draw(Graphics g)
{
using (var br = new LinearGradientBrush(ShapeRectangle, Color.DarkGray, Color.DimGray, 0.0F)) {
	m_backgroundBrush = br;
	m_backgroundStroke = Pens.Black;
	// The brush is assigned before base.Draw because the base clears both fields after use. The
	// brush is disposed when the using block ends.
	base.Draw(g);
}
}
protected override void drawForeground(Graphics g)
{
var centerManholeX = Left + this.Width / 2f;
var centerManholeY = Top + Height / 2f;
const float computationFactorMH_X = .243f;
const float computationFactorMH_Y = .385f;
const float computationFactorMH_smallRadius = 0.0575f;

// For Width 40, the axis dots sit 15.4 from the center with radius 2.3. The diagonal dots use
// 15.4*0.707 ≈ 10.9 per axis, which keeps them at about the same distance. The ring has radius
// 9.72 and pen width 1.8.
float offset = computationFactorMH_Y * Width;
float smallRadius = computationFactorMH_smallRadius * Width;

System.Action<float,float> addDot = delegate(float dx, float dy) {
var p = new PointF(centerManholeX + dx, centerManholeY + dy);
var r = new RectangleF(p.X - smallRadius, p.Y - smallRadius, 2 * smallRadius, 2 * smallRadius);
g.FillEllipse(Brushes.White, r);
};
addDot(0, -offset);
addDot(0, offset);
addDot(-offset, 0);
addDot(offset, 0);
offset *= 0.707f;
addDot(offset, -offset);
addDot(offset, offset);
addDot(-offset, -offset);
addDot(-offset, offset);
offset = computationFactorMH_X * Width;
using (var mPen = new Pen(Color.White, 0.045f * Width)) {
	var rectangle = new RectangleF(centerManholeX - offset, centerManholeY - offset, 2 * offset, 2 * offset);
	g.DrawEllipse(mPen, rectangle);
	
}
}
}
}
