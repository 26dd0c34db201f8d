/*
 * Drag handling for rectangle-like tools: while the left button is held and the canvas has mouse
 * capture, handle 5 of the newest object follows the grid point nearest the cursor.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Graphics;
using System.Windows;
using System.Windows.Input;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Tools {
    internal abstract class ToolRectangleBase : ToolObject {
        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) {
            drawingCanvas.Cursor = ToolCursor;

            if ((e.LeftButton == MouseButtonState.Pressed) && drawingCanvas.IsMouseCaptured && (drawingCanvas.Count > 0)) {
                drawingCanvas[drawingCanvas.Count - 1].MoveHandleTo(drawingCanvas.GetNearestGridPointPosition(e), 5, false);
            }
        }
    }
}
