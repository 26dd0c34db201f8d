// The catalog editor's Excel exchange (declared nowhere; written from its callers in ObservationCatalogEditor.Import.cs):
// each table of a data set as a worksheet of its name, the column names in the first row.
using System;
using System.Data;
using System.Linq;
using Infragistics.Documents.Excel;

namespace TORLATIX.Office
{
    public class OfficeLib
    {
        /// <summary>Writes every table of the data set to a worksheet of the workbook file; false when writing fails.</summary>
        public bool ExportToExcel(DataSet dataSet, string targetFilePath)
        {
            try
            {
                var workbook = new Workbook();
                foreach (DataTable table in dataSet.Tables)
                {
                    Worksheet sheet = workbook.Worksheets.Add(table.TableName);
                    for (int col = 0; col < table.Columns.Count; col++)
                        sheet.Rows[0].SetCellValue(col, table.Columns[col].ColumnName);
                    int row = 1;
                    foreach (DataRow dataRow in table.Rows)
                    {
                        if (dataRow.RowState == DataRowState.Deleted) continue;
                        for (int col = 0; col < table.Columns.Count; col++)
                        {
                            object value = dataRow[col];
                            sheet.Rows[row].SetCellValue(col, value == DBNull.Value ? null : value is Guid guid ? guid.ToString() : value);
                        }
                        row++;
                    }
                }
                workbook.Save(targetFilePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Reads the worksheet of that name into a table of text columns named by its first row (null without such a sheet).</summary>
        public object ImportFromExcel(string sourceFilePath, string sheetName)
        {
            Workbook workbook = Workbook.Load(sourceFilePath);
            if (!workbook.Worksheets.Exists(sheetName)) return null;
            var rows = workbook.Worksheets[sheetName].Rows.ToList();
            var table = new DataTable(sheetName);
            if (rows.Count == 0) return table;
            foreach (WorksheetCell cell in rows[0].Cells)
                table.Columns.Add(Convert.ToString(cell.Value), typeof(string));
            foreach (WorksheetRow row in rows.Skip(1))
            {
                DataRow dataRow = table.NewRow();
                for (int col = 0; col < table.Columns.Count; col++)
                {
                    object value = row.GetCellValue(col);
                    dataRow[col] = value == null || (value is string s && s.Length == 0) ? (object)DBNull.Value : Convert.ToString(value);
                }
                table.Rows.Add(dataRow);
            }
            return table;
        }
    }
}
