/*
 * Draws an image stretched to ShapeRectangle, and a null image draws nothing.
 */
using System.Drawing;
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes
{
public class ImageShape: GraphShape
{
protected Image _image;
public ImageShape(Image image)
{
_image = image;
}
public override void Draw(Graphics graphics)
{
if (_image == null)
	return;
graphics.DrawImage(_image, this.ShapeRectangle);
}
}
}
