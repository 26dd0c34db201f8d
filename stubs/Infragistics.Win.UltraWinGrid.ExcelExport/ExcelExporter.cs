// Stand-in for Infragistics.Win.UltraWinGrid.ExcelExport (not served by any registry): writes
// what a grid shows (the visible columns in header order, their captions, the shown rows and
// their cell values) into a worksheet.
using System;
using System.ComponentModel;
using System.Linq;
using Infragistics.Documents.Excel;

namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
    public partial class UltraGridExcelExporter : Component
    {
        public UltraGridExcelExporter() { }

        public UltraGridExcelExporter(IContainer container) { container?.Add(this); }

        public Workbook Export(UltraGrid grid)
        {
            var workbook = new Workbook();
            Export(grid, workbook.Worksheets.Add("Sheet1"));
            return workbook;
        }

        public Workbook Export(UltraGrid grid, string fileName)
        {
            var workbook = Export(grid);
            workbook.Save(fileName);
            return workbook;
        }

        public Workbook Export(UltraGrid grid, Worksheet worksheet) => Export(grid, worksheet, 0, 0);

        public Workbook Export(UltraGrid grid, Worksheet worksheet, int startRow, int startColumn)
        {
            // Only band 0 and its top-level rows are written in this stub, whereas the library's
            // exporter also writes the rows of child bands.
            var band = grid.DisplayLayout.Bands[0];
            var columns = band.Columns.Where(c => !c.Hidden).OrderBy(c => c.Header.VisiblePosition).ThenBy(c => c.Index).ToList();
            var header = worksheet.Rows[startRow];
            for (int i = 0; i < columns.Count; i++)
            {
                header.Cells[startColumn + i].Value = columns[i].Header.Caption;
                header.Cells[startColumn + i].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
            }
            int r = startRow + 1;
            foreach (var row in grid.Rows.Where(x => !x.Hidden && !x.IsFilteredOut))
            {
                var target = worksheet.Rows[r++];
                for (int i = 0; i < columns.Count; i++)
                {
                    var cell = row.Cells[columns[i]];
                    object value = columns[i].ValueList != null ? cell.Text : cell.Value;
                    if (value is System.Drawing.Image) value = null;
                    target.Cells[startColumn + i].Value = value;
                }
            }
            return worksheet.Workbook;
        }
    }
}

namespace Infragistics.Win.UltraWinGrid.ExcelExport.DocumentExport { internal static class NamespaceMarker { } }
