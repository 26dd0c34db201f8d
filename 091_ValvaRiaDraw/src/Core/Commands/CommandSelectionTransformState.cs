/*
 * Undo/redo record for moves, transforms and reordering of the selection. It records the Id order
 * of every canvas object plus snapshots of the selected ones, before the change (constructor) and
 * after it (NewState). Undo and Redo rebuild the whole list in the recorded order, recreating
 * selected objects from snapshots and reusing the rest.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using ValvaRia.Draw.Core.Graphics;

namespace ValvaRia.Draw.Core.Commands
{
    internal class CommandSelectionTransformState : CommandBase
    {
        #region Constructors

        public CommandSelectionTransformState(DrawingCanvas drawingCanvas)
        {
            // Despite the name, the stored values are object Ids in z-order, not positions.
            m_indexesBefore = GetIndexList(drawingCanvas.GraphicsList);
            m_itemsSelectedBefore = GetSerializedList(drawingCanvas.Selection);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Must be called after the change and before Redo, since the After fields stay null until
        /// then.
        /// </summary>
        public void NewState(DrawingCanvas drawingCanvas)
        {
            m_indexesAfter = GetIndexList(drawingCanvas.GraphicsList);
            m_itemsSelectedAfter = GetSerializedList(drawingCanvas.Selection);
        }

        public override void Undo(DrawingCanvas drawingCanvas)
        {
            ReplaceObjects(drawingCanvas.GraphicsList, m_indexesBefore, m_itemsSelectedBefore);
            drawingCanvas.RefreshClip();
        }

        public override void Redo(DrawingCanvas drawingCanvas)
        {
            ReplaceObjects(drawingCanvas.GraphicsList, m_indexesAfter, m_itemsSelectedAfter);
            drawingCanvas.RefreshClip();
        }

        /// <summary>
        /// Example: Ids [1, 2, 3] with 2 selected and moved to the front give [2, 1, 3]; Undo
        /// rebuilds [1, copy of 2, 3].
        /// </summary>
        private static void ReplaceObjects(VisualCollection currentList, List<int> targetIndexes, List<PropertiesGraphicsBase> targetSelectedItems)
        {
            //create copy by same order as target indexes
            var copyList = new List<GraphicsBase>();

            // Objects with a selection copy are rebuilt from it; other objects still on the canvas
            // are reused as they are. First throws if an Id is in neither place.
            foreach (var index in targetIndexes)
            {
                //create from selected, else find by index
                var selectedCopy = targetSelectedItems.FirstOrDefault(item => item.ID == index);
                var resultItem = selectedCopy != null
                    ? selectedCopy.CreateGraphics()
                    : currentList.Cast<GraphicsBase>().First(g => g.Id == index);

                copyList.Add(resultItem);
            }

            //write back new order
            currentList.Clear();
            // The copy is built before the list is cleared because reused objects are looked up in
            // currentList; clearing first would leave nothing for First to find.
            foreach (var item in copyList)
            {
                currentList.Add(item);
            }

        }

        /// <summary>
        /// Ids are listed in the canvas's current order, which records z-order as well as
        /// membership.
        /// </summary>
        private static List<int> GetIndexList(VisualCollection graphicsList)
        {
            return graphicsList.Cast<GraphicsBase>().Select(g => g.Id).ToList();
        }

        /// <summary>
        /// Snapshots follow the order of the selection enumeration and are matched later by Id
        /// only.
        /// </summary>
        private List<PropertiesGraphicsBase> GetSerializedList(IEnumerable<GraphicsBase> selectedItems)
        {
            return selectedItems.Select(item => item.CreateSerializedObject()).ToList();
        }
        #endregion

        #region Fields

        private List<int> m_indexesBefore;
        private List<PropertiesGraphicsBase> m_itemsSelectedBefore;

        private List<int> m_indexesAfter;
        private List<PropertiesGraphicsBase> m_itemsSelectedAfter;
        #endregion
    }
}
