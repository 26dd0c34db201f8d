using System;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ExcelGenerator
{
    /// <summary>
    /// Spočtě počet všech true values
    /// </summary>
    class CountTrueValueCalculator : ICustomSummaryCalculator
    {
        /// <summary>
        /// Reset at the start of each summary pass.
        /// </summary>
        private int m_total;

        public void BeginCustomSummary(SummarySettings summarySettings, RowsCollection rows)
        {
            m_total = 0;
        }

        public void AggregateCustomSummary(SummarySettings summarySettings, UltraGridRow row)
        {
            object value = row.GetCellValue(summarySettings.SourceColumn);
            // Counts only cells whose text parses as true, case-insensitively. "1", "yes", null
            // and DBNull are not counted.
            if(value == null || value is DBNull || !bool.TryParse(value.ToString(), out bool boolVal) || !boolVal)
            {
                return;
            }

            m_total++;
        }

        public object EndCustomSummary(SummarySettings summarySettings, RowsCollection rows)
        {
            return m_total;
        }
    }
}
