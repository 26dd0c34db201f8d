/*
 * Implements copy, cut and paste of drawing shapes through an in-memory clipboard held on the
 * DrawingCanvas, not the system clipboard. Copy stores the serialized properties of the selected
 * shapes. Paste rebuilds shapes from them, so the same content can be pasted again and again.
 * Paste replaces the selection with the new shapes, snaps them to the grid and records each
 * addition in the command history. The Can* checks guard each action.
 */
using System.Linq;
using System.Windows;
using System.Windows.Media; //for Visual
using ValvaRia.Draw.Core.Commands;
using ValvaRia.Draw.Core.Graphics;

namespace ValvaRia.Draw.Core
{
    public static class HelperFunctionsClipboard
    {
        public static bool CanCopy(DrawingCanvas canvas)
        {
            return canvas.SelectionCount > 0;
        }

        public static void Copy(DrawingCanvas canvas)
        {
            if (!CanCopy(canvas)) return;

            // ToArray builds the array now, so later selection changes don't alter what was
            // stored.
            var dataToClipboard = canvas.Selection.Select(g => g.CreateSerializedObject()).ToArray();

            SetDataInClipboard(canvas, dataToClipboard);
        }

        public static bool CanCut(DrawingCanvas canvas)
        {
            return CanCopy(canvas);
        }

        public static void Cut(DrawingCanvas canvas)
        {
            if (!CanCut(canvas)) return;
            // Copy has to run first, while the shapes are still selected. After DeleteSelection
            // there would be nothing to copy.
            Copy(canvas);
            HelperFunctions.DeleteSelection(canvas);
        }

        public static bool CanPaste(DrawingCanvas canvas)
        {
            // Any non-null array counts, even an empty one. Paste's loop then adds nothing.
            return IsDataInClipboard(canvas);
        }

        public static void Paste(DrawingCanvas canvas)
        {
            if (!CanPaste(canvas)) return;

            var clipboardData = GetDataFromClipboard(canvas);

            if (null == clipboardData) return;

            // The context-menu position is used only while the canvas has focus. Otherwise it is
            // null, and each shape snaps near its own original position.
            Point? mouseClickPosition = canvas.IsFocused ? canvas.LastContextMenuPosition : (Point?)null;

            HelperFunctions.UnselectAll(canvas); //ALLE die vorher selektierten wieder deselektieren

            // This is set from the first shape only when there is a click position, and the later
            // shapes reuse it. Without a click position it stays null, so each shape computes its
            // own snap offset.
            Vector? groupOffset = null;

            foreach (PropertiesGraphicsBase graphicsProperties in clipboardData)
            {
                GraphicsBase copiedGraphicsBase = graphicsProperties.CreateGraphics();
                // Marking the copies as selected makes the pasted shapes the new selection after
                // UnselectAll.
                copiedGraphicsBase.IsSelected = true;
                canvas.GraphicsList.Add(copiedGraphicsBase);

                // Handle 1 is the reference point that gets moved onto the paste position. With
                // several shapes and a click position, the first shape's handle 1 lands on the
                // grid point and the others get the same offset, keeping their layout.
                Point copiedGraphicsBaseStartPoint = copiedGraphicsBase.GetHandle(1);

                Point pastePosition = mouseClickPosition ?? copiedGraphicsBaseStartPoint;
                pastePosition = canvas.GetNearestGridPointPosition(pastePosition);

                // For example, first handle at (10,10) and snapped click point (100,50) give an
                // offset of (90,40). A second shape with its handle at (30,20) also moves by
                // (90,40), to (120,60).
                Vector vectorToMove = groupOffset ?? (pastePosition - copiedGraphicsBaseStartPoint);
                if (mouseClickPosition.HasValue) groupOffset = vectorToMove;
                copiedGraphicsBase.Move(vectorToMove.X, vectorToMove.Y);

                // Each pasted shape becomes its own CommandAdd entry in the history.
                canvas.AddCommandToHistory(new CommandAdd(copiedGraphicsBase));
            }

            canvas.SetDefaultToolAndCursor();
            canvas.RefreshClip();
        }

        #region clipboard
        private static bool IsDataInClipboard(DrawingCanvas canvas)
        {
            return canvas.ClipboardInMemory != null;
        }
        private static void SetDataInClipboard(DrawingCanvas canvas, PropertiesGraphicsBase[] data)
        {
            canvas.ClipboardInMemory = data;
        }
        private static PropertiesGraphicsBase[] GetDataFromClipboard(DrawingCanvas canvas)
        {
            return canvas.ClipboardInMemory;
        }
        #endregion
    }
}
