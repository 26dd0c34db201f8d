/*
 * Turns a DataTable into a copy ready for export, with typed columns and coded values replaced by
 * their readable list texts. The constructor loads search-template columns for either node or
 * section detail views. ChangeValueForTable first copies the table, typing each column from the
 * matching print column. It then looks up which detail tables belong to the base table name. For
 * each template column of those tables that has a value list, it finds the matching table column
 * by substring, retypes that column, and swaps stored values for display texts.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ExcelGenerator
{
    internal class TemplateValueListHelper
    {
        /// <summary>
        /// This template is kept after the constructor because it also supplies the value list for
        /// each column later.
        /// </summary>
        private readonly SearchTemplateBase m_searchTemplate;
        /// <summary>
        /// These columns are loaded once in the constructor and filtered by table name on every
        /// ChangeValueForTable call.
        /// </summary>
        private readonly IEnumerable<Models.SearchColumn> m_templateColumns;

        //Suchtemplate kann sowohl Objekte als auch Haltungen sein
        //Find the right detail-view (including other connected tables) to load the right columns
        private readonly Dictionary<string, List<string>> m_basetableNameTablesNameDictionary = new Dictionary<string, List<string>>
        {
            {"SECTION", new List<string>{"SECTION","SECINSP"}},
            {"LS", new List<string>{"SECTION","SECINSP"}},
            {"NODE", new List<string>{"NODE","NODEINSP","NODPART","NODENTRY"}}
        };

        /// <summary>
        /// The flag chooses node views or section views. A helper built for one kind only has
        /// template columns for the tables of that kind.
        /// </summary>
        public TemplateValueListHelper(bool loadNodeColumns)
        {
            m_searchTemplate = new SearchTemplateBase();
            if (loadNodeColumns)
            {
                m_searchTemplate.SetCurrentViews(new[] { "detail_n", "detail_n_inspection", "detail_n_entry", "grid_n_part", "detail_n_part_*" });
            }
            else
            {
                m_searchTemplate.SetCurrentViews(new[] { "detail_s", "detail_s_inspection" });
            }

            m_templateColumns = m_searchTemplate.LoadColumns(false,true);
        }

        /// <summary>
        /// Returns a new table; the input table is not changed. The returned instance can differ
        /// from the first copy because each retyped column replaces the table.
        /// </summary>
        public DataTable ChangeValueForTable(DataTable tableToChange, string baseTableName, PrintColumn[] columnsToPrint)
        {
            var dataTable = CopyTableAndRenameColumns(tableToChange, columnsToPrint);

            // The lookup is case-sensitive and knows only "SECTION", "LS" and "NODE". Any other
            // name gets the typed copy with no value-list translation.
            if (!m_basetableNameTablesNameDictionary.ContainsKey(baseTableName))
            {
                return dataTable;
            }
            foreach (var tableName in m_basetableNameTablesNameDictionary[baseTableName])
            {
                var templateColumnsForTable = m_templateColumns.Where(x => x.TableName.EqualsCaseLess(tableName));
                foreach (var column in templateColumnsForTable)
                {
                    // The column is passed by ref because AdoptColumnDataTypeToValueListItems
                    // returns a new cloned table. The next template column then works on the
                    // updated table.
                    ChangeValuesForColumn(column, ref dataTable);
                }
            }
            return dataTable;
        }

        private DataTable CopyTableAndRenameColumns(DataTable dataTable, PrintColumn[] columnsToPrint)
        {
            DataTable returnTable = new DataTable();
            returnTable.Clear();
            foreach (DataColumn column in dataTable.Columns)
            {
                // Print columns are matched by exact, case-sensitive name. A column with no match
                // becomes a string column.
                PrintColumn temp = columnsToPrint.FirstOrDefault(x => x.ColumnName == column.ColumnName);
                DataColumn newColumn = new DataColumn
                {
                    ColumnName = column.ColumnName,
                    Caption = column.Caption,
                    DataType = typeof(string)
                };

                //"OBJ_FlowDir" always stays a string column
                if (column.ColumnName != "OBJ_FlowDir")
                {
                    /*
                     * decimal/fload -> decimal
                     * numeric/int/short -> int
                     */
                    newColumn.DataType = temp != null && temp.DataType == TORLATIX.ValvaRia.Template.TemplateColumnDataType.Numeric ? typeof(int) :
                        temp != null && temp.DataType == TORLATIX.ValvaRia.Template.TemplateColumnDataType.Decimal ? typeof(decimal) : typeof(string);
                }
                returnTable.Columns.Add(newColumn);
            }

            // ImportRow converts each source value into the new column types, for example a
            // numeric string into an int column.
            dataTable.AsEnumerable().ToList().ForEach(returnTable.ImportRow);
            return returnTable;
        }

        /// <summary>
        /// 这个函数的目的是解决列（column）的值与该列所对应的值列表（ValueList）中的值不匹配的问题。
        /// 具体来说，它的作用是遍历指定的数据列，检查每一行中的值是否属于该列对应值列表中的值，
        /// 并根据匹配情况更新列的数据类型和值。
        /// </summary>
        private void ChangeValuesForColumn(Models.SearchColumn column, ref DataTable dataTable)
        {
            // A column with no data source has no value list to translate against.
            if (column.COL_DataSource == null)
            {
                return;
            }

            // The first table column, in column order, whose name contains BoundColumn is used. So
            // "TYPE" would match "OBJ_TYPE".
            string tableColumnName = FindTableColumnName(column, dataTable);

            if (tableColumnName == null)// => don't set columnFormat
            {
                return;
            } 

            ValueList valueList = m_searchTemplate.GetListForColumn(column);

            if (valueList == null) // => don't set columnFormat
            {
                return;
            }

            // If any cell holds text, the column becomes a string column so display texts can be
            // stored in it. An all-empty column instead gets the template's database type.
            if (dataTable.AsEnumerable().Any(row => row[tableColumnName] != DBNull.Value &&
                !string.IsNullOrEmpty(row[tableColumnName].ToString())))
            {
                dataTable = AdoptColumnDataTypeToValueListItems(tableColumnName, dataTable, typeof(string));
            }
            else
            {
                dataTable = AdoptColumnDataTypeToValueListItems(tableColumnName, dataTable, column.DbDataType);
            }

            foreach (DataRow row in dataTable.Rows)
            {
                object value = row[tableColumnName];

                if (value == DBNull.Value || string.IsNullOrWhiteSpace(value.ToString()))
                {
                    continue;
                }

                // Unmatched values are left as they are, so the exported column can mix display
                // texts and raw codes.
                ValueListItem valueListItem = valueList.ValueListItems.ValueList.FindByDataValue(value);
                if (valueListItem != null)
                {
                    row[tableColumnName] = valueListItem.DisplayText;
                }
            }
        }

        //ValueList finden mittels COL_BoundColumn (auf BoundColumn zu gehen, funktioniert bei Werten einiger Listen nicht)
        private string FindTableColumnName(Models.SearchColumn column, DataTable dataTable)
        {
            foreach (DataColumn dataColumn in dataTable.Columns)
            {
                if (dataColumn.ColumnName.Contains(column.BoundColumn))
                {
                    return dataColumn.ColumnName;
                }
            }

            return null;
        }

        private DataTable AdoptColumnDataTypeToValueListItems(string columnName, DataTable dataSource, Type dataType)
        {
            // A missing column returns the same table instance without copying.
            if (!dataSource.Columns.Contains(columnName))
            {
                return dataSource;
            }

            if (dataType == null)
            {
                dataType = typeof(string);
            }
            else
            {
                // DataColumn does not accept Nullable<T> types, so int? is turned into int before
                // the assignment below.
                Type underlyingType = System.Nullable.GetUnderlyingType(dataType);
                if (underlyingType != null)
                {
                    dataType = underlyingType;
                }
            }

            // Clone copies only the schema. The column type can therefore be changed before any
            // rows exist, and the rows are then imported and converted to the new type.
            DataTable dataTableCopy = dataSource.Clone();
            dataTableCopy.Columns[columnName].DataType = dataType;

            foreach (DataRow row in dataSource.Rows)
            {
                dataTableCopy.ImportRow(row);
            }

            return dataTableCopy;
        }
    }
}
