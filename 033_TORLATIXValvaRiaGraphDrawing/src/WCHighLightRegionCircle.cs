/*
 * Provides a circular hit area tested by comparing squared distances, which avoids a square root.
 * With centre (0,0) and radius 5, point (3,4) gives 25 ≤ 25 and is inside.
 */
namespace TORLATIX.ValvaRia.GraphDrawing;

using System.Drawing;

public class WCHighLightRegionCircle : WCHighLightRegion
{
	protected PointF center;
	protected double radiusSquare;

	public WCHighLightRegionCircle(ref PointF center, double radius, object tag = null, string tooltip = null)
		: base(tag, tooltip)
	{
		this.center = center;

		radiusSquare = radius * radius;
	}

	public override bool PointInside(int pX, int pY)
	{
		double dx = pX - center.X;
		double dy = pY - center.Y;

		return ((dx * dx + dy * dy) <= radiusSquare);
	}
}
