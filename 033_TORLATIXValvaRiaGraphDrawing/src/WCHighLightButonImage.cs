/*
 * Provides a button area that is hit-tested by its full rectangle, so every point inside counts,
 * whatever the copied image's pixels hold.
 */
namespace TORLATIX.ValvaRia.GraphDrawing;

using System.Drawing;

public class WCHighLightButonImage : WCHighLightRegion
{
	protected Bitmap m_bitmap;
	private Rectangle m_rect;

	public WCHighLightButonImage(Image image, ref Rectangle rect, object tag = null, string tooltip = null)
		: base(tag, tooltip)
	{
		m_bitmap = new Bitmap(image);
		m_rect = rect;
	}

	public override bool PointInside(int pX, int pY)
	{
		return m_rect.Contains(pX, pY);
	}
}
