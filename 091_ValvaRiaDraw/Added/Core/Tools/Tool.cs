using System.Windows.Input;

namespace ValvaRia.Draw.Core.Tools
{
    /// <summary>A drawing tool: the canvas hands it its mouse events while it is the current tool.</summary>
    abstract class Tool
    {
        public abstract void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e);
        public abstract void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e);
        public abstract void OnMouseUp(DrawingCanvas drawingCanvas, MouseButtonEventArgs e);
        public abstract void SetCursor(DrawingCanvas drawingCanvas);

        /// <summary>Hint shown while the tool is in use.</summary>
        public virtual string Description
        {
            get { return string.Empty; }
        }
    }
}
