/*
 * Polygon tool built one click at a time. The first press creates a GraphicsPolygon from the
 * snapped start, a point one unit off, and the canvas's line and fill settings. Moving drags
 * handle HandleCount to the pointer, and each release away from the start point adds a point at
 * the release position. A double-click removes the last point, clears newPolygon and runs the
 * inherited mouse-up handling to finish the shape.
 */
using System.Windows;
using System.Windows.Input;
using System.IO;
using System.Linq;
using ValvaRia.Draw.Core.Graphics;
using ValvaRia.Draw.Properties;

namespace ValvaRia.Draw.Core.Tools
{
    class ToolPolygon : ToolPoly
    {
        private GraphicsPolygon newPolygon;

        public override string Description
        {
            get { return base.Description + Translations.DoubleClickAction; }
        }

        public ToolPolygon()
        {
            MemoryStream ms = new MemoryStream(Resources.CursorPencil);
            ToolCursor = new Cursor(ms);
        }

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            // Later presses are ignored while a polygon is open; releases add its vertices.
            if (newPolygon != null)
                return;

            Point mouseDownPosition = drawingCanvas.GetNearestGridPointPosition(e);
            newPolygon = new GraphicsPolygon(
                new Point[] { mouseDownPosition, new Point(mouseDownPosition.X + 1, mouseDownPosition.Y + 1) },
                drawingCanvas.LineWidth, drawingCanvas.ObjectColor, drawingCanvas.PropertiesFillStyle,
                drawingCanvas.FillColor, drawingCanvas.ActualScale, drawingCanvas.LineStyle);

            ToolObject.AddNewObject(drawingCanvas, newPolygon);
        }

        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e)
        {
            drawingCanvas.Cursor = ToolCursor;

            if (newPolygon == null)
                return;

            Point currentPoint = drawingCanvas.GetNearestGridPointPosition(e);
            newPolygon.MoveHandleTo(currentPoint, newPolygon.HandleCount, drawingCanvas.IsShiftModifier());
        }

        public override void OnMouseUp(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            Point mouseUpPosition = drawingCanvas.GetNearestGridPointPosition(e);
            if (newPolygon == null)
                return;

            // A release exactly on the start point, as after a click without moving, adds nothing,
            // so the start is not duplicated.
            if(mouseUpPosition != newPolygon.GetPoints().FirstOrDefault())
                newPolygon.AddPoint(mouseUpPosition);
        }

        public override void HandleDoubleClick(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            newPolygon.RemoveLastPoint();
            newPolygon = null;
            base.OnMouseUp(drawingCanvas, e);
        }

        public override void CancelCurrentOperation(DrawingCanvas drawingCanvas)
        {
            // Only forgets the polygon; the inherited mouse-up handling is not run here.
            newPolygon = null;
        }
    }
}
