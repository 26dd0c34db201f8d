/*
 * Builds and runs search-and-replace SQL against the current project's user database, using the
 * columns and views loaded by SearchTemplateBase. CalculateItemsToReplace counts the matching rows
 * without changing data, and ExecuteUpdateSql then issues one UPDATE per SearchAndReplaceItem.
 * Both build the same WHERE clause from the item's search value and the VxFilter's active query.
 * Both run through RunDbAction, which opens the shared connection and closes it again after each
 * item. Parameter names get ":" on Oracle and "@" elsewhere, and values are converted to the
 * column's type before they are bound.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Standards;
using Infragistics.Win;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public class SearchAndReplace : SearchTemplateBase
    {
        public SearchAndReplace()
        {
        }

        /// <summary>
        /// When true, section and lateral queries have no SECTION.OBJ_Type restriction. When false,
        /// the active SEC tab limits them to non-laterals and the LAT tab limits them to laterals.
        /// </summary>
        public bool IncludeAllSectionObjects { get; set; }

        /// <summary>
        /// Executes update sql statements with matching containers for the search  items with the provided replace value.
        /// </summary>
        /// <param name="replacements">Replacements to be executed.</param>
        /// <param name="updateProgressAction">A callback to update the progress. Receives the number of updated rows for the current item.</param>
        /// <returns>The number of updated records.</returns>
        public int ExecuteUpdateSql(IEnumerable<SearchAndReplaceItem> replacements, Action<int> updateProgressAction)
        {
            // This is the total over all items. Each item's own count is passed to
            // updateProgressAction as soon as its statement has run.
            var affectedRowsCount = 0;

            foreach (var replacement in replacements)
            {
                RunDbAction(replacement, (cmd, item) =>
                {
                    // The replace value is always bound as a parameter, while the WHERE clause may
                    // or may not reference search_value.
                    cmd.CommandText = $@"UPDATE {item.SearchFieldColumn.TableName} SET ""{item.SearchFieldColumn.BoundColumn}"" = {BuildParameterName("replace_value")} {BuildWhereClause(item, "search_value")}";
                    AddParameter(cmd, "replace_value", item.ReplaceValueString, item.SearchFieldColumn);

                    // search_value is bound only when the WHERE clause names it. ReplaceAlways
                    // drops the column condition, and a blank search value becomes an IS NULL test
                    // with no parameter.
                    if (cmd.CommandText.Contains(BuildParameterName("search_value")))
                    {
                        AddParameter(cmd, "search_value", item.SearchValueString, item.SearchFieldColumn);
                    }

                    var itemRowsCount = 0;
                    DbDataReader reader;
                    // The reader is opened only to run the UPDATE. RecordsAffected is read after
                    // the using block has closed it.
                    using (reader = cmd.ExecuteReader())
                    {
                    }
                    itemRowsCount += reader.RecordsAffected;

                    affectedRowsCount += itemRowsCount;
                    updateProgressAction(itemRowsCount);
                });
            }

            return affectedRowsCount;
        }

        private string BuildParameterName(string parameterName) => m_databaseType switch
        {
            ORACLE => $":{parameterName}",
            _ => $"@{parameterName}"
        };

        /// <summary>
        /// Blank or whitespace values are bound as DBNull. Reference columns keep the raw string,
        /// and other columns get the value returned by ConvertParameterValue.
        /// </summary>
        private void AddParameter(DbCommand cmd, string parameterName, string parameterValue, SearchColumn searchFieldColumn)
        {
            var parameter = cmd.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = !string.IsNullOrWhiteSpace(parameterValue)
                ? IsReferenceColumn(searchFieldColumn.BoundColumn) ? parameterValue : ConvertParameterValue(parameterValue, searchFieldColumn)
                : DBNull.Value;

            cmd.Parameters.Add(parameter);
        }

        /// <summary>
        /// When the column's DbDataType matches its template type, either directly or through
        /// Nullable, the template type is used. For a DAT column, DateTime against DateTime?
        /// unwraps to DateTime, so no conversion is needed. When the types differ, the database's
        /// underlying type wins: a template type of int with a DbDataType of long? gives
        /// Convert.ChangeType("12", long) = 12L. A DateTime target with an InputFormat is first
        /// parsed with that exact format. Format, cast and overflow failures return the original
        /// string, so the text is bound unchanged.
        /// </summary>
        private static object ConvertParameterValue(string parameterValue, SearchColumn searchFieldColumn)
        {
            try
            {
                var templateColumnType = searchFieldColumn.GetColumnType(); // e.g. DateTime for DAT
                var dbColumnType = searchFieldColumn.DbDataType; // e.g. DateTime? for DAT
                var underlyingType = dbColumnType != null && dbColumnType.IsGenericType && dbColumnType.GetGenericTypeDefinition() == typeof(Nullable<>) // e.g. DateTime for DAT
                    ? Nullable.GetUnderlyingType(dbColumnType)
                    : dbColumnType;

                if (dbColumnType != null && templateColumnType != dbColumnType && templateColumnType != underlyingType)
                {
                    if (!string.IsNullOrEmpty(searchFieldColumn.InputFormat) && underlyingType == typeof(DateTime)
                        && DateTime.TryParseExact(parameterValue, searchFieldColumn.InputFormat, null, DateTimeStyles.None, out var dateTime))
                    {
                        return dateTime;
                    }

                    return Convert.ChangeType(parameterValue, underlyingType);
                }

                return Convert.ChangeType(parameterValue, templateColumnType);
            }
            catch (FormatException) { }
            catch (InvalidCastException) { }
            catch (OverflowException) { }

            return parameterValue;
        }

        /// <summary>
        /// Joins the column condition (left out when ReplaceAlways is set) and the VxFilter
        /// condition with AND under one WHERE.
        /// </summary>
        private string BuildWhereClause(SearchAndReplaceItem item, string searchValueParameterName)
        {
            var whereClauseItems = new List<string>();

            if (!item.ReplaceAlways)
            {
                whereClauseItems.Add(BuildWhereClauseForColumn(item, searchValueParameterName));
            }

            whereClauseItems.Add(BuildWhereClauseForVxFilter(item));

            return whereClauseItems.Count > 0
                ? $"WHERE {string.Join(" AND ", whereClauseItems)}"
                : "";
        }

        /// <summary>
        /// A non-blank value gives an equality test against the search_value parameter. A blank
        /// value matches NULL, and for string columns it also matches the empty string.
        /// </summary>
        private string BuildWhereClauseForColumn(SearchAndReplaceItem item, string searchValueParameterName)
        {
            if (!string.IsNullOrWhiteSpace(item.SearchValueString))
            {
                return $@"""{item.SearchFieldColumn.BoundColumn}"" = {BuildParameterName(searchValueParameterName)}";
            }

            return item.SearchFieldColumn.GetColumnType() == typeof(string)
                ? $@"(""{item.SearchFieldColumn.BoundColumn}"" IS NULL OR ""{item.SearchFieldColumn.BoundColumn}"" = '')"
                : $@"""{item.SearchFieldColumn.BoundColumn}"" IS NULL";
        }

        /// <summary>
        /// Restricts the target rows to those the active VxFilter query selects, through an IN
        /// subquery. The subquery uses OBJ_PK for section/lateral and node views and INS_PK for
        /// inspection views. The SEC/LAT restriction is appended only for the two section views,
        /// never for node ones. For example, with conditions "c" on the SEC tab the tail is "WHERE
        /// (c) AND NOT SECTION.OBJ_Type = 'LAT' ". With no conditions it is "WHERE NOT
        /// SECTION.OBJ_Type = 'LAT' ".
        /// </summary>
        private string BuildWhereClauseForVxFilter(SearchAndReplaceItem item)
        {
            GetVxFilterJoinsAndConditions(out var joins, out var conditions);

            var sqlFilterTable = IncludeAllSectionObjects
                ? string.Empty
                : WCProject.CurrentProject.ActiveSecLatNod == ActiveTab.SEC.ToString()
                    ? " NOT SECTION.OBJ_Type = 'LAT' "
                    : WCProject.CurrentProject.ActiveSecLatNod == ActiveTab.LAT.ToString()
                        ? " SECTION.OBJ_Type = 'LAT' "
                        : string.Empty;

            if (!string.IsNullOrEmpty(conditions))
            {
                conditions = $"WHERE ({conditions})";
                if (!string.IsNullOrEmpty(sqlFilterTable))
                {
                    sqlFilterTable = " AND" + sqlFilterTable;
                }
            }
            else if (!string.IsNullOrEmpty(sqlFilterTable))
            {
                sqlFilterTable = "WHERE" + sqlFilterTable;
            }

            if (item.SearchFieldColumn.ViewName == SECTION_LATERAL_VIEW)
            {
                conditions += sqlFilterTable;
                return $@"""OBJ_PK"" IN (SELECT SECTION.""OBJ_PK"" FROM SECTION {joins} {conditions})";
            }

            if (item.SearchFieldColumn.ViewName == NODE_VIEW)
            {
                return $@"""OBJ_PK"" IN (SELECT NODE.""OBJ_PK"" FROM NODE {joins} {conditions})";
            }

            if (item.SearchFieldColumn.ViewName == SECTION_LATERAL_INSPECTION_VIEW)
            {
                // The subquery already reads SECINSP under the alias searchTableINSP, so the
                // filter's own join to SECINSP is stripped from the joins.
                joins = RemoveJoin("SEC", joins);
                conditions += sqlFilterTable;
                return $@"""INS_PK"" IN (SELECT searchTableINSP.""INS_PK"" FROM SECINSP AS searchTableINSP JOIN SECTION ON searchTableINSP.""INS_Section_FK"" = SECTION.""OBJ_PK"" {joins} {conditions})";
            }

            if (item.SearchFieldColumn.ViewName == NODE_INSPECTION_VIEW)
            {
                // The subquery already reads NODINSP under an alias, so the filter's join to
                // NODINSP is removed for the same reason.
                joins = RemoveJoin("NOD", joins);
                return $@"""INS_PK"" IN (SELECT searchTableINSP.""INS_PK"" FROM NODINSP AS searchTableINSP JOIN NODE ON searchTableINSP.""INS_Node_FK"" = NODE.""OBJ_PK"" {joins} {conditions})";
            }

            // Any view other than the four known ones throws before any SQL is executed for that
            // item.
            throw new InvalidOperationException($"Unsupported view: {item.SearchFieldColumn.ViewName}");
        }

        public Infragistics.Win.ValueList GetOptionsForReference(SearchColumn searchColumn)
        {
            return ((VxFilter)VxFilterProvider.VxFilter).PrepareOptionsForReference(searchColumn, false);
        }

        /// <summary>
        /// Free text is allowed when the column's list is a simple list (the value is the text), not
        /// limited to its values, or read from an external file; a null column is treated as not
        /// allowing it.
        /// </summary>
        public bool AllowUserToTypeInFreeText(SearchColumn searchColumn)
        {
            if (searchColumn == null)
            {
                return false;
            }

            if ((searchColumn.COL_DataSourceType & ListClassTypeFlag.SimpleList) == ListClassTypeFlag.SimpleList)
            {
                return true;
            }

            if ((searchColumn.COL_DataSourceType & ListClassTypeFlag.NotLimited) == ListClassTypeFlag.NotLimited)
            {
                return true;
            }

            if ((searchColumn.COL_DataSourceType & ListClassTypeFlag.ExternalTypes) == ListClassTypeFlag.ExternalTypes)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Chooses the selected rows when the active form has multi-select on, and otherwise the
        /// active tab's filter when it is enabled. With neither, joins and conditions stay empty
        /// and only the SEC/LAT restriction applies. The query is built over NODE when the NOD tab
        /// is active and over SECTION otherwise.
        /// </summary>
        private void GetVxFilterJoinsAndConditions(out string joins, out string conditions)
        {
            joins = conditions = string.Empty;
            VXFilterQueryDefinition query = null;

            var vxFilter = VxFilterProvider.VxFilter;
            if (FormBase.ActiveForm.IsMultiSelectActive())
            {
                query = vxFilter.PrepareQueryForSelected();
            }
            else if (vxFilter.IsActiveTabFilterActive && vxFilter.ActiveTabQuery != null)
            {
                query = vxFilter.ActiveTabQuery;
            }

            if (query != null)
            {
                var sxlns = WCProject.CurrentProject?.ActiveSecLatNod == "NOD" ? "NODE" : "SECTION";
                vxFilter.PrepareSqlQuery(sxlns, query, out joins, out conditions);
            }
        }

        /// <summary>
        /// Removes the join by exact text, including the double space. If the joins text differs,
        /// nothing is removed. Types other than "SEC" and "NOD" return null.
        /// </summary>
        private string RemoveJoin(string type, string joins)
        {
            if (joins == null)
            {
                return null;
            }

            if (type == "SEC")
            {
                return joins.Replace(@"JOIN SECINSP ON  SECTION.""OBJ_PK"" = SECINSP.""INS_Section_FK""", "");
            }

            if (type == "NOD")
            {
                return joins.Replace(@"JOIN NODINSP ON  NODE.""OBJ_PK"" = NODINSP.""INS_Node_FK""", "");
            }

            return null;
        }

        /// <summary>
        /// Reuses the project database's connection and opens it if needed. The finally block
        /// closes it whether or not the action throws, and also when it was already open before the
        /// call. A new command is created and disposed for every item.
        /// </summary>
        private void RunDbAction(SearchAndReplaceItem replacement, Action<DbCommand, SearchAndReplaceItem> dbAction)
        {
            DbConnection conn = null;
            try
            {
                conn = ((TORLATIX.ValvaRia.Database.Database)WCProject.CurrentProject.UserDatabase).Connector.Connector.Connection;
                if (conn.State != System.Data.ConnectionState.Open)
                {
                    conn.Open();
                }

                using var cmd = conn.CreateCommand();
                dbAction(cmd, replacement);
            }
            finally
            {
                conn?.Close();
            }
        }

        /// <summary>
        /// For SECTION or NODE tables the query selects OBJ_PK and counts row by row, collecting
        /// the keys per table in a set. For other tables it adds the single count(*) value. The
        /// dictionary gets one entry per distinct table name in replacements. A key matched by two
        /// items is counted twice but stored once.
        /// </summary>
        public (int, Dictionary<string, HashSet<Guid>>) CalculateItemsToReplace(IEnumerable<SearchAndReplaceItem> replacements)
        {
            var itemsToReplace = 0;
            var pksUpdatedByTableName = replacements.Select(x => x.SearchFieldColumn.TableName).Distinct().ToDictionary(x => x, x => new HashSet<Guid>());

            foreach (var replacement in replacements)
            {
                RunDbAction(replacement, (cmd, item) =>
                {
                    var isSectionAndNode = item.SearchFieldColumn.TableName == "SECTION" || item.SearchFieldColumn.TableName == "NODE";

                    cmd.CommandText = $"SELECT {(isSectionAndNode ? "OBJ_PK" : "count(*)")} FROM {item.SearchFieldColumn.TableName} {BuildWhereClause(item, "search_value")}";
                    // As in the update, search_value is added only when the WHERE clause
                    // references it.
                    if (cmd.CommandText.Contains(BuildParameterName("search_value")))
                    {
                        AddParameter(cmd, "search_value", item.SearchValueString, item.SearchFieldColumn);
                    }

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            if (isSectionAndNode)
                            {
                                itemsToReplace++;
                                try
                                {
                                    // A value that cannot be read as a Guid is still counted but
                                    // is not stored.
                                    pksUpdatedByTableName[item.SearchFieldColumn.TableName].Add(reader.GetGuid(0));
                                }
                                catch { }
                            }
                            else
                            {
                                itemsToReplace += Convert.ToInt32(reader.GetValue(0));
                            }
                        }
                    }
                });
            }

            return (itemsToReplace, pksUpdatedByTableName);
        }

        /// <summary>
        /// Delegates to the provider's filter, which is expected to be a VxFilter; the cast fails
        /// otherwise.
        /// </summary>
        public bool IsReferenceColumn(string columnName)
        {
            return ((VxFilter)VxFilterProvider.VxFilter).IsReferenceColumn(columnName);
        }
    }
}
