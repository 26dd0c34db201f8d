/*
 * Draws round manholes in two antialiased passes. The first draws a filled, outlined circle using
 * a brush and pen that the subclass supplies; the second draws the subclass foreground.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes
{
public abstract class ManholeBaseShape: GraphShape
{
protected Brush m_backgroundBrush;
protected Pen m_backgroundStroke;
public override void Draw(Graphics g)
{
g.SmoothingMode = SmoothingMode.HighQuality;
drawBackground(g);
drawForeground(g);
g.SmoothingMode = SmoothingMode.None;
}
private void drawBackground(Graphics g)
{
Pen pen = HighLight ? _highlightPen : m_backgroundStroke;
g.FillEllipse(this.m_backgroundBrush, ShapeRectangle);
g.DrawEllipse(pen, ShapeRectangle);
// Both fields are cleared after every draw, so a subclass must assign them again before each call
// to base.Draw.
m_backgroundBrush = null;
m_backgroundStroke = null;
}
public override TORLATIX.ValvaRia.GraphDrawing.WCHighLightRegion GetHighlightRegion()
{
if (!IsClickable)
	return null;
// Builds the same inscribed-circle region as HighlightCircleShape, with the radius computed as
// Width/2 by integer division.
var radius = Width / 2;
var midpoint = new PointF(Left + radius, Top + radius);
var hl = new TORLATIX.ValvaRia.GraphDrawing.WCHighLightRegionCircle(ref midpoint, radius, this, ToolTip);
hl.OnClick = this.Click;
return hl;
}
protected virtual void drawForeground(Graphics g)
{
}
}
}
