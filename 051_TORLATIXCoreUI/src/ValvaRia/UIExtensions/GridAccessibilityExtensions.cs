/*
 * Gives every cell of an Infragistics UltraGrid an accessible name equal to its column key. It
 * labels existing rows at once, then reapplies the names through InitializeRow and AfterCellUpdate
 * handlers.
 */
using Infragistics.Win.UltraWinGrid;

namespace ValvaRia.UIExtensions
{
    public static class GridAccessibilityExtensions
    {
        /// <summary>
        /// Each call subscribes both handlers again, so repeated calls run them several times per
        /// event; they only reassign names.
        /// </summary>
        public static void SetupGridAccessibility(this UltraGrid grid)
        {
            if (grid == null) return;

            if (string.IsNullOrEmpty(grid.AccessibleName))
            {
                grid.AccessibleName = grid.Name;
            }

            // Zellen initial markieren
            grid.UpdateAllCellsAccessibility();

            // Für zukünftige Zeilen (z. B. Neu/Ausgeblendet)
            grid.InitializeRow += Grid_InitializeRow;

            // Falls Cell-Werte gesetzt/geändert werden (Dropdown/Text), Name aktualisieren
            grid.AfterCellUpdate += Grid_AfterCellUpdate;
        }

        public static void UpdateAllCellsAccessibility(this UltraGrid grid)
        {
            if (grid == null) return;

            // Group-by rows are skipped, so only cells of data rows get names here.
            foreach (UltraGridRow row in grid.Rows.GetAllNonGroupByRows())
                SetRowCellsAccessibility(row);
        }

        private static void Grid_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            SetRowCellsAccessibility(e.Row);
        }

        private static void Grid_AfterCellUpdate(object sender, CellEventArgs e)
        {
            if (e.Cell != null)
                e.Cell.AccessibilityObject.Name = e.Cell.Column.Key;
        }

        private static void SetRowCellsAccessibility(UltraGridRow row)
        {
            if (row == null) return;

            foreach (UltraGridCell cell in row.Cells)
                cell.AccessibilityObject.Name = cell.Column.Key;
        }
    }
}
