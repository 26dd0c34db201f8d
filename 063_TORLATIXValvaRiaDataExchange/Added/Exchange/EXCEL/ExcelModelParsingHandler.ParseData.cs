using System.Collections.Generic;
using System.Linq;
using Infragistics.Documents.Excel;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL.ImportHandlers
{
    public partial class ExcelModelParsingHandler
    {
        /// <summary>
        /// The values of one data row in the columns ParseHeader keeps for this prefix, in the same order; an inspection
        /// row ends with the row's OBJ_Key, the key its section or node is found by. A pick-list caption is stored as its
        /// list value (the sheet's column names the list in ListItems, the list maps captions in Dictionaries). Null for
        /// a row without any value in these columns.
        /// </summary>
        private List<object> ParseData(WorksheetRow row, string worksheetName, string fieldPrefix)
        {
            var header = row.Worksheet.Rows[0];
            var columnCount = header.Cells.Count();
            var data = new List<object>();
            object objectKey = null;
            var hasValue = false;
            for (int ii = 0; ii < columnCount; ii++)
            {
                var column = RemoveReduntandPrefix(header.Cells[ii].GetText());
                var value = row.Cells[ii].Value;
                if (column == "OBJ_Key")
                {
                    objectKey = value;
                }
                if (!column.StartsWith(fieldPrefix))
                {
                    continue;
                }
                if (value is string text && m_listItems.TryGetValue(worksheetName, out var lists) && lists.TryGetValue(column, out var listName))
                {
                    value = GetValueFromDictionary(listName, text);
                }
                hasValue |= value != null && !string.IsNullOrWhiteSpace(value.ToString());
                data.Add(value);
            }
            if (fieldPrefix == "INS_")
            {
                data.Add(objectKey);
            }
            return hasValue ? data : null;
        }
    }
}
