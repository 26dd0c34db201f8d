/*
 * Undo/redo record for deleting the selected objects. The constructor stores a snapshot and the
 * list position of each selected object; Undo reinserts them at those positions, and Redo removes
 * every canvas object whose Id has a snapshot.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ValvaRia.Draw.Core.Graphics;

namespace ValvaRia.Draw.Core.Commands
{
    internal class CommandDelete : CommandBase
    {
        #region Fields
        private List<PropertiesGraphicsBase> cloneList;
        /// <summary>
        /// Positions are collected in ascending order, the same order as cloneList, which Undo
        /// relies on.
        /// </summary>
        private List<int> indexes;
        #endregion

        #region Constructors
        public CommandDelete(DrawingCanvas drawingCanvas)
        {
            cloneList = new List<PropertiesGraphicsBase>();
            indexes = new List<int>();
            int i = 0;
            foreach (GraphicsBase g in drawingCanvas.GraphicsList)
            {
                if (g.IsSelected)
                {
                    cloneList.Add(g.CreateSerializedObject());
                    indexes.Add(i);
                }
                i++;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reinserting in ascending order restores the layout: deleting B and D from [A, B, C, D]
        /// leaves [A, C]; inserting B at 1 gives [A, B, C], then D at 3 gives [A, B, C, D].
        /// </summary>
        public override void Undo(DrawingCanvas drawingCanvas)
        {
            int j = 0;
            foreach (PropertiesGraphicsBase grItem in this.cloneList)
            {
                int index = this.indexes[j];
                // An index equal to Count is allowed, because Insert at Count appends; anything
                // larger falls back to appending and writes a trace message.
                if (index >= 0 && index <= drawingCanvas.GraphicsList.Count)
                {
                    drawingCanvas.GraphicsList.Insert(index, grItem.CreateGraphics());
                }
                else
                {
                    drawingCanvas.GraphicsList.Add(grItem.CreateGraphics());
                    Trace.WriteLine("CommandDelete.Undo - incorrect index");
                }
                j++;
            }
            drawingCanvas.RefreshClip();
        }
        public override void Redo(DrawingCanvas drawingCanvas)
        {
            // Walking backwards means RemoveAt only shifts items already visited, so no object is
            // skipped.
            for (int i = drawingCanvas.GraphicsList.Count - 1; i >= 0; i--)
            {
                bool isFound = false;
                GraphicsBase g = (GraphicsBase)drawingCanvas.GraphicsList[i];
                foreach (PropertiesGraphicsBase cg in cloneList)
                {
                    if (cg.ID == g.Id)
                    {
                        isFound = true;
                        break;
                    }
                }
                if (isFound)
                    drawingCanvas.GraphicsList.RemoveAt(i);
            }
        }
        #endregion
    }
}
