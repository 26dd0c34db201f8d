/*
 * Provides an elliptical hit area inscribed in a rectangle and tested with the ellipse equation.
 * Half-sizes use integer division, so a 7-wide rectangle at X 0 has centre X 3 and radius 3.
 */
namespace TORLATIX.ValvaRia.GraphDrawing;

using System.Drawing;

public class WCHighLightRegionOval : WCHighLightRegion
{
    protected Rectangle m_rect;
    protected PointF m_center;

    public WCHighLightRegionOval(Rectangle rect, object tag = null, string tooltip = null)
		: base(tag, tooltip)
    {
        m_rect = rect;
        m_center = new PointF(m_rect.X + m_rect.Width / 2, m_rect.Y + m_rect.Height / 2);
    }

    public override bool PointInside(int pX, int pY)
    {
        double radiusX = m_rect.Width / 2;
        double radiusY = m_rect.Height / 2;

        PointF delta = new PointF(pX - m_center.X, pY - m_center.Y);

        return (delta.X * delta.X) / (radiusX * radiusX) + (delta.Y * delta.Y) / (radiusY * radiusY) <= 1;
    }
}
