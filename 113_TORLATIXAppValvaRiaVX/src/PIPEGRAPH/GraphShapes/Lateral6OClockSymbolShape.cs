/*
 * Draws the same circle as the 12 o'clock symbol but with a transparent fill, so only the outline
 * shows. The outline color follows the highlight state first, then clickability.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using TORLATIX.ValvaRia.GraphDrawing;
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes
{
public class Lateral6OClockSymbolShape: HighlightCircleShape
{
public override void Draw(Graphics g)
{
Brush br = Brushes.Transparent;
var pen = HighLight ? _highlightPen : IsClickable ? Pens.Black : Pens.LightGray;
g.SmoothingMode = SmoothingMode.HighQuality;
g.FillEllipse(br, ShapeRectangle);
g.DrawEllipse(pen, ShapeRectangle);
g.SmoothingMode = SmoothingMode.None;
}
}
}
