/*
 * Polyline tool built one click at a time, like the polygon tool but created without fill style or
 * fill color. The first press creates a GraphicsPolyline from the snapped start and a point one
 * unit off. Moving drags handle HandleCount to the pointer, and each release away from the start
 * adds a point. A double-click removes the last point, clears newPolyline and runs the inherited
 * mouse-up handling.
 */
using System.Windows;
using System.Windows.Input;
using System.IO;
using System.Linq;
using ValvaRia.Draw.Core.Graphics;
using ValvaRia.Draw.Properties;

namespace ValvaRia.Draw.Core.Tools
{
    class ToolPolyline : ToolPoly
    {
        private GraphicsPolyline newPolyline;

        public override string Description
        {
            get { return base.Description + Translations.DoubleClickAction; }
        }

        public ToolPolyline()
        {
            MemoryStream ms = new MemoryStream(Resources.CursorPencil);
            ToolCursor = new Cursor(ms);
        }

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            // Later presses are ignored while a polyline is open; releases add its points.
            if (newPolyline != null)
                return;

            Point mouseDownPosition = drawingCanvas.GetNearestGridPointPosition(e);
            newPolyline = new GraphicsPolyline(
                new Point[] { mouseDownPosition, new Point(mouseDownPosition.X + 1, mouseDownPosition.Y + 1) },
                drawingCanvas.LineWidth, drawingCanvas.ObjectColor, drawingCanvas.ActualScale, drawingCanvas.LineStyle);

            ToolObject.AddNewObject(drawingCanvas, newPolyline);
        }

        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e)
        {
            drawingCanvas.Cursor = ToolCursor;

            if (newPolyline == null)
                return;

            Point currentPoint = drawingCanvas.GetNearestGridPointPosition(e);
            newPolyline.MoveHandleTo(currentPoint, newPolyline.HandleCount, drawingCanvas.IsShiftModifier());
        }

        public override void OnMouseUp(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            Point mouseUpPosition = drawingCanvas.GetNearestGridPointPosition(e);
            if (newPolyline == null)
                return;

            // A release exactly on the start point adds nothing, so a click without moving does
            // not duplicate the start.
            if (mouseUpPosition != newPolyline.GetPoints().FirstOrDefault())
                newPolyline.AddPoint(mouseUpPosition);
        }

        public override void HandleDoubleClick(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            newPolyline.RemoveLastPoint();
            newPolyline = null;
            base.OnMouseUp(drawingCanvas, e);
        }

        public override void CancelCurrentOperation(DrawingCanvas drawingCanvas)
        {
            // Only forgets the polyline; the inherited mouse-up handling is not run here.
            newPolyline = null;
        }
    }
}
