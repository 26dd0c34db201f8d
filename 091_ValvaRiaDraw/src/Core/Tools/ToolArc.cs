/*
 * Arc tool: the first press creates a GraphicsArc from the canvas's current line width, colors,
 * fill style, scale and line style, and adds it to the canvas. ToolArcBase then drives its end
 * point and finishes it.
 */
using System.Windows;
using System.Windows.Input;
using System.IO;
using ValvaRia.Draw.Core.Graphics;
using ValvaRia.Draw.Properties;

namespace ValvaRia.Draw.Core.Tools
{
    class ToolArc : ToolArcBase
    {
        public ToolArc()
        {
            MemoryStream ms = new MemoryStream(Resources.CursorPencil);
            ToolCursor = new Cursor(ms);
        }

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
           // While an arc is open, further presses are ignored so the shape in progress is not
           // replaced.
           if(_newArc != null)   
           {
                return; // Use only mouse up for finishing creation of the arc
           }
            Point mouseDownPosition = drawingCanvas.GetNearestGridPointPosition(e);
           _newArc = new GraphicsArc(
                new Point[] { mouseDownPosition, new Point(mouseDownPosition.X + 1, mouseDownPosition.Y + 1) },
                drawingCanvas.LineWidth, drawingCanvas.ObjectColor, drawingCanvas.PropertiesFillStyle,
                drawingCanvas.FillColor, drawingCanvas.ActualScale, drawingCanvas.LineStyle);

            ToolObject.AddNewObject(drawingCanvas, _newArc);
        }
    }
}
