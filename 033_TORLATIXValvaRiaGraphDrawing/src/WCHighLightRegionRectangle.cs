/*
 * Provides a rectangular hit area; Rectangle.Contains includes the left and top edges but not the
 * right and bottom ones.
 */
namespace TORLATIX.ValvaRia.GraphDrawing;

using System.Drawing;

public class WCHighLightRegionRectangle : WCHighLightRegion
{
	protected Rectangle m_rect;

	public WCHighLightRegionRectangle(ref Rectangle rect, object tag = null, string tooltip = null)
		: base(tag, tooltip)
	{
		m_rect = rect;
	}

	public override bool PointInside(int pX, int pY)
	{
		return m_rect.Contains(pX, pY);
	}
}
