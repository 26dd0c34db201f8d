/*
 * Records an undoable change to the selected drawing objects as two snapshots. The constructor
 * captures them before the change, and NewState captures them after it. Undo and Redo swap each
 * matching object in the canvas list for a copy rebuilt from the before or after snapshot.
 * NewState must run before Redo, because listAfter stays null until then.
 */
using System.Collections.Generic;
using System.Windows.Media;
using TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Graphics;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Commands
{
    class CommandChangeState : CommandBase
    {
        List<PropertiesGraphicsBase> listBefore;
        List<PropertiesGraphicsBase> listAfter;

        public CommandChangeState(DrawingCanvas drawingCanvas)
        {
            FillList(drawingCanvas.GraphicsList, out listBefore);
        }

        public void NewState(DrawingCanvas drawingCanvas)
        {
            FillList(drawingCanvas.GraphicsList, out listAfter);
        }

        public override void Undo(DrawingCanvas drawingCanvas)
        {
            ReplaceObjects(drawingCanvas.GraphicsList, listBefore);
            drawingCanvas.RefreshClip();
        }

        public override void Redo(DrawingCanvas drawingCanvas)
        {
            ReplaceObjects(drawingCanvas.GraphicsList, listAfter);
            drawingCanvas.RefreshClip();
        }

        /// <summary>
        /// Matching is by Id, so objects that are not in the snapshot are left untouched. Each
        /// replacement goes back in at the same index, which keeps drawing order: a snapshot of the
        /// object at index 2 replaces only index 2.
        /// </summary>
        static void ReplaceObjects(VisualCollection graphicsList, List<PropertiesGraphicsBase> list)
        {
            for (int iterator = 0; iterator < graphicsList.Count; iterator++)
            {
                PropertiesGraphicsBase objectClone = null;
                foreach (PropertiesGraphicsBase objIterator in list)
                {
                    if (objIterator.ID == ((GraphicsBase)graphicsList[iterator]).Id)
                    {
                        objectClone = objIterator;
                        break;
                    }
                }
                if (objectClone != null)
                {
                    graphicsList.RemoveAt(iterator);
                    graphicsList.Insert(iterator, objectClone.CreateGraphics());
                }
            }
        }

        static void FillList(VisualCollection graphicsList, out List<PropertiesGraphicsBase> listToFill)
        {
            // Only selected objects are captured. With nothing selected the list is empty, and
            // Undo or Redo then only refresh the clip.
            listToFill = new List<PropertiesGraphicsBase>();
            foreach (GraphicsBase iterator in graphicsList)
            {
                if (iterator.IsSelected)
                {
                    listToFill.Add(iterator.CreateSerializedObject());
                }
            }
        }
    }
}
