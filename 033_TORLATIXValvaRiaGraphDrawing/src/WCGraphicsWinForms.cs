/*
 * Implements the drawing surface on top of a System.Drawing Graphics and forwards each call to
 * _graphics, narrowing doubles to float. Plain text uses the 10-point Arial font. Outlined text is
 * built as a path from the 12-point font's family and style and drawn over a white stroke. Egg and
 * maul outlines are closed cardinal curves with tension 0.75, drawn through four points computed
 * from the bounding rectangle. The surface owns its fonts and its Graphics, including one passed
 * to the constructor, and Dispose releases all of them.
 */
namespace TORLATIX.ValvaRia.GraphDrawing;

using System.Drawing;
using System.Drawing.Drawing2D;

public abstract class WCGraphicsWinForms : WCGraphics
{
    protected Graphics _graphics;
    protected Font m_font = new Font("Arial", 10);
    protected Font m_fontOutline = new Font("Arial", 12);

    /// <summary>
    /// The graphics may be null for a subclass that creates its Graphics later, as WCGraphicsMeta
    /// does in DrawStart.
    /// </summary>
    public WCGraphicsWinForms(Graphics graphics)
	{
        _graphics = graphics;
    }

    #region DRAWING ROOTINES
    public override bool SetAntiAliasMode(bool isAntiAlias)
    {
        // Any mode other than AntiAlias, such as HighQuality, is reported as false, so restoring
        // with the returned value sets None.
        bool currentMode = _graphics.SmoothingMode == SmoothingMode.AntiAlias;

        SetAntiAliasMode(_graphics, isAntiAlias);

        return currentMode;
    }

    protected void SetAntiAliasMode(Graphics graphics, bool isAntiAlias)
    {
        if (isAntiAlias)
        {
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
        }
        else
        {
            graphics.SmoothingMode = SmoothingMode.None;
        }
    }
    #endregion DRAWING ROOTINES

    protected const double CurveTensionEggDrawing = 0.75;

    /// <summary>
    /// The side points sit Width/2 below the top rather than at mid-height, so in a tall rectangle
    /// they lie in the upper part. For example, (0,0,40,60) gives (20,0), (0,20), (20,60) and
    /// (40,20). Integer division rounds the half-widths down.
    /// </summary>
    protected Point[] CreatePointsArrayEggDrawing(Rectangle rect)
    {
        Point[] points = {
          new Point(rect.X + rect.Width / 2, rect.Top),
          new Point(rect.Left, rect.Top + rect.Width / 2),
          new Point(rect.X + rect.Width / 2, rect.Bottom),
          new Point(rect.Right, rect.Top + rect.Width / 2)
        };

        return points;
    }

    /// <summary>
    /// Places the side points at 60% of the height and raises the bottom point by 10%. For example,
    /// (0,0,40,60) gives (20,0), (0,36), (20,54) and (40,36).
    /// </summary>
    protected Point[] CreatePointsArrayMaulDrawing(Rectangle rect)
    {
        Point[] points = {
          new Point(rect.X + rect.Width / 2, rect.Top),
          new Point(rect.Left, rect.Top + (int)(rect.Height*0.6)),
          new Point(rect.X + rect.Width / 2, rect.Bottom - (int)(rect.Height * 0.1)),
          new Point(rect.Right, rect.Top + (int)(rect.Height * 0.6))
        };

        return points;
    }

    public override void FillClientRectangle(Brush brush)
    {
        _graphics.FillRectangle(brush, m_clientRectangle);
    }

    public override void FillRectangle(Brush brush, Rectangle rect)
    {
        _graphics.FillRectangle(brush, rect);
    }

    public override void DrawRectangle(Pen pen, Rectangle rect)
    {
        _graphics.DrawRectangle(pen, rect);
    }

    public override void FillEllipse(Brush brush, Rectangle rect)
    {
        _graphics.FillEllipse(brush, rect);
    }

    public override void FillPolygon(Brush brush, Point[] points)
    {
        _graphics.FillPolygon(brush, points);
    }

    public override void FillPolygon(Brush brush, PointF[] points)
    {
        _graphics.FillPolygon(brush, points);
    }

    public override void DrawEllipse(Pen pen, Rectangle rect)
    {
        _graphics.DrawEllipse(pen, rect);
    }

    public override void DrawEllipse(Pen pen, int x, int y, int width, int height)
    {
        _graphics.DrawEllipse(pen, x, y, width, height);
    }

    public override void DrawArc(Pen pen, Rectangle rect, double startAngle, double sweepAngle)
    {
        _graphics.DrawArc(pen, rect, (float)startAngle, (float)sweepAngle);
    }

    public override void DrawString(string s, Brush brush, double x, double y, StringFormat format)
    {
        _graphics.DrawString(s, m_font, brush, (float)x, (float)y, format);
    }

    public override void DrawLine(Pen pen, int x1, int y1, int x2, int y2)
    {
        _graphics.DrawLine(pen, x1, y1, x2, y2);
    }

    public override void DrawLine(Pen pen, double x1, double y1, double x2, double y2)
    {
        _graphics.DrawLine(pen, (float)x1, (float)y1, (float)x2, (float)y2);
    }

    public override void DrawLine(Pen pen, PointF pt1, PointF pt2)
    {
        _graphics.DrawLine(pen, pt1, pt2);
    }
    public override void DrawPolygon(Pen pen, Point[] points)
    {
        _graphics.DrawPolygon(pen, points);
    }

    public override void DrawPolygon(Pen pen, PointF[] points)
    {
        _graphics.DrawPolygon(pen, points);
    }

    /// <summary>
    /// DrawClosedCurve takes the tension before the fill mode and FillClosedCurve the reverse. Both
    /// use the same points and tension, so outline and fill coincide.
    /// </summary>
    public override void DrawEgg(Pen pen, Rectangle rect)
    {
        _graphics.DrawClosedCurve(pen, CreatePointsArrayEggDrawing(rect), (float)CurveTensionEggDrawing, FillMode.Alternate);
    }

    public override void FillEgg(Brush brush, Rectangle rect)
    {
        _graphics.FillClosedCurve(brush, CreatePointsArrayEggDrawing(rect), FillMode.Alternate, (float)CurveTensionEggDrawing);
    }

    public override void DrawMaul(Pen pen, Rectangle rect)
    {
        _graphics.DrawClosedCurve(pen, CreatePointsArrayMaulDrawing(rect), (float)CurveTensionEggDrawing, FillMode.Alternate);
    }

    public override void FillMaul(Brush brush, Rectangle rect)
    {
        _graphics.FillClosedCurve(brush, CreatePointsArrayMaulDrawing(rect), FillMode.Alternate, (float)CurveTensionEggDrawing);
    }

    public override void DrawImage(Image image, int x, int y)
    {
        _graphics.DrawImage(image, x, y);
    }
    public override void DrawPath(Pen pen, GraphicsPath path)
    {
        _graphics.DrawPath(pen, path);
    }

    /// <summary>
    /// Measures with m_font, the same font DrawString uses, so the result fits plain text but not
    /// outlined text.
    /// </summary>
    public override SizeF MeasureString(string s)
    {
        return _graphics.MeasureString(s, m_font);
    }

    public override void DrawWithOutline(Brush brush, GraphicsPath p)
    {
        // White 2px stroke under the fill makes text readable on any background. The pen is
        // disposed when the method returns.
        using Pen pen = new Pen(Color.White, 2);
        _graphics.DrawPath(pen, p);
        _graphics.FillPath(brush, p);
    }

    public override void DrawStringWithOutline(string s, Brush brush, double x, double y, StringFormat format)
    {
        using GraphicsPath path = new GraphicsPath();
        // The em size is m_font's 10 points converted with the vertical dpi: at 96 dpi, 10 × 96 /
        // 72 ≈ 13.3 units.
        path.AddString(s, m_fontOutline.FontFamily, (int)m_fontOutline.Style, (_graphics.DpiY * m_font.Size) / 72, new PointF((float)x, (float)y), format);
        DrawWithOutline(brush, path);
    }

    /// <summary>
    /// Each transform is prepended, so the net effect is a rotation around (x, y), and repeated
    /// calls stack.
    /// </summary>
    public override void RotateGraphics(float x, float y, float angle)
    {
        _graphics.TranslateTransform(x, y);
        _graphics.RotateTransform(angle);
        _graphics.TranslateTransform(-x, -y);
    }

    public override void ClearGraphicsRotation()
    {
        // Resets the whole world transform, which drops any other transform along with the
        // rotations.
        _graphics.ResetTransform();
    }

    public override void Dispose()
    {
        // m_fontOutline is disposed here along with m_font.
        m_fontOutline?.Dispose();
        m_font?.Dispose();
        // Disposes the Graphics even when the caller supplied it, so the caller must not use it
        // afterwards.
        _graphics?.Dispose();
        base.Dispose();
    }
}
