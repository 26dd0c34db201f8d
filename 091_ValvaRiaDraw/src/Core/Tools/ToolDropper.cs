/*
 * Eyedropper tool that samples the canvas color under the pointer and writes it to both
 * ObjectColor and FillColor. A left press clears the selection, samples if the pointer is inside
 * the canvas, and captures the mouse. A drag keeps sampling with the pointer clamped to the canvas
 * edges. The release samples once more if inside and then releases capture. m_position remembers
 * the last sampled point so a repeat sample there does not reassign the colors.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.IO;
using ValvaRia.Draw.Core.Tools;
using ValvaRia.Draw.Properties;

namespace ValvaRia.Draw.Core.Tools
{
    class ToolDropper : Tool
    {
        private Point m_position;

        public ToolDropper()
        {
        }

        public override string Description
        {
            get { return ""; }
        }

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                drawingCanvas.UnselectAll();
                SetPositionIfInBounds(drawingCanvas, e.GetPosition(drawingCanvas));
            }

            // Capture is taken for any button, so moves and the release still reach the canvas
            // after the pointer leaves it.
            drawingCanvas.CaptureMouse();
        }

        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Point currentPoint = e.GetPosition(drawingCanvas);
                PickColorFromPosition(drawingCanvas, new Point(currentPoint.X, currentPoint.Y));
            }
        }

        public override void OnMouseUp(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            SetPositionIfInBounds(drawingCanvas, e.GetPosition(drawingCanvas));
            drawingCanvas.ReleaseMouseCapture();
        }

        public override void SetCursor(DrawingCanvas drawingCanvas)
        {
            MemoryStream ms = new MemoryStream(Resources.EyeDropper);
            drawingCanvas.Cursor = new Cursor(ms);
        }

        private void PickColorFromPosition(DrawingCanvas drawingCanvas, Point currentPoint)
        {
            Point restrictedPoint = RestrictedPosition(drawingCanvas, currentPoint);
            Color pickedColor = drawingCanvas.PickColor(restrictedPoint.X, restrictedPoint.Y);
            // PickColor still runs on every call. Only the two assignments are skipped, and only
            // when the point and both colors already match.
            if (m_position == restrictedPoint && drawingCanvas.ObjectColor == pickedColor && drawingCanvas.FillColor == pickedColor)
                return; //colors are already set -> no need to set them again
            m_position = restrictedPoint;

            drawingCanvas.ObjectColor = pickedColor;
            drawingCanvas.FillColor = pickedColor;
        }

        /// <summary>
        /// Clamps X to 0..ActualWidth and Y to 0..ActualHeight. For example, (-20, 650) on an 800
        /// by 600 canvas becomes (0, 600), so dragging off the canvas samples its nearest edge.
        /// </summary>
        private Point RestrictedPosition(DrawingCanvas drawingCanvas, Point point)
        {
            double x = point.X;
            double y = point.Y;

            if (x < 0)
                x = 0;
            else if (x > drawingCanvas.ActualWidth)
                x = drawingCanvas.ActualWidth;

            if (y < 0)
                y = 0;
            else if (y > drawingCanvas.ActualHeight)
                y = drawingCanvas.ActualHeight;

            return new Point(x, y);
        }

        /// <summary>
        /// Presses and releases outside the canvas pick nothing, unlike drags, which sample the
        /// clamped edge.
        /// </summary>
        private void SetPositionIfInBounds(DrawingCanvas drawingCanvas, Point positionPoint)
        {
            if (positionPoint.X >= 0 && positionPoint.X <= drawingCanvas.ActualWidth &&
                positionPoint.Y >= 0 && positionPoint.Y <= drawingCanvas.ActualHeight)
            {
                PickColorFromPosition(drawingCanvas, positionPoint);
            }
        }
    }
}
