/*
 * Holds the drawing tools that create shapes. On mouse down each tool builds a new shape from the
 * canvas's current settings and adds it through AddNewObject, which selects it and captures the
 * mouse. On mouse move the tool reshapes the newest shape. On mouse up the base tool normalizes it
 * and records it for undo. Text boxes ask for their text first and are removed again if none is
 * entered. The pencil adds a point on every move. The symbol tool places a copy of the stored
 * symbol with its top-left corner at the press point.
 */
using System.Windows;
using System.Windows.Input;
using ValvaRia.Draw.Core.Commands;
using ValvaRia.Draw.Core.Graphics;

namespace ValvaRia.Draw.Core.Tools
{
    /// <summary>Draws a rectangle in the canvas's line and fill settings.</summary>
    class ToolRectangle : ToolRectangleBase
    {
        public ToolRectangle()
        {
            ToolCursor = Cursors.Cross;
        }

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            // The press point is snapped to the grid, so the rectangle starts on a grid point.
            Point p = drawingCanvas.GetNearestGridPointPosition(e);
            // Starts one unit wide and high, so the shape is never empty before the drag sizes it;
            // it has no rotation.
            AddNewObject(drawingCanvas, new GraphicsRectangle(p.X, p.Y, p.X + 1, p.Y + 1, drawingCanvas.LineWidth, drawingCanvas.ObjectColor,
                drawingCanvas.ActualScale, drawingCanvas.LineStyle, drawingCanvas.FillColor, drawingCanvas.PropertiesFillStyle, 0, new Point()));
        }
    }

    /// <summary>Draws an ellipse in the canvas's line and fill settings.</summary>
    class ToolEllipse : ToolRectangleBase
    {
        public ToolEllipse()
        {
            ToolCursor = Cursors.Cross;
        }

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            Point p = drawingCanvas.GetNearestGridPointPosition(e);
            AddNewObject(drawingCanvas, new GraphicsEllipse(p.X, p.Y, p.X + 1, p.Y + 1, drawingCanvas.LineWidth, drawingCanvas.ObjectColor,
                drawingCanvas.ActualScale, drawingCanvas.LineStyle, drawingCanvas.FillColor, drawingCanvas.PropertiesFillStyle, 0, new Point()));
        }
    }

    /// <summary>Draws a text box; its text is asked for when the drag ends.</summary>
    class ToolText : ToolRectangleBase
    {
        public ToolText()
        {
            ToolCursor = Cursors.IBeam;
        }

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            Point p = drawingCanvas.GetNearestGridPointPosition(e);
            // The text box starts empty and one unit in size; its text is set on mouse up.
            AddNewObject(drawingCanvas, new GraphicsText(string.Empty, p.X, p.Y, p.X + 1, p.Y + 1, drawingCanvas.ObjectColor, drawingCanvas.TextFontSize,
                drawingCanvas.TextFontFamilyName, drawingCanvas.TextFontStyle, drawingCanvas.TextFontWeight, drawingCanvas.TextFontStretch,
                drawingCanvas.ActualScale, drawingCanvas.FillColor, drawingCanvas.PropertiesFillStyle, 0, new Point()));
        }

        /// <summary>A text box left empty (input cancelled) is taken off the canvas again.</summary>
        public override void OnMouseUp(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            // Nothing happens unless the mouse is captured and the newest shape is a text box.
            if (!drawingCanvas.IsMouseCaptured || drawingCanvas.Count == 0 || !(drawingCanvas[drawingCanvas.Count - 1] is GraphicsText text))
                return;

            // Capture is released before the text is asked for.
            drawingCanvas.ReleaseMouseCapture();
            text.Normalize();
            string entered = drawingCanvas.EditText(text.Text);
            // Null or empty input takes the box off the canvas without adding anything to the
            // history.
            if (string.IsNullOrEmpty(entered))
            {
                drawingCanvas.GraphicsList.Remove(text);
                return;
            }

            text.Text = entered;
            // The add is recorded only after the text is accepted, so undo removes a box that has
            // its text.
            drawingCanvas.AddCommandToHistory(new CommandAdd(text));
        }
    }

    /// <summary>Draws a straight line with the canvas's arrow settings.</summary>
    class ToolLine : ToolObject
    {
        public ToolLine()
        {
            ToolCursor = Cursors.Cross;
        }

        /// <summary>
        /// Virtual, so ToolMeasurement can return its dimension line in place of a plain line.
        /// </summary>
        protected virtual GraphicsLine CreateLine(DrawingCanvas c, Point p)
        {
            // The line starts one unit long, diagonally from the snapped press point, and takes
            // its arrows from the canvas settings.
            return new GraphicsLine(p, new Point(p.X + 1, p.Y + 1), c.LineWidth, c.ObjectColor, c.ActualScale, c.LineStyle, 0, new Point(),
                ArrowStyles.None, c.StartArrowStyle, c.EndArrowStyle, c.StartArrowColor, c.EndArrowColor,
                c.StartArrowLength, c.EndArrowLength, c.StartArrowWidth, c.EndArrowWidth);
        }

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            AddNewObject(drawingCanvas, CreateLine(drawingCanvas, drawingCanvas.GetNearestGridPointPosition(e)));
        }

        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e)
        {
            drawingCanvas.Cursor = ToolCursor;

            if (e.LeftButton == MouseButtonState.Pressed && drawingCanvas.IsMouseCaptured && drawingCanvas.Count > 0)
                drawingCanvas[drawingCanvas.Count - 1].MoveHandleTo(drawingCanvas.GetNearestGridPointPosition(e), 2, drawingCanvas.IsShiftModifier());
        }
    }

    /// <summary>Draws a dimension line: its label shows the length in the project's calibration unit.</summary>
    class ToolMeasurement : ToolLine
    {
        protected override GraphicsLine CreateLine(DrawingCanvas c, Point p)
        {
            // The label is a box 55 by 20 units at the press point, with a transparent color and
            // an empty fill brush, and its font is taken from the canvas settings.
            var label = new GraphicsText(string.Empty, p.X, p.Y, p.X + 55, p.Y + 20, c.ObjectColor, c.TextFontSize, c.TextFontFamilyName,
                c.TextFontStyle, c.TextFontWeight, c.TextFontStretch, c.ActualScale, System.Windows.Media.Colors.Transparent,
                new FillStyles.PropertiesFillBrushEmpty(), 0, new Point());
            // Both ends use BaseLine arrows in the line color in place of the canvas's arrow
            // styles and colors; the canvas's actual width is passed as well.
            return new GraphicsDimensionLine(p, new Point(p.X + 1, p.Y + 1), c.LineWidth, c.ObjectColor, c.ActualScale, c.LineStyle, label,
                c.ActualWidth, 0, new Point(), ArrowStyles.None, ArrowStyles.BaseLine, ArrowStyles.BaseLine, c.ObjectColor, c.ObjectColor,
                c.StartArrowLength, c.EndArrowLength, c.StartArrowWidth, c.EndArrowWidth);
        }
    }

    /// <summary>Draws freehand: every mouse move while the button is down adds a point.</summary>
    class ToolPencil : ToolObject
    {
        /// <summary>
        /// The stroke being drawn, set on mouse down and cleared on mouse up.
        /// </summary>
        private GraphicsPencil m_newPencil;

        public ToolPencil()
        {
            ToolCursor = Cursors.Pen;
        }

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            // The raw mouse position is used, not a grid point, so freehand strokes follow the
            // pointer exactly.
            Point p = e.GetPosition(drawingCanvas);
            // Two points one unit apart make a drawable stroke at once.
            m_newPencil = new GraphicsPencil(new[] { p, new Point(p.X + 1, p.Y + 1) }, drawingCanvas.LineWidth, drawingCanvas.ObjectColor,
                drawingCanvas.ActualScale, drawingCanvas.LineStyle, 0, new Point());
            AddNewObject(drawingCanvas, m_newPencil);
        }

        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e)
        {
            drawingCanvas.Cursor = ToolCursor;

            if (e.LeftButton == MouseButtonState.Pressed && drawingCanvas.IsMouseCaptured && m_newPencil != null)
            {
                m_newPencil.AddPoint(e.GetPosition(drawingCanvas));
                // The drawing is redrawn after each point, so the stroke appears while it is
                // drawn.
                m_newPencil.RefreshDrawing();
            }
        }

        public override void OnMouseUp(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            // Cleared first, so moves after the release add no points; the base tool then
            // normalizes and records the stroke.
            m_newPencil = null;
            base.OnMouseUp(drawingCanvas, e);
        }
    }

    /// <summary>Places a copy of the current stored symbol where the mouse is pressed.</summary>
    class ToolSymbol : ToolObject
    {
        public ToolSymbol()
        {
            ToolCursor = Cursors.Hand;
        }

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            // With no stored symbol, the press does nothing.
            if (drawingCanvas.CurrentSymbol == null)
                return;

            GraphicsBase symbol = drawingCanvas.CurrentSymbol.CreateGraphics();
            // A copy gets its own id, so undo and redo find this placement and not the stored one.
            symbol.Id = symbol.GetHashCode();
            // The scale is set before the bounds are measured, so the offset is worked out from
            // the copy's current scale.
            symbol.ActualScale = drawingCanvas.ActualScale;
            Rect bounds = symbol.GetSelectionRectangle();
            Point p = drawingCanvas.GetNearestGridPointPosition(e);
            // For example, bounds with left 40 and top 30 and a press snapped to (100, 80) give a
            // move of (60, 50), which puts the copy's top-left corner on the press point.
            symbol.Move(p.X - bounds.Left, p.Y - bounds.Top);
            AddNewObject(drawingCanvas, symbol);
        }

        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e)
        {
            // Only the cursor is updated; the placed symbol is not changed by dragging.
            drawingCanvas.Cursor = ToolCursor;
        }
    }
}
