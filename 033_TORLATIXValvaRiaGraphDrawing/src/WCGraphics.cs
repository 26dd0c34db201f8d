/*
 * Defines the drawing surface that the graph drawing code paints on. Every operation is virtual,
 * with a do-nothing or empty-result default, so a subclass overrides only what its target
 * supports. Highlight regions are hooks for hit-testing: the base stores none and finds none at
 * any point.
 */
namespace TORLATIX.ValvaRia.GraphDrawing;

using System;
using System.Drawing;
using System.Drawing.Drawing2D;

public abstract class WCGraphics : IDisposable
{
	/// <summary>
	/// Nothing here sets this field; FillClientRectangle in the WinForms subclass fills exactly
	/// this area.
	/// </summary>
	public Rectangle m_clientRectangle;

	public virtual void DrawStart()
	{
	}

	public virtual void DrawEnd()
	{
	}

	public virtual void AddHighLightRegion(WCHighLightRegion hl)
	{
	}

	/// <summary>
	/// Null means no region contains the point, and the base always answers null.
	/// </summary>
	public virtual WCHighLightRegion GetHighLightRegion(int x, int y)
	{
		return null;
	}

	#region DRAWING ROOTINES
	/// <summary>
	/// Returns the mode in effect before the call; the base changes nothing and reports false.
	/// </summary>
	public virtual bool SetAntiAliasMode(bool isAntiAlias)
	{
		return false;
	}

	public virtual void FillClientRectangle(Brush brush)
	{
	}

	public virtual void FillRectangle(Brush brush, Rectangle rect)
	{
	}

	public virtual void FillPolygon(Brush brush, Point[] points)
	{
	}

	public virtual void FillPolygon(Brush brush, PointF[] points)
	{
	}

	public virtual void DrawRectangle(Pen pen, Rectangle rect)
	{
	}

	public virtual void FillEllipse(Brush brush, Rectangle rect)
	{
	}

	public virtual void DrawEllipse(Pen pen, Rectangle rect)
	{
	}

	public virtual void FillEgg(Brush brush, Rectangle rect)
	{
	}

	public virtual void DrawEgg(Pen pen, Rectangle rect)
	{
	}

	public virtual void FillMaul(Brush brush, Rectangle rect)
	{
	}

	public virtual void DrawMaul(Pen pen, Rectangle rect)
	{
	}

	public virtual void DrawEllipse(Pen pen, int x, int y, int width, int height)
	{
	}

	public virtual void DrawArc(Pen pen, Rectangle rect, double startAngle, double sweepAngle)
	{
	}

	public virtual void DrawString(string s, Brush brush, double x, double y, StringFormat format)
	{
	}

	public virtual void DrawWithOutline(Brush brush, GraphicsPath p)
	{
	}

	public virtual void DrawStringWithOutline(string s, Brush brush, double x, double y, StringFormat format)
	{
	}

	public virtual SizeF MeasureString(string s)
	{
		return SizeF.Empty;
	}

	public virtual void DrawLine(Pen pen, int x1, int y1, int x2, int y2)
	{
	}

	public virtual void DrawLine(Pen pen, double x1, double y1, double x2, double y2)
	{
	}

	public virtual void DrawLine(Pen pen, PointF pt1, PointF pt2)
	{
	}

	public virtual void DrawPolygon(Pen pen, Point[] points)
	{
	}

	public virtual void DrawPolygon(Pen pen, PointF[] points)
	{
	}

	public virtual void DrawImage(Image image, int x, int y)
	{
	}

	public virtual void DrawPath(Pen pen, GraphicsPath path)
	{
	}

	/// <summary>
	/// In the WinForms subclass this rotates by angle about (x, y), and the rotation applies to
	/// later calls until ClearGraphicsRotation.
	/// </summary>
	public virtual void RotateGraphics(float x, float y, float angle)
	{
	}

	public virtual void ClearGraphicsRotation()
	{
	}
	#endregion DRAWING ROOTINES

	public virtual void Dispose()
	{
	}
}
