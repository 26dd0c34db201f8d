/*
 * Lets a newly added shape be sized by dragging. While the left button is held and the canvas has
 * the mouse captured, the newest shape's handle follows the grid-snapped pointer, and Shift is
 * passed on to it.
 */
using System.Windows.Input;

namespace ValvaRia.Draw.Core.Tools
{
    /// <summary>Drawing a rectangle-like shape: the drag moves its bottom-right handle (5).</summary>
    abstract class ToolRectangleBase : ToolObject
    {
        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e)
        {
            // The cursor is set again on every move, so it stays the tool's cursor.
            drawingCanvas.Cursor = ToolCursor;

            // The newest shape is taken to be the one this tool added on mouse down.
            if (e.LeftButton == MouseButtonState.Pressed && drawingCanvas.IsMouseCaptured && drawingCanvas.Count > 0)
                drawingCanvas[drawingCanvas.Count - 1].MoveHandleTo(drawingCanvas.GetNearestGridPointPosition(e), 5, drawingCanvas.IsShiftModifier());
        }
    }
}
