/*
 * Draws a white-filled circle in ShapeRectangle. The outline uses the highlight pen when
 * highlighted, black when clickable and light gray otherwise, so non-clickable symbols look
 * dimmed.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using TORLATIX.ValvaRia.GraphDrawing;
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes
{
public class Lateral12OClockSymbolShape: HighlightCircleShape
{
public override void Draw(Graphics g)
{
Brush br = Brushes.White;
var pen = HighLight ? _highlightPen : IsClickable ? Pens.Black : Pens.LightGray;
g.SmoothingMode = SmoothingMode.HighQuality;
g.FillEllipse(br, ShapeRectangle);
g.DrawEllipse(pen, ShapeRectangle);
g.SmoothingMode = SmoothingMode.None;
}
}
}
