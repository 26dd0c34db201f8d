/*
 * Draws an image with a centered count in light lettering, and adds a triangle outline when the
 * shape is a drop target or highlighted. The constructor sizes the shape to the image at the
 * origin and measures the text if a Graphics is given. CreateHighlightPath must be called after
 * positioning, because Draw uses its stored absolute triangle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using TORLATIX.ValvaRia.GraphDrawing;
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes
{
public class SectionGeneralMethodsShape: ImageShape
{
private Font _font;
private string _text;
private Point[] path;
protected Rectangle _textRectangle;
public bool Visible { get; set; }
public SectionGeneralMethodsShape(Image image, Font font, int numMethods, Graphics g) : base(image)
{
_font = font;
_text = numMethods.ToString();
// The image must not be null here, since its size is read.
ShapeRectangle = new Rectangle(0, 0, image.Width, image.Height);
IsClickable = false;
IsDropTarget = true;
Visible = true;
if (g != null)
	SetNumberOfMethods(numMethods, g);
}
public void SetNumberOfMethods(int num, Graphics g)
{
_text = num.ToString();
var sz = g.MeasureString(_text, _font);
int width = (int)sz.Width;
int height = (int)sz.Height;
// The rectangle is relative to the shape. For example, a 40x40 image with 10x14 text gives (15,
// 17): centered, then shifted 4 pixels down.
_textRectangle = new Rectangle((this.Width - (int)sz.Width) / 2, (this.Height - (int)sz.Height) / 2 + 4, width, height);
}
public void CreateHighlightPath()
{
path = new Point[3];
path[0] = new Point(ShapeRectangle.Left, ShapeRectangle.Bottom);
path[1] = new Point(ShapeRectangle.Right, ShapeRectangle.Bottom);
// The triangle runs bottom-left, bottom-right, then top-middle plus one pixel. DrawClosedCurve
// with tension 0 draws it with straight edges.
path[2] = new Point((ShapeRectangle.Left + ShapeRectangle.Right) / 2 + 1, ShapeRectangle.Top);
}
public override WCHighLightRegion GetHighlightRegion()
{
// The constructor sets IsDropTarget, so a region is returned even though clicking is off.
if (!IsClickable && !IsDropTarget)
	return null;
var roi = new WCHighLightRegionImage(_image, ref this.ShapeRectangle, this, this.ToolTip);
roi.OnClick = this.Click;
return roi;
}
public override void Draw(Graphics graphics)
{
if (_image == null || _font == null || !Visible)
	return;
graphics.DrawImage(_image, ShapeRectangle);
graphics.DrawString(_text, this._font, Brushes.OldLace, (float)(this.ShapeRectangle.Left + this._textRectangle.Left), (float)(this.ShapeRectangle.Top + this._textRectangle.Top));
graphics.SmoothingMode = SmoothingMode.HighQuality;
if (DropTarget) {
	graphics.DrawClosedCurve(_dropTargetPen, path, 0.0F, FillMode.Alternate);
	
}
if (HighLight) {
	graphics.DrawClosedCurve(_highlightPen, path, 0.0F, FillMode.Alternate);
	
}
graphics.SmoothingMode = SmoothingMode.None;
}
}
}
