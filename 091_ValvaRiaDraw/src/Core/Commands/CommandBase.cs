/*
 * Abstract contract for undo/redo records, each applying its change to the canvas passed in rather
 * than to one it stores.
 */
namespace ValvaRia.Draw.Core.Commands
{
    internal abstract class CommandBase
    {
        #region Methods

        public abstract void Undo(DrawingCanvas drawingCanvas);
        public abstract void Redo(DrawingCanvas drawingCanvas);

        #endregion
    }
}
