/*
 * Reorders the selected graphics inside the canvas's GraphicsList and records each reorder in the
 * undo history. The four public methods only choose a target index. MoveSelection then takes every
 * selected item out, shifts the target to account for the removals, and reinserts the items as one
 * block at that index in their original relative order. A one-level move puts the block after the
 * unselected item that followed the last selected one, or before the item that preceded the first
 * selected one. When nothing is selected, the list and the history stay untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Core.Commands;
using ValvaRia.Draw.Core.Graphics;

namespace ValvaRia.Draw.Core
{
    public static class HelperFunctionsOrdering
    {
        /// <summary>
        /// Finds the last selected index i and returns i + 2, capped at Count, because the removal
        /// in MoveSelection lowers the target by one. Example: with 5 items and only index 2
        /// selected, this returns 4. MoveSelection lowers it to 3 and reinserts the item one place
        /// later than before.
        /// </summary>
        private static int FindIndexToMoveOneLevelUp(DrawingCanvas canvas)
        {
            for (int i = canvas.GraphicsList.Count - 1; i >= 0; i--)
            {
                if (((GraphicsBase)canvas.GraphicsList[i]).IsSelected)
                {
                    int next = i + 2;
                    if (next <= canvas.GraphicsList.Count)
                        return next;
                    return canvas.GraphicsList.Count;
                }
            }

            // Rien de sélectionné → ne rien faire
            return canvas.GraphicsList.Count;
        }

        /// <summary>
        /// Returns the first selected index minus one, floored at 0. No correction is needed,
        /// because MoveSelection only lowers targets above a removed index. Example: first selected
        /// at 3 gives 2. First selected at 0 or 1 gives 0.
        /// </summary>
        private static int FindIndexToMoveOneLevelDown(DrawingCanvas canvas)
        {
            for (int i = 0; i < canvas.GraphicsList.Count; i++)
            {
                if (((GraphicsBase)canvas.GraphicsList[i]).IsSelected)
                {
                    int prev = i - 1;
                    if (prev > 0)
                        return prev;
                    return 0; // tout en bas
                }
            }

            // Rien de sélectionné → ne rien faire
            return 0;
        }

        private static void MoveSelection(DrawingCanvas canvas, int targetIndex)
        {
            // Valid targets run from 0 to Count inclusive, where Count means after the last item.
            // A bad target throws before the list is changed.
            if (targetIndex < 0 || targetIndex > canvas.GraphicsList.Count)
                throw new ArgumentOutOfRangeException("targetIndex");

            // The command is created before any removal, and NewState is called only after
            // reinsertion, so the two calls bracket the whole reorder.
            var command = new CommandChangeOrder(canvas);

            // Filled from the highest index down, so it holds the selection in reverse order.
            var selected = new List<GraphicsBase>();

            // Supprimer les sélectionnés en partant de la fin
            for (int i = canvas.GraphicsList.Count - 1; i >= 0; i--)
            {
                GraphicsBase current = (GraphicsBase)canvas.GraphicsList[i];
                if (current.IsSelected)
                {
                    selected.Add(current);
                    // Walking backwards keeps the indices of items not yet visited valid after
                    // each Remove. Each removal below the target lowers the target by one, so it
                    // still points next to the same unselected item.
                    canvas.GraphicsList.Remove(current);

                    // Si targetIndex pointe après un élément supprimé, on doit le ramener en arrière
                    if (targetIndex > i)
                        targetIndex--;
                }
            }

            // Rien sélectionné → rien à faire
            if (selected.Count == 0)
                return;

            // Réinsérer dans l'ordre voulu
            foreach (GraphicsBase graphics in selected)
            {
                // Each insert at the same index pushes earlier inserts to the right. For example,
                // selected [d, b] comes back as b, d, which restores the original order.
                canvas.GraphicsList.Insert(targetIndex, graphics);
            }

            canvas.SetDefaultToolAndCursor();

            command.NewState(canvas);
            // One history entry covers all moved items.
            canvas.AddCommandToHistory(command);


        }

        public static void MoveOneLevelUp(DrawingCanvas canvas)
        {
            int target = FindIndexToMoveOneLevelUp(canvas);
            MoveSelection(canvas, target);
        }

        public static void MoveOneLevelDown(DrawingCanvas canvas)
        {
            int target = FindIndexToMoveOneLevelDown(canvas);
            MoveSelection(canvas, target);
        }

        /// <summary>
        /// Count as the target places the block after every unselected item.
        /// </summary>
        public static void MoveSelectionToFront(DrawingCanvas canvas)
        {
            MoveSelection(canvas, canvas.GraphicsList.Count);
        }

        /// <summary>
        /// Target 0 is never lowered during removal, so the block goes before every unselected
        /// item.
        /// </summary>
        public static void MoveSelectionToBack(DrawingCanvas canvas)
        {
            MoveSelection(canvas, 0);
        }
    }
}
