/*
 * Turns filter conditions into text predicates written in C# expression syntax, and shapes the
 * queries that select what gets exported. ConditionToQueryString builds the fragment for one
 * condition. It uses ToQueryText, ToQueryNumber and ParseDateTime for literals and
 * PrepareMethodForWildcards for LIKE patterns. Each fragment ends with the condition's logic
 * operator, so fragments chain together. AppendEfVirtualField and AppendEfColumnCompareCondition
 * handle special columns and return false when the caller must fall back to the normal path. The
 * export methods take or build a VxFilterExportQueries, blank unwanted queries with Where(false),
 * run key queries and narrow the node query to the nodes found.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Filter
{
    using TORLATIX.App.ValvaRia.VX;
    using TORLATIX.App.ValvaRia.VX.Models;
    using TORLATIX.Core;
    using TORLATIX.ValvaRia.Data;
    using TORLATIX.ValvaRia.Data.EF;
    using TORLATIX.ValvaRia.Database;
    using TORLATIX.ValvaRia.Database.Enums;
    using TORLATIX.ValvaRia.Database.Filter;
    using TORLATIX.ValvaRia.Database.Model;
    using TORLATIX.ValvaRia.Database.Models;
    using TORLATIX.ValvaRia.DataExchange.Base.Filter;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Text;

    public partial class VxFilter : IVxFilter
    {
        /// <summary>
        /// Builds one predicate fragment for a column on the alias tableNameAs, which is lowercased
        /// in every branch. The fragment ends with the condition's LogicOperatorLinq and a space so
        /// that successive fragments join into one expression. The condition object is changed in
        /// place: its Operator is normalized here and may be rewritten again for empty values.
        /// </summary>
        private string ConditionToQueryString(VxFilterCondition condition, string tableNameAs)
        {
            StringBuilder sb = new StringBuilder();

            // Maps SQL-style "=" and "<>" to C# "==" and "!=". The assignment persists on the
            // condition, so any later reader of condition.Operator sees the C# form.
            condition.Operator = condition.Operator == "=" ? "==" : (condition.Operator == "<>" ? "!=" : condition.Operator);
            // The empty tests take precedence over every other branch, so the value is ignored for
            // them.
            if (condition.Operator == IS_EMPTY || condition.Operator == IS_NOT_EMPTY)
            {
                // For text columns an empty string counts as empty as well as null.
                if (condition.ColumnType == "string")
                {
                    string condition_string =
                        (condition.Operator == IS_EMPTY
                            ? @" string.IsNullOrEmpty(" + tableNameAs.ToLowerInvariant() + @"." + condition.Column + @") "
                            : @" !string.IsNullOrEmpty(" + tableNameAs.ToLowerInvariant() + @"." + condition.Column + @") ");

                    sb.Append(condition_string + condition.LogicOperatorLinq + @" ");
                }
                else
                {
                    // Non-text columns have no empty value of their own, so only null is tested.
                    string condition_string =
                        (condition.Operator == IS_EMPTY
                            ? @" " + tableNameAs.ToLowerInvariant() + @"." + condition.Column + @" == null "
                            : @" " + tableNameAs.ToLowerInvariant() + @"." + condition.Column + @" != null ");

                    sb.Append(condition_string + condition.LogicOperatorLinq + @" ");
                }
            }
            else if (string.IsNullOrEmpty(condition.Value) && !string.IsNullOrEmpty(condition.Operator))
            {
                // An empty value with an operator means a comparison with null. LIKE becomes "=="
                // and NOT_LIKE becomes "!=", so LIKE on Name with value "" yields " alias.Name ==
                // null " followed by the logic operator.
                if (condition.Operator == LIKE)
                {
                    condition.Operator = "==";
                }
                else if (condition.Operator == NOT_LIKE)
                {
                    condition.Operator = "!=";
                }

                // This branch does not check the column type, so dates, numbers and GUIDs are all
                // compared to null the same way.
                sb.AppendFormat(
                    @" {0}.{1} {2} null {3} ",
                    tableNameAs.ToLowerInvariant(),
                    condition.Column,
                    condition.Operator,
                    condition.LogicOperatorLinq
                );
            }
            else
            {
                // The type names are matched case-sensitively. "Guid" must be written exactly like
                // that, and any unmatched type, text included, falls to the default branch.
                switch (condition.ColumnType)
                {
                    case "date":
                    case "dat":
                        {
                            // Only the day counts. The time part of the entered value is dropped,
                            // so comparisons work against whole-day bounds expressed as ticks.
                            var dt = ParseDateTime(condition.Value).Date;
                            switch (condition.Operator)
                            {
                                // Equality means anywhere within that day. Day D gives D 00:00 <=
                                // column < (D+1) 00:00, both bounds written as new
                                // DateTime(ticks).
                                case "==":
                                    sb.AppendFormat(
                                        @"new DateTime({2}) <= {0}.{1} && {0}.{1} < new DateTime({3}) {4} ",
                                        tableNameAs.ToLowerInvariant(),
                                        condition.Column,
                                        dt.Ticks,
                                        dt.AddDays(1).Ticks,
                                        condition.LogicOperatorLinq);
                                    break;
                                case "!=":
                                    sb.AppendFormat(
                                        @" !(new DateTime({2}) <= {0}.{1} && {0}.{1} < new DateTime({3})) {4} ",
                                        tableNameAs.ToLowerInvariant(),
                                        condition.Column,
                                        dt.Ticks,
                                        dt.AddDays(1).Ticks,
                                        condition.LogicOperatorLinq);
                                    break;
                                // Later than day D means from the next midnight on, so the bound
                                // is (D+1) 00:00, compared inclusively.
                                case ">":
                                    sb.AppendFormat(
                                        @"{0}.{1} >= new DateTime({2}) {3} ",
                                        tableNameAs.ToLowerInvariant(),
                                        condition.Column,
                                        dt.AddDays(1).Ticks,
                                        condition.LogicOperatorLinq);
                                    break;
                                // Earlier than day D is written as at most one second before D
                                // 00:00.
                                case "<":
                                    sb.AppendFormat(
                                        @"{0}.{1} <= new DateTime({2}) {3} ",
                                        tableNameAs.ToLowerInvariant(),
                                        condition.Column,
                                        dt.AddSeconds(-1).Ticks,
                                        condition.LogicOperatorLinq);
                                    break;
                                // Day D or later is written as after one second before D 00:00.
                                case ">=":
                                    sb.AppendFormat(
                                        @"{0}.{1} > new DateTime({2}) {3} ",
                                        tableNameAs.ToLowerInvariant(),
                                        condition.Column,
                                        dt.AddSeconds(-1).Ticks,
                                        condition.LogicOperatorLinq);
                                    break;
                                // Day D or earlier means before the following midnight, so the
                                // bound is (D+1) 00:00, compared exclusively.
                                case "<=":
                                    sb.AppendFormat(
                                        @"{0}.{1} < new DateTime({2}) {3} ",
                                        tableNameAs.ToLowerInvariant(),
                                        condition.Column,
                                        dt.AddDays(1).Ticks,
                                        condition.LogicOperatorLinq);
                                    // An operator not listed above writes nothing for a date
                                    // column, so the condition and its logic operator disappear
                                    // from the query.
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "tim":
                    case "datetime":
                        {
                            // Full date-time columns keep the parsed time and use the operator as
                            // given against the exact tick count.
                            var dt = ParseDateTime(condition.Value);
                            sb.AppendFormat(
                                @"{0}.{1} {2} new DateTime({3}) {4} ",
                                tableNameAs.ToLowerInvariant(),
                                condition.Column,
                                condition.Operator,
                                dt.Ticks,
                                condition.LogicOperatorLinq
                            );
                        }
                        break;
                    // The number is written in invariant form. Text that does not parse stays a
                    // text literal, as ToQueryNumber explains.
                    case "int":
                        sb.AppendFormat(
                            @"{0}.{1} {2} {3} {4} ",
                            tableNameAs.ToLowerInvariant(),
                            condition.Column,
                            condition.Operator,
                            ToQueryNumber(condition.Value),
                            condition.LogicOperatorLinq
                        );
                        break;
                    // The cast makes the literal a decimal so that it matches a decimal column.
                    // For example "2.5" becomes (decimal)2.5.
                    case "dec":
                        sb.AppendFormat(
                            @"{0}.{1} {2} (decimal){3} {4} ",
                            tableNameAs.ToLowerInvariant(),
                            condition.Column,
                            condition.Operator,
                            ToQueryNumber(condition.Value),
                            condition.LogicOperatorLinq
                        );
                        break;
                    case "Guid":
                        if (condition.Operator == IN)
                        {
                            string values = string.Empty;
                            // Empty pieces are kept. A trailing comma such as "a," yields an empty
                            // entry, which fails the GUID check below.
                            List<string> listWithoutEmptyValues = condition.Value.Split(',').Select(x => x.Trim()).ToList();
                            // This is all or nothing: a single piece that is not a GUID leaves
                            // values empty, and the whole list is dropped in favor of the constant
                            // below.
                            if (listWithoutEmptyValues.All(x => Guid.TryParse(x, out _)))
                            {
                                // The separator closes one constructor and opens the next. For
                                // pieces a and b this gives "a"), new Guid("b", which the
                                // surrounding text completes to new[] { new Guid("a"), new
                                // Guid("b") }.
                                values = string.Join(@"), new Guid(", listWithoutEmptyValues.Select(x => string.Format(@"""{0}""", x)));
                            }

                            if (values.Length > 0)
                            {
                                sb.Append(
                                    @"( (new[] { new Guid(" +
                                    values +
                                    @") }).Contains(" + tableNameAs.ToLowerInvariant() + "." + condition.Column +
                                    @")) " + condition.LogicOperatorLinq + @" ");
                            }
                            else
                            {
                                // No usable GUID means IN can match nothing, so a constant false
                                // is emitted. The logic operator is appended after it.
                                sb.Append(@"( 1==2 ) " + condition.LogicOperatorLinq + @" ");
                            }
                        }
                        else if (condition.Operator == NOT_IN)
                        {
                            string values = string.Empty;
                            // This is parsed exactly as for IN, with the same all-or-nothing rule.
                            List<string> listWithoutEmptyValues = condition.Value.Split(',').Select(x => x.Trim()).ToList();
                            if (listWithoutEmptyValues.All(x => Guid.TryParse(x, out _)))
                            {
                                values = string.Join(@"), new Guid(", listWithoutEmptyValues.Select(x => string.Format(@"""{0}""", x)));
                            }

                            if (values.Length > 0)
                            {
                                sb.Append(
                                    @"( !(new[] { new Guid(" +
                                    values + @") })" + ".Contains(" + tableNameAs.ToLowerInvariant() + "." + condition.Column +
                                    @")) " + condition.LogicOperatorLinq + @" ");
                            }
                            else
                            {
                                // No usable GUID means NOT IN excludes nothing, so a constant true
                                // is emitted. The logic operator is appended after it.
                                sb.Append(@"( 1==1 ) " + condition.LogicOperatorLinq + @" ");
                            }
                        }
                        else
                        {
                            // Other operators compare GUIDs through CompareTo against zero. For
                            // example "==" gives (alias.Col.CompareTo(new Guid(@"…")) == 0).
                            sb.Append(
                                @"(" + tableNameAs.ToLowerInvariant() + "." + condition.Column + @".CompareTo(new Guid(" + ToQueryText(condition.Value) + @")) " + condition.Operator +
                                @" 0) " + condition.LogicOperatorLinq + @" ");
                        }

                        break;
                    default:
                        if (condition.Operator == LIKE || condition.Operator == NOT_LIKE)
                        {
                            // Only '*' is passed as the wildcard. '%' is trimmed only on the side
                            // opposite the '*' inside that helper.
                            string method = PrepareMethodForWildcards(tableNameAs.ToLowerInvariant(), condition.Column, condition.Value, '*');
                            string not = (condition.Operator == NOT_LIKE) ? "!" : string.Empty;

                            // "Contains" comes back when the pattern has wildcards at both ends or
                            // at neither end.
                            if (method == "Contains")
                            {
                                var wildcards = new[] { '*', '%' };
                                string value = condition.Value;
                                // Check if the condition.Value only consists of wildcard characters
                                if (!value.All(o => wildcards.Contains(o)))
                                {
                                    // Leading and trailing runs of either wildcard character are
                                    // removed. For example "*%abc%*" searches for "abc".
                                    value = value.TrimStart('*', '%');
                                    value = value.TrimEnd('*', '%');

                                    sb.Append(not + tableNameAs.ToLowerInvariant() + @"." + condition.Column + @".Contains(" + ToQueryText(value) + @") " +
                                              condition.LogicOperatorLinq + @" ");
                                }
                                else if(condition.Operator == LIKE)
                                {
                                    // A pattern made only of wildcards matches everything for LIKE
                                    // and nothing for NOT LIKE, so constants are written instead
                                    // of a string call.
                                    sb.Append(" 1 == 1 " + condition.LogicOperatorLinq + @" ");
                                }
                                else if (condition.Operator == NOT_LIKE)
                                {
                                    sb.Append(" 0 == 1 " + condition.LogicOperatorLinq + @" ");
                                }
                            }
                            else if (condition.Operator == NOT_LIKE)
                            {
                                // The prefix or suffix comparison returned by the helper contains
                                // "==", so it is wrapped in parentheses before being negated.
                                sb.Append(not + "(" + tableNameAs.ToLowerInvariant() + @"." + condition.Column + "." + method + @") " +
                                          condition.LogicOperatorLinq + @" ");
                            }
                            else
                            {
                                sb.Append(tableNameAs.ToLowerInvariant() + @"." + condition.Column + "." + method + @" " +
                                          condition.LogicOperatorLinq + @" ");
                            }
                        }
                        else if (condition.Operator == IN)
                        {
                            // Each trimmed piece becomes a verbatim text literal. For example "a,
                            // b" gives new[] { @"a", @"b" }.Contains(alias.Col).
                            var valueArray = condition.Value.Split(',').Select(f => ToQueryText(f.Trim()));

                            var value = string.Join(@", ", valueArray);

                            sb.Append(
                                @"( new[] { " + value + @" })" + ".Contains(" + tableNameAs.ToLowerInvariant() + "." +
                                condition.Column + @") " + condition.LogicOperatorLinq + @" ");
                        }
                        else if (condition.Operator == NOT_IN)
                        {
                            var valueArray = condition.Value.Split(',').Select(f => ToQueryText(f.Trim()));

                            var value = string.Join(@", ", valueArray);
                            sb.Append(
                                @"( !(new[] { " + value + @" })" + ".Contains(" +
                                tableNameAs.ToLowerInvariant() + "." + condition.Column + @")) " +
                                condition.LogicOperatorLinq + @" ");
                        }
                        else if (condition.Operator == ">" || condition.Operator == ">=" ||
                                 condition.Operator == "<" || condition.Operator == "<=")
                        {
                            // Text values are ordered through CompareTo against zero because
                            // relational operators do not apply to strings.
                            sb.Append(
                                @"(" + tableNameAs.ToLowerInvariant() + "." +
                                condition.Column + @".CompareTo(" + ToQueryText(condition.Value) + @") " + condition.Operator +
                                @" 0) " + condition.LogicOperatorLinq + @" ");
                        }
                        else
                        {
                            // The remaining operators, such as "==" and "!=", compare the column
                            // directly with the text literal.
                            sb.Append(
                                tableNameAs.ToLowerInvariant() + @"." +
                                condition.Column + @" " + condition.Operator + @" " +
                                ToQueryText(condition.Value) + @" " + condition.LogicOperatorLinq + @" ");
                        }

                        break;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns the alias prefix for the second table of a column-to-column condition: "from" or
        /// "to" for the two node references, otherwise an empty string.
        /// </summary>
        private static string GetQueryPrefix(VxFilterCondition condition)
        {
            string queryPrefix = string.Empty;
            if (condition.RefColumnToTable == "OBJ_FromNode_REF")
            {
                queryPrefix = "from";
            }
            else if (condition.RefColumnToTable == "OBJ_ToNode_REF")
            {
                queryPrefix = "to";
            }

            return queryPrefix;
        }

        /// <summary>
        /// Tries the current culture first, then en-GB, en-US and de-DE, and keeps the first
        /// success. A day-month ambiguous value therefore follows the current culture whenever that
        /// culture can read it.
        /// </summary>
        private static DateTime ParseDateTime(string value)
        {
            if (DateTime.TryParse(value, out DateTime dt))
            {
                return dt;
            }

            if (DateTime.TryParse(value, CultureInfo.GetCultureInfo("en-GB"), DateTimeStyles.None, out dt))
            {
                return dt;
            }

            if (DateTime.TryParse(value, CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.None, out dt))
            {
                return dt;
            }

            if (DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out dt))
            {
                return dt;
            }

            // A value that none of the four cultures can read fails the whole query build with a
            // plain Exception.
            throw new Exception("Couldn't parse date");
        }

        /// <summary>
        /// A text value as a verbatim string literal of the compiled query, its quotes doubled, so
        /// that quotes, backslashes and line breaks stay part of the value.
        /// </summary>
        private static string ToQueryText(string value)
        {
            // For example the value a"b becomes @"a""b".
            return @"@""" + value.Replace(@"""", @"""""") + @"""";
        }

        /// <summary>
        /// A number in the invariant culture, as the compiled query writes it. Text that is no
        /// number stays a text literal, which the query does not take for a number column.
        /// </summary>
        private static string ToQueryNumber(string value)
        {
            decimal number;
            // NumberStyles.Float allows a sign, a decimal point and an exponent but no thousands
            // separator. So "1e3" is written as 1000, while "1,5" stays the text literal @"1,5".
            if (decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }

            return ToQueryText(value);
        }

        /// <summary>
        /// Returns the member-access text to append after alias.Column for a LIKE pattern. That is
        /// either "Contains", in which case the caller builds the call, or a complete Substring
        /// comparison.
        /// </summary>
        private string PrepareMethodForWildcards(string tableName, string columnName, string text, char wildcard)
        {
            string method = @"Contains";

            int originalTextLength = text.Length;
            // An empty pattern keeps "Contains".
            if (originalTextLength > 0)
            {
                // This branch is entered only when at most one end has the wildcard. A trailing
                // wildcard gives a prefix match, for example "abc*" becomes Substring(0,3) ==
                // @"abc".
                if (wildcard != text[0] || wildcard != text[text.Length - 1])
                {
                    text = text.TrimEnd(wildcard);
                    if (originalTextLength > text.Length)
                    {
                        // A '%' on the other end is dropped so that "%abc*" still gives a prefix
                        // match on "abc".
                        text = text.TrimStart('%');
                        method = string.Format(@"Substring(0,{0}) == {1}", text.Length, ToQueryText(text));

                        // The length is reset so that the following leading-wildcard check counts
                        // only its own trimming.
                        originalTextLength = text.Length;
                    }

                    text = text.TrimStart(wildcard);
                    if (originalTextLength > text.Length)
                    {
                        text = text.TrimEnd('%');
                        // A leading wildcard gives a suffix match taken from the column's end. For
                        // example, "*abc" becomes Substring(col.Length - 3,3) == @"abc".
                        method = string.Format(@"Substring({0}.{1}.Length - {2},{3}) == {4}", tableName, columnName, text.Length, text.Length, ToQueryText(text));
                    }
                }
            }

            return method;
        }

        /// <summary>
        /// Writes predicates for virtual columns that have no column of their own. It returns true
        /// when it has written something and false for any other column, so the caller then uses
        /// the normal path.
        /// </summary>
        private bool AppendEfVirtualField(StringBuilder query, VxFilterCondition condition, string tableNameAs, StringBuilder queryJobInvoice)
        {
            int controlValue;
            // The three inspection states are bits of the column named by INSPECTION_CONTROL:
            // Abandoned is 1, Completed is 2 and Combined is 4.
            switch (condition.Column)
            {
                case "V_INS_Completed":
                    controlValue = 2;
                    break;
                case "V_INS_Combined":
                    controlValue = 4;
                    break;
                case "V_INS_Abandoned":
                    controlValue = 1;
                    break;
                case "V_POS_InvoiceName":
                    // The invoice condition is built against the alias "jobinvoice" with the
                    // column renamed to JI_Key, and it goes into the separate queryJobInvoice
                    // builder. The main query only tests whether its POS_PK is in that result.
                    string jobInvoice = ConditionToQueryString(condition, "jobinvoice");
                    jobInvoice = jobInvoice.Replace(".V_POS_InvoiceName", ".JI_Key");
                    queryJobInvoice.Append(jobInvoice);
                    query.Append("queryJobInvoice.Contains(" + tableNameAs + ".POS_PK) " + condition.LogicOperatorLinq + " ");
                    return true;
                default:
                    return false;
            }

            // && binds tighter than ||. The flag is required when the value is TRUE with "=", or
            // when the value is not TRUE with any other operator.
            if (condition.Value == TRUE && condition.Operator == "=" || condition.Value != TRUE && condition.Operator != "=")
            {
                // For example Completed with TRUE and "=" gives (alias.Col & 2) == 2, where Col is
                // the column named by INSPECTION_CONTROL.
                query.AppendFormat("({0}.{1} & {3}) == {3} {2} ", tableNameAs, INSPECTION_CONTROL,
                    condition.LogicOperatorLinq, controlValue);
            }
            else
            {
                // In the other cases, a null control column counts as the flag not being set.
                query.AppendFormat("(({0}.{1} & {3}) != {3} || {0}.{1} == null) {2} ", tableNameAs, INSPECTION_CONTROL,
                    condition.LogicOperatorLinq, controlValue);
            }

            return true;
        }

        /// <summary>
        /// Handles column-to-column comparisons. It applies only when Value is blank and Column2 is
        /// set, and returns false otherwise. The second alias is the query prefix followed by the
        /// lowercased Table2Name, so prefix "from" with Table2Name "NODE" gives "fromnode".
        /// </summary>
        private static bool AppendEfColumnCompareCondition(StringBuilder query, VxFilterCondition condition, string queryPrefix, string tableNameAs)
        {
            // condition value should be empty, otherways it is condition equal one of column with specific value
            if (!string.IsNullOrWhiteSpace(condition.Value) || string.IsNullOrWhiteSpace(condition.Column2))
            {
                return false;
            }

            // Equality is null-aware: two nulls count as equal.
            if (condition.Operator == @"==")
            {
                query.AppendFormat(
                    @"({0}.{1} == {2}.{3} || ({0}.{1} == null && {2}.{3} == null)) {4} ",
                    tableNameAs.ToLowerInvariant(),
                    condition.Column,
                    queryPrefix + condition.Table2Name.ToLowerInvariant(),
                    condition.Column2,
                    condition.LogicOperatorLinq);
            }
            else
            {
                // Every operator other than "==" yields this inequality form, which also counts
                // exactly one null side as different.
                query.AppendFormat(
                    @"({0}.{1} <> {2}.{3} || {0}.{1} == null && {2}.{3} != null || {0}.{1} != null && {2}.{3} == null ) {4} ",
                    tableNameAs.ToLowerInvariant(),
                    condition.Column,
                    queryPrefix + condition.Table2Name.ToLowerInvariant(),
                    condition.Column2,
                    condition.LogicOperatorLinq);
            }

            return true;
        }

        /// <summary>
        /// Adjusts the export queries to the LimitExportedData setting. The three limit modes each
        /// return early, so the inspection-type restriction at the end applies only when none of
        /// them matches.
        /// </summary>
        public object ApplyExportConditionsToQueries(object configInfo, object queries, object userEntities, object metaEntities)
        {
            var vxFilterExportQueries = (VxFilterExportQueries)queries;

            var config = (ConfigInfo)configInfo;
            var wcuEntity = userEntities as WCUSEREntities;

            IVxFilter vxFilter = VxFilterProvider.VxFilter;

            // When no queries are passed in, they are first built from the section tab with an
            // empty filter.
            if (config.LimitExportedData == LimitExportedData.ExportSectionsAndNodes) // sections with their nodes, no laterals
            {
                if (vxFilterExportQueries == null)
                {
                    vxFilterExportQueries = (VxFilterExportQueries)vxFilter.PrepareExportQueries(SewerItemType.Section, userEntities, metaEntities, vxFilter.EmptyQuery);
                }

                // Where(false) keeps the lateral query valid but empty.
                vxFilterExportQueries.LateralQuery.AppendQuery(q => q.Where(x => false));
                // This runs the section key query against the database now, so the node ids
                // reflect the filter as it stands at this call.
                List<Guid> sectionTommIds = vxFilterExportQueries.SectionQuery.ExecuteKeyQuery();
                List<Guid> nodeIds = GetNodeIdsBaseOnSectionLateralIds(sectionTommIds, wcuEntity);
                // The node query is replaced by one that selects exactly the nodes of the chosen
                // sections, discarding any node filter it had.
                vxFilterExportQueries.NodeQuery = PrepareNodesByIdQuery(nodeIds);

                return vxFilterExportQueries;
            }

            // This mirrors the section mode, with the roles of sections and laterals swapped.
            if (config.LimitExportedData == LimitExportedData.ExportLateralsAndNodes) // laterals with their start and end nodes, no sections
            {
                if (vxFilterExportQueries == null)
                {
                    vxFilterExportQueries = (VxFilterExportQueries)vxFilter.PrepareExportQueries(SewerItemType.Lateral, userEntities, metaEntities, vxFilter.EmptyQuery);
                }

                vxFilterExportQueries.SectionQuery.AppendQuery(q => q.Where(x => false));
                List<Guid> sectionTommIds = vxFilterExportQueries.LateralQuery.ExecuteKeyQuery();
                List<Guid> nodeIds = GetNodeIdsBaseOnSectionLateralIds(sectionTommIds, wcuEntity);
                vxFilterExportQueries.NodeQuery = PrepareNodesByIdQuery(nodeIds);

                return vxFilterExportQueries;
            }

            // Only nodes are exported. Section and lateral queries are emptied, and the node query
            // keeps its own filter.
            if (config.LimitExportedData == LimitExportedData.Nodes)
            {
                if (vxFilterExportQueries == null)
                {
                    vxFilterExportQueries = (VxFilterExportQueries)vxFilter.PrepareExportQueries(SewerItemType.Node, userEntities, metaEntities, vxFilter.EmptyQuery);
                }

                vxFilterExportQueries.SectionQuery.AppendQuery(q => q.Where(x => false));
                vxFilterExportQueries.LateralQuery.AppendQuery(q => q.Where(x => false));

                return vxFilterExportQueries;
            }

            // Each inspection query is narrowed to objects whose type code is in the listed set.
            // The empty type code is part of the section and node sets.
            if (config.IgnoreCombinedInspections && !config.ExportNodesIndependently)
            {
                if (vxFilterExportQueries == null)
                {
                    vxFilterExportQueries = (VxFilterExportQueries)vxFilter.PrepareExportQueries(SewerItemType.Section, userEntities, metaEntities, vxFilter.EmptyQuery);
                }

                vxFilterExportQueries.SectionInspectionQuery.AppendQuery(q =>
                    q.Where(x => x.SECTION.OBJ_SectionType == "" || x.SECTION.OBJ_SectionType == "5" || x.SECTION.OBJ_SectionType == "6" || x.SECTION.OBJ_SectionType == "E" || x.SECTION.OBJ_SectionType == "O"));

                vxFilterExportQueries.LateralInspectionQuery.AppendQuery(q =>
                    q.Where(x => x.SECTION.OBJ_SectionType == "L" || x.SECTION.OBJ_SectionType == "A" || x.SECTION.OBJ_SectionType == "G" || x.SECTION.OBJ_SectionType == "4" ||
                                 x.SECTION.OBJ_SectionType == "9" || x.SECTION.OBJ_SectionType == "8" || x.SECTION.OBJ_SectionType == "7"));

                vxFilterExportQueries.NodeInspectionQuery.AppendQuery(q =>
                    q.Where(x => x.NODE.OBJ_NodeType == "" || x.NODE.OBJ_NodeType == "5" || x.NODE.OBJ_NodeType == "6"));
            }

            // If queries were null and no branch built them, null is returned.
            return vxFilterExportQueries;
        }

        /// <summary>
        /// Limits the export to inspected objects when ExportOnlyInspectedObjects is set, and
        /// otherwise returns the queries unchanged. The context and config are checked first, so a
        /// wrong type fails even when the option is off.
        /// </summary>
        public object PrepareInspectedObjectExportQueries(object configInfo, object exportQueries, object userEntities)
        {
            var wcuEntity = userEntities as WCUSEREntities;
            ConfigInfo config = configInfo as ConfigInfo;

            if (wcuEntity == null)
            {
                throw new Exception("WCUSEREntities object is not set or it's wrong type");
            }

            if (config == null)
            {
                throw new Exception("ConfigInfo object is not set or it's wrong type");
            }

            if (config.ExportOnlyInspectedObjects == false)
            {
                return exportQueries;
            }

            VxFilterExportQueries vxFilterExportQueries = exportQueries as VxFilterExportQueries;
            // Builds the default set of six queries when none was passed in.
            PrepareVxFilterExportQueries(ref vxFilterExportQueries, config);

            // Inspected: the section or lateral has an inspection that is not deleted (this version's
            // inspections carry no object type of their own).
            vxFilterExportQueries.SectionQuery.AppendQuery(x => x.Where(s => s.SECINSP.Any(i => i.INS_Deleted == null)));
            vxFilterExportQueries.LateralQuery.AppendQuery(x => x.Where(l => l.SECINSP.Any(i => i.INS_Deleted == null)));

            List<Guid> objectIds = new List<Guid>();
            // Both key queries run here, after the inspection restriction above, and their ids are
            // merged into one list.
            objectIds.AddRange(vxFilterExportQueries.SectionQuery.ExecuteKeyQuery());
            objectIds.AddRange(vxFilterExportQueries.LateralQuery.ExecuteKeyQuery());

            // In Nodes mode the node query keeps its own filter; otherwise it is limited to the
            // OBJ_PK values of the nodes that belong to the inspected objects.
            if (config.LimitExportedData != LimitExportedData.Nodes)
            {
                List<Guid> nodeIds = GetNodeIdsBaseOnSectionLateralIds(objectIds, wcuEntity);
                vxFilterExportQueries.NodeQuery.SetContainCondition(new List<string> { "OBJ_PK" }, nodeIds);
            }

            return vxFilterExportQueries;
        }

        /// <summary>
        /// Builds a filter definition matching the rows selected in the active form. It returns
        /// null when there is no active form, multi-select is off or nothing is selected.
        /// </summary>
        public VXFilterQueryDefinition PrepareQueryForSelected()
        {
            var ids = FormBase.ActiveForm?.IsMultiSelectActive() == true ? FormBase.ActiveForm?.CurrentMainObjectIds() : null;
            if (ids == null || ids.Count() == 0)
            {
                return null;
            }

            var query = new List<VXFilterQueryCondition>(ids.Count());

            foreach (Guid id in ids)
            {
                // Each selected id becomes one OBJ_PK equality on NODE or SECTION, depending on
                // the active object kind, joined to the next by OR.
                query.Add(new VXFilterQueryCondition()
                {
                    TableName = TORLATIX.ValvaRia.WCProject.CurrentProject.ActiveSecLatNod == NODE ? "NODE" : "SECTION",
                    Column = "OBJ_PK",
                    ColumnType = "Guid",
                    LogicOperator = OR,
                    Operator = "==",
                    Value = id.ToString()
                });
            }

            // The last condition gets no logic operator so that the chain does not end with a
            // dangling OR.
            query.Last().LogicOperator = string.Empty;

            return new VXFilterQueryDefinition()
            {
                Conditions = query,
                Name = null,
                FilterEmptyValues = false,
                FilterType = TORLATIX.ValvaRia.WCProject.CurrentProject.ActiveTabSewerType
            };
        }

        /// <summary>
        /// Does nothing when queries already exist. Otherwise it creates all six queries from the
        /// active filters, and the caller's variable receives the new object through the ref
        /// parameter.
        /// </summary>
        private void PrepareVxFilterExportQueries(ref VxFilterExportQueries vxFilterExportQueries, ConfigInfo config)
        {
            if (vxFilterExportQueries != null)
            {
                return;
            }

            vxFilterExportQueries = new VxFilterExportQueries();
            // Sections and laterals both query the SECTION table. They are told apart only by
            // their active filter and predicate.
            vxFilterExportQueries.SectionQuery = this.PrepareQuery<SECTION>("SECTION", SectionActiveFilter)
                    .AppendQuery(q => q.Where(_sectionPredicate));

            vxFilterExportQueries.SectionInspectionQuery = this.PrepareQuery<SECINSP>("SECTION", SectionActiveFilter)
                .AppendQuery(q => q.Where(_sectionInspPredicate));

            vxFilterExportQueries.LateralQuery = this.PrepareQuery<SECTION>("SECTION", LateralActiveFilter)
                .AppendQuery(q => q.Where(_lateralPredicate));

            vxFilterExportQueries.LateralInspectionQuery = this.PrepareQuery<SECINSP>("SECTION", LateralActiveFilter)
                .AppendQuery(q => q.Where(_lateralInspPredicate));

            // Nodes and node inspections are limited to the same node type codes that
            // ApplyExportConditionsToQueries uses.
            vxFilterExportQueries.NodeQuery = this.PrepareQuery<NODE>("NODE", NodeActiveFilter)
                .AppendQuery(q => q.Where(n => n.OBJ_NodeType == "" || n.OBJ_NodeType == "5" || n.OBJ_NodeType == "6"));

            vxFilterExportQueries.NodeInspectionQuery = this.PrepareQuery<NODINSP>("NODE", NodeActiveFilter)
                .AppendQuery(q => q.Where(n => n.NODE.OBJ_NodeType == "" || n.NODE.OBJ_NodeType == "5" || n.NODE.OBJ_NodeType == "6"));
        }

        /// <summary>
        /// Checks that both contexts are of the expected entity types and throws a plain Exception
        /// naming the one that is not. It then passes them on, typed, to the matching overload.
        /// </summary>
        public object PrepareExportQueries(SewerItemType tab, object userEntities, object metaEntities, VXFilterQueryDefinition queryDef = null)
        {
            WCUSEREntities wcuEntity = userEntities as WCUSEREntities;
            if (wcuEntity == null)
            {
                throw new Exception("WCUSEREntities object is not set or it's wrong type");
            }

            WCMETAEntities wcmEntity = metaEntities as WCMETAEntities;
            if (wcmEntity == null)
            {
                throw new Exception("WCMETAEntities object is not set or it's wrong type");
            }

            return PrepareExportQueries(tab, wcuEntity, wcmEntity, queryDef);
        }

        /// <summary>
        /// This does the same checks as above for an export limited to the given ids.
        /// </summary>
        public object PrepareExportQueries(IEnumerable<Guid> ids, SewerItemType tab, object userEntities, object metaEntities)
        {
            WCUSEREntities wcuEntity = userEntities as WCUSEREntities;
            if (wcuEntity == null)
            {
                throw new Exception("WCUSEREntities object is not set or it's wrong type");
            }

            WCMETAEntities wcmEntity = metaEntities as WCMETAEntities;
            if (wcmEntity == null)
            {
                throw new Exception("WCMETAEntities object is not set or it's wrong type");
            }

            return PrepareExportQueries(ids, tab, wcuEntity, wcmEntity);
        }

        /// <summary>
        /// This does the same checks as above for an export described by a set of query
        /// definitions.
        /// </summary>
        public object PrepareExportQueries(VxFilterExportQueriesDefinition filterQueryDefinitions, object userEntities, object metaEntities)
        {
            WCUSEREntities wcuEntity = userEntities as WCUSEREntities;
            if (wcuEntity == null)
            {
                throw new Exception("WCUSEREntities object is not set or it's wrong type");
            }

            WCMETAEntities wcmEntity = metaEntities as WCMETAEntities;
            if (wcmEntity == null)
            {
                throw new Exception("WCMETAEntities object is not set or it's wrong type");
            }

            return PrepareExportQueries(filterQueryDefinitions, wcuEntity, wcmEntity);
        }
    }
}
