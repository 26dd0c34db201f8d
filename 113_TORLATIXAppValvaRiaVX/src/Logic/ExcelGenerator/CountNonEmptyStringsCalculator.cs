/*
 * Counts the rows whose cell in the summary's source column holds non-empty text, as an
 * Infragistics grid custom summary: Begin resets the shared counter, Aggregate runs once per row,
 * and End returns the total.
 */
using System;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ExcelGenerator
{
    /// <summary>
    /// Spočtě počet všech neprázdných stringů
    /// </summary>
    class CountNonEmptyStringsCalculator : ICustomSummaryCalculator
    {
        private int m_total;

        public void BeginCustomSummary(SummarySettings summarySettings, RowsCollection rows)
        {
            m_total = 0;
        }

        public void AggregateCustomSummary(SummarySettings summarySettings, UltraGridRow row)
        {
            object value = row.GetCellValue(summarySettings.SourceColumn);
            // Null, DBNull and values whose ToString is empty are skipped; whitespace-only text is
            // still counted.
            if(value == null || value is DBNull || string.IsNullOrEmpty(value.ToString()))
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
