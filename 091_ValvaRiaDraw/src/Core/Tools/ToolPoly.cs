/*
 * Base for tools that draw over several clicks; subclasses must supply a double-click finish and a
 * cancel.
 */
using System.Windows;
using System.Windows.Input;
using ValvaRia.Draw.Core;

namespace ValvaRia.Draw.Core.Tools
{
    abstract class ToolPoly : ToolObject
    {
        public abstract void HandleDoubleClick(DrawingCanvas drawingCanvas, MouseButtonEventArgs e);
        public abstract void CancelCurrentOperation(DrawingCanvas drawingCanvas);
    }
}
