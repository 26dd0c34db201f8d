/*
 * Adds and maintains a grid column for the number of inspections on each row, where a number is
 * shown only when a row has more than one.
 */
using static TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Enums;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Drawing;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.SharedFeatures
{
    public static class InspectionsCountColumn
    {
        public static string ColumnKey = "InspectionsCount";
        private static Image DisplayImage = global::ValvaRia.SharedResources.Resources.MultimediaIcon16x16(CellImage.MultiInspections.ToString());

        public static void AppendInspectionCountColumn(this UltraGrid Grid, Color backColor)
        {
            var columns = Grid.DisplayLayout.Bands[0].Columns;

            // The column has no caption and its cells cannot be edited; the inspections icon in
            // the header identifies it.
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

        public static void UpdateInspectionsCount(this UltraGridRow row, IMainObjectRowModel mainObjectRowModel)
        {
            UpdateInspectionsCount(row, mainObjectRowModel.GetInspectionsCount());
        }

        public static void UpdateInspectionsCount(this UltraGridRow row, int count)
        {
            // Counts below 2 leave the cell blank: one inspection gives an empty cell and four
            // give "4".
            row.Cells[ColumnKey].Value = count < 2 ? string.Empty : count.ToString();
        }

        public static int GetInspectionsCount(this UltraGridRow row, int defaultValue)
        {
            // A blank cell fails to parse, so a row with one inspection reads back as defaultValue
            // rather than 1.
            return int.TryParse(Convert.ToString(row.Cells[ColumnKey].Value), out var count) ? count : defaultValue;
        }
    }
}
