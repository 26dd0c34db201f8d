using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using ValvaRia.Draw.Core.Commands;
using ValvaRia.Draw.Core.Graphics;

namespace ValvaRia.Draw.Core.Tools
{
    /// <summary>Base of the tools that create a shape: the new shape is added on mouse down and finished on mouse up.</summary>
    abstract class ToolObject : Tool
    {
        protected Cursor ToolCursor { get; set; }

        /// <summary>
        /// The shape added on mouse down (the newest one; the mouse is still captured then) is
        /// normalized and recorded for undo; the mouse is released.
        /// </summary>
        public override void OnMouseUp(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            if (drawingCanvas.IsMouseCaptured && drawingCanvas.Count > 0)
            {
                drawingCanvas[drawingCanvas.Count - 1].Normalize();
                drawingCanvas.AddCommandToHistory(new CommandAdd(drawingCanvas[drawingCanvas.Count - 1]));
            }

            drawingCanvas.ReleaseMouseCapture();
        }

        public override void SetCursor(DrawingCanvas drawingCanvas)
        {
            drawingCanvas.Cursor = ToolCursor;
        }

        /// <summary>Only the new shape stays selected; it is clipped to the canvas and the mouse is captured.</summary>
        protected static void AddNewObject(DrawingCanvas drawingCanvas, GraphicsBase o)
        {
            HelperFunctions.UnselectAll(drawingCanvas);
            o.IsSelected = true;
            o.Clip = new RectangleGeometry(new Rect(0, 0, drawingCanvas.ActualWidth, drawingCanvas.ActualHeight));
            drawingCanvas.GraphicsList.Add(o);
            drawingCanvas.CaptureMouse();
        }
    }
}
