/*
 * Builds the short, human-readable text shown for filter queries and holds small string helpers
 * used when filter conditions are assembled. GetConnectedFiltersDescription turns a set of
 * connected filter queries into a comma-separated list of translated type labels, drawn from a
 * dictionary filled from the three translated strings below. GetDescription walks a query's
 * conditions and renders each one as column, operator and value, taking the column caption from
 * the template views when the condition carries no translation. The remaining helpers split dotted
 * or underscored names, and GetOnlySections and GetOnlyLaterals put an OBJ_Type condition at the
 * front of an existing condition list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Template;
using Infragistics.Win.UltraWinToolbars;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Filter
{
	public static class VXFilterExtensions
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VXFilterExtensions";
        private static readonly string sectionConnectedFilter = Translation.Txt(
            "TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VXFilterExtensions",
            "sectionConnectedFilter", "Section Connected Filter");

        private static readonly string lateralConnectedFilter = Translation.Txt(
            "TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VXFilterExtensions",
            "lateralConnectedFilter", "Lateral Connected Filter");

        private static readonly string nodeConnectedFilter = Translation.Txt(
            "TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VXFilterExtensions",
            "nodeConnectedFilter", "Node Connected Filter");

        /// <summary>
        /// Maps each supported item type to its translated label; any type missing from this map,
        /// such as NotDefined, adds nothing to the connected-filters text.
        /// </summary>
        private static Dictionary<SewerItemType, string> connectedFilterDescriptions =
            new Dictionary<SewerItemType, string>
            {
                { SewerItemType.Section, sectionConnectedFilter},
                { SewerItemType.Lateral, lateralConnectedFilter},
                { SewerItemType.Node, nodeConnectedFilter},
            };

        /// <summary>
        /// Get connected filters description.
        /// </summary>
        /// <returns>Description</returns>
        public static string GetConnectedFiltersDescription(IEnumerable<VXFilterQueryDefinition> connectedFilterQueries)
        {
            // Null or empty input gives null, while input whose types are all unmapped gives an
            // empty string, so callers must handle both.
            if (connectedFilterQueries == null || connectedFilterQueries.Count() < 1)
            {
                return null;
            }

            var sb = new StringBuilder();
            connectedFilterQueries
                .Where(f => f.FilterType != SewerItemType.NotDefined) // this version has no virtual folder filter type
                .ForEach(f =>
                {
                    if (connectedFilterDescriptions.TryGetValue(f.FilterType, out var description))
                    {
                        // Labels are joined in input order and duplicates are kept; for example,
                        // Section then Node gives "Section Connected Filter, Node Connected
                        // Filter".
                        if (sb.Length > 0) sb.Append(", ");
                        sb.Append(description);
                    }
                });

            return sb.ToString();
        }

        /// <summary>
        /// Get filter description in format "Pipe Type=PVC, Status<>Active"
        /// </summary>
    	public static string GetDescription(this VXFilterQueryDefinition filter, WCTemplate template)
        {
            var filterDescription = new List<string>();
            foreach (VXFilterQueryCondition cond in filter.Conditions)
            {
                // Map-selection conditions, which carry a list of primary keys, are summed up as a
                // single phrase and not as a list of raw ids.
                if (cond.Column == "OBJ_PK" && cond.ValueIn?.Count > 0)
                {
                    filterDescription.Add(Core.Translation.Txt(CLASS_NAME, "GetDescription_MultipleSelected", "Multiple objects selected"));
                    continue;
                }

                // A query-level TranslatedName, when set, is used as the column label for every
                // condition of that query.
                string columnName = string.IsNullOrEmpty(filter.TranslatedName) ?
                    cond.ColumnTranslation
                    : filter.TranslatedName;

                if (string.IsNullOrEmpty(columnName))
                {
                    // With no label available, the caption is looked up in the template: take the
                    // views bound to the condition's table, then the columns bound to the
                    // property.
                    var boundTables =
                        template.Views.Where(t =>
                            t.BoundObject.ObjectName == cond.TableName).ToList();

                    // Drops any table prefix so that "SECTION.OBJ_Type" is matched as "OBJ_Type".
                    string column = cond.Column.Contains(".")
                        ? cond.Column.Substring(cond.Column.IndexOf(".") + 1)
                        : cond.Column;

                    var properties =
                        boundTables.SelectMany(t =>
                                t.Columns.Where(col => col.BoundProperty.PropertyName == column))
                            .ToList();

                    // Uses the first caption item of the first matching column; if nothing
                    // matches, columnName stays null and the rendered text starts with the
                    // operator.
                    var captions = properties.FirstOrDefault()?.Caption?.Items;
                    columnName = captions?.FirstOrDefault()?.Value;
                }

                string operatorName = cond.Operator;
                // Unary operators take no value and are separated from the label by a space,
                // giving for example "Status is empty".
                if (cond.Operator == "is empty" || cond.Operator == "is not empty")
                {
                    operatorName = $" {operatorName}";
                    filterDescription.Add($"{columnName}{operatorName}");
                    continue;
                }
                // Pattern and set operators are shown as plain "=" or "<>", while any other
                // operator text such as "<" is kept unchanged.
                if (cond.Operator == "like")
                {
                    operatorName = "=";
                }
                else if (cond.Operator == "not like")
                {
                    operatorName = "<>";
                }
                else if (cond.Operator == "in")
                {
                    operatorName = "=";
                }
                else if (cond.Operator == "not in")
                {
                    operatorName = "<>";
                }

                // A value list wins over the single value; for example, "not in" with A and B
                // gives "Status<>A, B".
                string value = cond.ValueIn?.Count > 0
                    ? string.Join(", ", cond.ValueIn)
                    : cond.Value;
                filterDescription.Add($"{columnName}{operatorName}{value}");
            }

            return string.Join(", ", filterDescription);
        }

        /// <summary>
        /// Returns the part before the first dot, or the whole string when there is no dot;
        /// "SECTION.OBJ_PK" gives "SECTION".
        /// </summary>
        public static string GetTableRefName(this string fullTableName)
        {
            var dotIndex = fullTableName.IndexOf('.');
            return dotIndex == -1 ? fullTableName : fullTableName.Substring(0, dotIndex);
        }

        /// <summary>
        /// Returns the part after the first dot, or null when there is no dot; "SECTION.OBJ_PK"
        /// gives "OBJ_PK".
        /// </summary>
        public static string GetColumnName(this string fullColumnName)
        {
            int dotIndex = fullColumnName.IndexOf('.');
            return dotIndex == -1 ? null : fullColumnName.Substring(dotIndex + 1, fullColumnName.Length - dotIndex - 1);
        }

        /// <summary>
        /// Returns everything up to and including the first underscore, or an empty string;
        /// "OBJ_PK" gives "OBJ_".
        /// </summary>
        public static string GetColumnPrefix(this string name)
        {
            int underspaceIndex = name.IndexOf('_');
            return underspaceIndex == -1 ? string.Empty : name.Substring(0, underspaceIndex + 1);
        }

        public static void GetOnlySections(this List<VXFilterQueryCondition> conditions)
        {
            // The new condition goes first, and it is given an AND connective only when other
            // conditions already exist, so a condition that stands alone carries none.
            var addAnd = conditions.Count > 0;
            conditions.Insert(0, new VXFilterQueryCondition
            {
                TableName = "SECTION",
                Column = "OBJ_Type",
                Operator = "<>",
                Value = "LAT",
                LogicOperator = addAnd ? "AND" : string.Empty
            });
        }

        /// <summary>
        /// Same as GetOnlySections but keeps only rows whose OBJ_Type equals LAT.
        /// </summary>
        public static void GetOnlyLaterals(this List<VXFilterQueryCondition> conditions)
        {
            var addAnd = conditions.Count > 0;
            conditions.Insert(0, new VXFilterQueryCondition
            {
                TableName = "SECTION",
                Column = "OBJ_Type",
                Operator = "=",
                Value = "LAT",
                LogicOperator = addAnd ? "AND" : string.Empty
            });
        }
    }
}
