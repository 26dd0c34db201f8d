/*
 * Builds the quick-filter options for section, lateral and node filters and resolves which table
 * and data type a filter column belongs to. SetColumnTableDictionaries fills the user and meta
 * column-to-table dictionaries, and GetColumnTable, GetColumnType and GetValueForQuery read from
 * them and from m_Tables, so the dictionaries must be filled before any lookup. Option lists come
 * from GetQueryData, which caches per template, project and query name. On a cache miss it calls
 * PrepareOptionsQuery, which builds one select expression per condition, sends the SQL to a
 * builder for the current database type and turns the "|"-separated result rows into indexed
 * display texts and raw values. UpdateFilter later copies one of those raw value rows into the
 * query's conditions, and PrepareOptionsForReference builds Infragistics value lists for reference
 * columns from the same kind of rows.
 */
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.Core.Logs;
using TORLATIX.Data;
using Infragistics.Win;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Filter
{
	public partial class VxFilter : TORLATIX.ValvaRia.Database.Filter.IVxFilter
	{
		/// <summary>
		/// Sets TranslatedName on every query. A name found in the fixed map gets its translated
		/// text, and any other name, such as a user-defined query, keeps its Name unchanged.
		/// Matching uses the dictionary's default comparer, so it is exact and case-sensitive.
		/// </summary>
		private static void TranslatePredefinedQueriesNames(List<TORLATIX.ValvaRia.Database.Filter.VXFilterQueryDefinition> queries)
		{
			// Keys are the stored query names, not display texts. For example, "OnlySection" has
			// the English default "Only Section", so a query must be stored as "OnlySection" to be
			// translated. Add throws on a duplicate key, so each key here must stay distinct.
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary.Add("Hide connection points", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryConnectionPoints", "Hide connection points"));
			dictionary.Add("Operator", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryOperator", "Operator"));
			dictionary.Add("Section Type", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQuerySectionType", "Section Type"));
			dictionary.Add("System", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQuerySystem", "System"));
			dictionary.Add("Manhole", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryManhole", "Manhole"));
			dictionary.Add("Street", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryStreet", "Street"));
			dictionary.Add("Date", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryDate", "Date"));
			dictionary.Add("Profile", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryProfile", "Profile"));
			dictionary.Add("Material", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryMaterial", "Material"));
			dictionary.Add("OP Code", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryOPCode", "OP Code"));
			dictionary.Add("Grade", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryGrade", "Grade"));
			dictionary.Add("Section Spare 1", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQuerySectionSpare1", "Section Spare 1"));
			dictionary.Add("Section Spare 2", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQuerySectionSpare2", "Section Spare 2"));
			dictionary.Add("Section Spare 3", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQuerySectionSpare3", "Section Spare 3"));
			dictionary.Add("Inspection Spare 1", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryInspectionSpare1", "Inspection Spare 1"));
			dictionary.Add("Inspection Spare 2", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryInspectionSpare2", "Inspection Spare 2"));
			dictionary.Add("Inspection Spare 3", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryInspectionSpare3", "Inspection Spare 3"));
			dictionary.Add("Work Group", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryWorkGroup", "Work Group"));
			dictionary.Add("Work Process", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryWorkProcess", "Work Process"));
			dictionary.Add("Completed", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryCompleted", "Completed"));
			dictionary.Add("OnlySection", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryOnlySection", "Only Section"));
			dictionary.Add("OnlyLateral", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryOnlyLateral", "Only Lateral"));
			dictionary.Add("Ignore sections with no observations", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryIgnoreSectionsWithNoObservations", "Ignore sections with no observations"));
			dictionary.Add("Ignore laterals with no observations", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryIgnoreLateralsWithNoObservations", "Ignore laterals with no observations"));
			dictionary.Add("Ignore nodes with no observations and parts", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryIgnoreNodesWithNoObservationsAndParts", "Ignore nodes with no observations and parts"));
			dictionary.Add("Section", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQuerySection", "Section"));
			dictionary.Add("Upstream/Downstream Manhole", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryUpstreamDownstreamManhole", "Upstream/Downstream Manhole"));
			dictionary.Add("City", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryCity", "City"));
			dictionary.Add("Situation", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQuerySituation", "Situation"));
			dictionary.Add("Inspection Direction", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryInspectionDirection", "Inspection Direction"));
			dictionary.Add("WithCoordinates", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryWithCoordinates", "With coordinates"));
			dictionary.Add("MissingCoordinates", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryMissingCoordinates", "Missing coordinates"));
			dictionary.Add("ModifiedCoordinates", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryModifiedCoordinates", "Modified coordinates"));
			dictionary.Add("Rehab Method", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryRehabMethod", "Rehab method"));
			dictionary.Add("Rehab Method Length Type", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "PredefinedQueryRehabMethodLengthType", "Rehab method length type"));
			foreach (TORLATIX.ValvaRia.Database.Filter.VXFilterQueryDefinition item in queries)
			{
				// TryGetValue throws ArgumentNullException when the key is null, so every query
				// must have a Name.
				if (dictionary.TryGetValue(item.Name, out string value))
				{
					item.TranslatedName = value;
					continue;
				}
				item.TranslatedName = item.Name;
			}
		}

		/// <summary>
		/// Get-only, so the list reference cannot be replaced from outside, but its contents can
		/// still be changed through the getter.
		/// </summary>
		public List<TORLATIX.ValvaRia.Database.Filter.VXFilterQueryDefinition> Queries
		{
			get;
		}

		/// <summary>
		/// Each read returns a new definition with an empty condition list, so callers can fill it
		/// without affecting other callers.
		/// </summary>
		public TORLATIX.ValvaRia.Database.Filter.VXFilterQueryDefinition EmptyQuery => new TORLATIX.ValvaRia.Database.Filter.VXFilterQueryDefinition
		{
			Conditions = new List<TORLATIX.ValvaRia.Database.Filter.VXFilterQueryCondition>()
		};

		/// <summary>
		/// Activates each query that has a LoadOnStartup code. "SEC" and "LAT" need NodeQuery to be
		/// false, and "NOD" needs it to be true. A query with a null NodeQuery or an unknown code
		/// is ignored. When several queries share a code, the later one in Queries overwrites the
		/// earlier one.
		/// </summary>
		public void SetViewerStartupFilter()
		{
			foreach (TORLATIX.ValvaRia.Database.Filter.VXFilterQueryDefinition item in Queries.Where((TORLATIX.ValvaRia.Database.Filter.VXFilterQueryDefinition queryDefinition) => !string.IsNullOrEmpty(queryDefinition.LoadOnStartup)))
			{
				// The quick filter option shown for the active filter is the Value of the first
				// condition with a non-empty Value, or "" when none has one.
				TORLATIX.ValvaRia.Database.Filter.VXFilterQueryCondition vXFilterQueryCondition = item.Conditions.FirstOrDefault((TORLATIX.ValvaRia.Database.Filter.VXFilterQueryCondition f) => !string.IsNullOrEmpty(f.Value));
				switch (item.LoadOnStartup)
				{
				case "SEC":
					if (!item.NodeQuery.HasValue || item.NodeQuery.Value)
					{
						break;
					}
					SectionActiveFilter = item;
					IsSectionFilterActive = true;
					SectionQuickFilterOption = ((vXFilterQueryCondition != null) ? vXFilterQueryCondition.Value : "");
					break;
				case "LAT":
					if (!item.NodeQuery.HasValue || item.NodeQuery.Value)
					{
						break;
					}
					LateralActiveFilter = item;
					IsLateralFilterActive = true;
					LateralQuickFilterOption = ((vXFilterQueryCondition != null) ? vXFilterQueryCondition.Value : "");
					break;
				case "NOD":
					if (!item.NodeQuery.HasValue || !item.NodeQuery.Value)
					{
						break;
					}
					NodeActiveFilter = item;
					IsNodeFilterActive = true;
					NodeQuickFilterOption = ((vXFilterQueryCondition != null) ? vXFilterQueryCondition.Value : "");
					break;
				}
			}
		}

		/// <summary>
		/// Records, for each column of the table, the table's name and database under the column
		/// name. Database picks the user or meta dictionary. A column that appears in several
		/// tables collects one entry per call, in call order. For any other Database value the
		/// dictionary stays null, so entries go into a throwaway list and nothing is stored.
		/// </summary>
		private void SetColumnTableDictionaries(TORLATIX.ValvaRia.Database.Filter.VXFilterTable table)
		{
			Dictionary<string, List<TORLATIX.ValvaRia.Database.Filter.VXFilterTableBasic>> dictionary = null;
			switch (table.Database)
			{
			case TORLATIX.ValvaRia.Database.Filter.VXFilterDatabaseType.User:
				dictionary = m_columnTableDictionary;
				break;
			case TORLATIX.ValvaRia.Database.Filter.VXFilterDatabaseType.Meta:
				dictionary = m_columnMetaTableDictionary;
				break;
			}
			foreach (TORLATIX.ValvaRia.Database.Filter.VXFilterColumn Column in table.Columns)
			{
				List<TORLATIX.ValvaRia.Database.Filter.VXFilterTableBasic> value = new List<TORLATIX.ValvaRia.Database.Filter.VXFilterTableBasic>();
				// When the column is already known, TryGetValue replaces the local list with the
				// stored one, so the new entry is appended to the shared list.
				if (dictionary != null && !dictionary.TryGetValue(Column.Name, out value))
				{
					value = new List<TORLATIX.ValvaRia.Database.Filter.VXFilterTableBasic>();
					dictionary.Add(Column.Name, value);
				}
				value.Add(new TORLATIX.ValvaRia.Database.Filter.VXFilterTableBasic
				{
					Database = table.Database,
					Name = table.Name
				});
			}
		}

		/// <summary>
		/// Uses the first table registered for the column, with the user dictionary taking
		/// precedence over meta, and reads the DataType of that column in m_Tables. Any failure is
		/// logged and rethrown as a new exception with a translated message and the original as
		/// inner exception. Failures include an unknown column, where the lookup result is null and
		/// Select throws, and a missing table or column, where First throws.
		/// </summary>
		public string GetColumnType(string columnName)
		{
			try
			{
				string tableName = GetColumnTable(columnName).Select((TORLATIX.ValvaRia.Database.Filter.VXFilterTableBasic x) => x.Name).First();
				return m_Tables.First((TORLATIX.ValvaRia.Database.Filter.VXFilterTable x) => x.Name == tableName).Columns.First((TORLATIX.ValvaRia.Database.Filter.VXFilterColumn x) => x.Name == columnName).DataType;
			}
			catch (Exception inner)
			{
				Exception ex = new Exception(TORLATIX.Core.Translation.Msg("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "VXFILTERCantFindColumnDefinition", "Can't find definition for column"), inner);
				_logger.Exception(ex, "");
				throw ex;
			}
		}

		/// <summary>
		/// Searches the user dictionary first and the meta dictionary only when the column is
		/// absent there. With a tableName, it returns a new list filtered by exact table name,
		/// which may be empty. Without one, it returns the stored list itself, so a caller that
		/// changes it changes the dictionary. It returns null when neither dictionary knows the
		/// column.
		/// </summary>
		public List<TORLATIX.ValvaRia.Database.Filter.VXFilterTableBasic> GetColumnTable(string columnName, string tableName = null)
		{
			if (m_columnTableDictionary.TryGetValue(columnName, out List<TORLATIX.ValvaRia.Database.Filter.VXFilterTableBasic> value))
			{
				if (!string.IsNullOrEmpty(tableName))
				{
					return value.Where((TORLATIX.ValvaRia.Database.Filter.VXFilterTableBasic t) => t.Name == tableName).ToList();
				}
				return value;
			}
			if (m_columnMetaTableDictionary.TryGetValue(columnName, out value))
			{
				if (!string.IsNullOrEmpty(tableName))
				{
					return value.Where((TORLATIX.ValvaRia.Database.Filter.VXFilterTableBasic t) => t.Name == tableName).ToList();
				}
				return value;
			}
			return null;
		}

		/// <summary>
		/// Only "VIRTUAL_DS_INS_Control" has entries, mapping the code strings "0" to "4" and "6"
		/// to translated labels. Any other name gives an empty dictionary.
		/// </summary>
		private Dictionary<string, string> GetVirtualDataSource(string dataSourceName)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			if (dataSourceName == "VIRTUAL_DS_INS_Control")
			{
				dictionary.Add("0", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "INS_CONTROL_UNCOMPLETED", "Uncompleted"));
				dictionary.Add("1", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "INS_CONTROL_ABANDONED", "Abandoned"));
				dictionary.Add("2", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "INS_CONTROL_COMPLETED", "Completed"));
				dictionary.Add("3", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "INS_CONTROL_ABANDONEDCOMPLETED", "Abandoned Completed"));
				dictionary.Add("4", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "INS_CONTROL_COMBINED", "Combined"));
				dictionary.Add("6", TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "INS_CONTROL_COMBINEDCOMPLETED", "Combined Completed"));
			}
			return dictionary;
		}

		public DatabaseType GetDatabaseType()
		{
			// The type always comes from the application's user database, even for columns
			// registered under the meta database.
			return TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.GetDatabaseType();
		}

		/// <summary>
		/// Returns the display texts keyed by option index, the same indexes that UpdateFilter
		/// accepts as selectedOption. With forceRefresh, the cached entry is rebuilt first.
		/// </summary>
		public Dictionary<int, string> GetOptionsForFilter(TORLATIX.ValvaRia.Database.Filter.VXFilterQueryDefinition vxquery, int databaseType, bool forceRefresh = false)
		{
			TORLATIX.ValvaRia.Database.Filter.VXFilterPredefinedQueryData queryData = GetQueryData(vxquery, forceRefresh);
			return queryData.Options;
		}

		/// <summary>
		/// Builds a dropdown list for a reference column, and returns an empty list for any other
		/// column. The query selects the primary key and the column, and also JOB_Type for the JOB
		/// table, so each row can be split into key, text and job type. Equipment and camera
		/// references are restricted by EQ_Type to "TVV" or "CAM".
		/// </summary>
		public ValueList PrepareOptionsForReference(TORLATIX.App.ValvaRia.VX.Models.SearchColumn searchColumn, bool keyAsDataValue = false)
		{
			ValueList valueList = new ValueList();
			if (!IsReferenceColumn(searchColumn.BoundColumn))
			{
				return valueList;
			}
			TORLATIX.App.ValvaRia.VX.Models.VxFilterCondition vxFilterCondition = CreateAndPrepareCondition(searchColumn);
			string dataContext = null;
			string dataContextValue = null;
			List<string> list = new List<string> { vxFilterCondition.PrimaryKeyColumn, vxFilterCondition.Column };
			if (vxFilterCondition.TableName == "JOB")
			{
				list.Add("JOB_Type");
			}
			switch (searchColumn.BoundColumn)
			{
			case "INS_Equipment_REF":
				dataContext = "EQ_Type";
				dataContextValue = "TVV";
				break;
			case "INS_Camera_REF":
				dataContext = "EQ_Type";
				dataContextValue = "CAM";
				break;
			}
			List<TORLATIX.ValvaRia.Database.Filter.VXFilterTableBasic> columnTables = GetColumnTables(vxFilterCondition.Column, vxFilterCondition.TableName);
			string query = PrepareOptionsQuery(columnTables, list, dataContext, dataContextValue);
			// The database queried is that of the first table entry, or the enum default when
			// there are no entries.
			List<string> availableFilterOptions = GetAvaliableFilterOptions(query, columnTables.Select((TORLATIX.ValvaRia.Database.Filter.VXFilterTableBasic x) => x.Database).FirstOrDefault());
			valueList = GetOptionsValueList(keyAsDataValue, availableFilterOptions, searchColumn.BoundColumn);
			return valueList;
		}

		/// <summary>
		/// "INS_Job_FK" always uses the job format, and keyAsDataValue then has no effect.
		/// </summary>
		private static ValueList GetOptionsValueList(bool keyAsDataValue, List<string> options, string boundColumn)
		{
			if (boundColumn == "INS_Job_FK")
			{
				return JobOptionsList(options);
			}
			return DefaultOptionsList(options, keyAsDataValue);
		}

		/// <summary>
		/// Expects rows of the form key|text|type. For example, "12|Main|TVI" gives DataValue "12"
		/// and DisplayText "Main (TV Inspection)" with the default text. A type other than TVI or
		/// REH leaves a trailing space, as in "Main ". Rows with fewer than three parts are
		/// skipped.
		/// </summary>
		private static ValueList JobOptionsList(List<string> options)
		{
			ValueList valueList = new ValueList();
			string inspectionSuffix = TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "TVIJobOption", "(TV Inspection)");
			string rehabilitationSuffix = TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "REHJobOption", "(Rehabilitation)");
			foreach (string option in options)
			{
				// RemoveEmptyEntries drops empty fields, so "12||TVI" splits into only two parts
				// and is skipped.
				string[] array = option.Split(new string[1] { "|" }, StringSplitOptions.RemoveEmptyEntries);
				string optionKey = array[0];
				if (array.Length > 2)
				{
					string displayText = array[1];
					string jobTypeSuffix = (array[2].Equals("TVI", StringComparison.InvariantCultureIgnoreCase) ? inspectionSuffix : ((!array[2].Equals("REH", StringComparison.InvariantCultureIgnoreCase)) ? string.Empty : rehabilitationSuffix));
					valueList.ValueListItems.Add(new ValueListItem
					{
						DataValue = optionKey,
						DisplayText = displayText + " " + jobTypeSuffix
					});
				}
			}
			return valueList;
		}

		/// <summary>
		/// For the row "7|Concrete", DataValue is "7", or "Concrete" when keyAsDataValue is set,
		/// and DisplayText is "Concrete". A row with only a key, such as "7", gets an empty display
		/// text.
		/// </summary>
		private static ValueList DefaultOptionsList(List<string> options, bool keyAsDataValue)
		{
			ValueList valueList = new ValueList();
			foreach (string option in options)
			{
				string[] array = option.Split(new string[1] { "|" }, StringSplitOptions.RemoveEmptyEntries);
				string optionKey = array[0];
				string optionName = ((array.Length > 1) ? array[1] : string.Empty);
				valueList.ValueListItems.Add(new ValueListItem
				{
					DataValue = (keyAsDataValue ? optionName : optionKey),
					DisplayText = optionName
				});
			}
			return valueList;
		}

		/// <summary>
		/// Fills Column, TableName and RefColumnToTable before calling UpdateColumnReference, so
		/// that call sees a complete equality condition for the bound column.
		/// </summary>
		private TORLATIX.App.ValvaRia.VX.Models.VxFilterCondition CreateAndPrepareCondition(TORLATIX.App.ValvaRia.VX.Models.SearchColumn searchColumn)
		{
			TORLATIX.App.ValvaRia.VX.Models.VxFilterCondition vxFilterCondition = new TORLATIX.App.ValvaRia.VX.Models.VxFilterCondition
			{
				Column = searchColumn.BoundColumn,
				Operator = "=",
				ColumnType = searchColumn.DataType,
				TableName = searchColumn.TableName
			};
			vxFilterCondition.RefColumnToTable = vxFilterCondition.Column;
			UpdateColumnReference(vxFilterCondition);
			return vxFilterCondition;
		}

		public bool IsReferenceColumn(string column)
		{
			// Uses culture-sensitive EndsWith(string). A null column throws.
			return REF_COLUMN_ENDINGS.Any((string x) => column.EndsWith(x));
		}

		/// <summary>
		/// Does nothing for a locked query, meaning one with a read-only condition or a custom
		/// query name, unless CustomQueryWithOption is true. A negative selectedOption means free
		/// text, which goes into the first condition only. Otherwise the raw values of the chosen
		/// option row are copied to the conditions by position, so the query needs at least as many
		/// conditions as the row has values.
		/// </summary>
		public void UpdateFilter(TORLATIX.ValvaRia.Database.Filter.VXFilterQueryDefinition query, int selectedOption, string value = "")
		{
			if ((query.Conditions.Any((TORLATIX.ValvaRia.Database.Filter.VXFilterQueryCondition x) => x.IsOptionReadonly) || !string.IsNullOrEmpty(query.CustomQueryName)) && (!query.CustomQueryWithOption.HasValue || !query.CustomQueryWithOption.Value))
			{
				return;
			}
			// Fetching the data here also builds and caches the query's options if they are
			// missing, even when only the free-text path follows.
			TORLATIX.ValvaRia.Database.Filter.VXFilterPredefinedQueryData queryData = GetQueryData(query);
			if (selectedOption < 0)
			{
				query.Conditions[0].Value = GetValueForQuery(value, query.Conditions[0]);
				return;
			}
			List<string> list = queryData.OptionValues[selectedOption];
			for (int i = 0; i < list.Count; i++)
			{
				query.Conditions[i].Value = GetValueForQuery(list[i], query.Conditions[i]);
			}
		}

		/// <summary>
		/// A value for a datetime column that parses with the current culture is rewritten as
		/// "yyyy-MM-dd HH:mm", so any seconds are dropped. Other column types and unparseable text
		/// are returned unchanged. An unknown column throws, because the table lookup result is
		/// null.
		/// </summary>
		private string GetValueForQuery(string value, TORLATIX.ValvaRia.Database.Filter.VXFilterQueryCondition condition)
		{
			string tableName = GetColumnTable(condition.Column).Select((TORLATIX.ValvaRia.Database.Filter.VXFilterTableBasic x) => x.Name).First();
			string result = value;
			if (m_Tables.First((TORLATIX.ValvaRia.Database.Filter.VXFilterTable x) => x.Name == tableName).Columns.First((TORLATIX.ValvaRia.Database.Filter.VXFilterColumn x) => x.Name == condition.Column).DataType == "datetime" && DateTime.TryParse(value, out DateTime result2))
			{
				result = result2.ToString("yyyy-MM-dd HH:mm");
			}
			return result;
		}

		/// <summary>
		/// The outer cache key is CurrentTemplate followed directly by CurrentProject, and the
		/// inner key is the query Name. Queries with the same name in one template and project
		/// therefore share options. forceRefresh removes the entry so it is rebuilt from the
		/// database on this call.
		/// </summary>
		public TORLATIX.ValvaRia.Database.Filter.VXFilterPredefinedQueryData GetQueryData(TORLATIX.ValvaRia.Database.Filter.VXFilterQueryDefinition vxquery, bool forceRefresh = false)
		{
			string key = CurrentTemplate.ToString() + CurrentProject.ToString();
			if (!m_quickFilterOptions.TryGetValue(key, out var value))
			{
				value = new Dictionary<string, TORLATIX.ValvaRia.Database.Filter.VXFilterPredefinedQueryData>();
				m_quickFilterOptions.Add(key, value);
			}
			if (forceRefresh && value.ContainsKey(vxquery.Name))
			{
				value.Remove(vxquery.Name);
			}
			if (!value.TryGetValue(vxquery.Name, out TORLATIX.ValvaRia.Database.Filter.VXFilterPredefinedQueryData value2))
			{
				value2 = PrepareOptionsQuery(vxquery);
				value.Add(vxquery.Name, value2);
			}
			return value2;
		}

		/// <summary>
		/// Oracle quotes the column and applies TRUNC to dates. SQLite returns the bare name even
		/// for dates. Every other type uses DATEADD/DATEDIFF to drop the time, so date column X
		/// becomes "DATEADD(dd, 0, DATEDIFF(dd, 0, X ))". The same expression is later stored in
		/// Columns and passed to MapColumnValue.
		/// </summary>
		public string GetColumnQuerySelectBasedOnColumnType(TORLATIX.ValvaRia.Database.Filter.VXFilterQueryCondition condition)
		{
			switch (GetDatabaseType())
			{
			case DatabaseType.Oracle:
				if (condition.VxColumnType == TORLATIX.ValvaRia.Database.Filter.VXColumnType.Date)
				{
					return $"TRUNC(\"{condition.Column}\")";
				}
				return $"\"{condition.Column}\"";
			case DatabaseType.SQLite:
				return condition.Column;
			default:
				if (condition.VxColumnType == TORLATIX.ValvaRia.Database.Filter.VXColumnType.Date)
				{
					return $"DATEADD(dd, 0, DATEDIFF(dd, 0, {condition.Column} ))";
				}
				return condition.Column;
			}
		}

		/// <summary>
		/// Takes the tables from the first condition whose lookup returns any entries, and adds one
		/// select expression per condition. Each result row becomes an option: OptionValues keeps
		/// the raw values for UpdateFilter, and Options keeps the display text.
		/// </summary>
		private TORLATIX.ValvaRia.Database.Filter.VXFilterPredefinedQueryData PrepareOptionsQuery(TORLATIX.ValvaRia.Database.Filter.VXFilterQueryDefinition vxquery)
		{
			List<string> list = new List<string>();
			List<TORLATIX.ValvaRia.Database.Filter.VXFilterTableBasic> list2 = new List<TORLATIX.ValvaRia.Database.Filter.VXFilterTableBasic>();
			foreach (TORLATIX.ValvaRia.Database.Filter.VXFilterQueryCondition condition in vxquery.Conditions)
			{
				if (list2.Count == 0)
				{
					list2.AddRange(GetColumnTable(condition.Column, condition.TableName));
				}
				list.Add(GetColumnQuerySelectBasedOnColumnType(condition));
			}
			string query = PrepareOptionsQuery(list2, list);
			TORLATIX.ValvaRia.Database.Filter.VXFilterPredefinedQueryData result = new TORLATIX.ValvaRia.Database.Filter.VXFilterPredefinedQueryData
			{
				Columns = list,
				ColumnValueMap = PrepareColumnsMap(list),
				Options = new Dictionary<int, string>(),
				OptionValues = new Dictionary<int, List<string>>()
			};
			// One counter keys both dictionaries, so Options[n] and OptionValues[n] always
			// describe the same row, numbered 0, 1, 2 in result order.
			int num = 0;
			List<string> availableFilterOptions = GetAvaliableFilterOptions(query, list2.Select((TORLATIX.ValvaRia.Database.Filter.VXFilterTableBasic x) => x.Database).FirstOrDefault());
			// A single date condition keeps the full raw value for filtering but shows only its
			// date part.
			if (list.Count == 1 && vxquery.Conditions.Count == 1 && vxquery.Conditions[0].VxColumnType == TORLATIX.ValvaRia.Database.Filter.VXColumnType.Date)
			{
				foreach (string item in availableFilterOptions)
				{
					result.OptionValues.Add(num, new List<string> { item });
					string value = GetDatePartFromDateTimeValue(item);
					result.Options.Add(num++, value);
				}
			}
			else if (list.Count == 1)
			{
				// With one column, the display text is the mapped value, and a blank result shows
				// the translated "Not Defined" label. OptionValues still holds the raw, possibly
				// empty, value.
				foreach (string item2 in availableFilterOptions)
				{
					result.OptionValues.Add(num, new List<string> { item2 });
					string value2 = MapColumnValue(list[0], item2, result.ColumnValueMap);
					if (string.IsNullOrWhiteSpace(value2))
					{
						value2 = TORLATIX.Core.Translation.Msg("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "VXFILTERNOTDEFINED", "-- Not Defined --");
					}
					result.Options.Add(num++, value2);
				}
			}
			else
			{
				// With several columns, each row is split on '|' without dropping empty parts, so
				// parts stay aligned with the columns. For example, "A|" gives the mapped "A" and
				// the mapped "", joined by a space. If every part maps to blank, the "Not Defined"
				// label is shown.
				foreach (string item3 in availableFilterOptions)
				{
					List<string> list3 = new List<string>();
					string[] array = item3.Split('|');
					for (int i = 0; i < array.Length; i++)
					{
						list3.Add(MapColumnValue(list[i], array[i], result.ColumnValueMap));
					}
					string text = string.Join(" ", list3);
					if (string.IsNullOrWhiteSpace(text))
					{
						text = TORLATIX.Core.Translation.Msg("TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter", "VXFILTERNOTDEFINED", "-- Not Defined --");
					}
					result.OptionValues.Add(num, new List<string>(array));
					result.Options.Add(num++, text);
				}
			}
			return result;
		}

		/// <summary>
		/// Builds the option SQL with the builder for the user database's type, and passes through
		/// the optional extra column and value restriction, such as EQ_Type for equipment
		/// references.
		/// </summary>
		private string PrepareOptionsQuery(List<TORLATIX.ValvaRia.Database.Filter.VXFilterTableBasic> tables, List<string> columns, string conditionColumn = null, string conditionValue = null)
		{
			switch (GetDatabaseType())
			{
			case DatabaseType.Oracle:
				return PrepareOptionsQueryOracle(tables, columns, conditionColumn, conditionValue);
			case DatabaseType.SQLite:
				return PrepareOptionsQuerySQLite(tables, columns, conditionColumn, conditionValue);
			default:
				return PrepareOptionsQueryCommon(tables, columns, conditionColumn, conditionValue);
			}
		}
	}
}
