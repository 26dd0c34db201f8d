/*
 * Copies catalog tables between the editor's CatalogBase dataset and outside sources: an exchange
 * dataset, in both directions, and an Excel workbook. The public entry points run one per-table
 * helper for each table in a fixed order, while the helper reports progress and errors through the
 * OnUpdateProgress and OnError events. Each helper copies only rows whose key column parses as a
 * GUID. Selected text columns are encrypted or decrypted by column name. After an import, the
 * header text boxes are filled and the grids, statistics and log bindings are refreshed. The rest
 * of the file resizes the editor panels when a splitter moves and sets the parent form's title.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.Office;
using TORLATIX.ValvaRia.Standards;

// Import methods: load catalog data from dataset or Excel file into editor grids.
namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    public partial class ObservationCatalogEditor
    {
        /// <summary>
        /// Export a catalog table from the editor to a target dataset (for CPX file export).
        /// </summary>
        private bool ExportTable(DataSet targetDataSet, string table, bool encrypt, out int count, string sourceSort = null)
        {
            // bResult starts true and is cleared by any reported exception, so one bad cell marks
            // the whole table as failed while the remaining rows are still copied.
            bool bResult = true;
            count = 0;
            ShowProgress(table, 0);
            try
            {
                DataTable tableNew = targetDataSet.Tables[table];
                Type type;
                Guid guid;
                object tmpObject;
                // Iteration is driven by the target table's columns, so a source column that the
                // target schema lacks is never read.
                DataColumn[] columns = tableNew.Columns.Cast<DataColumn>().ToArray();
                if (columns.Length > 0)
                {
                    string where = null;
                    // Unless deleted rows are being shown, soft-deleted rows are filtered out.
                    // CATVER and CATTRASH are always exported in full.
                    if (!m_viewDeletedShow && table != "CATVER" && table != "CATTRASH")
                        where = "(" + columns[0].ColumnName.Substring(0, columns[0].ColumnName.IndexOf('_') + 1) + "Deleted Is Null)";

                    // The source rows come from CatalogBase under the same table name, sorted by
                    // sourceSort when one is given, or unsorted when it is null.
                    DataRow[] rowsNew = CatalogBase.Tables[table].Select(where, sourceSort);
                    // The progress step is one percent of the rows, rounded up. With 250 rows it
                    // is 3, so row 250 reports 83 before the final call sets 100. Below 100 rows
                    // the step is 1, and the value is simply the row count.
                    int iProgress = (rowsNew.Length >= 100) ? ((rowsNew.Length + 99) / 100) : 1;
                    int i = 0;
                    foreach (DataRow rowNew in rowsNew)
                    {
                        // The first target column is treated as the row key. A row whose key is
                        // DBNull, empty or not a GUID is skipped, but it still advances the
                        // progress counter.
                        if (Guid.TryParse(rowNew[columns[0].ColumnName]?.ToString() ?? "", out guid))
                        {
                            DataRow rowWrite = tableNew.NewRow();
                            try
                            {
                                foreach (DataColumn column in columns)
                                {
                                    try
                                    {
                                        // These columns are never copied, so the new row keeps its
                                        // default value for them.
                                        if (column.ColumnName != "LIST_Param_REF" && column.ColumnName != "CAT_Check"
                                            && column.ColumnName != "BC_OBSTEXT2" && column.ColumnName != "CE_OBSTEXT2"
                                            && !column.ColumnName.EndsWith("_Control"))
                                        {
                                            tmpObject = rowNew[column.ColumnName];
                                            type = tableNew.Columns[column.ColumnName].DataType;
                                            // Only the listed text columns are encrypted, and
                                            // DBNull values are left as they are. The comparison
                                            // uses the upper-case column name, so the match
                                            // ignores case.
                                            if (encrypt && tmpObject != DBNull.Value)
                                            {
                                                // encrypt for exchange format
                                                switch (column.ColumnName.ToUpperInvariant())
                                                {
                                                    case "CLASS_ITEM":
                                                    case "CE_OBSTEXT":
                                                    case "BC_OBSTEXT":
                                                    case "LC_CAPTION":
                                                    case "BC_ITEM":
                                                    case "BC_CODE":
                                                    case "CE_ITEM":
                                                    case "CE_CODE":
                                                    case "PARAM_CAPTION":
                                                    case "COL_COLUMN_ID":
                                                    case "PARAM_PREFIX":
                                                    case "PARAM_SUFFIX":
                                                    case "LIST_CAPTION":
                                                    case "LC_CLASS_ID":
                                                    case "COL_CAPTION":
                                                    case "RAO_FORMULA":
                                                    case "RAV_FORMULA":
                                                    case "RAP_FORMULA":
                                                    case "LIST_DESCRIPTION":
                                                    case "RAT_SCORE":
                                                    case "RAT_GRADE":
                                                        // max comes from the target schema column; a column
                                                        // without a limit (MaxLength -1) is not cut.
                                                        int max = rowWrite.Table.Columns[column.ColumnName].MaxLength;
                                                        string encStr = CatalogCrypto.EnCrypt(tmpObject?.ToString() ?? "");
                                                        // The encrypted text is checked against the target
                                                        // column length. The plain text is shortened one
                                                        // character at a time and encrypted again until the
                                                        // result fits, so the stored value is always a whole
                                                        // encryption of a prefix and never a cut cipher
                                                        // string.
                                                        if (max >= 0 && encStr?.Length > max)
                                                            while (encStr.Length > max)
                                                            {
                                                                tmpObject = ((string)tmpObject).Substring(0, ((string)tmpObject).Length - 1);
                                                                encStr = CatalogCrypto.EnCrypt((string)tmpObject);
                                                            };
                                                        tmpObject = encStr;
                                                        break;
                                                }
                                            }
                                            // Long columns are converted through CoreLib.ToLong
                                            // with 0L passed, instead of assigning the source
                                            // object directly.
                                            if (type == typeof(long) && tmpObject != DBNull.Value)
                                            {
                                                rowWrite[column.ColumnName] = CoreLib.ToLong(tmpObject, 0L);
                                            }
                                            else
                                            {
                                                // Strings longer than the target column's MaxLength
                                                // are cut to that length, for example a 60-character
                                                // value becomes its first 40 characters in a
                                                // 40-character column. This applies to text that was
                                                // not encrypted; encrypted text was already fitted
                                                // above.
                                                if (type == typeof(string) && rowWrite.Table.Columns[column.ColumnName].MaxLength >= 0 && Convert.ToString(tmpObject)?.Length > rowWrite.Table.Columns[column.ColumnName].MaxLength)
                                                {
                                                    rowWrite[column.ColumnName] = ((string)tmpObject).Substring(0, rowWrite.Table.Columns[column.ColumnName].MaxLength);
                                                }
                                                else
                                                    rowWrite[column.ColumnName] = tmpObject;
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        bResult = false;
                                        ShowError(ex, CLASS_NAME, "ExportTable()");
                                    }
                                }
                                // Rows.Add can fail on a whole row. InvalidConstraintException and
                                // ArgumentException drop the row silently: it is not counted and
                                // bResult is unchanged. Any other exception is reported and marks
                                // the table as failed.
                                tableNew.Rows.Add(rowWrite);
                                count++;
                            }
                            catch (System.Data.InvalidConstraintException)
                            { }
                            catch (ArgumentException)
                            { }
                            catch (Exception ex)
                            {
                                bResult = false;
                                ShowError(ex, CLASS_NAME, "ExportTable()");
                            }
                        }
                        // The progress value is the running row count divided by the step computed
                        // above.
                        ShowProgress(table, ++i / iProgress);
                    }
                    // AcceptChanges marks the exported rows as Unchanged in the target dataset.
                    tableNew.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                ShowError(ex, CLASS_NAME, "ExportTable()");
            }
            // 100 is always reported at the end, even after an exception, so the progress display
            // does not stay part-way.
            ShowProgress(table, 100);
            return bResult;
        }

        /// <summary>
        /// Load catalog data from a CPX (or injected) dataset into the editor grids.
        /// </summary>
        public bool ImportCatalog(DataSet sourceDataSet, bool decrypt = true, string sourceFilePath = "")
        {
            // Each table that fails sets its own bit in error, and the method returns true only
            // when no bit is set. If CatalogBase or sourceDataSet is null, nothing is loaded and
            // error stays 0, so the result is true.
            int error = 0;
            if (CatalogBase != null && sourceDataSet != null)
            {
                // The editor is cleared first, so the imported rows replace the current catalog
                // instead of being merged with it.
                ClearEditor();

                // decrypt is passed by reference. Once ImportTable meets a CAT_Check value
                // starting with "CPX=", it is set to false and every table imported after that in
                // the same run skips decryption. The order of these calls therefore decides which
                // tables are decrypted.
                if (!ImportTable(sourceDataSet, "CATVER", ref decrypt)) error |= 0x0001;
                if (!ImportTable(sourceDataSet, "CATALOG", ref decrypt)) error |= 0x0004;
                if (!ImportTable(sourceDataSet, "PT", ref decrypt)) error |= 0x0008;
                if (!ImportTable(sourceDataSet, "CT", ref decrypt)) error |= 0x0010;
                if (!ImportTable(sourceDataSet, "CATPRO", ref decrypt)) error |= 0x0020;
                if (!ImportTable(sourceDataSet, "CPX", ref decrypt)) error |= 0x0040;
                if (!ImportTable(sourceDataSet, "COLT", ref decrypt)) error |= 0x0080;
                if (!ImportTable(sourceDataSet, "DAT", ref decrypt)) error |= 0x0100;
                if (!ImportTable(sourceDataSet, "CLASS", ref decrypt)) error |= 0x0200;
                if (!ImportTable(sourceDataSet, "BASECODE", ref decrypt)) error |= 0x0400;
                // Only CHAREXT passes a sort column. ImportTable uses it only when the source
                // table has a CE_CharExt_REF column.
                if (!ImportTable(sourceDataSet, "CHAREXT", ref decrypt, "CE_CharExt_REF")) error |= 0x0800;
                if (!ImportTable(sourceDataSet, "PARAM", ref decrypt)) error |= 0x1000;
                if (!ImportTable(sourceDataSet, "LC", ref decrypt)) error |= 0x2000;
                if (!ImportTable(sourceDataSet, "LIST", ref decrypt)) error |= 0x4000;
                if (!ImportTable(sourceDataSet, "PARAMX", ref decrypt)) error |= 0x8000;
                if (!ImportTable(sourceDataSet, "COL", ref decrypt)) error |= 0x10000;
                if (!ImportTable(sourceDataSet, "CLX", ref decrypt)) error |= 0x20000;
                if (!ImportTable(sourceDataSet, "RATING", ref decrypt)) error |= 0x40000;
                if (!ImportTable(sourceDataSet, "RATOBJ", ref decrypt)) error |= 0x80000;
                if (!ImportTable(sourceDataSet, "RATOVR", ref decrypt)) error |= 0x100000;
                if (!ImportTable(sourceDataSet, "RATPARAM", ref decrypt)) error |= 0x200000;

                // A value of -1 with empty text is sent after all tables have loaded, separate
                // from the 0–100 values sent per table.
                ShowProgress("", -1);
                Int32 catalogCount = CatalogBase.CatalogCount;
                Int32 profileCount = CatalogBase.ProfileCount;
                // The header fields are filled from the first entry returned by
                // CatalogBase.Version().
                CatalogVersion version = CatalogBase.Version()[0];
                textFileName.Text = sourceFilePath;
                textSchemaFileName.Text = Path.Combine(CatalogBase.SchemaPath, CatalogBase.DefaultSchema);
                textSchemaVersion.Text = version.Version;
                textSchemaDate.Text = version.Date.ToShortDateString();
                if (!string.IsNullOrEmpty(version.Memo))
                {
                    // Newlines in the memo are turned into CR/LF pairs, because a WinForms TextBox
                    // shows a line break only for "\r\n".
                    textSchemaMemo.Text = version.Memo.Replace("\n", "\r\n");
                }
                // The dependent views are refreshed only after every table has loaded: the PARAM
                // and CATPRO appends, the current tab, the catalog grid requery, the ExpandBitMask
                // call on m_catalogCols[8] and the formula columns, then statistics and log/trash
                // bindings.
                AppendPARAM(true);
                AppendCATPRO();
                tabCatalog_SelectedIndexChanged(tabCatalog, new EventArgs());
                editorCatalog.Requery();
                m_catalogCols[8].Input.ExpandBitMask(false);
                SwitchFormulaColumns();
                Statistics();
                BindLogAndTrash();
                // m_loadFromXML is set here but not in ImportFromExcel, so it tells a dataset
                // import apart from an Excel import.
                m_loadFromXML = true;
                CatalogLoaded = true;
            }
            return error == 0;
        }

        /// <summary>
        /// Import a single catalog table from a source dataset into the editor grid.
        /// </summary>
        private bool ImportTable(DataSet sourceDataSet, string table, ref bool decrypt, string sourceSort = null)
        {
            bool bResult = true;
            ShowProgress(table, 0);
            try
            {
                // A table missing from the source dataset is skipped without error, so the result
                // stays true for it.
                if (sourceDataSet.Tables.Contains(table))
                {
                    DataTable tableSource = sourceDataSet.Tables[table];
                    // charExtSpecial depends only on whether the source has a CE_CharExt_REF
                    // column. A sourceSort given for a table without that column is ignored.
                    bool charExtSpecial = tableSource.Columns.Contains("CE_CharExt_REF");

                    DataTable tableWrite = CatalogBase.Tables[table];
                    Type type;
                    Guid guid;
                    DataRow rowWrite;
                    object tmpObject;
                    DataColumn[] columns = tableSource.Columns.Cast<DataColumn>().ToArray();
                    DataRow[] rowsSource = tableSource.Select(null, charExtSpecial ? sourceSort : null);
                    // The step is rounded down here, unlike the rounded-up step in ExportTable.
                    // With 250 rows the step is 2, so row 250 reports 125 before the final call
                    // sets 100.
                    int iProgress = (rowsSource.Length >= 100) ? (rowsSource.Length / 100) : 1;
                    int i = 0;
                    foreach (DataRow rowSource in rowsSource)
                    {
                        // As in the export, only rows whose first source column parses as a GUID
                        // are added. Other rows are skipped but still counted for progress.
                        if (Guid.TryParse(rowSource[columns[0].ColumnName]?.ToString() ?? "", out guid))
                        {
                            // COL rows are normalized in the source row itself, before they are
                            // copied, so the caller's dataset is changed as well.
                            if (rowSource.Table.TableName == "COL")
                            {
                                string zero = rowSource.Field<string>("COL_DataType");
                                // A blank type or one of the unknown markers (compared ignoring
                                // case) becomes TXT, but only when COL_Length has a value. The
                                // numeric range, step and precision fields are then cleared.
                                // Without a length the row is copied unchanged.
                                if (string.IsNullOrWhiteSpace(zero)
                                    || zero.Equals("UKN", StringComparison.OrdinalIgnoreCase)
                                    || zero.Equals("UNK", StringComparison.OrdinalIgnoreCase)
                                    || zero.Equals("Unknown", StringComparison.OrdinalIgnoreCase))
                                {
                                    if (!rowSource.IsNull("COL_Length"))
                                    {
                                        rowSource.SetField("COL_DataType", "TXT");
                                        rowSource.SetField<decimal?>("COL_RangeFrom", null);
                                        rowSource.SetField<decimal?>("COL_RangeTo", null);
                                        rowSource.SetField<decimal?>("COL_Steps", null);
                                        rowSource.SetField<int?>("COL_Precision", null);
                                        // AcceptChanges on the source row keeps these corrections
                                        // from showing as pending changes in the caller's dataset.
                                        rowSource.AcceptChanges();
                                    }
                                }
                                else if (zero.Equals("SYS", StringComparison.OrdinalIgnoreCase))
                                {
                                    if (!rowSource.IsNull("COL_Length"))
                                    {
                                        rowSource.SetField<decimal?>("COL_RangeFrom", null);
                                        rowSource.SetField<decimal?>("COL_RangeTo", null);
                                        rowSource.SetField<decimal?>("COL_Steps", null);
                                        rowSource.SetField<int?>("COL_Precision", null);
                                        rowSource.AcceptChanges();
                                    }
                                }
                            }
                            rowWrite = tableWrite.NewRow();
                            foreach (DataColumn column in columns)
                            {
                                // A source column that the target lacks gets type object here, so
                                // it takes the general path below and not the decimal branch.
                                if (tableWrite.Columns.Contains(column.ColumnName))
                                    type = tableWrite.Columns[column.ColumnName].DataType;
                                else
                                    type = typeof(object);
                                try
                                {
                                    if (column.ColumnName != "LIST_Param_REF")
                                    {
                                        // skip CAT_Check
                                        if (column.ColumnName == "CAT_Check")
                                        {
                                            // CAT_Check is never copied into the editor. It is
                                            // only read as a marker: a value starting with "CPX="
                                            // turns off decryption for the rest of the import.
                                            tmpObject = rowSource[column.ColumnName];
                                            if ((tmpObject?.ToString() ?? "").StartsWith("CPX="))
                                                decrypt = false;
                                        }
                                        else
                                        {
                                            {
                                                // For decimal target columns, continue skips the
                                                // decryption step and goes straight to the next
                                                // column.
                                                if (type == typeof(decimal))
                                                {
                                                    // Try direct assignment first; fall back to ToDecimal
                                                    // for unusual source types.
                                                    tmpObject = rowSource[column.ColumnName];
                                                    try { rowWrite[column.ColumnName] = tmpObject; }
                                                    catch { rowWrite[column.ColumnName] = CoreLib.ToDecimal(tmpObject, 4); }
                                                    continue;
                                                }
                                            }
                                            tmpObject = rowSource[column.ColumnName];
                                            // Decryption uses the same column-name list as the
                                            // encryption in ExportTable. Columns outside it and
                                            // DBNull values are copied as they are.
                                            if (decrypt && tmpObject != DBNull.Value)
                                            {
                                                // decrypt exchange format
                                                switch (column.ColumnName.ToUpperInvariant())
                                                {
                                                    case "CLASS_ITEM":
                                                    case "CE_OBSTEXT":
                                                    case "BC_OBSTEXT":
                                                    case "LC_CAPTION":
                                                    case "BC_ITEM":
                                                    case "BC_CODE":
                                                    case "CE_ITEM":
                                                    case "CE_CODE":
                                                    case "PARAM_CAPTION":
                                                    case "COL_COLUMN_ID":
                                                    case "PARAM_PREFIX":
                                                    case "PARAM_SUFFIX":
                                                    case "LIST_CAPTION":
                                                    case "LC_CLASS_ID":
                                                    case "COL_CAPTION":
                                                    case "RAO_FORMULA":
                                                    case "RAV_FORMULA":
                                                    case "RAP_FORMULA":
                                                    case "LIST_DESCRIPTION":
                                                    case "RAT_SCORE":
                                                    case "RAT_GRADE":
                                                        tmpObject = CatalogCrypto.DeCrypt((tmpObject?.ToString() ?? ""));
                                                        break;
                                                }
                                            }
                                            // If the assignment throws, the inner catch reports it
                                            // and clears bResult, and the row is still added with
                                            // that column left at its default.
                                            rowWrite[column.ColumnName] = tmpObject;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    bResult = false;
                                    ShowError(ex, CLASS_NAME, "ImportTable()");
                                }
                            }
                            // Rows.Add exceptions are not caught per row here. One constraint
                            // failure ends the loop through the outer catch, and the rows after it
                            // in this table are not imported.
                            tableWrite.Rows.Add(rowWrite);
                        }
                        ShowProgress(table, ++i / iProgress);
                    }
                    // AcceptChanges leaves the imported rows Unchanged, so the loaded catalog does
                    // not start out marked as edited.
                    tableWrite.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                ShowError(ex, CLASS_NAME, "ImportTable()");
            }
            ShowProgress(table, 100);
            return bResult;
        }

        /// <summary>
        /// Export all catalog tables to an Excel file.
        /// </summary>
        public bool ExportToExcel(string targetFilePath)
        {
            bool bResult = false;
            // Nothing is exported, and false is returned, unless a catalog is loaded and a target
            // path is given. The whole CatalogBase dataset is handed to OfficeLib in one call.
            if (CatalogLoaded && CatalogBase != null && !string.IsNullOrEmpty(targetFilePath))
            {
                OfficeLib office = new OfficeLib();
                bResult = office.ExportToExcel(CatalogBase, targetFilePath);
                // A log entry is written only when export logging is on, and it records success or
                // failure of the OfficeLib call.
                if (m_loggingExports)
                {
                    if (bResult)
                        editor_CreateLog(this, "Export [" + CatalogName + "]", "LOG",
                            "OK!",
                            "Catalog sucessfully exported!");
                    else
                        editor_CreateLog(this, "Export [" + CatalogName + "]", "LOG",
                            "ERR",
                            "Catalog export failed or Catalog only partially exported!");
                }
            }
            return bResult;
        }

        /// <summary>
        /// Load catalog data from an Excel file into the editor grids.
        /// </summary>
        public bool ImportFromExcel(string sourceFilePath)
        {
            int error = 0;
            // The sequence follows ImportCatalog: same table order, error bits and refresh steps.
            // Here there is no decryption flag, and m_loadFromXML is not set.
            if (CatalogBase != null && !string.IsNullOrEmpty(sourceFilePath))
            {
                ClearEditor();
                if (!ImportTableFromExcel(sourceFilePath, "CATVER")) error |= 0x0001;
                if (!ImportTableFromExcel(sourceFilePath, "CATALOG")) error |= 0x0004;
                if (!ImportTableFromExcel(sourceFilePath, "PT")) error |= 0x0008;
                if (!ImportTableFromExcel(sourceFilePath, "CT")) error |= 0x0010;
                if (!ImportTableFromExcel(sourceFilePath, "CATPRO")) error |= 0x0020;
                if (!ImportTableFromExcel(sourceFilePath, "CPX")) error |= 0x0040;
                if (!ImportTableFromExcel(sourceFilePath, "COLT")) error |= 0x0080;
                if (!ImportTableFromExcel(sourceFilePath, "DAT")) error |= 0x0100;
                if (!ImportTableFromExcel(sourceFilePath, "CLASS")) error |= 0x0200;
                if (!ImportTableFromExcel(sourceFilePath, "BASECODE")) error |= 0x0400;
                if (!ImportTableFromExcel(sourceFilePath, "CHAREXT", "CE_CharExt_REF")) error |= 0x0800;
                if (!ImportTableFromExcel(sourceFilePath, "PARAM")) error |= 0x1000;
                if (!ImportTableFromExcel(sourceFilePath, "LC")) error |= 0x2000;
                if (!ImportTableFromExcel(sourceFilePath, "LIST")) error |= 0x4000;
                if (!ImportTableFromExcel(sourceFilePath, "PARAMX")) error |= 0x8000;
                if (!ImportTableFromExcel(sourceFilePath, "COL")) error |= 0x10000;
                if (!ImportTableFromExcel(sourceFilePath, "CLX")) error |= 0x20000;
                if (!ImportTableFromExcel(sourceFilePath, "RATING")) error |= 0x40000;
                if (!ImportTableFromExcel(sourceFilePath, "RATOBJ")) error |= 0x80000;
                if (!ImportTableFromExcel(sourceFilePath, "RATOVR")) error |= 0x100000;
                if (!ImportTableFromExcel(sourceFilePath, "RATPARAM")) error |= 0x200000;

                ShowProgress("", -1);
                Int32 catalogCount = CatalogBase.CatalogCount;
                Int32 profileCount = CatalogBase.ProfileCount;
                CatalogVersion version = CatalogBase.Version()[0];
                textFileName.Text = sourceFilePath;
                textSchemaFileName.Text = Path.Combine(CatalogBase.SchemaPath, CatalogBase.DefaultSchema);
                textSchemaVersion.Text = version.Version;
                textSchemaDate.Text = version.Date.ToShortDateString();
                if (!string.IsNullOrEmpty(version.Memo))
                {
                    textSchemaMemo.Text = version.Memo.Replace("\n", "\r\n");
                }
                AppendPARAM(true);
                AppendCATPRO();
                tabCatalog_SelectedIndexChanged(tabCatalog, new EventArgs());
                editorCatalog.Requery();
                m_catalogCols[8].Input.ExpandBitMask(false);
                SwitchFormulaColumns();
                Statistics();
                BindLogAndTrash();
                CatalogLoaded = true;
            }
            return error == 0;
        }

        /// <summary>
        /// Import a single catalog table from an Excel file into the editor grid.
        /// </summary>
        private bool ImportTableFromExcel(string sourceFilePath, string table, string sourceSort = null)
        {
            bool bResult = true;
            ShowProgress(table, 0);
            try
            {
                // A new OfficeLib is created for each table, so the workbook is opened again for
                // every table name passed in.
                OfficeLib office = new OfficeLib();
                // The result is cast with as. If it is not a DataTable, tableSource is null, the
                // next line throws, the outer catch reports it, and the table returns false.
                DataTable tableSource = office.ImportFromExcel(sourceFilePath, table) as DataTable;
                bool charExtSpecial = tableSource.Columns.Contains("CE_CharExt_REF");

                DataTable tableWrite = CatalogBase.Tables[table];
                Guid guid;
                DataRow rowWrite;
                object tmpObject;
                DataColumn[] columns = tableSource.Columns.Cast<DataColumn>().ToArray();
                // Unlike ImportTable, no check is made that the sheet exists in the workbook; a
                // missing table surfaces through the same outer catch.
                DataRow[] rowsSource = tableSource.Select(null, charExtSpecial ? sourceSort : null);
                int iProgress = (rowsSource.Length >= 100) ? (rowsSource.Length / 100) : 1;
                int i = 0;
                foreach (DataRow rowSource in rowsSource)
                {
                    // The key is read from the second column of the sheet (columns[1]), not the
                    // first. Rows whose value there is not a GUID are skipped.
                    if (Guid.TryParse(rowSource[columns[1].ColumnName]?.ToString() ?? "", out guid))
                    {
                        rowWrite = tableWrite.NewRow();
                        foreach (DataColumn column in columns)
                        {
                            // Only columns that also exist in the target table are copied. Extra
                            // sheet columns are ignored without an error.
                            if (tableWrite.Columns.Contains(column.ColumnName))
                            {
                                try
                                {
                                    if (column.ColumnName != "LIST_Param_REF" && column.ColumnName != "CAT_Check")
                                    {
                                        // skip CAT_Check
                                        tmpObject = rowSource[column.ColumnName];
                                        // Empty cells become DBNull, so a blank cell gives NULL
                                        // and not an empty string or a zero.
                                        if ((tmpObject?.ToString() ?? "") == "")
                                            tmpObject = DBNull.Value;
                                        if (tmpObject != DBNull.Value)
                                        {
                                            // Cell values are converted by the target column's
                                            // .NET type name, for example Int32 → ToInt and
                                            // Decimal → ToDecimal with 4 passed. String columns
                                            // and type names not listed keep the cell value
                                            // unchanged.
                                            switch (tableWrite.Columns[column.ColumnName].DataType.Name.ToUpperInvariant())
                                            {
                                                case "INT":
                                                case "INT32":
                                                    tmpObject = CoreLib.ToInt(tmpObject);
                                                    break;
                                                case "INT64":
                                                    tmpObject = CoreLib.ToLong(tmpObject);
                                                    break;
                                                case "DECIMAL":
                                                    tmpObject = CoreLib.ToDecimal(tmpObject, 4);
                                                    break;
                                                case "DOUBLE":
                                                    tmpObject = CoreLib.ToDouble(tmpObject, 4);
                                                    break;
                                                case "BOOLEAN":
                                                case "BOOL":
                                                    tmpObject = CoreLib.ToBool(tmpObject);
                                                    break;
                                                case "DATETIME":
                                                    tmpObject = CoreLib.ToDateTime(tmpObject, null);
                                                    break;
                                                case "GUID":
                                                    tmpObject = CoreLib.ToGuid(tmpObject, null);
                                                    break;
                                            }
                                        }
                                        // No decryption is applied, so values are stored exactly
                                        // as read from the sheet after type conversion.
                                        rowWrite[column.ColumnName] = tmpObject;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    bResult = false;
                                    ShowError(ex, CLASS_NAME, "ImportTableFromExcel()");
                                }
                            }
                        }
                        // As in ImportTable, a Rows.Add failure ends this table's loop through the
                        // outer catch.
                        tableWrite.Rows.Add(rowWrite);
                    }
                    ShowProgress(table, ++i / iProgress);
                }
                tableWrite.AcceptChanges();
            }
            catch (Exception ex)
            {
                bResult = false;
                ShowError(ex, CLASS_NAME, "ImportTableFromExcel()");
            }
            // 100 is reported last even after a failure, matching the other per-table helpers.
            ShowProgress(table, 100);
            return bResult;
        }

        /// <summary>
        /// Of the parameters, only text and option are forwarded. The sender, colour and font style
        /// are accepted but not passed on.
        /// </summary>
        private void ShowProgress(object sender, string text, Color foreColor, FontStyle style, int option)
        {
            if (OnUpdateProgress != null) OnUpdateProgress(this, text, option);
        }

        /// <summary>
        /// Progress goes out only through OnUpdateProgress. With no subscriber the call does
        /// nothing.
        /// </summary>
        private void ShowProgress(string text, int value)
        {
            if (OnUpdateProgress != null) OnUpdateProgress(this, text, value);
        }

        /// <summary>
        /// Errors go out only through OnError. With no handler attached, the exception is not shown
        /// or rethrown anywhere by this method.
        /// </summary>
        private void ShowError(Exception error, string module, string method)
        {
            if (OnError != null) OnError(this, error, module, method);
        }

        /// <summary>
        /// Each line is flushed at once, so the protocol file holds every line written so far even
        /// if the program stops later. With no writer set, the text is dropped.
        /// </summary>
        private void WriteProtocoll(string text)
        {
            if (m_textWriter != null)
            {
                m_textWriter.WriteLine(text);
                m_textWriter.Flush();
            }
        }

        /// <summary>
        /// Set the parent form title and toolbar style based on current catalog/profile.
        /// </summary>
        private void SetTitleAndStyle()
        {
            // The title and style are set only when the editor is hosted directly in a Form.
            if (this.Parent is Form)
            {
                string title = "";
                if (m_currentCatalog != null)
                {
                    // m_currentStyle is updated from CAT_Style as a side effect of the title
                    // update. A null or unreadable value goes through CoreLib.ToLong with 0L
                    // passed.
                    m_currentStyle = CoreLib.ToLong(m_currentCatalog["CAT_Style"], 0L);
                    title += " - " + m_currentCatalog["CAT_Description"]?.ToString();
                    if (m_currentProfile != null)
                        title += " / " + m_currentProfile["PRO_Format"]?.ToString();
                }
                (this.Parent as Form).Text = "New Catalog Editor - [Version 2.0.0.45]" + title;
            }
        }

        /// <summary>
        /// Returns local time, not UTC.
        /// </summary>
        private DateTime TimeStamp()
        {
            return DateTime.Now;
        }

        private void splitCatalog_Resize(object sender, EventArgs e)
        {
            // The info panel width is a quarter of the split width plus COL_LISTCLASS_REF. For
            // example, an 800-pixel split gives 200 + COL_LISTCLASS_REF.
            int newWidth = splitCatalog.Width / 4;
            panelInfo1.Width = newWidth + COL_LISTCLASS_REF;
            panelInfo1.Width = newWidth + COL_LISTCLASS_REF;
        }

        // ===== Tab size synchronization =====

        /// <summary>
        /// Observation tab: resize all four panels to sync splitter positions.
        /// </summary>
        private void splitObservation_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Moving the splitter by hand resets the size mode to 0, so the panels return to equal
            // widths.
            m_editorObsSize = 0;
            SizeObservationTab();
        }

        /// <summary>
        /// m_editorObsSize selects a layout: 0 or any other value gives equal quarters, 1 gives all
        /// three panels at half a quarter, and 2, 3 and 4 double BC, Ext1 or Ext2 while halving the
        /// other two. For an 800-pixel Panel1, mode 2 gives BC 400, Ext1 100 and Ext2 100.
        /// </summary>
        private void SizeObservationTab()
        {
            int newWidth = splitObservation.Panel1.Width / 4;
            // position
            splitObservation.Panel1.SuspendLayout();
            // editorObsClass is undocked while the widths change and set back to Fill afterwards,
            // so it takes whatever width the other three panels leave.
            editorObsClass.Dock = DockStyle.None;
            if (m_editorObsSize == 1)
            {
                editorObsBC.Width = newWidth / 2;
                editorObsExt1.Width = newWidth / 2;
                editorObsExt2.Width = newWidth / 2;
            }
            else if (m_editorObsSize == 2)
            {
                editorObsBC.Width = newWidth * 2;
                editorObsExt1.Width = newWidth / 2;
                editorObsExt2.Width = newWidth / 2;
            }
            else if (m_editorObsSize == 3)
            {
                editorObsBC.Width = newWidth / 2;
                editorObsExt1.Width = newWidth * 2;
                editorObsExt2.Width = newWidth / 2;
            }
            else if (m_editorObsSize == 4)
            {
                editorObsBC.Width = newWidth / 2;
                editorObsExt1.Width = newWidth / 2;
                editorObsExt2.Width = newWidth * 2;
            }
            else
            {
                editorObsBC.Width = newWidth;
                editorObsExt1.Width = newWidth;
                editorObsExt2.Width = newWidth;
            }
            editorObsClass.Dock = DockStyle.Fill;
            // ResumeLayout(true) applies all width changes in one layout pass, after the
            // SuspendLayout above.
            splitObservation.Panel1.ResumeLayout(true);
        }

        /// <summary>
        /// Scoring tab: resize all three panels to sync splitter positions.
        /// </summary>
        private void splitScoring_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // A manual splitter move returns the scoring panels to mode 0, equal widths.
            m_editorRatSize = 0;
            SizeScoreTab();
        }

        /// <summary>
        /// Works like SizeObservationTab but on Panel2 of splitScoring: editorRating is undocked
        /// and then set back to Fill, and m_editorRatSize chooses which of RatObj, RatOvr or
        /// RatParam is doubled.
        /// </summary>
        private void SizeScoreTab()
        {
            int newWidth = splitScoring.Panel2.Width / 4;
            // position
            splitScoring.Panel2.SuspendLayout();
            editorRating.Dock = DockStyle.None;
            if (m_editorRatSize == 1)
            {
                editorRatObj.Width = newWidth / 2;
                editorRatOvr.Width = newWidth / 2;
                editorRatParam.Width = newWidth / 2;
            }
            else if (m_editorRatSize == 2)
            {
                editorRatObj.Width = newWidth * 2;
                editorRatOvr.Width = newWidth / 2;
                editorRatParam.Width = newWidth / 2;
            }
            else if (m_editorRatSize == 3)
            {
                editorRatObj.Width = newWidth / 2;
                editorRatOvr.Width = newWidth * 2;
                editorRatParam.Width = newWidth / 2;

            }
            else if (m_editorRatSize == 4)
            {
                editorRatObj.Width = newWidth / 2;
                editorRatOvr.Width = newWidth / 2;
                editorRatParam.Width = newWidth * 2;
            }
            else
            {
                editorRatObj.Width = newWidth;
                editorRatOvr.Width = newWidth;
                editorRatParam.Width = newWidth;
            }
            editorRating.Dock = DockStyle.Fill;
            splitScoring.Panel2.ResumeLayout(true);
        }

        /// <summary>
        /// Profile tab - resize panels.
        /// </summary>
        private void splitProfile_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // A manual splitter move returns the profile layout to mode 0.
            m_editorProfileSize = 0;
            SizeProfileTab();
        }

        private void SizeProfileTab()
        {
            // Sizes are in thirds of splitProfileColumn's width. For a 900-pixel width, mode 1
            // puts the splitter at 750 with editorDAT 600, mode 2 puts it at 750 with editorDAT
            // 150, and mode 0 puts it at 600 with editorDAT 300.
            int newWidth = splitProfileColumn.Width / 3;
            splitProfile.SuspendLayout();
            if (m_editorProfileSize == 1)
            {
                splitProfileColumn.SplitterDistance = newWidth * 2 + newWidth / 2;
                editorDAT.Width = newWidth * 2;
            }
            else if (m_editorProfileSize == 2)
            {
                splitProfileColumn.SplitterDistance = newWidth * 2 + newWidth / 2;
                editorDAT.Width = newWidth / 2;
            }
            else if (m_editorProfileSize == 3)
            {
                // Mode 3 moves only the splitter, to one third, and leaves editorDAT at its
                // current width.
                splitProfileColumn.SplitterDistance = newWidth;
            }
            else
            {
                splitProfileColumn.SplitterDistance = newWidth * 2;
                editorDAT.Width = newWidth;
            }
            splitProfile.ResumeLayout(true);
        }

        /// <summary>
        /// Rehabilitation tab - resize defect and cost-position panels.
        /// </summary>
        private void splittRehabilitation_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // A manual splitter move returns the rehabilitation panels to mode 0.
            m_editorRehabSize = 0;
            SizeRehabilitationTab();
        }

        private void SizeRehabilitationTab()
        {
            // Widths are in thirds of Panel2. Mode 1 halves both panels, mode 2 doubles
            // editorCostPos, mode 3 doubles editorDefect, and any other value gives each one
            // third. For a 600-pixel Panel2, mode 2 gives Defect 100 and CostPos 400.
            int newWidth = splittRehabilitation.Panel2.Width / 3;
            splittRehabilitation.SuspendLayout();
            if (m_editorRehabSize == 1)
            {
                editorDefect.Width = newWidth / 2;
                editorCostPos.Width = newWidth / 2;
            }
            else if (m_editorRehabSize == 2)
            {
                editorDefect.Width = newWidth / 2;
                editorCostPos.Width = newWidth * 2;
            }
            else if (m_editorRehabSize == 3)
            {
                editorDefect.Width = newWidth * 2;
                editorCostPos.Width = newWidth / 2;
            }
            else
            {
                editorDefect.Width = newWidth;
                editorCostPos.Width = newWidth;
            }
            splittRehabilitation.ResumeLayout(true);
        }
    }
}
