/*
 * Shared mouse handling for the arc, chord and sector tools, which place their new shape in
 * _newArc on mouse down. Moving drags the shape's End to the grid-snapped pointer. A release away
 * from the first point, or a double-click, clears _newArc and runs the inherited mouse-up
 * handling.
 */
using System.Windows;
using System.Windows.Input;
using System.IO;
using System.Linq;
using ValvaRia.Draw.Core.Graphics;
using ValvaRia.Draw.Properties;

namespace ValvaRia.Draw.Core.Tools
{
    abstract class ToolArcBase : ToolPoly
    {
        /// <summary>
        /// Null when no shape is in progress; subclasses ignore presses until it is cleared again.
        /// </summary>
        protected GraphicsBaseArc _newArc;
        
        public override string Description
        {
            get { return base.Description
                      + Translations.DoubleClickAction; }
        }
        
        public ToolArcBase()
        {
            MemoryStream ms = new MemoryStream(Resources.CursorPencil);
            ToolCursor = new Cursor(ms);
        }

        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e)
        {
            drawingCanvas.Cursor = ToolCursor;

            if (_newArc == null)
                return;

            Point point = drawingCanvas.GetNearestGridPointPosition(e);

            _newArc.End = point;
            _newArc.RefreshDrawing();
        }

        public override void OnMouseUp(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            Point point = drawingCanvas.GetNearestGridPointPosition(e);
            // A release on the first point, such as a click without moving, keeps the shape open.
            // Later moves keep updating End, and a release elsewhere finishes it.
            if (_newArc != null
                && point != _newArc.GetPoints().FirstOrDefault())
            {
                _newArc = null;
                base.OnMouseUp(drawingCanvas, e);
            }
        }

        public override void HandleDoubleClick(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            _newArc = null;
            base.OnMouseUp(drawingCanvas, e);
        }

        public override void CancelCurrentOperation(DrawingCanvas drawingCanvas)
        {
            // Only forgets the shape; the inherited mouse-up handling is not run here.
            _newArc = null;
        }
    }
}
