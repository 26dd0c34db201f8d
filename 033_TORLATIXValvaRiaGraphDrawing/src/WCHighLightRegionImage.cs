/*
 * Provides a hit area shaped by an image: a point counts only if it lies inside the rectangle and
 * the copied bitmap's pixel there is not fully transparent.
 */
namespace TORLATIX.ValvaRia.GraphDrawing;

using System.Drawing;

public class WCHighLightRegionImage : WCHighLightRegion
{
    protected Bitmap m_bitmap;
    private Rectangle m_rect;

    public WCHighLightRegionImage(Image image, ref Rectangle rect, object tag = null, string tooltip = null)
		: base(tag, tooltip)
    {
        m_bitmap = new Bitmap(image);
        m_rect = rect;
    }

    public override bool PointInside(int pX, int pY)
    {
        if (!m_rect.Contains(pX, pY))
            return false;

        return m_bitmap.GetPixel(pX - m_rect.X, pY - m_rect.Y).A != 0;
    }
}
