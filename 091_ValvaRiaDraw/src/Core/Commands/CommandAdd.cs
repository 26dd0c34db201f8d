/*
 * Undo/redo record for adding one graphic to the canvas; it keeps a serialized copy and finds the
 * live object again by Id.
 */
using System.Collections.Generic;
using System.Windows;
using ValvaRia.Draw.Core.Graphics;

namespace ValvaRia.Draw.Core.Commands
{
    internal class CommandAdd : CommandBase
    {
        #region Fields
        /// <summary>
        /// Snapshot taken at construction; later edits to the live object do not change what Redo
        /// recreates.
        /// </summary>
        private PropertiesGraphicsBase newObjectClone;
        #endregion

        #region Constructors
        public CommandAdd(GraphicsBase newObject)
        {
            this.newObjectClone = newObject.CreateSerializedObject();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Removes the first canvas object whose Id matches the snapshot, and does nothing if none
        /// is found.
        /// </summary>
        public override void Undo(DrawingCanvas drawingCanvas)
        {
            GraphicsBase findObject = null;
            foreach (GraphicsBase g in drawingCanvas.GraphicsList)
                if (g.Id == this.newObjectClone.ID)
                {
                    findObject = g;
                    break;
                }
            if (findObject != null)
                drawingCanvas.GraphicsList.Remove(findObject);
        }
        public override void Redo(DrawingCanvas drawingCanvas)
        {
            HelperFunctions.UnselectAll(drawingCanvas);
            // Redo clears the selection, then appends a fresh graphic built from the snapshot at
            // the end of the list, on top of the others.
            drawingCanvas.GraphicsList.Add(newObjectClone.CreateGraphics());
            drawingCanvas.RefreshClip();
        }
        #endregion
    }
}
