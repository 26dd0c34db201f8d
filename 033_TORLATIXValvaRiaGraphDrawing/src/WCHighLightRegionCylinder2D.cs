/*
 * Provides a hit area of the points within radius of the segment from p1 to p2, cut off square at
 * both ends.
 */
namespace TORLATIX.ValvaRia.GraphDrawing;

using System.Drawing;

public class WCHighLightRegionCylinder2D : WCHighLightRegion
{
	protected PointF pStart;
	protected PointF pDelta;
	protected double radiusSquare;
	protected double lengthSquare;

	public WCHighLightRegionCylinder2D(ref PointF p1, ref PointF p2, double radius, object tag = null, string tooltip = null)
		: base(tag, tooltip)
	{
		pStart = p1;
		pDelta.X = p2.X - p1.X;
		pDelta.Y = p2.Y - p1.Y;

		radiusSquare = radius * radius;

		lengthSquare = pDelta.X * pDelta.X + pDelta.Y * pDelta.Y;
	}

	// returns true if the point (pX,pY) is inside the highlight region
	// see comments below on article: http://stackoverflow.com/questions/849211/shortest-distance-between-a-point-and-a-line-segment
	// and article http://www.codeproject.com/Tips/1024872/Fast-Way-of-Testing-Whether-a-Point-Is-Inside-a-Li
	public override bool PointInside(int pX, int pY)
	{
		double dx = pX - pStart.X;
		double dy = pY - pStart.Y;
		double dot = dx * pDelta.X + dy * pDelta.Y;

		// The dot product locates the point's projection on the segment; below 0 or above
		// lengthSquare, the projection lies beyond an end.
		if (dot < 0 || dot > lengthSquare)
		{
			return false;
		}

		// |d|² − dot²/|Δ|² is the squared perpendicular distance. When p1 equals p2 this value is
		// NaN, so no point counts as inside.
		return (dx * dx + dy * dy - dot * dot / lengthSquare) <= radiusSquare;
	}
}
