/*
 * Carries a loaded DataSet together with what a grid needs to show it: the table to display, its
 * column descriptions and the name of the boolean selection column. Reading TableToShow adds that
 * column, so it must be read before an export filters on it.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml
{
	public class DataImportedToProcess
	{
		List<ImportedDisplayColumn> m_columnsToShow;
		DataSet m_importedData;
		string m_tableToShow;
		string m_checkColumn; 

		public DataSet Data
		{
			get { return m_importedData; }
			set { m_importedData = value; }
		}

		public string CheckColumnName
		{
			get
			{
				return m_checkColumn;
			}
		}

		public DataTable TableToShow
		{
			get
			{
				DataColumn checkColumn = new DataColumn(m_checkColumn, Type.GetType("System.Boolean"));
				var table = m_importedData.Tables[m_tableToShow];
				// Checking first keeps repeated reads from adding a second column of the same
				// name, which would throw.
				if (table.Columns[checkColumn.ColumnName] == null)
				{
					table.Columns.Add(checkColumn);
				}
				return table;
			}
		}

		public List<ImportedDisplayColumn> ColumnsToShow
		{
			get
			{
				return m_columnsToShow;
			}
		}


		public DataImportedToProcess(DataSet data, string tableToShow, List<ImportedDisplayColumn> columnsToShow, string checkColumn)
		{
			m_importedData = data;
			m_tableToShow = tableToShow;
			m_columnsToShow = columnsToShow;
			m_checkColumn = checkColumn;
		}
	}


	public class ImportedDisplayColumn
	{
		public string Name
		{
			get; set;
		}
		public string DisplayName { get; set; }
		public bool ReadOnly { get; set; }
	}
}
