/*
 * Undo/redo record for clearing the canvas; it snapshots every object at construction and re-adds
 * them in their original order on Undo.
 */
using System.Collections.Generic;
using System.Windows;
using ValvaRia.Draw.Core.Graphics;

namespace ValvaRia.Draw.Core.Commands
{
    internal class CommandDeleteAll : CommandBase
    {
        #region Fields
        private List<PropertiesGraphicsBase> cloneList;
        #endregion

        #region Constructors
        public CommandDeleteAll(DrawingCanvas drawingCanvas)
        {
            cloneList = new List<PropertiesGraphicsBase>();
            foreach (GraphicsBase g in drawingCanvas.GraphicsList)
                cloneList.Add(g.CreateSerializedObject());
        }
        #endregion
        #region Methods
        /// <summary>
        /// Snapshots are appended after whatever the canvas holds, so the original order is
        /// restored only when the canvas is empty at that point.
        /// </summary>
        public override void Undo(DrawingCanvas drawingCanvas)
        {
            // Make clone of originals 
            foreach (PropertiesGraphicsBase grItem in cloneList)
                drawingCanvas.GraphicsList.Add(grItem.CreateGraphics());
            drawingCanvas.RefreshClip();
        }
        /// <summary>
        /// Redo clears the whole list whatever it contains, not only the objects in the snapshot.
        /// </summary>
        public override void Redo(DrawingCanvas drawingCanvas)
        {
            drawingCanvas.GraphicsList.Clear();
        }


        #endregion
    }
}
