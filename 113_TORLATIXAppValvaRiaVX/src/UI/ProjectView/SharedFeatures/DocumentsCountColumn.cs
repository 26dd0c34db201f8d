/*
 * Adds and maintains a grid column showing how many documents belong to each row. Counts are
 * written into the cells as text and parsed back when read.
 */
using static TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Enums;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Drawing;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.SharedFeatures
{
    /// <summary>
    /// Class used to manage DocumentsCount cells
    /// used to count documents per sewer
    /// </summary>
    public static class DocumentsCountColumn
    {
        public static string ColumnKey = "DocumentsCount";
        /// <summary>
        /// Loaded once when the class is first used; the same image is assigned to the header of
        /// every grid that gets this column.
        /// </summary>
        private static Image DisplayImage = global::ValvaRia.SharedResources.Resources.MultimediaIcon16x16(CellImage.MultiDocuments.ToString());

        public static void AppendDocumentCountColumn(this UltraGrid Grid, Color backColor)
        {
            var columns = Grid.DisplayLayout.Bands[0].Columns;

            // The column goes into the first band only.
            var col = columns.Add(ColumnKey);
            col.Header.Caption = string.Empty;
            col.Hidden = false;
            col.CellActivation = Activation.NoEdit;
            col.Header.Appearance.Image = DisplayImage;
            col.Header.Appearance.ImageHAlign = HAlign.Center;
            col.Header.Appearance.BackColor = backColor;
            col.AutoSizeMode = ColumnAutoSizeMode.AllRowsInBand;
            col.Width = 1;
            col.CellAppearance.TextHAlign = HAlign.Center;
        }

        public static void UpdateDocumentsCount(this UltraGridRow row, IMainObjectRowModel mainObjectRowModel)
        {
            UpdateDocumentsCount(row, mainObjectRowModel.GetDocumentsCount());
        }

        public static void UpdateDocumentsCount(this UltraGridRow row, int count)
        {
            // Zero or negative counts leave the cell blank: 3 shows "3" and 0 shows nothing.
            row.Cells[ColumnKey].Value = count > 0 ? count.ToString() : string.Empty;
        }

        public static int GetDocumentsCount(this UltraGridRow row, int defaultValue)
        {
            // A blank or non-numeric cell yields defaultValue, so a row written with 0 reads back
            // as defaultValue, not 0.
            return int.TryParse(Convert.ToString(row.Cells[ColumnKey].Value), out var count) ? count : defaultValue;
        }
    }
}
