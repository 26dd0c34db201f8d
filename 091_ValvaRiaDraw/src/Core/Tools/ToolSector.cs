/*
 * Sector tool: the first press creates a GraphicsSector from the canvas's current line width,
 * colors, fill style, scale and line style, and adds it to the canvas. ToolArcBase then moves its
 * end point and finishes it.
 */
using System.Windows;
using System.Windows.Input;
using System.IO;
using ValvaRia.Draw.Core.Graphics;
using ValvaRia.Draw.Properties;

namespace ValvaRia.Draw.Core.Tools
{
    class ToolSector : ToolArcBase
    {
        public ToolSector()
        {
            MemoryStream ms = new MemoryStream(Resources.CursorPencil);
            ToolCursor = new Cursor(ms);
        }

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
           // Presses are ignored while a sector is open, so the shape in progress is kept.
           if(_newArc != null)   
           {
                return; // Use only mouse up for finishing creation of the sector
           }
            Point mouseDownPosition = drawingCanvas.GetNearestGridPointPosition(e);
           _newArc = new GraphicsSector(
                new Point[] { mouseDownPosition, new Point(mouseDownPosition.X + 1, mouseDownPosition.Y + 1) },
                drawingCanvas.LineWidth, drawingCanvas.ObjectColor, drawingCanvas.PropertiesFillStyle,
                drawingCanvas.FillColor, drawingCanvas.ActualScale, drawingCanvas.LineStyle);

            ToolObject.AddNewObject(drawingCanvas, _newArc);
        }
    }
}
