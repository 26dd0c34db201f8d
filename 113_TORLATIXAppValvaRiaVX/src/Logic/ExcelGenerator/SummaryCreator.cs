/*
 * Adds bold, centred summary footers to the first band of an UltraGrid for configured section and
 * media columns. Each footer shows text built from the value already in the grid's last row, not a
 * value computed by the grid. If any configured column exists, row summaries are switched on and
 * that last row is deleted from the bound DataTable. The footer text is fixed when each summary is
 * built, so it must be built before the row is removed.
 */
using System.Data;
using TORLATIX.ValvaRia.DataExchange.Database;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ExcelGenerator
{
    internal class SummaryCreator
    {
        /// <summary>
        /// The grid must be bound to a DataTable with at least one row. Section columns get the
        /// project unit in their footer; media columns get a whole number with no unit.
        /// </summary>
        public void CreateSummary(UltraGrid grid, string projectUnit)
        {
            bool isSummaryNecessary = false;
            foreach (var sectionColumnName in ExportConsts.SummaryFields)
            {
                // The method returns true for any configured column present in band 0, so one
                // match is enough to trigger the row removal below.
                isSummaryNecessary |= CreateSummaryColumn(grid, projectUnit, sectionColumnName,
                SummaryType.Sum);
            }

            foreach (var mediaColumnName in ExportConsts.ObsMediaFields)
            {
                isSummaryNecessary |= CreateMediaSummaryColumn(grid, mediaColumnName,
                    SummaryType.Sum);
            }

            if (isSummaryNecessary)
            {
                grid.DisplayLayout.Override.AllowRowSummaries = AllowRowSummaries.Default;
                // This runs after every BuildSummary call has already read the last row into its
                // format string, so the footers keep the value of the row being deleted.
                RemoveLastRow(grid);
            }
        }

        private void RemoveLastRow(UltraGrid grid)
        {
            // The cast throws if the grid is bound to anything other than a DataTable, and
            // RemoveAt(-1) throws on an empty table.
            var dataTable = (DataTable)grid.DataSource;
            var rows = dataTable.Rows;
            rows.RemoveAt(rows.Count - 1);
            // This commits the deletion so the row does not stay in the table as a pending deleted
            // row.
            dataTable.AcceptChanges();
        }

        //creates Sum in ObservationGrid
        private bool CreateSummaryColumn(UltraGrid grid, string projectUnit, string sectionColumnName,
            SummaryType summaryType)
        {
            if (!grid.DisplayLayout.Bands[0].Columns.Exists(sectionColumnName))
            {
                return false;
            }
            var col = grid.DisplayLayout.Bands[0].Columns[sectionColumnName];
            BuildSummary(sectionColumnName, col, grid, projectUnit, summaryType);
            return true;
        }

        private bool CreateMediaSummaryColumn(UltraGrid grid, string sectionColumnName,
               SummaryType summaryType)
        {
            if (!grid.DisplayLayout.Bands[0].Columns.Exists(sectionColumnName))
            {
                return false;
            }
            var col = grid.DisplayLayout.Bands[0].Columns[sectionColumnName];
            // A null unit makes BuildSummary use the whole-number format with no unit suffix.
            BuildSummary(sectionColumnName, col, grid, null, summaryType);
            return true;
        }

        private void BuildSummary(string name, UltraGridColumn col, UltraGrid grid, string projectUnit,
            SummaryType summaryType)
        {
            // The summary key is the column name, so a second call for the same column keeps the
            // first footer and its text.
            if (grid.DisplayLayout.Bands[0].Summaries.Exists(name))
            {
                return;
            }

            SummarySettings summarySettings = grid.DisplayLayout.Bands[0].Summaries.Add(name, summaryType, col);
            summarySettings.SummaryPositionColumn = col;
            summarySettings.SummaryPosition = SummaryPosition.UseSummaryPositionColumn;
            summarySettings.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            summarySettings.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
            grid.DisplayLayout.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;


            // For example, a last-row value of 12.3 with unit "m" gives "12.30 m", and a media
            // value of 7.6 gives "8".
            summarySettings.DisplayFormat = projectUnit == null
                ? $"{GetSumValueFromLastRow(name, grid):0}"
                : $"{GetSumValueFromLastRow(name, grid):0.00} {projectUnit}";
        }

        //Summenzeile des Grids enthält keine Daten, daher wird der Wert der letzten Zeile ausgelesen
        private decimal GetSumValueFromLastRow(string col, UltraGrid grid)
        {
            // The value is read through the grid rows rather than the DataTable, so it must be
            // called while the last row is still present.
            var column = grid.DisplayLayout.Bands[0].Columns[col];
            //the resulting csvTable already contains a sum row
            System.Object value = grid.Rows[grid.Rows.Count - 1].GetCellValue(column);
            if (value != null)
            {
                // The cell is parsed from its string form, so text that is not a number falls
                // through to zero instead of throwing.
                if (decimal.TryParse(value.ToString(), out decimal sum))
                {
                    return sum;

                }
            }

            //no other knowledge about the source information... a simple "0" will do fine here. 
            return System.Decimal.Zero;
        }



    }
}
