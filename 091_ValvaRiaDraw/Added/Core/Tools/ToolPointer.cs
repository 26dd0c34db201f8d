/*
 * Turns mouse events into selection, resizing and moving of shapes. The first test runs on mouse
 * down, topmost shape first, and it sets one mode for the rest of the drag. A handle of a selected
 * shape gives Size mode, the body of any shape gives Move mode, and empty canvas gives
 * GroupSelection mode. Mouse move then drags the handle, shifts the selection by whole grid steps,
 * or stretches the selection rectangle. Mouse up applies the rectangle, normalizes a resized shape
 * and adds a change-state command to the history, but only if something actually moved. The mode,
 * the change-state command and the points from the press are kept in fields between these calls.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using ValvaRia.Draw.Core.Commands;
using ValvaRia.Draw.Core.Graphics;

namespace ValvaRia.Draw.Core.Tools
{
    /// <summary>
    /// Selects, moves, resizes and rotates shapes. A press on a handle of a selected shape drags
    /// that handle, a press on a shape selects and drags it (with Ctrl it is added to or taken
    /// from the selection), a press on empty canvas drags a selection rectangle.
    /// </summary>
    class ToolPointer : Tool
    {
        /// <summary>
        /// Move, Size or GroupSelection is set on mouse down and read on every move until mouse up
        /// puts it back to None.
        /// </summary>
        private enum SelectionMode { None, Move, Size, GroupSelection }

        private SelectionMode m_selectMode = SelectionMode.None;
        /// <summary>
        /// The shape whose handle is dragged in Size mode; mouse up normalizes it and clears the
        /// field.
        /// </summary>
        private GraphicsBase m_resizedObject;
        private int m_resizedObjectHandle;
        /// <summary>
        /// Where the selection was last moved to; Move mode compares the next snapped position
        /// against it.
        /// </summary>
        private Point m_lastPoint;
        private Point m_startPoint;
        private Rect m_selectionRect;
        private CommandChangeState m_commandChangeState;
        /// <summary>
        /// Set once a drag really changed something; without it, a plain click would add an undo
        /// step with no change.
        /// </summary>
        private bool m_wasMove;

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            Point point = e.GetPosition(drawingCanvas);
            // Clears what the last drag left behind, so a new press cannot reuse an old command or
            // move flag.
            m_commandChangeState = null;
            m_wasMove = false;
            m_selectMode = SelectionMode.None;

            // A handle of a selected shape, topmost first.
            for (int i = drawingCanvas.Count - 1; i >= 0 && m_selectMode == SelectionMode.None; i--)
            {
                GraphicsBase g = drawingCanvas[i];
                // Only positive results are handles. Unselected shapes are given -1, so their
                // handles cannot be grabbed.
                int handle = g.IsSelected ? g.MakeHitTest(point) : -1;
                if (handle > 0)
                {
                    m_selectMode = SelectionMode.Size;
                    m_resizedObject = g;
                    m_resizedObjectHandle = handle;
                    // Resizing leaves only the grabbed shape selected.
                    HelperFunctions.UnselectAll(drawingCanvas);
                    g.IsSelected = true;
                    // Made at press time, before any change; mouse up gives it the new state with
                    // NewState.
                    m_commandChangeState = new CommandChangeState(drawingCanvas);
                }
            }

            if (m_selectMode == SelectionMode.None)
            {
                GraphicsBase hit = null;
                for (int i = drawingCanvas.Count - 1; i >= 0; i--)
                {
                    // A result of 0 means the point is on the shape's body; the first match from
                    // the top wins.
                    if (drawingCanvas[i].MakeHitTest(point) == 0)
                    {
                        hit = drawingCanvas[i];
                        break;
                    }
                }

                if (hit != null)
                {
                    m_selectMode = SelectionMode.Move;
                    // Ctrl alone toggles the shape. A shape toggled off still starts Move mode, so
                    // a drag then moves the rest of the selection.
                    if (Keyboard.Modifiers == ModifierKeys.Control)
                        hit.IsSelected = !hit.IsSelected;
                    else if (!hit.IsSelected)
                    {
                        HelperFunctions.UnselectAll(drawingCanvas);
                        hit.IsSelected = true;
                    }
                    drawingCanvas.Cursor = Cursors.SizeAll;
                    m_commandChangeState = new CommandChangeState(drawingCanvas);
                }
                else
                {
                    // Without Ctrl, pressing empty canvas clears the selection; with Ctrl, the
                    // rectangle adds to it.
                    if (Keyboard.Modifiers != ModifierKeys.Control)
                        HelperFunctions.UnselectAll(drawingCanvas);
                    m_selectMode = SelectionMode.GroupSelection;
                    // Starts as a rectangle of zero size at the press point.
                    m_selectionRect = new Rect(point, point);
                }
            }

            m_lastPoint = point;
            m_startPoint = point;
            // Capturing the mouse keeps move and up events coming even when the pointer leaves the
            // canvas.
            drawingCanvas.CaptureMouse();
        }

        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e)
        {
            Point point = e.GetPosition(drawingCanvas);

            // With no button held or no capture, only the hover cursor is updated.
            if (e.LeftButton != MouseButtonState.Pressed || !drawingCanvas.IsMouseCaptured)
            {
                SetHoverCursor(drawingCanvas, point);
                return;
            }

            switch (m_selectMode)
            {
                case SelectionMode.Size:
                    // The handle goes to the grid-snapped point; Shift is passed on to the shape.
                    m_resizedObject.MoveHandleTo(drawingCanvas.GetNearestGridPointPosition(point), m_resizedObjectHandle, drawingCanvas.IsShiftModifier());
                    m_wasMove = true;
                    break;
                case SelectionMode.Move:
                    // The distance from the press point is snapped, so shapes jump by whole grid cells.
                    Vector moved = point - m_startPoint;
                    // For example, if the offset from the press snaps to (30, 0), then snapped is
                    // start + (30, 0). On the first move the delta is (30, 0); later moves that
                    // snap to the same offset give a zero delta.
                    Point snappedMove = drawingCanvas.GetNearestGridPointPosition(new Point(moved.X, moved.Y));
                    Point snapped = m_startPoint + new Vector(snappedMove.X, snappedMove.Y);
                    Vector delta = snapped - m_lastPoint;
                    // A zero delta moves nothing and leaves m_wasMove unset.
                    if (delta.X != 0 || delta.Y != 0)
                    {
                        foreach (GraphicsBase g in drawingCanvas.Selection)
                            g.Move(delta.X, delta.Y);
                        m_lastPoint = snapped;
                        m_wasMove = true;
                    }
                    break;
                case SelectionMode.GroupSelection:
                    // Rect built from two points is the same whatever direction the drag goes, so
                    // dragging up or left also works.
                    m_selectionRect = new Rect(m_startPoint, point);
                    drawingCanvas.ShowSelectionRectangle(m_selectionRect);
                    break;
            }
        }

        public override void OnMouseUp(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            if (m_selectMode == SelectionMode.GroupSelection)
            {
                // Hides the rectangle before the shapes inside it are selected.
                drawingCanvas.ShowSelectionRectangle(Rect.Empty);
                foreach (GraphicsBase g in drawingCanvas.GraphicsList.Cast<GraphicsBase>())
                {
                    // Intersecting shapes are added; shapes that are already selected stay
                    // selected.
                    if (g.IntersectsWith(m_selectionRect))
                        g.IsSelected = true;
                }
            }

            // The resized shape is normalized once the handle drag ends.
            if (m_resizedObject != null)
            {
                m_resizedObject.Normalize();
                m_resizedObject = null;
            }

            // The command is added only when a drag changed something, and the clip is refreshed
            // after it.
            if (m_commandChangeState != null && m_wasMove)
            {
                m_commandChangeState.NewState(drawingCanvas);
                drawingCanvas.AddCommandToHistory(m_commandChangeState);
                drawingCanvas.RefreshClip();
            }

            // Resets for the next press, whether or not a command was added to the history.
            m_commandChangeState = null;
            m_selectMode = SelectionMode.None;
            drawingCanvas.ReleaseMouseCapture();
        }

        private static void SetHoverCursor(DrawingCanvas drawingCanvas, Point point)
        {
            Cursor cursor = Cursors.Arrow;
            // Goes from the topmost shape down, and the first shape whose handle or body is hit
            // decides the cursor.
            for (int i = drawingCanvas.Count - 1; i >= 0; i--)
            {
                int handle = drawingCanvas[i].MakeHitTest(point);
                if (handle > 0)
                {
                    // The shape gives the cursor for its own handle number.
                    cursor = drawingCanvas[i].GetHandleCursor(handle);
                    break;
                }
                if (handle == 0)
                {
                    cursor = Cursors.SizeAll;
                    break;
                }
            }
            drawingCanvas.Cursor = cursor;
        }

        public override void SetCursor(DrawingCanvas drawingCanvas)
        {
            drawingCanvas.Cursor = Cursors.Arrow;
        }
    }
}
