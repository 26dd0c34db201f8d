/*
 * Makes deleting all selected drawing objects undoable. The constructor snapshots each selected
 * object together with its index, in ascending index order. Redo removes every object whose Id
 * appears in the snapshots, and Undo rebuilds the objects at their recorded indexes.
 */
using System.Collections.Generic;
using TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Graphics;
using System.Diagnostics;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Commands
{
    class CommandDelete : CommandBase
    {
        List<PropertiesGraphicsBase> cloneList;
        /// <summary>
        /// Positions in the canvas list before deletion. The list runs parallel to cloneList and is
        /// ascending.
        /// </summary>
        List<int> indexes;

        public CommandDelete(DrawingCanvas drawingCanvas)
        {
            cloneList = new List<PropertiesGraphicsBase>();
            indexes = new List<int>();

            int id = 0;
            foreach (GraphicsBase newObject in drawingCanvas.GraphicsList)
            {
                if (newObject.IsSelected)
                {
                    cloneList.Add(newObject.CreateSerializedObject());
                    indexes.Add(id);
                }
                id++;
            }
        }

        public override void Undo(DrawingCanvas drawingCanvas)
        {
            int iterator = 0;
            int idx;
            // Reinserting in ascending order restores the original positions. Deleting indexes 1
            // and 3 from A,B,C,D,E leaves A,C,E. Inserting B at 1 gives A,B,C,E, and then
            // inserting D at 3 gives A,B,C,D,E.
            foreach (PropertiesGraphicsBase obj in cloneList)
            {
                idx = indexes[iterator];
                // Count is itself a valid Insert position and appends. Any index beyond that range
                // appends the object instead and writes a trace message.
                if (idx >= 0 && idx <= drawingCanvas.GraphicsList.Count)
                    drawingCanvas.GraphicsList.Insert(idx, obj.CreateGraphics());
                else
                {
                    drawingCanvas.GraphicsList.Add(obj.CreateGraphics());
                    Trace.WriteLine("CommandDelete.Undo - incorrect index");
                }
                iterator++;
            }
            drawingCanvas.RefreshClip();
        }

        public override void Redo(DrawingCanvas drawingCanvas)
        {
            // Walking backwards means RemoveAt never shifts an index that has not been visited
            // yet.
            for (int iterator = drawingCanvas.GraphicsList.Count - 1; iterator >= 0; iterator--)
            {
                bool removeObject = false;

                GraphicsBase obj = (GraphicsBase)drawingCanvas.GraphicsList[iterator];

                foreach (PropertiesGraphicsBase propObj in cloneList)
                {
                    if (propObj.ID == obj.Id)
                    {
                        removeObject = true;
                        break;
                    }
                }

                if (removeObject)
                    drawingCanvas.GraphicsList.RemoveAt(iterator);
            }
        }
    }
}
