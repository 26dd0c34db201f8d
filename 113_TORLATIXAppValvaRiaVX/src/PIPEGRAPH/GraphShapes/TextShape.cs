/*
 * Draws a text label on a white box, or white text on an orange box when isAI is set. The label
 * can be shifted down by a scroll offset shared by all text shapes.
 */
using System.Drawing;
using TORLATIX.ValvaRia.GraphDrawing;
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes
{
public class TextShape: GraphShape
{
public Font font;
protected bool useScrollOffset;
public bool isAI;
public static int scrollOffset;
public string Text = "";
public TextShape()
{
}
public TextShape(int x, string text, Graphics g, Font font)
{
var sz = g.MeasureString(text, font);
// Adds 3 pixels of padding to the measured size and places the label at the given x with Y 0.
int width = (int)sz.Width + 3;
int height = (int)sz.Height + 3;
ShapeRectangle = new Rectangle(x, 0, width, height);
Text = text;
this.font = font;
}
public override void Draw(Graphics g)
{
if (font == null || string.IsNullOrEmpty(Text))
	return;
// scrollOffset is static, so one assignment moves every shape that has useScrollOffset set. Only
// subclasses can set that flag.
int offset = useScrollOffset ? scrollOffset : 0;
var rectangle = new Rectangle(ShapeRectangle.X, ShapeRectangle.Y + offset, ShapeRectangle.Width, ShapeRectangle.Height);
if (isAI)
	g.FillRectangle(Brushes.Orange, rectangle);
else
	g.FillRectangle(Brushes.White, rectangle);
if (DropTarget)
	g.DrawRectangle(GraphShape._dropTargetPen, rectangle);
if (isAI)
	g.DrawString(Text, this.font, Brushes.White, (float)rectangle.Left, (float)rectangle.Top);
else
	g.DrawString(Text, this.font, Brushes.Black, (float)rectangle.Left, (float)rectangle.Top);
}
}
}
