/*
 * Abstract base for each drawable symbol in the pipe graph. Position and size live in the public
 * ShapeRectangle struct: Top, Left, Width and Height read and write it directly, and Right and
 * Bottom are derived from it. Subclasses implement Draw and may override GetHighlightRegion to
 * become hoverable, which the base default of null prevents. The highlight, drop-target and abort
 * pens are static and shared by all shapes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.ValvaRia.GraphDrawing;
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes
{
public abstract class GraphShape
{
public Rectangle ShapeRectangle;
public int Top
{
	get
	{
		return this.ShapeRectangle.Y;
	}

	set
	{
		this.ShapeRectangle.Y = value;
	}
}
public int Left
{
	get
	{
		return this.ShapeRectangle.X;
	}

	set
	{
		this.ShapeRectangle.X = value;
	}
}
public int Width
{
	get
	{
		return this.ShapeRectangle.Width;
	}

	set
	{
		this.ShapeRectangle.Width = value;
	}
}
public int Height
{
	get
	{
		return this.ShapeRectangle.Height;
	}

	set
	{
		this.ShapeRectangle.Height = value;
	}
}
public int Right
{
	get
	{
		return this.ShapeRectangle.Right;
	}
}
public int Bottom
{
	get
	{
		return this.ShapeRectangle.Bottom;
	}
}
public abstract void Draw(Graphics g);
public string ToolTip { get; set; }
public bool IsClickable { get; set; }
private bool m_highlight;
public System.Action Click;
public bool HighLight
{
	get
	{
		return this.m_highlight;
	}

	set
	{
		// HighLight is stored as true only if IsClickable is already true, so IsClickable must be
		// set first. Clearing IsClickable later does not reset a stored highlight.
		this.m_highlight = this.IsClickable & value;
	}
}
public bool IsDropTarget;
public bool DropTarget;
public virtual WCHighLightRegion GetHighlightRegion()
{
return null;
}
public virtual Cursor GetHighlightCursor()
{
return Cursors.Hand;
}
protected static Pen _highlightPen = new Pen(Color.OrangeRed, 2.0F);
protected static Pen _dropTargetPen = new Pen(Color.SeaGreen, 2.0F);
protected static Pen _abortStroke = System.Drawing.Pens.DimGray;
}
}
