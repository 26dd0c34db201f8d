/*
 * Freehand polygon tool that builds a GraphicsFreehandPolygon while the left button is dragged.
 * Mouse down creates the shape from the snapped start and a point one unit off, adds it to the
 * canvas, and records the start as the last fixed point. Each move either moves a handle or, once
 * the pointer is far enough from that fixed point, adds a new point and fixes it. Mouse up drops
 * the reference and runs the inherited mouse-up handling.
 */
using System.IO;
using System.Windows;
using System.Windows.Input;
using ValvaRia.Draw.Core.Graphics;
using ValvaRia.Draw.Properties;

namespace ValvaRia.Draw.Core.Tools
{
    class ToolFreehandPolygon : ToolObject
    {
        /// <summary>
        /// lastX and lastY hold the last added point, not the last mouse position; they change only
        /// when a point is added.
        /// </summary>
        private double lastX;
        private double lastY;
        private GraphicsFreehandPolygon m_newFreehandPolygon;
        private const double minDistance = 15; //distance between two points -> if smaller, the last point is moved instead of adding a new one

        public ToolFreehandPolygon()
        {
            MemoryStream ms = new MemoryStream(Resources.CursorPencil);
            ToolCursor = new Cursor(ms);
        }

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            Point mouseDownPosition = drawingCanvas.GetNearestGridPointPosition(e);
            m_newFreehandPolygon = new GraphicsFreehandPolygon(
                new Point[]
                    {mouseDownPosition, new Point(mouseDownPosition.X + 1, mouseDownPosition.Y + 1)},
                drawingCanvas.LineWidth, drawingCanvas.ObjectColor, drawingCanvas.PropertiesFillStyle,
                drawingCanvas.FillColor, drawingCanvas.ActualScale, drawingCanvas.LineStyle);

            AddNewObject(drawingCanvas, m_newFreehandPolygon);

            lastX = mouseDownPosition.X;
            lastY = mouseDownPosition.Y;
        }

        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e)
        {
            drawingCanvas.Cursor = ToolCursor;
      
            if (e.LeftButton != MouseButtonState.Pressed)
                return;

            // Moves count only while the canvas holds mouse capture and a shape is being drawn.
            if (!drawingCanvas.IsMouseCaptured)
                return;
            if (m_newFreehandPolygon == null)
                return;

            Point currentPoint = drawingCanvas.GetNearestGridPointPosition(e);

            // Squared distance, compared with a squared threshold, so no square root is needed.
            double distance = (currentPoint.X - lastX) * (currentPoint.X - lastX) + (currentPoint.Y - lastY) * (currentPoint.Y - lastY);


            // The squared threshold shrinks as ActualScale grows, and a scale of zero or less uses
            // the unscaled 225. Example: at scale 2 it is 112.5, about 10.6 units. A move of 10
            // right and 10 down gives 200, which adds a point at scale 2 but only moves the handle
            // at scale 1.
            double val = drawingCanvas.ActualScale <= 0 ? (minDistance * minDistance) : (minDistance * minDistance) / drawingCanvas.ActualScale;
            if (distance < val)
            {
                // Handle number HandleCount is moved instead, and lastX and lastY stay put, so
                // small moves never shift the anchor.
                m_newFreehandPolygon.MoveHandleTo(currentPoint, m_newFreehandPolygon.HandleCount, drawingCanvas.IsShiftModifier());
                return;
            }

            m_newFreehandPolygon.AddPoint(currentPoint);

            lastX = currentPoint.X;
            lastY = currentPoint.Y;
        }

        public override void OnMouseUp(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            m_newFreehandPolygon = null;
            base.OnMouseUp(drawingCanvas, e);
        }
    }
}
