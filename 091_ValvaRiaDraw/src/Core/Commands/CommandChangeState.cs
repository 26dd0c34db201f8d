/*
 * Undo/redo record for property changes to the selected objects. The constructor must run before
 * the change to snapshot the selected items, and NewState after it to snapshot them again. Undo
 * and Redo swap each matching canvas object for one rebuilt from the chosen snapshot, matched by
 * Id and kept at its position.
 */
using System.Collections.Generic;
using System.Windows.Media;
using ValvaRia.Draw.Core.Graphics;

namespace ValvaRia.Draw.Core.Commands
{
    class CommandChangeState : CommandBase
    {
        #region Fields
                /// <summary>
                /// Filled by the constructor; listAfter stays null until NewState runs, so Redo
                /// needs NewState to have been called first.
                /// </summary>
                private List<PropertiesGraphicsBase> listBefore = null;
        private List<PropertiesGraphicsBase> listAfter = null;
        #endregion //Fields

        public CommandChangeState(DrawingCanvas drawingCanvas)
        {
            FillList(drawingCanvas.GraphicsList, ref listBefore);

        }

        #region Methods

        public void NewState(DrawingCanvas drawingCanvas)
        {
            FillList(drawingCanvas.GraphicsList, ref listAfter);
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
        /// For each canvas position it searches the snapshot list for the same Id and replaces the
        /// object in place, which keeps z-order; objects with no snapshot stay untouched. Example:
        /// canvas [A(1), B(2), C(3)] with a snapshot of B replaces only position 1.
        /// </summary>
        private static void ReplaceObjects(VisualCollection graphicsList, List<PropertiesGraphicsBase> list)
        {
            for (int i = 0; i < graphicsList.Count; i++)
            {
                PropertiesGraphicsBase findObject = null;
                foreach (PropertiesGraphicsBase g in list)
                {
                    if (g.ID == ((GraphicsBase)graphicsList[i]).Id)
                    {
                        findObject = g;
                        break;
                    }
                }
                if (findObject != null)
                {
                    graphicsList.RemoveAt(i);
                    graphicsList.Insert(i, findObject.CreateGraphics());
                }
            }
        }



        /// <summary>
        /// Only selected objects are serialized, and the ref argument receives a new list, so each
        /// call replaces any earlier snapshot.
        /// </summary>
        private static void FillList(VisualCollection graphicsList, ref List<PropertiesGraphicsBase> listToFill)
        {
            listToFill = new List<PropertiesGraphicsBase>();
            foreach (GraphicsBase g in graphicsList)
            {
                if (g.IsSelected)
                    listToFill.Add(g.CreateSerializedObject());
            }
        }

        #endregion
    }
}
