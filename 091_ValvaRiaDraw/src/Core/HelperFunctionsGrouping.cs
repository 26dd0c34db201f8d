/*
 * Groups selected canvas graphics into one group rectangle and splits such a group back into its
 * members, keeping z-order and recording undo history. Each editing path first checks its Can
 * method, snapshots the selection with a CommandSelectionTransformState, edits GraphicsList, then
 * stores the new state and adds the command to the canvas history. CreateSymbolFromSelection
 * reuses the grouping path to turn a non-empty selection into one group, or returns an already
 * selected group unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using ValvaRia.Draw.Core.Commands;
using ValvaRia.Draw.Core.Graphics;

namespace ValvaRia.Draw.Core
{
    public static class HelperFunctionsGrouping
    {
        /// <summary>
        /// True only when exactly one graphic is selected and it is a GraphicsGroupRectangle.
        /// </summary>
        public static bool CanUngroup(DrawingCanvas drawingCanvas)
        {
            if (drawingCanvas.SelectionCount == 0 || !IsSelectedOnlySymbol(drawingCanvas))
            {
                return false;
            }

            return true;
        }

        public static void Ungroup(DrawingCanvas drawingCanvas)
        {
            if (!CanUngroup(drawingCanvas))
            {
                return;
            }

            // Created before any change so it captures the pre-ungroup state for undo.
            CommandSelectionTransformState transformCommand = new CommandSelectionTransformState(drawingCanvas);

            GraphicsGroupRectangle group = GetSelectedGroup(drawingCanvas);
            // The group's index is kept so its members take its place in the z-order.
            var groupIndex = drawingCanvas.GraphicsList.IndexOf(group);

            drawingCanvas.GraphicsList.Remove(group);

            // Iterates a reversed copy, so removing from NestedGraphics is allowed and repeated
            // inserts at one index restore the original order: members A, B, C are inserted as C,
            // then B, then A, ending as A, B, C.
            group.NestedGraphics.AsEnumerable().Reverse().ToList().ForEach(nestedGraphic =>
            {
                nestedGraphic.IsSelected = true;
                // Carries the group's rotation over to each freed member.
                nestedGraphic.Rotate(group.RotationAngle, group.RotationCenter);

                group.NestedGraphics.Remove(nestedGraphic);
                drawingCanvas.GraphicsList.Insert(groupIndex, nestedGraphic);
            });

            drawingCanvas.SetDefaultToolAndCursor();
            drawingCanvas.RefreshClip();

            transformCommand.NewState(drawingCanvas);
            drawingCanvas.AddCommandToHistory(transformCommand);
        }

        /// <summary>
        /// Needs at least two selected graphics.
        /// </summary>
        public static bool CanGroup(DrawingCanvas drawingCanvas)
        {
            if (drawingCanvas.SelectionCount < 2 || IsSelectedOnlySymbol(drawingCanvas))
            {
                return false;
            }

            return true;
        }

        public static void Group(DrawingCanvas drawingCanvas)
        {
            if (!CanGroup(drawingCanvas))
            {
                return;
            }

            DoGroup(drawingCanvas);
        }

        public static bool CanCreateSymbolFromSelection(DrawingCanvas canvas)
        {
            return canvas.Selection.Any();
        }

        /// <summary>
        /// Returns null for an empty selection; a single selected group is returned as is, and any
        /// other selection, even one graphic, is wrapped in a new group first.
        /// </summary>
        public static GraphicsGroupRectangle CreateSymbolFromSelection(DrawingCanvas canvas)
        {
            if (!CanCreateSymbolFromSelection(canvas))
            {
                return null;
            }

            //do not group symbol
            if (!IsSelectedOnlySymbol(canvas))
            {
                DoGroup(canvas);
            }

            canvas.SetDefaultToolAndCursor();

            return GetSelectedGroup(canvas);
        }

        private static void DoGroup(DrawingCanvas drawingCanvas)
        {
            CommandSelectionTransformState transformCommand = new CommandSelectionTransformState(drawingCanvas);

            List<GraphicsBase> selectedGraphics = drawingCanvas.Selection.ToList();
            Rect calculatedBoundaries = CalculateSymbolBounds(selectedGraphics, drawingCanvas.Width, drawingCanvas.Height);

            GraphicsGroupRectangle group = new GraphicsGroupRectangle(calculatedBoundaries.Left,
                calculatedBoundaries.Top, calculatedBoundaries.Right, calculatedBoundaries.Bottom, 1d, 0d, default(Point));
            // Found before removal, since this index only means something while the selected
            // graphics are still in GraphicsList.
            int groupParentIndex = FindLastSelectedIndex(selectedGraphics, drawingCanvas.GraphicsList);

            selectedGraphics.ForEach(g =>
            {
                drawingCanvas.GraphicsList.Remove(g);
                group.NestedGraphics.Add(g);
                g.IsSelected = false;
            });

            // All removed items sat at or before the last selected index, so subtracting count - 1
            // gives the slot just after the remaining graphics that lay below it. Example: list X,
            // S1, Y, S2 with S1 and S2 selected gives 3 - 2 + 1 = 2, so the group lands after X
            // and Y.
            groupParentIndex = groupParentIndex - selectedGraphics.Count + 1;
            drawingCanvas.GraphicsList.Insert(groupParentIndex, group);

            group.IsSelected = true;
            drawingCanvas.SetDefaultToolAndCursor();
            drawingCanvas.RefreshClip();

            transformCommand.NewState(drawingCanvas);
            drawingCanvas.AddCommandToHistory(transformCommand);
        }

        /// <summary>
        /// Scans from the top of the z-order down and matches by Id; throws
        /// InvalidOperationException if no selected graphic is in the list.
        /// </summary>
        private static int FindLastSelectedIndex(List<GraphicsBase> selectedGraphics, VisualCollection graphicsList)
        {
            for (int i = graphicsList.Count - 1; i >= 0; i--)
            {
                GraphicsBase currentItem = (GraphicsBase)graphicsList[i];

                if (selectedGraphics.Exists(selectedItem => selectedItem.Id == currentItem.Id))
                {
                    return i;
                }
            }

            throw new InvalidOperationException("None of the selected graphics exists in graphics list. Something has to be wrong. Maybe selected graphics were removed from graphicsList before calling this method?");
        }

        private static bool IsSelectedOnlySymbol(DrawingCanvas drawingCanvas)
        {
            return drawingCanvas.SelectionCount == 1 && drawingCanvas.Selection.FirstOrDefault() is GraphicsGroupRectangle;
        }

        /// <summary>
        /// Minimums start at the canvas size and maximums at zero, so a graphic lying wholly past
        /// the far canvas edge does not move the minimum beyond it; with no graphics, the points
        /// (width, height) and (0, 0) make the Rect span the whole canvas.
        /// </summary>
        private static Rect CalculateSymbolBounds(IEnumerable<GraphicsBase> selectedGraphics, double backgroundWidth, double backgroundHeight)
        {
            double minX = backgroundWidth;
            double maxX = 0;
            double minY = backgroundHeight;
            double maxY = 0;

            foreach (GraphicsBase selectedGraphic in selectedGraphics)
            {
                Rect selectionRectangle = selectedGraphic.GetSelectionRectangle();

                if (selectionRectangle.TopLeft.X < minX)
                {
                    minX = selectionRectangle.TopLeft.X;
                }

                if (selectionRectangle.TopLeft.Y < minY)
                {
                    minY = selectionRectangle.TopLeft.Y;
                }

                if (selectionRectangle.BottomRight.X > maxX)
                {
                    maxX = selectionRectangle.BottomRight.X;
                }

                if (selectionRectangle.BottomRight.Y > maxY)
                {
                    maxY = selectionRectangle.BottomRight.Y;
                }
            }

            return new Rect(new Point(minX, minY), new Point(maxX, maxY));
        }

        /// <summary>
        /// Returns null when nothing is selected or the first selected graphic is not a group.
        /// </summary>
        private static GraphicsGroupRectangle GetSelectedGroup(DrawingCanvas canvas)
        {
            return canvas.Selection.FirstOrDefault() as GraphicsGroupRectangle;
        }
    }
}
