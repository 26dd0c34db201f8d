/*
 * Exports an UltraGrid to an Excel 2007 workbook or template, and fills Worksheet cells with
 * single values, rows, DataTables or object collections. Export has the Infragistics exporter
 * build the workbook, deletes any existing target file, and saves it. If that save throws, it
 * saves again under a swapped extension. The worksheet helpers return the same worksheet so calls
 * can be chained. InsertDataTable and InsertData both border a region through
 * SetDefaultTableCellStyle and format it as a table, then write a header row of names with one row
 * per record below it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using Infragistics.Documents.Excel;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;

namespace ValvaRia.ExcelExtensions
{
    /// <summary>
    /// ValvaRia.ExcelExtensions.ExcelWorkbookExtensions
    /// </summary>
    public static class ExcelWorkbookExtensions
    {
        /// <summary>
        /// 导出excel
        /// </summary>
        /// <param name="excelExporter"></param>
        /// <param name="grid"></param>
        /// <param name="file"></param>
        /// <param name="asTemplate"></param>
        /// <returns></returns>
        public static string Export(
            this UltraGridExcelExporter excelExporter,
            UltraGrid grid,
            string file,
            bool asTemplate)
        {
            // Lowercased so that an extension such as ".XLS" still matches in the fallback check
            // further down.
            string ext = Path.GetExtension(file).ToLower();
            WorkbookFormat format = asTemplate ? WorkbookFormat.Excel2007Template : WorkbookFormat.Excel2007;
            string newExt = asTemplate ? ".xltx" : ".xlsx";
            string oldExt = asTemplate ? ".xlt" : ".xls";

            Workbook workbook = excelExporter.Export(grid);
            // The existing file is removed first so that the new workbook replaces it rather than
            // being merged with it.
            if (File.Exists(file))
            {
                File.Delete(file);
            }
            // The chosen format, not the file's extension, decides what Save writes, so the
            // fallback below still writes 2007 content.
            workbook.SetCurrentFormat(format);
            try
            {
                // On success the caller gets back the path it passed in.
                workbook.Save(file);
                return file;
            }
            catch
            {
                //file is opened in excel.. change it and save.. 
            }
            // If the first save failed, the extension is swapped: "report.xls" becomes
            // "report.xlsx", and "report.xlsx" (or any other extension) becomes "report.xls"; with
            // a template the pair is ".xlt"/".xltx".
            if (ext == oldExt)
            {
                file = Path.ChangeExtension(file, newExt);
            }
            else
            {
                file = Path.ChangeExtension(file, oldExt);
            }
            // This second save is not wrapped, so an exception here reaches the caller; the
            // returned path tells the caller which file was actually written.
            workbook.Save(file);
            return file;
        }
        /// <summary>
        /// 导出excel
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="exporter"></param>
        /// <param name="file"></param>
        /// <param name="asTemplate"></param>
        /// <returns></returns>
        public static string ExportExcel(this UltraGrid grid, UltraGridExcelExporter exporter, string file, bool asTemplate)
        {
            // Grid-first form of Export with the same behaviour and return value.
            return Export(exporter, grid, file, asTemplate);
        }
        /// <summary>
        /// 设置指定位置的值。为了方便调用。扩展名称：Worksheet。vs出来的智能提示比较方便。
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="value"></param>
        /// <param name="rowIndex"></param>
        /// <param name="columnIndex"></param>
        /// <returns></returns>
        public static Worksheet SetValue(this Worksheet worksheet, object value, int rowIndex = 0, int columnIndex = 0)
        {
            // Both indices are zero-based, so the defaults write to the top-left cell.
            worksheet.Rows[rowIndex].Cells[columnIndex].Value = value;
            return worksheet;
        }
        /// <summary>
        /// 自动匹配宽度
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="startColumnIndex"></param>
        /// <param name="columnCount"></param>
        /// <returns></returns>
        public static Worksheet AutoFitWithColumn(this Worksheet worksheet, int startColumnIndex = 0, int columnCount = 1)
        {
            for (int i = 0; i < columnCount; i++)
            {
                // Fits columns startColumnIndex through startColumnIndex + columnCount - 1; for
                // example start 2 and count 3 fits columns 2, 3 and 4, and a count of zero fits
                // nothing.
                worksheet.Columns[i + startColumnIndex].AutoFitWidth();
            }
            return worksheet;
        }
        /// <summary>
        /// 设置指定行的值
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="values"></param>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public static Worksheet SetValueInRow(this Worksheet worksheet, int rowIndex = 0, params object[] values)
        {
            // Values go left to right from column 0; because values is params, rowIndex must be
            // passed explicitly whenever values are given.
            for (int i = 0; i < values.Length; i++)
            {
                worksheet.SetValue(values[i], rowIndex, i);
            }
            return worksheet;
        }
        /// <summary>
        /// 将DataTable的内容填充进Worksheet
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="dataTable"></param>
        /// <param name="startRowIndex"></param>
        /// <param name="startColumnIndex"></param>
        /// <returns></returns>
        public static Worksheet InsertDataTable(this Worksheet worksheet, DataTable dataTable, int startRowIndex = 0, int startColumnIndex = 0)
        {
            //准备区域，将第一行加粗
            WorksheetRegion tableHeardRegion = new WorksheetRegion(worksheet, startRowIndex, startColumnIndex, dataTable.Rows.Count + startRowIndex, dataTable.Columns.Count + startColumnIndex - 1);
            // The region covers the header row plus one row per data row: 3 rows and 4 columns at
            // (0,0) give rows 0–3 and columns 0–3. Borders are set before FormatAsTable, whose
            // true argument treats the first row as headers.
            SetDefaultTableCellStyle(tableHeardRegion);
            tableHeardRegion.FormatAsTable(true);

            //列头
            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                // Column names fill the first row of the region.
                worksheet.SetValue(dataTable.Columns[i].ColumnName, startRowIndex, startColumnIndex + i);
            }
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow row = dataTable.Rows[i];
                for (int j = 0; j < row.ItemArray.Length; j++)
                {
                    // Data starts one row below the header, and ItemArray supplies the values in
                    // column order.
                    worksheet.SetValue(row.ItemArray[j], i + startRowIndex + 1, j + startColumnIndex);
                }
            }
            return worksheet;
        }
        /// <summary>
        /// 将数据插入到Worksheet
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="worksheet"></param>
        /// <param name="dataCollection"></param>
        /// <param name="startRowIndex"></param>
        /// <param name="startColumnIndex"></param>
        /// <returns></returns>
        public static Worksheet InsertData<T>(this Worksheet worksheet, IEnumerable<T> dataCollection, int startRowIndex = 0, int startColumnIndex = 0)
        {
            // A null or empty sequence leaves the sheet untouched; Count() enumerates the
            // sequence, which is then enumerated again below.
            if (dataCollection == null || dataCollection.Count() <= 0)
            {
                return worksheet;
            }

            var fistModel = dataCollection.FirstOrDefault();

            //反射出属性
            var properties = fistModel.GetType().GetProperties();
            // Columns come from the public properties of the first item's runtime type, not of T,
            // and that same property list is used to read every later item.
            WorksheetRegion tableHeardRegion = new WorksheetRegion(worksheet, startRowIndex, startColumnIndex, (dataCollection.Count() + startRowIndex), ((properties.Length + startColumnIndex) - 1));
            SetDefaultTableCellStyle(tableHeardRegion);
            tableHeardRegion.FormatAsTable(true);
            //列头
            for (int i = 0; i < properties.Length; i++)
            {
                worksheet.SetValue(properties[i].Name, startRowIndex, startColumnIndex + i);
            }
            // Counts the items written so far, so the n-th item (zero-based) lands on row
            // startRowIndex + n + 1.
            int rowIndex = 0;
            foreach (var rowItem in dataCollection)
            {
                //值将每个属性循环
                for (int j = 0; j < properties.Length; j++)
                {
                    // Reads the property through reflection; a null value is written to the cell
                    // unchanged.
                    var value = properties[j].GetValue(rowItem);
                    worksheet.SetValue(value, rowIndex + startRowIndex + 1, j + startColumnIndex);
                }
                rowIndex++;
            }

            return worksheet;
        }
        /// <summary>
        /// 设置表格默认样式
        /// </summary>
        /// <param name="region"></param>
        private static void SetDefaultTableCellStyle(WorksheetRegion region)
        {
            // Both bounds are inclusive, and every cell in the region gets a thin black border on
            // all four sides.
            for (int row = region.FirstRow; row <= region.LastRow; row++)
            {
                WorksheetRow w_Row = region.Worksheet.Rows[row];
                for (int column = region.FirstColumn; column <= region.LastColumn; column++)
                {
                    w_Row.Cells[column].CellFormat.LeftBorderColorInfo = Color.Black;
                    w_Row.Cells[column].CellFormat.LeftBorderStyle = CellBorderLineStyle.Thin;
                    w_Row.Cells[column].CellFormat.BottomBorderColorInfo = Color.Black;
                    w_Row.Cells[column].CellFormat.BottomBorderStyle = CellBorderLineStyle.Thin;
                    w_Row.Cells[column].CellFormat.TopBorderColorInfo = Color.Black;
                    w_Row.Cells[column].CellFormat.TopBorderStyle = CellBorderLineStyle.Thin;
                    w_Row.Cells[column].CellFormat.RightBorderColorInfo = Color.Black;
                    w_Row.Cells[column].CellFormat.RightBorderStyle = CellBorderLineStyle.Thin;
                }
            }
        }
    }
}
