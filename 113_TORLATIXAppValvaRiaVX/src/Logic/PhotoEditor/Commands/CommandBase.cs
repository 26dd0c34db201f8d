/*
 * Contract for undo history entries, each of which reverts or reapplies its change on the given
 * canvas.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Commands
{
    abstract class CommandBase
    {
        public abstract void Undo(DrawingCanvas drawingCanvas);
        public abstract void Redo(DrawingCanvas drawingCanvas);
    }
}
