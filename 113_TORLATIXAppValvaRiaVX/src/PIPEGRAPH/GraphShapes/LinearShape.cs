/*
 * Base for shapes drawn as a pair of 4-pixel strips mirrored about the pipe center line. Each lane
 * moves both strips outward, and their positions come from statics shared by all linear shapes.
 */
using System.Collections.Generic;
using System.Drawing;
using TORLATIX.ValvaRia.GraphDrawing;
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes
{
public abstract class LinearShape: GraphShape
{
public static int PipeCenterX;
public static int LaneZeroOffsetX;
public bool PointOrder;
public Color DrawColor;
private int m_laneNr;
public int LaneNr
{
	get
	{
		return m_laneNr;
	}

	set
	{
		m_laneNr = value;
		RepositionRectangles();
	}
}
protected Rectangle m_leftRectangle;
private void RepositionRectangles()
{
Width = 4;
// Example: PipeCenterX 100, LaneZeroOffsetX 10 and LaneNr 2 give offsX 20, placing the right strip
// at x 120-124 and the left strip at 76-80. Top and Height are copied only here, so set them and
// the statics before LaneNr.
int offsX = LaneZeroOffsetX + (Width + 1) * LaneNr;
Left = PipeCenterX + offsX;
m_leftRectangle.Y = Top;
m_leftRectangle.Width = Width;
m_leftRectangle.X = PipeCenterX - offsX - m_leftRectangle.Width;
m_leftRectangle.Height = Height;
}
public override void Draw(Graphics g)
{
using (var brush = new SolidBrush(this.DrawColor)) {
	g.FillRectangle(brush, ShapeRectangle);
	g.FillRectangle(brush, m_leftRectangle);
	
}
}
public override WCHighLightRegion GetHighlightRegion()
{
// Returns a region whatever IsClickable is, and does not attach Click.
return new WCHighLightRegionRectangle(ref this.ShapeRectangle, this, this.ToolTip);
}
public virtual List<LabelShape> getLabels(Graphics g, Font font, LinearGraphObject linGraphObj)
{
return new List<LabelShape>();
}
}
}
