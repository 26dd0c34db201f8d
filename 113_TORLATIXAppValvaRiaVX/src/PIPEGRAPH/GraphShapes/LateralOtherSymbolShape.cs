/*
 * Draws a circle filled with a horizontal white-to-light-gray gradient. With abortSymbol true, the
 * fill becomes plain white and the outline uses the shared dim-gray abort pen.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using TORLATIX.ValvaRia.GraphDrawing;
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes
{
public class LateralOtherSymbolShape: HighlightCircleShape
{
/// <summary>
/// These fields belong to this class and are separate from those of GradientRectangleShape, which
/// this class does not derive from.
/// </summary>
protected Color gradientColor1 = Color.White;
protected Color gradientColor2 = Color.LightGray;
protected Pen backgroundStroke = Pens.Black;
public LateralOtherSymbolShape(bool abortSymbol = false) : base()
{
	if (abortSymbol) {
		gradientColor2 = Color.White;
		backgroundStroke = _abortStroke;
	}
}
public override void Draw(Graphics g)
{
using (var br = new LinearGradientBrush(ShapeRectangle, this.gradientColor1, this.gradientColor2, 0.0F)) {
	g.SmoothingMode = SmoothingMode.HighQuality;
	g.FillEllipse(br, ShapeRectangle);
	var pen = HighLight ? _highlightPen : backgroundStroke;
	g.DrawEllipse(pen, ShapeRectangle);
	g.SmoothingMode = SmoothingMode.None;
}
}
}
}
