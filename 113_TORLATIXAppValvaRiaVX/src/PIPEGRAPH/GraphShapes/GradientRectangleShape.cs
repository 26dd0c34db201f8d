/*
 * Base for rectangular symbols that are filled with a two-color linear gradient at GradientAngle
 * and outlined with the shared highlight pen or a per-class stroke. Subclasses replace the colors
 * and the stroke in their constructors.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using TORLATIX.ValvaRia.GraphDrawing;
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes
{
public abstract class GradientRectangleShape: GraphShape
{
public float GradientAngle { get; set; }
public override void Draw(Graphics g)
{
using (var br = new LinearGradientBrush(this.ShapeRectangle, gradientColor1, gradientColor2, this.GradientAngle)) {
	g.FillRectangle(br, this.ShapeRectangle);
	var pen = this.HighLight ? _highlightPen : backgroundStroke;
	g.DrawRectangle(pen, this.ShapeRectangle);
}
}
public override WCHighLightRegion GetHighlightRegion()
{
if (!this.IsClickable)
	return null;
// A non-clickable shape returns null and so takes no hover or click. The region copies the current
// Click delegate, so Click must be assigned before this is called.
var hl = new WCHighLightRegionRectangle(ref this.ShapeRectangle, this, this.ToolTip);
hl.OnClick = this.Click;
return hl;
}
protected Color gradientColor1 = Color.White;
protected Color gradientColor2 = Color.LightGray;
protected Pen backgroundStroke = Pens.Black;
}
}
