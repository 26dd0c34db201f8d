/*
 * Turns an Excel import file into an ExcelStandardModel and stores it on the context for the later
 * handlers in the chain. HandleRequestInternal checks that the standard is EXCEL and takes the
 * lookup dictionaries and list items from the import configuration when it supplies them. It then
 * loads the workbook and fills the model one table at a time. For each table, the header list
 * comes from the first row of a worksheet and keeps only the column names that start with a given
 * field prefix. The data rows come from the third sheet row onward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL.Entities;
using TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL.Infrastructure;
using Infragistics.Documents.Excel;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL.ImportHandlers
{
    /// <summary>
    /// Reads input and creates a <see cref="ExcelStandardModel"/>
    /// </summary>
    public partial class ExcelModelParsingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Qualifiers stripped from the front of header texts before prefix filtering; only the
        /// first one that matches, ignoring case, is removed.
        /// </summary>
        private readonly List<string> m_redundandPrefixes = new List<string>() { "SECTION.", "SECINSP.", "NODE.", "NODINSP." };
        /// <summary>
        /// Lookup tables keyed by list type, then by key. They start empty and are replaced by the
        /// configuration's tables only when those are non-null, so a lookup never meets a null
        /// outer dictionary.
        /// </summary>
        private Dictionary<string, Dictionary<string, object>> m_dictionaries;
        private Dictionary<string, Dictionary<string, string>> m_listItems;
        /// <summary>
        /// Created once with the handler; each parse overwrites its properties and returns this
        /// same object.
        /// </summary>
        private readonly ExcelStandardModel m_model;
        private DataExchangeImportConfigExcel m_config;

        public ExcelModelParsingHandler(DataExchangeHandler successor) : base(successor)
        {
            m_model = new ExcelStandardModel();
            m_dictionaries = new Dictionary<string, Dictionary<string, object>>();
            m_listItems = new Dictionary<string, Dictionary<string, string>>();
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, new[] { "EXCEL" });

            m_config = context.GetConfig<DataExchangeImportConfigExcel>();
            if (m_config.Dictionaries != null)
            {
                m_dictionaries = m_config.Dictionaries;
            }
            if (m_config.ListItems != null)
            {
                m_listItems = m_config.ListItems;
            }

            var workbook = ReadWorkbook(context);

            object model = ParseInputIntoStandardModel(workbook);

            context.SetStandardModel(model);
        }

        private object ParseInputIntoStandardModel(Workbook workbook)
        {
            // Each table pairs a worksheet name with a column prefix. The section sheet is read
            // twice, with the section prefix and with the section-inspection prefix. The node
            // sheet is read with those same two prefixes, so every data row of a sheet goes
            // through ParseData twice.
            m_model.SectionHeaders = GetHeaderData(workbook, BaseObjects<Section, Data.EF.SECTION>.TABLE_NAME, BaseObjects<Section, Data.EF.SECTION>.TABLE_PREFIX);
            m_model.SectionData = GetData(workbook, BaseObjects<Section, Data.EF.SECTION>.TABLE_NAME, BaseObjects<Section, Data.EF.SECTION>.TABLE_PREFIX);
            m_model.SectionInspectionHeaders = GetHeaderData(workbook, BaseObjects<Section, Data.EF.SECTION>.TABLE_NAME, BaseObjects<SecInspection, Data.EF.SECINSP>.TABLE_PREFIX);
            m_model.SectionInspectionData = GetData(workbook, BaseObjects<Section, Data.EF.SECTION>.TABLE_NAME, BaseObjects<SecInspection, Data.EF.SECINSP>.TABLE_PREFIX);
            m_model.SectionObservationHeaders = GetHeaderData(workbook, BaseObjects<SecObservation, Data.EF.SECOBS>.TABLE_NAME, BaseObjects<SecObservation, Data.EF.SECOBS>.TABLE_PREFIX);
            m_model.SectionObservationData = GetData(workbook, BaseObjects<SecObservation, Data.EF.SECOBS>.TABLE_NAME, BaseObjects<SecObservation, Data.EF.SECOBS>.TABLE_PREFIX);
            m_model.NodeHeaders = GetHeaderData(workbook, BaseObjects<Node, Data.EF.NODE>.TABLE_NAME, BaseObjects<Section, Data.EF.SECTION>.TABLE_PREFIX);
            m_model.NodeData = GetData(workbook, BaseObjects<Node, Data.EF.NODE>.TABLE_NAME, BaseObjects<Section, Data.EF.SECTION>.TABLE_PREFIX);
            m_model.NodeInspectionHeaders = GetHeaderData(workbook, BaseObjects<Node, Data.EF.NODE>.TABLE_NAME, BaseObjects<SecInspection, Data.EF.SECINSP>.TABLE_PREFIX);
            m_model.NodeInspectionData = GetData(workbook, BaseObjects<Node, Data.EF.NODE>.TABLE_NAME, BaseObjects<SecInspection, Data.EF.SECINSP>.TABLE_PREFIX);
            m_model.NodeObservationHeaders = GetHeaderData(workbook, BaseObjects<NodeObservation, Data.EF.NODOBS>.TABLE_NAME, BaseObjects<NodeObservation, Data.EF.NODOBS>.TABLE_PREFIX);
            m_model.NodeObservationData = GetData(workbook, BaseObjects<NodeObservation, Data.EF.NODOBS>.TABLE_NAME, BaseObjects<NodeObservation, Data.EF.NODOBS>.TABLE_PREFIX);

            return m_model;
        }

        /// <summary>
        /// Returns null, not an empty list, when the worksheet is missing or has no rows; otherwise
        /// returns the filtered names from row 0.
        /// </summary>
        private List<string> GetHeaderData(Workbook workbook, string worksheetName, string fieldPrefix)
        {
            if (workbook.Worksheets.Exists(worksheetName) && workbook.Worksheets[worksheetName].Rows.Any())
            {
                return ParseHeader(workbook.Worksheets[worksheetName].Rows[0], fieldPrefix);
            }

            return null;
        }

        /// <summary>
        /// Skips the rows with index 0 and 1 and drops rows for which ParseData returns null. A
        /// missing worksheet yields an empty list rather than null, unlike GetHeaderData.
        /// </summary>
        private List<List<object>> GetData(Workbook workbook, string worksheetName, string fieldPrefix)
        {
            var headerData = new List<List<object>>();
            if (workbook.Worksheets.Exists(worksheetName))
            {
                var worksheet = workbook.Worksheets[worksheetName];
                foreach (var row in worksheet.Rows)
                {
                    if(row.Index > 1)
                    {
                        var rowData = ParseData(row, worksheetName, fieldPrefix);
                        if (rowData != null)
                        {
                            headerData.Add(rowData);
                        }
                    }
                }
            }

            return headerData;
        }

        /// <summary>
        /// Walks as many cells as the sheet's first row has, strips one qualifier and keeps names
        /// that start with fieldPrefix, compared case-sensitively. Example: the cell
        /// "secinsp.INS_Date" becomes "INS_Date" and is kept for the prefix "INS_". Unmatched
        /// columns are left out, so list positions need not match cell positions.
        /// </summary>
        private List<string> ParseHeader(WorksheetRow row, string fieldPrefix)
        {
            var columnCount = row.Worksheet.Rows[0].Cells.Count();
            var set = new List<string>();
            for (int ii = 0; ii < columnCount; ii++)
            {
                var text = row.Cells[ii].GetText();
                text = RemoveReduntandPrefix(text);
                if (text.StartsWith(fieldPrefix))
                {
                    set.Add(text);
                }
            }
            // Only for the prefix "INS_" is "OBJ_Key" appended after the matched names, making
            // that list one longer than its matched columns.
            if (fieldPrefix == "INS_") // add additional field for search key generation
            {
                set.Add("OBJ_Key");
            }
            return set;
        }

        /// <summary>
        /// Returns the text unchanged when no qualifier matches. Only one qualifier is removed:
        /// "NODE.SECTION.X" becomes "SECTION.X".
        /// </summary>
        private string RemoveReduntandPrefix(string text)
        {
            foreach (var prefix in m_redundandPrefixes)
            {
                if (text.StartsWith(prefix, StringComparison.InvariantCultureIgnoreCase))
                {
                    return text.Remove(0, prefix.Length);
                }
            }
            return text;
        }

        /// <summary>
        /// Falls back to the key itself when the list type or the key is absent, so unknown codes
        /// pass through unchanged.
        /// </summary>
        private object GetValueFromDictionary(string listType, string key)
        {
            if (m_dictionaries.ContainsKey(listType) && m_dictionaries[listType].ContainsKey(key))
            {
                return m_dictionaries[listType][key];
            }
            return key;
        }

        /// <summary>
        /// Loads the file named by ImportFileName in the base import configuration. A workbook with
        /// no worksheets is logged on the context and then rejected with InvalidOperationException.
        /// </summary>
        private Workbook ReadWorkbook(DataExchangeContext context)
        {
            var config = context.GetConfig<DataExchangeImportConfig>();
            Workbook workbook = Workbook.Load(config.ImportFileName, true);

            if (workbook.Worksheets.Count == 0)
            {
                context.LogError($"No data to process - no data returned from the file: '{config.ImportFileName}'.");
                throw new InvalidOperationException($"No data to process - no data returned from the file: '{config.ImportFileName}'.");
            }
            return workbook;
        }
    }
}
