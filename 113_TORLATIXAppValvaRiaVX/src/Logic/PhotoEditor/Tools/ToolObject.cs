/*
 * Base for tools that create an object by dragging. AddNewObject deselects everything, selects the
 * new object, clips it to the canvas area, appends it and captures the mouse. Subclasses then
 * reshape the list's last item. OnMouseUp normalizes that item, records a CommandAdd for it and
 * releases capture.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Commands;
using TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Graphics;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Tools {
    internal abstract class ToolObject : Tool {
        private Cursor toolCursor;
        protected Cursor ToolCursor {
            get { return toolCursor; }
            set { toolCursor = value; }
        }

        public override void OnMouseUp(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
            // An empty list skips normalizing and history, but capture is still released.
            if (drawingCanvas.Count > 0) {
                drawingCanvas[drawingCanvas.Count - 1].Normalize();
                drawingCanvas.AddCommandToHistory(new CommandAdd(drawingCanvas[drawingCanvas.Count - 1]));
            }
            drawingCanvas.ReleaseMouseCapture();
        }

        protected static void AddNewObject(DrawingCanvas drawingCanvas, GraphicsBase o) {
            HelperFunctions.UnselectAll(drawingCanvas);
            o.IsSelected = true;
            o.Clip = new RectangleGeometry(new Rect(0, 0, drawingCanvas.ActualWidth, drawingCanvas.ActualHeight));
            drawingCanvas.GraphicsList.Add(o);
            drawingCanvas.CaptureMouse();
        }

        public override void SetCursor(DrawingCanvas drawingCanvas) {
            drawingCanvas.Cursor = toolCursor;
        }
    }
}
