/*
 * Builds SQL text for the filter in three database dialects. There are two kinds of query: lists
 * of distinct option values merged across tables with UNION, and join and WHERE fragments built
 * from a query definition. PrepareSqlQuery either takes a stored custom query or runs
 * PrepareQueryData and then BuildSqlQuery, which writes joins through BuildRelationQuery and
 * conditions through AppendCondition and its helpers. PrepareQueryDataRelations walks m_Tables and
 * m_Relations through GetRelations to find the join path from the root table to a condition's
 * table, and may rewrite the condition's table, column or value list. GetAvaliableFilterOptions
 * runs an options query against the chosen database, and ApplyFilterToActiveTab updates the
 * active-tab state and spreads a change message.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Filter
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;

    using TORLATIX.Core;
    using TORLATIX.Data;
    using TORLATIX.ValvaRia;
    using TORLATIX.ValvaRia.Database.Filter;

    using TORLATIX.App.ValvaRia.VX.Models;

    using VxFilterCustomQuery = global::VxFilterCustomQuery;

    /// <summary>
    /// Class for filtering expert
    /// </summary>
    public partial class VxFilter : IVxFilter
    {
        #region Helper methods

        /// <summary>
        /// Method to prepare schema specific common query
        /// All tables are queried without duplicates, so every filter option appears only once
        /// </summary>
        /// <param name="tables"></param>
        /// <param name="columns"></param>
        /// <param name="conditionColumn"></param>
        /// <param name="conditionValue"></param>
        /// <returns></returns>
        private static string PrepareOptionsQueryCommon(List<VXFilterTableBasic> tables, List<string> columns, string conditionColumn, string conditionValue)
        {
            // One SELECT is appended per table, and every table after the first is joined with
            // UNION, which also removes duplicates across tables. With two tables the text has the
            // form "SELECT Distinct ... FROM T1 WHERE ... UNION SELECT Distinct ... FROM T2 WHERE
            // ...".
            StringBuilder query = new StringBuilder();
            for (int i = 0; i < tables.Count; i++)
            {
                // The prefix comes from the data descriptor and forms each table's deletion
                // column, prefix + "Deleted", so only rows where that column is NULL are listed.
                var prefix = TORLATIX.ValvaRia.Data.Descriptor.DataDescriptor.Instance.GetPropertyNamePrefix(tables[i].Name);
                query.Append(i == 0 ? "SELECT Distinct" : " UNION SELECT Distinct");
                if (columns.Count == 1)
                {
                    // A single column is converted to nvarchar(100) and NULL becomes '', so every
                    // row yields one text value.
                    query.Append(" COALESCE(CONVERT(nvarchar(100)," + columns[0] + "),'')");
                }
                else
                {
                    query.Append(" COALESCE(CONVERT(nvarchar(100),");
                    // Several columns become one text joined by '|'. For columns A and B the
                    // result is COALESCE(CONVERT(nvarchar(100),A),'') +'|'+
                    // COALESCE(CONVERT(nvarchar(100),B),'').
                    query.Append(string.Join("),'') +'|'+ COALESCE(CONVERT(nvarchar(100),", columns));
                    query.Append("),'')");
                }

                query.Append(" FROM " + tables[i].Name + " WHERE " + prefix + "Deleted is NULL");
                // The extra filter is added only when a condition column is given. Quotes in the
                // value are doubled, and a null value concatenates as nothing, which gives "= ''".
                if (conditionColumn != null)
                {
                    query.Append(" AND " + conditionColumn + " = '" + conditionValue?.Replace("'", "''") + "'");
                }
            }

            return query.ToString();
        }

        /// <summary>
        /// Method to prepare Oracle specific query
        /// All tables are queried without duplicates, so every filter option appears only once
        /// </summary>
        /// <param name="tables"></param>
        /// <param name="columns"></param>
        /// <param name="conditionColumn"></param>
        /// <param name="conditionValue"></param>
        /// <returns></returns>
        private static string PrepareOptionsQueryOracle(List<VXFilterTableBasic> tables, List<string> columns, string conditionColumn, string conditionValue)
        {
            StringBuilder query = new StringBuilder();
            for (int i = 0; i < tables.Count; i++)
            {
                var prefix = TORLATIX.ValvaRia.Data.Descriptor.DataDescriptor.Instance.GetPropertyNamePrefix(tables[i].Name);
                query.Append(i == 0 ? "SELECT Distinct" : " UNION SELECT Distinct");
                if (columns.Count == 1)
                {
                    // Here the one column name has any surrounding double quotes removed and is
                    // then wrapped in double quotes again, so the identifier is always quoted
                    // exactly once.
                    query.Append(" NVL(\"" + columns[0].Trim('"') + "\",'')");
                }
                else
                {
                    query.Append(" NVL(\"");
                    // For columns A and B this yields NVL("A",'') || '|' || NVL("B",''), using
                    // Oracle's || concatenation instead of +.
                    query.Append(string.Join("\",'') || '|' || NVL(\"", columns));
                    query.Append("\",'')");
                }

                query.Append(" FROM " + tables[i].Name + " WHERE " + prefix + "Deleted is NULL");
                if (conditionColumn != null)
                {
                    // In the Oracle form the condition column is also wrapped in double quotes,
                    // unlike in the other two dialects.
                    query.Append(" AND \"" + conditionColumn + "\" = '" + conditionValue?.Replace("'", "''") + "'");
                }
            }

            return query.ToString();
        }

        /// <summary>
        /// Method to prepare Sqlite specific query
        /// All tables are queried without duplicates, so every filter option appears only once
        /// </summary>
        /// <param name="tables"></param>
        /// <param name="columns"></param>
        /// <param name="conditionColumn"></param>
        /// <param name="conditionValue"></param>
        /// <returns></returns>
        private static string PrepareOptionsQuerySQLite(List<VXFilterTableBasic> tables, List<string> columns, string conditionColumn, string conditionValue)
        {
            StringBuilder query = new StringBuilder();
            for (int i = 0; i < tables.Count; i++)
            {
                var prefix = TORLATIX.ValvaRia.Data.Descriptor.DataDescriptor.Instance.GetPropertyNamePrefix(tables[i].Name);
                // In SQLite the whole value expression sits inside CAST(... as TEXT), which is
                // opened here and closed at the FROM. Later tables carry no DISTINCT because the
                // UNION already removes duplicate rows.
                query.Append(i == 0 ? "SELECT DISTINCT CAST(" : " UNION SELECT CAST(");
                if (columns.Count == 1)
                {
                    query.Append(" COALESCE(" + columns[0] + ",'')");
                }
                else
                {
                    query.Append(" COALESCE(");
                    // For columns A and B this yields COALESCE(A,'') || '|' || COALESCE(B,''), all
                    // inside the CAST.
                    query.Append(string.Join(",'') || '|' || COALESCE(", columns));
                    query.Append(",'')");
                }

                // This closes the CAST opened at the SELECT before FROM and the deletion filter
                // are added.
                query.Append(" as TEXT) FROM " + tables[i].Name + " WHERE " + prefix + "Deleted is NULL");
                if (conditionColumn != null)
                {
                    query.Append(" AND " + conditionColumn + " = '" + conditionValue?.Replace("'", "''") + "'");
                }
            }

            return query.ToString();
        }

        /// <summary>
        /// Conver string value to string containing only date part based on current culture
        /// Because of compatibility and filter dialog issues
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetDatePartFromDateTimeValue(string value)
        {
            // Text that DateTime.TryParse, using the current culture, can't read is returned
            // unchanged. Parsed text is written again with the current culture's short date
            // pattern, so any time part is dropped.
            string retValue = value;
            DateTime dateValue;
            if (DateTime.TryParse(value, out dateValue))
            {
                retValue = dateValue.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
            }

            return retValue;
        }

        #endregion

        #region IVxFilter Members

        /// <summary>
        /// Maps condition column values
        /// </summary>
        /// <param name="colName"></param>
        /// <param name="value"></param>
        /// <param name="dict"></param>
        /// <returns></returns>
        public string MapColumnValue(string colName, string value, Dictionary<string, Dictionary<string, string>> dict)
        {
            // The value is replaced only when the column has a dictionary and that dictionary
            // holds the value as a key; in every other case the input comes back unchanged.
            string info = value;
            Dictionary<string, string> colDict;
            if (dict.TryGetValue(colName, out colDict))
            {
                // A failed TryGetValue writes null into info, so the original value has to be
                // restored.
                if (!colDict.TryGetValue(value, out info))
                {
                    info = value;
                }
            }

            return info;
        }

        /// <summary>
        /// Plain accessors over the m_CurrentTemplate and m_CurrentProject fields, with no checks
        /// on set.
        /// </summary>
        public Guid CurrentTemplate
        {
            get { return m_CurrentTemplate; }
            set { m_CurrentTemplate = value; }
        }

        public Guid CurrentProject
        {
            get { return m_CurrentProject; }
            set { m_CurrentProject = value; }
        }

        /// <summary>
        /// Writes the join and condition fragments for a root table through the out parameters. A
        /// stored custom query found for this definition takes precedence over building the SQL.
        /// </summary>
        [Obsolete("Use PrepareQuery<T>(string rootTable, VXFilterQueryDefinition queryDef) ")]
        public void PrepareSqlQuery(string rootTable, VXFilterQueryDefinition vxQuery, out string joins,
            out string conditions)
        {
            // Looks up a saved custom query for the root table and the definition. It uses the
            // export entities when they are set and otherwise the current project's user database,
            // together with the active tab's quick filter option.
            VxFilterCustomQuery userQuery = VxFilterCustomQueryProvider.GetFilterCustomQueryByName<TORLATIX.ValvaRia.Data.EF.SECTION>(
                m_exportUserEntities != null ? m_exportUserEntities : WCProject.CurrentProject.UserDatabase.Entity,
                rootTable,
                vxQuery,
                this.ActiveTabQuickFilterOption);

            if (userQuery != null)
            {
                // Both outputs are set to empty before the compatibility check. A custom query
                // whose item type doesn't match the root table therefore yields no joins and no
                // conditions.
                joins = string.Empty;
                conditions = string.Empty;

                if (!VerifyCompatibility(rootTable, userQuery.Type))
                {
                    return;
                }

                joins = userQuery.JoinsString;
                conditions = userQuery.ConditionsString;
            }
            else
            {
                var joinStrBuilder = new StringBuilder();
                var conditionStrBuilder = new StringBuilder();
                // Conditions with empty values are kept when the definition asks for it, and
                // always for the two map filter names.
                var filterEmptyValues = vxQuery.FilterEmptyValues ||
                                        vxQuery.Name == "MAP_FILTER_SECTION" ||
                                        vxQuery.Name == "MAP_FILTER_NODE";

                VxFilterQueryData queryData = PrepareQueryData(rootTable, vxQuery, filterEmptyValues);

                // BuildSqlQuery clears both builders and fills them from the prepared data; they
                // are then copied to the out parameters.
                BuildSqlQuery(joinStrBuilder, conditionStrBuilder, queryData, filterEmptyValues);

                joins = joinStrBuilder.ToString();
                conditions = conditionStrBuilder.ToString();
            }
        }

        private bool VerifyCompatibility(string rootTable, SewerItemType itemType)
        {
            // The item type must name the root table, compared without case. For example Section
            // with "section" passes, and any other type whose enum name differs from the root
            // table fails.
            if (itemType == SewerItemType.Section && string.Equals(rootTable, "SECTION", StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }

            if ((!string.Equals(itemType.ToString(), rootTable, StringComparison.CurrentCultureIgnoreCase)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Apply a filter directly to the active tab
        /// </summary>
        /// <param name="vxQuery"></param>
        public void ApplyFilterToActiveTab(VXFilterQueryDefinition vxQuery)
        {
            // This is reference equality. When the same definition is applied again, the tab is
            // only marked active and notified, without reassigning the query or invoking
            // ApplyFilter.
            if (vxQuery == ActiveTabQuery)
            {
                IsActiveTabFilterActive = true;
                Messaging.SpreadMessage(this, Messages.VXFilterChanged);
                return;
            }
            
            this.ActiveTabQuery = vxQuery;
            this.IsActiveTabFilterActive = true;

            // A user-defined query becomes the last user query and triggers ApplyFilter. A
            // predefined query triggers it only when it comes from the map, and any other
            // predefined query only spreads the message.
            if (!vxQuery.Predefined)
            {
                ActiveTabLastUserQuery = vxQuery;
                ApplyFilter?.Invoke();
            }
            else if (vxQuery.FilterFromMap)
            {
                ApplyFilter?.Invoke();
            }
            // (the windows that list the tab's objects load them again)
            Messaging.SpreadMessage(this, Messages.VXFilterChanged);
        }

        #endregion

        #region Build sql

        /// <summary>
        /// Prepare join joins contitions of sql
        /// </summary>
        /// <param name="joinStrBuilder"></param>
        /// <param name="conditionStrBuilder"></param>
        /// <param name="queryData"></param>
        /// <param name="filterEmptyValues"></param>
        private void BuildSqlQuery(StringBuilder joinStrBuilder,
            StringBuilder conditionStrBuilder,
            VxFilterQueryData queryData,
            bool filterEmptyValues)
        {
            // Operators are turned from C# form into SQL form before the joins are built, because
            // BuildRelationQuery looks for "<>" to choose a LEFT join. The conversion changes the
            // conditions stored in queryData.
            queryData.Conditions.ForEach(condition => condition.Operator = condition.Operator.Replace("==", "=").Replace("!=", "<>"));
            joinStrBuilder.Clear();
            conditionStrBuilder.Clear();

            foreach (var relation in queryData.Relations)
            {
                BuildRelationQuery(joinStrBuilder, relation, queryData.Conditions);
            }

            // Unless empty values are filtered, a condition with a null or empty Value is dropped,
            // but a ReturnNoResults condition is always kept so that it can force an empty result.
            var conditions = filterEmptyValues
                ? queryData.Conditions
                : queryData.Conditions.Where(f => f.ReturnNoResults || !string.IsNullOrEmpty(f.Value)).ToList();

            var conditionsCount = conditions.Count;

            if (conditionsCount == 0)
            {
                return;
            }

            // The last condition's logic operator is cleared so the clause doesn't end with a
            // dangling AND or OR. This also changes the condition objects themselves.
            conditions.Last().LogicOperator = string.Empty;
            conditions.Last().LogicOperatorLinq = string.Empty;

            // The conditions are wrapped in one pair of brackets. For conditions A with AND and B,
            // the result is "(A AND B )".
            conditionStrBuilder.Append("(");
            foreach (VxFilterCondition condition in conditions)
            {
                AppendCondition(conditionStrBuilder, condition);
            }

            conditionStrBuilder.Append(")");
        }

        private static void BuildRelationQuery(StringBuilder joinStrBuilder,
            VXFilterRelation relation,
            List<VxFilterCondition> conditions)
        {
            // ParentColumn may list several parent columns separated by commas, and each one
            // becomes an alternative match in the ON clause.
            var parentColumns = relation.ParentColumn.Split(',');
            // The join becomes LEFT when any condition on this child alias uses "<>", so parent
            // rows without a matching child stay in the result. This works together with the "OR
            // ... IS NULL" that AppendCondition adds for such conditions.
            if (conditions.Any(x => x.Operator.Equals("<>") && x.TableName.Equals(relation.ChildQueryName)))
            {
                joinStrBuilder.Append(" LEFT");
            }

            joinStrBuilder.AppendFormat(
                " JOIN {0} {1} ON ",
                relation.Child,
                relation.ChildQueryName);

            var conditionCounter = 0;
            // Every parent column but the last is written with a trailing OR, and the last one
            // gets the deletion check. For ParentColumn "A,B", parent P, alias c, child column K
            // and prefix X the text is: JOIN T c ON P."A" = c."K" OR  P."B" = c."K" AND
            // c."X_Deleted" IS NULL.
            while (conditionCounter < parentColumns.Length - 1)
            {
                joinStrBuilder.AppendFormat(
                    "{0}.\"{1}\" = {2}.\"{3}\" OR ",
                    relation.Parent,
                    parentColumns[conditionCounter++],
                    relation.ChildQueryName,
                    relation.ChildColumn);
            }

            joinStrBuilder.AppendFormat(
                " {0}.\"{1}\" = {2}.\"{3}\" AND {2}.\"{4}_Deleted\" IS NULL ",
                relation.Parent,
                parentColumns[conditionCounter],
                relation.ChildQueryName,
                relation.ChildColumn,
                relation.ExcerptChildColumnPrefix());
        }

        private void AppendCondition(StringBuilder query, VxFilterCondition condition)
        {
            // A condition marked to return nothing becomes "1 = 0", which is always false, but it
            // still keeps its logic operator.
            if (condition.ReturnNoResults)
            {
                query.Append(" 1 = 0 " + condition.LogicOperator + " ");
                return;
            }

            // The condition's table is referred to by the query prefix plus its table name, and
            // all column references below are qualified with it.
            var condTablePrefix = GetQueryPrefix(condition); 
            var condTable = condTablePrefix + condition.TableName;

            // Virtual fields are handled first and get the lower-cased table name. When they
            // match, the normal handling is skipped.
            if (AppendVirtualField(query, condition, condTable.ToLowerInvariant()))
            {
                return;
            }

            // A value list takes precedence over Value. An empty list produces the always-false "1
            // = 0", and a list with "<>" also accepts NULL in the column.
            if (condition.ValueIn != null)
            {
                if (condition.ValueIn.Count > 0)
                {
                    var orNull = condition.Operator.Equals("<>")
                        ? string.Format("OR {0} IS NULL", condition.Column)
                        : string.Empty;

                    // On Oracle, a list whose first entry is a Guid is turned into RAW strings
                    // through CoreLib.ToRAWString. Only the first entry is tested, so every entry
                    // is assumed to be a Guid.
                    if (GetDatabaseType() == DatabaseType.ORACLE && TORLATIX.Core.CoreLib.IsGuid(condition.ValueIn.First()))
                    {
                        IEnumerable<string> convertedRaw = condition.ValueIn.Select(x => EscapeSqlText(CoreLib.ToRAWString(new Guid(x))));
                        query.AppendFormat("({0}.\"{1}\" IN ('{2}') {3}) {4} ", condTable, condition.Column, string.Join("', '", convertedRaw), orNull, condition.LogicOperator);
                    }
                    else
                    {
                        query.AppendFormat("({0}.\"{1}\" IN ('{2}') {3}) {4} ", condTable, condition.Column, string.Join("', '", condition.ValueIn.Select(EscapeSqlText)), orNull, condition.LogicOperator);
                        
                    }
                  
                }
                else
                {
                    query.Append(" 1 = 0 " + condition.LogicOperator + " ");
                }
                return;
            }

            // If Value is empty, this means that condition value should be taken from query
            if (AppendColumnCompareCondition(query, condition, condTablePrefix, condTable))
            {
                return;
            }

            // ColumnType is a short type code. Date codes, "int" and "dec" get their own handling,
            // and every other code is treated as text.
            string dateValue;
            switch (condition.ColumnType)
            {
                case "dat":
                case "date":
                case "datetime":
                case "tim":
                    // A blank date value always becomes IS NULL, whatever the operator.
                    if (string.IsNullOrWhiteSpace(condition.Value))
                    {
                        query.AppendFormat(" {0}.\"{1}\" IS NULL {2} ", condTable, condition.Column, condition.LogicOperator);
                        break;
                    }
                    // The value is reduced to an ISO date and the column is cut to its day in each
                    // dialect, so a date matches every time on that day.
                    dateValue = ParseDateTime(condition.Value).ToStringISODate();
                    if (GetDatabaseType() == DatabaseType.ORACLE)
                    {
                        // Oracle compares the truncated column with TO_DATE of the ISO text.
                        query.AppendFormat("TRUNC({0}.\"{1}\") {2} TO_DATE('{3}', 'YYYY-MM-DD') {4} ", condTable, condition.Column,
                            condition.Operator, dateValue, condition.LogicOperator);
                    }
                    else if (GetDatabaseType() == DatabaseType.SQLITE)
                    {
                        // SQLite formats the column as a YYYY-MM-DD string and compares it with
                        // the ISO text as a string.
                        query.AppendFormat("strftime(\"%Y-%m-%d\", {0}.\"{1}\") {2} '{3}' {4} ", condTable, condition.Column,
                            condition.Operator, dateValue, condition.LogicOperator);
                    }
                    else
                    {
                        // The remaining dialect strips the time with DATEADD(dd, 0, DATEDIFF(dd,
                        // 0, col)) and compares the result with the quoted ISO text.
                        query.AppendFormat("DATEADD(dd, 0, DATEDIFF(dd, 0, {0}.\"{1}\")) {2} '{3}' {4} ", condTable, condition.Column,
                            condition.Operator, dateValue, condition.LogicOperator);
                    }
                    break;
                case "int":
                    if (string.IsNullOrWhiteSpace(condition.Value))
                    {
                        query.AppendFormat(" {0}.\"{1}\" IS NULL {2} ", condTable, condition.Column, condition.LogicOperator);
                        break;
                    }
                    // ToSqlNumber writes numbers that parse in invariant form without quotes. For
                    // example "1.5" becomes 1.5, while text that doesn't parse, such as "abc",
                    // becomes 'abc'.
                    query.AppendFormat("{0}.\"{1}\" {2} {3} {4} ", condTable, condition.Column, condition.Operator, ToSqlNumber(condition.Value), condition.LogicOperator);
                    break;
                case "dec":
                    if (string.IsNullOrWhiteSpace(condition.Value))
                    {
                        query.AppendFormat(" {0}.\"{1}\" IS NULL {2} ", condTable, condition.Column, condition.LogicOperator);
                        break;
                    }
                    query.AppendFormat("{0}.\"{1}\" {2} {3} {4} ", condTable, condition.Column, condition.Operator, ToSqlNumber(condition.Value), condition.LogicOperator);
                    break;
                default:
                    if (string.IsNullOrEmpty(condition.Value))
                    {
                        // An empty text value with "=" matches NULL or ''. For other operators the
                        // clause is "IS NOT NULL AND col <> ''", so both NULL and an empty string
                        // are left out.
                        string operatorNot = (condition.Operator == "=") ? "" : "NOT";
                        // For "<>" an empty value gives ( t."c" IS NOT NULL AND t."c" <> '')
                        // followed by the logic operator.
                        string operatorJoin = (condition.Operator == "=") ? "OR" : "AND";
                        query.AppendFormat(" ({0}.\"{1}\" IS {4} NULL {5} {0}.\"{1}\" {3} '') {2} ", condTable, condition.Column, condition.LogicOperator, condition.Operator, operatorNot, operatorJoin);
                        break;
                    }

                    // Quotes are doubled once here, before the wildcard, IN and plain branches use
                    // the value.
                    var value = condition.Value.Replace("'", "''");

                    // With LIKE operators a value that contains '*' loses its leading and trailing
                    // '%' and has each '*' turned into '%', so "ab*" becomes "ab%". A value
                    // without '*' is wrapped, so "ab" becomes "%ab%".
                    if (condition.Operator == LIKE || condition.Operator == NOT_LIKE)
                    {
                        if (!string.IsNullOrEmpty(value))
                        {
                            if (value.Contains('*'))
                            {
                                value = value.TrimStart('%').TrimEnd('%');
                                value = value.Replace('*', '%');
                            }
                            else
                            {
                                if (!value.StartsWith("%"))
                                {
                                    value = "%" + value;
                                }

                                if (!value.EndsWith("%"))
                                {
                                    value = value + "%";
                                }
                            }
                        }
                    }

                    // IN splits the value on commas, trims each part and quotes it, so "a, b"
                    // becomes 'a', 'b'. The NOT_IN branch below works the same way.
                    if (condition.Operator == IN)
                    {
                        var splitValue = value.Split(',').Select(f => $"'{f.Trim()}'");
                        value = string.Join(", ", splitValue);
                        query.AppendFormat("{0}.\"{1}\" IN ({2}) {3} ", condTable, condition.Column, value, condition.LogicOperator);
                        break;
                    }
                    if (condition.Operator == NOT_IN)
                    {
                        var splitValue = value.Split(',').Select(f => $"'{f.Trim()}'");
                        value = string.Join(", ", splitValue);
                        query.AppendFormat("{0}.\"{1}\" NOT IN ({2}) {3} ", condTable, condition.Column, value, condition.LogicOperator);
                        break;
                    }

                    // Every other operator compares the column with the quoted text, for example
                    // t."c" = 'x' AND.
                    query.AppendFormat("{0}.\"{1}\" {2} '{3}' {4} ", condTable, condition.Column, condition.Operator, value, condition.LogicOperator);

                    break;
            }
        }

        private static string EscapeSqlText(string value)
        {
            // The ?. operator passes a null value through as null, so only non-null text has its
            // quotes doubled.
            return value?.Replace("'", "''");
        }

        private static string ToSqlNumber(string value)
        {
            decimal number;
            // NumberStyles.Float accepts signs, a decimal point and an exponent but no thousands
            // separators. For example "1e3" parses to 1000 and is written as 1000.
            if (decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }

            return "'" + EscapeSqlText(value) + "'";
        }

        /// <summary>
        /// Appends condition that doesn't ompare columns, but has virtualfield instead
        /// </summary>
        /// <param name="query"></param>
        /// <param name="condition"></param>
        /// <param name="tableNameAs"></param>
        /// <returns></returns>
       private bool AppendVirtualField(StringBuilder query, VxFilterCondition condition, string tableNameAs)
        {
            // The three inspection columns select the bit value that is tested against the
            // INSPECTION_CONTROL column, and V_POS_InvoiceName is accepted without writing SQL.
            // Any other column returns false so that normal handling goes on.
            switch (condition.Column)
            {
                case "V_INS_Completed":
                case "V_INS_Combined":
                case "V_INS_Abandoned":
                    int controlValue;
                    switch (condition.Column)
                    {
                        case "V_INS_Completed":
                            controlValue = 2;
                            break;
                        case "V_INS_Combined":
                            controlValue = 4;
                            break;
                        default:
                            controlValue = 1;
                            break;
                    }

                    // A check for TRUE with "=", or for anything else with a different operator,
                    // requires the bit to be set. For example V_INS_Combined with TRUE and "="
                    // gives (t."col" & 4) = 4. The opposite cases require the bit to be clear or
                    // the column to be NULL.
                    string invariantInspectionControl = INSPECTION_CONTROL;
                    if (condition.Value == TRUE && condition.Operator == "=" || 
                        (condition.Value != TRUE && condition.Operator != "="))
                    {
                        query.AppendFormat("({0}.\"{1}\" & {3}) = {3} {2} ", tableNameAs, invariantInspectionControl, condition.LogicOperator, controlValue);
                    }
                    else
                    {
                        query.AppendFormat("(({0}.\"{1}\" & {3}) = 0 OR {0}.{1} IS NULL) {2} ", tableNameAs, invariantInspectionControl, condition.LogicOperator, controlValue);


                    }
                    return true;
                // Returning true with nothing appended means this condition adds no text at all to
                // the WHERE clause.
                case "V_POS_InvoiceName":
                    // This is a virtual field no condition required
                    return true;
            }

            return false;
        }

        private static bool AppendColumnCompareCondition(StringBuilder query, VxFilterCondition condition, string queryPrefix, string tableNameAs)
        {
            // This applies only when Value is blank and Column2 is set. Otherwise false is
            // returned and AppendCondition carries on.
            if (!string.IsNullOrWhiteSpace(condition.Value) || string.IsNullOrWhiteSpace(condition.Column2))
            {
                return false;
            }

            // If Column2 is not empty, this means columns should be compared, not values
            // Equality needs to take NULL values into account as well - so ISNULL(x,x) is equal
            if (condition.Operator == "=")
            {
                // The second column is qualified with the query prefix plus Table2Name, the table
                // that PrepareQueryDataRelations set for column comparisons.
                query.AppendFormat("({0}.\"{1}\" = {2}.\"{3}\" OR ({0}.\"{1}\" IS NULL AND {2}.\"{3}\" IS NULL)) {4} ", tableNameAs, condition.Column, queryPrefix + condition.Table2Name, condition.Column2,  condition.LogicOperator);
            }
            else
            {
                // In inequality situation we need to compare ignoring NULL values - (null, X) and (x, null) will not be different
                query.AppendFormat("({0}.\"{1}\" <> {2}.\"{3}\" OR {0}.\"{1}\" IS NULL AND {2}.\"{3}\" IS NOT NULL OR {0}.\"{1}\" IS NOT NULL AND {2}.\"{3}\" IS NULL ) {4} ", tableNameAs, condition.Column, queryPrefix + condition.Table2Name, condition.Column2, condition.LogicOperator);
            }

            return true;
        }
        #endregion

        #region GetAvailableOptions
        
        /// <summary>
        /// Execute query of available filter options
        /// </summary>
        /// <param name="query"></param>
        /// <param name="databaseType"></param>
        /// <returns></returns>
        public List<string> GetAvaliableFilterOptions(string query, VXFilterDatabaseType databaseType)
        {
            // Without a current project, or with a blank query, an empty list is returned without
            // touching any database.
            if (WCProject.CurrentProject == null || string.IsNullOrWhiteSpace(query))
            {
                return new List<string>();
            }

            // Every branch trims trailing spaces and maps null or blank results to an empty
            // string. It then removes duplicates again, because trimming can make earlier distinct
            // values equal, and sorts with the default string comparer.
            switch (databaseType)
            {
                case VXFilterDatabaseType.Wcsys:
                    return WCSYSEntity.ExecuteStoreQuery<string>(query).Select(x => string.IsNullOrWhiteSpace(x) ? string.Empty : x.TrimEnd().ToString()).Distinct().OrderBy(x => x).ToList();

                case VXFilterDatabaseType.User:
                    return UserEntity.ExecuteStoreQuery<string>(query).Select(x => string.IsNullOrWhiteSpace(x) ? string.Empty : x.TrimEnd().ToString()).Distinct().OrderBy(x => x).ToList();

                case VXFilterDatabaseType.Meta:
                   return MetaDatabase.ExecuteStoreQuery<string>(query).Select(x => string.IsNullOrWhiteSpace(x) ? string.Empty : x.TrimEnd().ToString()).Distinct().OrderBy(x => x).ToList();
            }

            // Default to SYS !
            return WCSYSEntity.ExecuteStoreQuery<string>(query).Select(x => string.IsNullOrWhiteSpace(x) ? string.Empty : x.TrimEnd().ToString()).Distinct().OrderBy(x => x).ToList();
        }

        #endregion

        #region QueryBuilder
        /// <summary>
        /// Resolves the joins a condition needs and decides which table it targets. A null table
        /// list returns at once, without adding the condition.
        /// </summary>
        private void PrepareQueryDataRelations(string rootTable, List<VXFilterTableBasic> tables, VxFilterCondition condition, List<string> usedTables, VxFilterQueryData queryData, bool compareWithColumn)
        {
            if (tables == null)
            {
                return;
            }
            else
            {
                // Filter for another table, might use relations
                // Check if all tables exist, if not, the root table is used
                if (tables.All(toCheck => m_Tables.Any(x => x.Name == toCheck.Name)))
                {
                    List<VXFilterRelation> relations = null;
                    // Relations are looked up only for the table whose name matches the
                    // condition's table, and the loop stops once a path is found.
                    foreach (VXFilterTableBasic table in tables)
                    {
                        if (table.Name == condition.TableName)
                        {
                            relations = GetRelations(rootTable, table.Name);
                        }

                        if (relations != null)
                        {
                            break;
                        }
                    }

                    // Set correct query name and relation column for relations with the same parent&child tables
                    if (relations != null && !string.IsNullOrWhiteSpace(condition.RefColumnToTable))
                    {
                        // The relation is matched through its Equals against the referenced column
                        // name. Its ParentColumn is then reduced to that one column, so
                        // BuildRelationQuery writes a single equality, and the two known columns
                        // get the aliases fromNode and toNode.
                        var exceptionRelation = relations.FirstOrDefault(x => x.Equals(condition.RefColumnToTable));
                        if (exceptionRelation != null)
                        {
                            exceptionRelation.ParentColumn = condition.RefColumnToTable;

                            switch (exceptionRelation.ParentColumn)
                            {
                                case "OBJ_FromNode_REF":
                                    exceptionRelation.ChildQueryName = "fromNode";
                                    break;
                                case "OBJ_ToNode_REF":
                                    exceptionRelation.ChildQueryName = "toNode";
                                    break;
                            }
                        }
                    }

                    // When no path is found, all gathered relations and conditions are thrown away
                    // and a single ReturnNoResults condition is left, so the whole filter becomes
                    // "1 = 0".
                    if (relations == null)
                    {
                        queryData.Relations.Clear();
                        queryData.Conditions.Clear();
                        queryData.Conditions.Add(new VxFilterCondition { ReturnNoResults = true });
                        return;
                    }
                    else
                    {
                        // Add all unique tables used in joins
                        foreach (VXFilterRelation relation in relations)
                        {
                            // An alias that is already joined is skipped, so a relation shared by
                            // several conditions is joined once. Only children in the user
                            // database are joined.
                            if (usedTables.Contains(relation.ChildQueryName))
                            {
                                continue;
                            }

                            // Only tables of the user database are joined
                            if (relation.ChildDatabase == VXFilterDatabaseType.User)
                            {
                                queryData.Relations.Add(relation);
                                usedTables.Add(relation.ChildQueryName);
                            }
                        }

                        // Child table of relation will be the new source of joins
                        var columnPrefix = condition.Column.Substring(0, condition.Column.IndexOf('_') + 1);
                        // The prefix is the column name up to and including its first underscore,
                        // so "OBJ_Name" gives "OBJ_". A name without an underscore gives an empty
                        // prefix. The first table with that prefix that is a child in the path is
                        // chosen.
                        foreach (VXFilterTable filterTable in m_Tables.Where(x => x.Prefix == columnPrefix))
                        {
                            VXFilterRelation relation = relations.FirstOrDefault(c => c.Child == filterTable.Name);
                            if (relation == null)
                            {
                                continue;
                            }

                            // For a column comparison only Table2Name is changed, and the
                            // condition isn't added again at the end.
                            if (compareWithColumn)
                            {
                                condition.Table2Name = filterTable.Name;
                            }
                            else
                            {
                                condition.TableName = filterTable.Name;
                                // Meta and system tables are never joined. Their matching keys are
                                // fetched through GetPrimaryKeys instead, and the condition is
                                // rewritten to test the parent's relation column against that key
                                // list.
                                if (filterTable.Database == VXFilterDatabaseType.Meta ||
                                    filterTable.Database == VXFilterDatabaseType.Wcsys)
                                {
                                    List<string> primaryKeys = GetPrimaryKeys(relation.Child, relation.ChildColumn, condition, filterTable.Database);
                                    condition.TableName = relation.Parent;
                                    condition.Column = relation.ParentColumn;
                                    condition.ValueIn = primaryKeys;
                                }
                            }

                            break;
                        }
                    }
                }
                else
                {
                    // The condition is pinned to the root table when its tables can't all be
                    // checked.
                    if (compareWithColumn)
                    {
                        condition.Table2Name = rootTable;
                    }
                    else
                    {
                        condition.TableName = rootTable;
                    }
                }
            }

            // Only value conditions are collected. Column comparisons have just had their second
            // table set on a condition that is handled elsewhere.
            if (!compareWithColumn)
            {
                queryData.Conditions.Add(condition);
            }
        }

        /// <summary>
        /// Get relations order from root table to child table
        /// </summary>
        /// <param name="rootTable">Root table</param>
        /// <param name="table">Child table</param>
        /// <param name="visitedTables"></param>
        /// <returns></returns>
        private List<VXFilterRelation> GetRelations(string rootTable, string table, List<string> visitedTables = null)
        {
            // Returns the relations ordered from the root down to the given table, or null when
            // the table can't be reached or a loop is found. The root table itself, at the outer
            // call, gives an empty list.
            List<VXFilterRelation> relations = null;
            // A column of the root table itself needs no join
            if (table == rootTable && visitedTables == null)
                return new List<VXFilterRelation>();
            if (visitedTables == null)
            {
                visitedTables = new List<string>();
            }
            else if (visitedTables.Contains(table))
            {
                // Loop detected - relation should not be valid
                return null;
            }

            // The path is built by recursing to each parent and then appending the current
            // relation, so it comes out root-first. With S a child of R and T a child of S, the
            // call for T recurses to S, gets [R→S], and appends S→T to give [R→S, S→T]. A table
            // that is never a child gets null.
            List<VXFilterRelation> childRelations = m_Relations.Where(x => x.Child == table).ToList();
            if (childRelations.Count() == 1)
            {
                VXFilterRelation relation = childRelations.First();
                // A direct child of the root starts a new, empty path.
                if (relation.Parent == rootTable)
                {
                    relations = new List<VXFilterRelation>();
                }
                else
                {
                    visitedTables.Add(table);
                    relations = GetRelations(rootTable, relation.Parent, visitedTables);
                }

                if (relations != null)
                {
                    // Each relation is added through Clone(). PrepareQueryDataRelations later
                    // edits these returned objects, not the entries read from m_Relations.
                    relations.Add(relation.Clone());
                }
            }
            else
            {
                // When the table has several parents, they are tried in list order. The visited
                // list is shared between the tries, so a table added in one branch stays blocked
                // for the branches after it.
                foreach (VXFilterRelation relation in childRelations)
                {
                    if (relation.Parent == rootTable)
                    {
                        relations = new List<VXFilterRelation>();
                    }
                    else
                    {
                        visitedTables.Add(table);
                        relations = GetRelations(rootTable, relation.Parent, visitedTables);
                    }

                    // Stop at the first reachable relation
                    if (relations != null)
                    {
                        relations.Add(relation.Clone());
                        break;
                    }
                }
            }

            return relations;
        }
        #endregion
    }
}
