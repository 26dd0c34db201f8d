/*
 * Makes adding one drawing object undoable. A snapshot taken at construction lets Redo append a
 * freshly built copy to the canvas, and lets Undo find that copy again by its Id and remove it.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Graphics;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Commands
{
    class CommandAdd : CommandBase
    {
        /// <summary>
        /// Snapshot taken once, at construction. Each Redo builds a new object from it rather than
        /// reusing an earlier instance.
        /// </summary>
        PropertiesGraphicsBase newObjectClone;

        public CommandAdd(GraphicsBase newObject)
        {
            newObjectClone = newObject.CreateSerializedObject();
        }

        /// <summary>
        /// Removes only the first object whose Id matches the snapshot's ID. If nothing matches,
        /// the list is left unchanged.
        /// </summary>
        public override void Undo(DrawingCanvas drawingCanvas)
        {
            GraphicsBase graphicsBase = null;
            foreach (GraphicsBase objectIterator in drawingCanvas.GraphicsList)
            {
                if (objectIterator.Id == newObjectClone.ID)
                {
                    graphicsBase = objectIterator;
                    break;
                }
            }

            if (graphicsBase != null)
                drawingCanvas.GraphicsList.Remove(graphicsBase);
        }

        public override void Redo(DrawingCanvas drawingCanvas)
        {
            HelperFunctions.UnselectAll(drawingCanvas);
            // Adding at the end of the VisualCollection puts the object last in drawing order, so
            // it renders above the others.
            drawingCanvas.GraphicsList.Add(newObjectClone.CreateGraphics());

            drawingCanvas.RefreshClip();
        }
    }
}
