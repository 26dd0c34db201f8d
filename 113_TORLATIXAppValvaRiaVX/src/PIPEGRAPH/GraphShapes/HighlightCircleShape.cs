/*
 * Gives round symbols a circular hit region inscribed in the shape's width, so subclasses only
 * supply Draw.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using TORLATIX.ValvaRia.GraphDrawing;
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes
{
public abstract class HighlightCircleShape: GraphShape
{
public override WCHighLightRegion GetHighlightRegion()
{
if (!this.IsClickable)
	return null;
// Uses integer division: a Width of 21 gives radius 10 and center (Left+10, Top+10). Height is not
// used.
var radius = this.Width / 2;
var midpoint = new PointF(this.Left + radius, this.Top + radius);
var hl = new WCHighLightRegionCircle(ref midpoint, radius, this, this.ToolTip);
hl.OnClick = this.Click;
return hl;
}
}
}
