/*
 * Builds LINQ-style query text over the entity context from either a filter definition or a list
 * of sort items, and runs it through QueryFromString. PrepareVxFilterQuery first tries a named
 * custom query. Otherwise PrepareQueryData resolves each condition through PrepareCondition and
 * UpdateColumnReference and gathers the table relations. BuildQuery then writes the
 * from/where/select text, with AppendEfCondition supplying each condition term. The sort path
 * works the same way through PrepareQueryDataWithSorting and BuildQueryWithSorting, which add an
 * orderby clause instead of conditions. Both builders call AddMissingRelation so an inspection
 * table can be selected from a section or node root.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.BDO;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Database.FilterSchema;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Filter
{
    public partial class VxFilter : IVxFilter
    {
        #region Helper Method        
        /// <summary>
        /// Returns a query for entity T rooted at rootTable. It uses the custom query when the
        /// provider returns one that passes VerifyCompatibility. Otherwise it generates query text,
        /// and one oversized ValueIn condition is moved out of that text into a separate contain
        /// check on the result.
        /// </summary>
        private VxFilterQuery<T> PrepareVxFilterQuery<T>(string rootTable, VXFilterQueryDefinition queryDef, WCUSEREntities entity)
        {
            if (queryDef != null)
            {
                // Only consulted when a definition exists; a null result, or a type that fails the
                // compatibility check, falls through to the generated query.
                var customQuery = VxFilterCustomQueryProvider.GetFilterCustomQueryByName<T>(entity, rootTable, queryDef, this.ActiveTabQuickFilterOption);
                if (customQuery != null && VerifyCompatibility(rootTable, customQuery.Type))
                {
                    return new VxFilterQuery<T>((IQueryable<T>)customQuery.Query, "");
                }
            }

            // Empty-value conditions are kept for the two map filter definitions even when the
            // definition's own flag is off; with no definition this stays false.
            var filterEmptyValues = false;
            if (queryDef != null)
                filterEmptyValues = queryDef.FilterEmptyValues || queryDef.Name == "MAP_FILTER_SECTION" || queryDef.Name == "MAP_FILTER_NODE";

            var queryData = PrepareQueryData(rootTable, queryDef, filterEmptyValues);
            var addedTables = new List<string>();

            // Conditions whose ValueIn list exceeds _partialLoadLimit are not written into the
            // query text. At most one is allowed; two or more throw the translated exception.
            var containConditions = queryData.Conditions.Where(x => x.ValueIn != null && x.ValueIn.Count > VxFilter._partialLoadLimit).ToList();
            if (containConditions.Count > 1)
            {
                throw new Exception(Translation.Txt(CLASS_NAME, "FilterException", "Filter query is to complex"));
            }
            if (containConditions.Count == 1)
            {
                // The removed condition is applied later through SetContainCondition, after the
                // base query exists.
                queryData.Conditions.Remove(containConditions[0]);
            }
            var selectTable = typeof(T).Name;
            var eqlQuery = BuildQuery(rootTable, string.Empty, string.Empty, queryData.Relations, queryData.Conditions, addedTables, selectTable);
            // BuildQuery returns "main@@@jobInvoice". RemoveEmptyEntries drops an empty trailing
            // part, so when there is no job/invoice text split has one entry and args stays null.
            var split = eqlQuery.Split(new string[] { "@@@" }, StringSplitOptions.RemoveEmptyEntries);                
            var args = split.Length > 1 ? split[1] : null;

            // split[0] is the main query text; args, when present, goes to QueryFromString as its
            // second argument.
            var efQuery = new VxFilterQuery<T>(entity.QueryFromString<T>(split[0], args), "");
            if (containConditions.Count == 1)
            {
                // Called with an empty relation list, this yields at most the built-in
                // SECTION→SECINSP or NODE→NODINSP link, and only when T is that inspection table.
                var relations = AddMissingRelation(rootTable, new List<VXFilterRelation>(), selectTable);
                var cond = containConditions[0];
                // When the condition targets the root key the link starts from, it is redirected
                // to the child's foreign key. For example OBJ_PK on SECTION becomes INS_Section_FK
                // when T is SECINSP, so the check runs against a column of the selected entity.
                if (relations.Any() && relations.First().ParentColumn == cond.Column)
                    cond.Column = relations.First().ChildColumn;

                efQuery.SetContainCondition(cond.Column, cond.ValueIn);
            }
            return efQuery;
        }

        /// <summary>
        /// Returns a new list holding the given relations plus, when needed, one built-in relation
        /// from the root to the selected inspection table; the input list is not modified.
        /// </summary>
        private List<VXFilterRelation> AddMissingRelation(string rootTable, List<VXFilterRelation> relations, string selectTable)
        {
            List<VXFilterRelation> updatedRelations = new List<VXFilterRelation>();
            updatedRelations.AddRange(relations);
            // A relation is added only if a different, non-blank table is selected and no existing
            // relation already mentions it as parent or child. Root/select pairs other than the
            // two below come back unchanged.
            if (rootTable != selectTable && !string.IsNullOrWhiteSpace(selectTable) && relations.Count(t => t.Child == selectTable || t.Parent == selectTable) <= 0)
            {
                if (rootTable == "SECTION")
                {
                    if (selectTable == "SECINSP")
                    {
                        var additionRelation = new VXFilterRelation();
                        additionRelation.Parent = "SECTION";
                        additionRelation.ParentColumn = "OBJ_PK";
                        additionRelation.Child = "SECINSP";
                        additionRelation.ChildColumn = "INS_Section_FK";
                        updatedRelations.Add(additionRelation);
                    }
                }
                else if (rootTable == "NODE")
                {
                    if (selectTable == "NODINSP")
                    {
                        var additionRelation = new VXFilterRelation();
                        additionRelation.Parent = "NODE";
                        additionRelation.ParentColumn = "OBJ_PK";
                        additionRelation.Child = "NODINSP";
                        additionRelation.ChildColumn = "INS_Node_FK";
                        updatedRelations.Add(additionRelation);
                    }
                }
            }
            return updatedRelations;
        }

        /// <summary>
        /// Chooses the root table and entity by tab: NODE for Node, SECTION for Section and
        /// Lateral. It then filters deleted rows or applies the tab's predicate field. The
        /// inspection entity is used when T is SECINSP or NODINSP, otherwise the object entity.
        /// </summary>
        public IQueryable<T> PrepareQueryWithSorting<T>(List<VxFilterSorting> sortingItems, SewerItemType tab)
        {
            var t = typeof(T);
            // Only decides inspection versus object; the concrete type comes from the tab. The
            // "as" cast returns null when T is not the type chosen for that tab, for example T =
            // SECINSP on the Node tab.
            var inspectionQuery = t == typeof(SECINSP) || t == typeof(NODINSP);
            switch (tab)
            {
                case SewerItemType.Node:
                    // Both the node and the inspection row must be undeleted, checked through the
                    // nullable deletion markers.
                    if (inspectionQuery)
                        return this.PrepareQueryWithSorting<NODINSP>("NODE", sortingItems)
                            .Where(x => !x.NODE.OBJ_Deleted.HasValue && !x.INS_Deleted.HasValue) as IQueryable<T>;
                    return this.PrepareQueryWithSorting<NODE>("NODE", sortingItems)
                        .Where(x => !x.OBJ_Deleted.HasValue) as IQueryable<T>;
                case SewerItemType.Section:
                    // Section and Lateral share the SECTION root and differ only in the predicate
                    // fields applied.
                    if (inspectionQuery)
                        return this.PrepareQueryWithSorting<SECINSP>("SECTION", sortingItems)
                            .Where(_sectionInspPredicate) as IQueryable<T>;
                    return this.PrepareQueryWithSorting<SECTION>("SECTION", sortingItems)
                        .Where(_sectionPredicate) as IQueryable<T>;
                case SewerItemType.Lateral:
                    if (inspectionQuery)
                        return this.PrepareQueryWithSorting<SECINSP>("SECTION", sortingItems)
                            .Where(_lateralInspPredicate) as IQueryable<T>;
                    return this.PrepareQueryWithSorting<SECTION>("SECTION", sortingItems)
                        .Where(_lateralPredicate) as IQueryable<T>;
                // Tabs other than the three handled give a null query.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds the sorted query text for rootTable and runs it on UserEntity. No second argument
        /// is passed, because the sort builder produces no job/invoice part.
        /// </summary>
        private IQueryable<T> PrepareQueryWithSorting<T>(string rootTable, List<VxFilterSorting> sortingItems)
        {
            var queryData = PrepareQueryDataWithSorting(rootTable, sortingItems);
            var addedTables = new List<string>();

            var selectTable = typeof(T).Name;
            var eqlQuery = BuildQueryWithSorting(rootTable, string.Empty, string.Empty, queryData.Relations, sortingItems, addedTables, selectTable);

            return this.UserEntity.QueryFromString<T>(eqlQuery);
        }

        /// <summary>
        /// Collects the relations needed to reach each sort column from the root; the sort items
        /// themselves go to the builder unchanged.
        /// </summary>
        private VxFilterQueryData PrepareQueryDataWithSorting(string rootTable, List<VxFilterSorting> sortingItems)
        {
            List<string> usedTables = new List<string>();
            VxFilterQueryData queryData = new VxFilterQueryData();

            foreach (VxFilterSorting sortingItem in sortingItems)
            {
                var columnTables = this.GetColumnTables(sortingItem.Column, sortingItem.TableName);
                // Sort columns found on the root need no relation.
                if (!columnTables.Any(x => x.Name == rootTable))
                {
                    //check all possibilities of relations taken from DB
                    List<VXFilterRelation> relations = null;
                    // Takes the first table holding the column that has a relation path from the
                    // root.
                    foreach (VXFilterTableBasic columnTable in columnTables)
                    {
                        relations = this.GetRelations(rootTable, columnTable.Name);
                        if (relations != null)
                            break;
                    }

                    // If any sort column cannot be reached, the result has no relations and later
                    // sort items are not examined. The builder then keeps only sortings on the
                    // root table.
                    if (relations == null)
                    {
                        //not connected table, return empty query
                        queryData.Relations.Clear();
                        return queryData;
                    }
                    // Each child alias is added once across all sort items, and only relations
                    // into the user database are used.
                    foreach (var relation in relations.Where(relation => !usedTables.Contains(relation.ChildQueryName) && relation.ChildDatabase == VXFilterDatabaseType.User))
                    {
                        queryData.Relations.Add(relation);
                        usedTables.Add(relation.ChildQueryName);
                    }
                }
            }

            return queryData;
        }

        /// <summary>
        /// Produces "(from root in ctx.ROOT from child in ctx.CHILD ... where joins orderby ...
        /// select x)". With a non-empty addedTables the caller supplies the opening text in join
        /// and where, and the joins are appended with &amp;&amp;.
        /// </summary>
        private string BuildQueryWithSorting(string rootTable, string join, string where, List<VXFilterRelation> relations, List<VxFilterSorting> sortings, List<string> addedTables, string selectTable)
        {
            // Adds the root-to-inspection relation when the selected entity needs it, so the
            // select below has a matching range variable.
            var relationsChanged = this.AddMissingRelation(rootTable, relations, selectTable);

            StringBuilder queryBuilder = new StringBuilder(join);
            StringBuilder queryConditionBuilder = new StringBuilder(where);
            bool conditionsAppended = false;

            // An empty addedTables means this call owns the query start and opens the parenthesis
            // closed by the select.
            if (addedTables.Count == 0)
            {
                queryBuilder.AppendFormat($"(from {rootTable.ToLowerInvariant()} in ctx.{rootTable} ");
                addedTables = new List<string>();
            }
            else
            {
                // Existing where text from the caller means the first join must be prefixed with
                // &&.
                conditionsAppended = true;
            }

            // The filter tests rootTable, not the relation, so it keeps either every relation or
            // none. Each kept relation adds a range variable named after its lowercased child
            // query name.
            foreach (var relation in relationsChanged.Where(relation => !addedTables.Contains(rootTable)))
            {
                queryBuilder.AppendFormat($"from {relation.ChildQueryName.ToLowerInvariant()} in ctx.{relation.Child} ");
            }
            foreach (var relation in relationsChanged.Where(relation => !addedTables.Contains(rootTable)))
            {
                var m = 0;
                // A comma list in ParentColumn means the child column may match any of those
                // parent columns. "A,B" with parent SECTION, child alias x and child column C
                // gives "(section.A == x.C ||  section.B == x.C )".
                var parentColumns = relation.ParentColumn.Split(',');
                queryConditionBuilder.Append(conditionsAppended ? " && (" : "(");
                // Every column except the last is followed by ||; the last one, written after the
                // loop, closes the group.
                while (m < parentColumns.Length - 1)
                {
                    queryConditionBuilder.AppendFormat("{0}.{1} == {2}.{3} || ", relation.Parent.ToLowerInvariant(), parentColumns[m++], relation.ChildQueryName.ToLowerInvariant(), relation.ChildColumn);
                }
                queryConditionBuilder.AppendFormat($" {relation.Parent.ToLowerInvariant()}.{parentColumns[m++]} == {relation.ChildQueryName.ToLowerInvariant()}.{relation.ChildColumn} ");
                queryConditionBuilder.Append(")");
                conditionsAppended = true;
            }

            if (queryConditionBuilder.Length > 0)
            {
                queryBuilder.Append(" where ");
                queryBuilder.Append(queryConditionBuilder);
            }
            // Sorting is allowed only on aliases that exist in this query: the root plus each
            // joined child, compared in lower case.
            var knownTables = relationsChanged.Select(r => r.ChildQueryName.ToLowerInvariant()).Concat(new[] { rootTable.ToLowerInvariant() }).ToList();
            // Sort items with no table name or an unjoined table are dropped silently rather than
            // producing an invalid orderby.
            var usableSortings = sortings.Where(s => s.TableName != null && knownTables.Contains(s.TableName.ToLowerInvariant())).ToList();
            if (usableSortings.Count > 0)
            {
                queryBuilder.Append(" orderby ");
                // Each ordering is "alias.Column OrderType", so OrderType must already be valid
                // query syntax such as ascending or descending.
                List<string> orderings = usableSortings.Select(sortItem => $"{sortItem.TableName.ToLowerInvariant()}.{sortItem.Column} {sortItem.OrderType}").ToList();
                queryBuilder.Append(String.Join(", ", orderings));
            }
            // The sort query selects the requested entity when one is given, otherwise the root.
            // The closing parenthesis matches the "(from" opened above.
            queryBuilder.AppendFormat($" select {(String.IsNullOrWhiteSpace(selectTable) ? rootTable : selectTable).ToLowerInvariant()})");
            return queryBuilder.ToString();
        }

        /// <summary>
        /// Same structure as BuildQueryWithSorting, but adds deleted-row checks to the joins and
        /// appends the filter conditions. Text produced by job/invoice virtual fields is returned
        /// after "@@@" for the caller to split off.
        /// </summary>
        private string BuildQuery(string rootTable, string join, string where, List<VXFilterRelation> relations, List<VxFilterCondition> conditions, List<string> addedTables, string selectTable = "")
        {

            // Without this, selecting SECINSP or NODINSP from a SECTION or NODE root would select
            // an alias that was never introduced.
            var relationsChanged = this.AddMissingRelation(rootTable, relations, selectTable);

            StringBuilder queryBuilder = new StringBuilder(join);
            StringBuilder queryConditionBuilder = new StringBuilder(where);
            StringBuilder queryJobInvoice = new StringBuilder();
            bool conditionsAppended = false;

            // An empty addedTables means this call writes the opening "(from" that the final
            // select closes.
            if (addedTables.Count == 0)
            {
                queryBuilder.AppendFormat($"(from {rootTable.ToLowerInvariant()} in ctx.{rootTable} ");
                addedTables = new List<string>();
            }
            else
            {
                conditionsAppended = true;
            }

            foreach (var relation in relationsChanged.Where(relation => !addedTables.Contains(rootTable)))
            {
                queryBuilder.AppendFormat($"from {relation.ChildQueryName.ToLowerInvariant()} in ctx.{relation.Child} ");
            }
            foreach (var relation in relationsChanged.Where(relation => !addedTables.Contains(rootTable)))
            {
                var m = 0;
                var parentColumns = relation.ParentColumn.Split(',');
                // Joins are chained with &&, each kept in its own parentheses so the inner ||
                // between parent columns stays grouped.
                queryConditionBuilder.Append(conditionsAppended ? " && (" : "(");
                while (m < parentColumns.Length - 1)
                {
                    queryConditionBuilder.AppendFormat("{0}.{1} == {2}.{3} || ", relation.Parent.ToLowerInvariant(), parentColumns[m++], relation.ChildQueryName.ToLowerInvariant(), relation.ChildColumn);
                }
                queryConditionBuilder.AppendFormat($" {relation.Parent.ToLowerInvariant()}.{parentColumns[m++]} == {relation.ChildQueryName.ToLowerInvariant()}.{relation.ChildColumn} ");

                // Deleted Condition added
                if (relation.ChildQueryName == "SECINSP" || relation.ChildQueryName == "NODINSP") queryConditionBuilder.AppendFormat($" && " + relation.ChildQueryName.ToLowerInvariant() + ".INS_Deleted == null");
                // Joined observation and job position rows are limited to undeleted ones in the
                // same way as inspections.
                if (relation.ChildQueryName == "SECOBS" || relation.ChildQueryName == "NODOBS") queryConditionBuilder.AppendFormat($" && " + relation.ChildQueryName.ToLowerInvariant() + ".OBS_Deleted == null");
                if (relation.ChildQueryName == "JOBPOS" || relation.ChildQueryName == "JOBPOS") queryConditionBuilder.AppendFormat($" && " + relation.ChildQueryName.ToLowerInvariant() + ".POS_Deleted == null");

                queryConditionBuilder.Append(")");
                conditionsAppended = true;
            }

            // The conditions are chained by their own logic operators. PrepareQueryData clears the
            // last one, so the chain ends without a dangling && or ||.
            if (conditions.Count > 0)
            {
                // After joins the whole condition chain is wrapped and ANDed with them; with no
                // joins it is written bare.
                queryConditionBuilder.Append(conditionsAppended ? " && (" : "");
                foreach (var condition in conditions)
                {
                    // Job/invoice virtual fields may write into queryJobInvoice instead of the
                    // main where clause.
                    AppendEfCondition(queryConditionBuilder, condition, queryJobInvoice);
                }
                queryConditionBuilder.Append(conditionsAppended ? " )" : "");
            }

            if (queryConditionBuilder.Length > 0)
            {
                queryBuilder.Append(" where ");
                queryBuilder.Append(queryConditionBuilder);
            }


            if (!String.IsNullOrWhiteSpace(selectTable))
            {
                queryBuilder.AppendFormat($" select {selectTable.ToLowerInvariant()})");
            }
            else
            {
                queryBuilder.AppendFormat($" select {rootTable.ToLowerInvariant()})");
            }
            // An invoice name condition that is not the last one leaves its logic operator at the
            // end of the job/invoice part, which stands alone in its own where clause.
            return queryBuilder.ToString() + "@@@" + queryJobInvoice.ToString().Trim().TrimEnd('&', '|');
        }

        /// <summary>
        /// Turns the definition's conditions into prepared conditions and collects the relations
        /// needed to reach each condition's table. A null definition or null condition list gives
        /// empty query data.
        /// </summary>
        private VxFilterQueryData PrepareQueryData(string rootTable, VXFilterQueryDefinition vxQuery, bool filterEmptyValues)
        {
            var queryData = new VxFilterQueryData();
            var usedTables = new List<string>();
            if (vxQuery == null || vxQuery.Conditions == null)
            {
                return queryData;
            }

            // Stores the definition's own flag, not the widened filterEmptyValues argument used
            // below.
            queryData.FilterEmptyValues = vxQuery.FilterEmptyValues;

            // Unless empty values are kept, conditions with a blank value are dropped, except the
            // emptiness operators, which need no value.
            var conditions = filterEmptyValues
                ? vxQuery.Conditions
                : vxQuery.Conditions.Where(f => f.Operator == VxFilter.IS_EMPTY || f.Operator == VxFilter.IS_NOT_EMPTY || !string.IsNullOrEmpty(f.Value)).ToList();
            if (conditions.Count > 0)
            {
                // The last kept condition gets no logic operator so the generated chain ends
                // cleanly. This changes the definition's condition objects themselves.
                conditions.Last().LogicOperator = string.Empty;
                conditions.Last().LogicOperatorTranslation = string.Empty;
            }

            foreach (var querycondition in conditions)
            {
                var condition = this.PrepareCondition(querycondition);

                List<VXFilterTableBasic> columnTables;
                // A condition redirected to a referenced table already names that table and its
                // database, so no column lookup is needed.
                if (string.IsNullOrWhiteSpace(condition.RefColumnDatabase))
                    columnTables = this.GetColumnTables(condition.Column, condition.TableName);
                else
                    columnTables = new List<VXFilterTableBasic>
                    {
                        new VXFilterTableBasic()
                        {
                            Name = condition.TableName,
                            Database = this.GetTableDatabase(condition.TableName)
                        }
                    };

                // A blank table name is resolved from the candidate tables; it may stay null when
                // several tables hold the column and none links to the root.
                if (string.IsNullOrEmpty(condition.TableName))
                    condition.TableName = GetTableName(columnTables, rootTable);

                this.PrepareQueryDataRelations(rootTable, columnTables, condition, usedTables, queryData, false);

                // A condition with no value but a second column compares two columns, so the
                // second column's table must be joined too.
                if (string.IsNullOrWhiteSpace(condition.Value) && !string.IsNullOrWhiteSpace(condition.Column2))
                {
                    // Skipped once any collected condition is marked to return no results, since
                    // such a condition is written as an always-false term.
                    if (queryData.Conditions.Any(x => x.ReturnNoResults))
                        continue;
                    columnTables = this.GetColumnTables(condition.Column2, condition.Table2Name);
                    this.PrepareQueryDataRelations(rootTable, columnTables, condition, usedTables, queryData, true);
                }
            }

            return queryData;
        }

        /// <summary>
        /// Picks the table a condition column belongs to. A single candidate is used as is, zero
        /// gives null, and several give the first one that has a relation path from the root, or
        /// null.
        /// </summary>
        private string GetTableName(List<VXFilterTableBasic> tables, string rootTable)
        {
            if (tables.Count < 2)
                return tables.Select(x => x.Name).FirstOrDefault();
            foreach (var table in tables)
            {
                var r = GetRelations(rootTable, table.Name);
                if (r != null)
                {
                    return table.Name;
                }
            }
            return null;
        }

        /// <summary>
        /// Copies the incoming condition into the internal form, maps AND/OR to &amp;&amp; and ||,
        /// derives a column type and redirects reference columns to their referenced table.
        /// </summary>
        private VxFilterCondition PrepareCondition(VXFilterQueryCondition querycondition)
        {

            // Falls back to the raw column text when GetColumnName yields null.
            var columnName = querycondition.Column.GetColumnName() ?? querycondition.Column;
            VxFilterCondition condition = new VxFilterCondition
            {
                Column = columnName,
                TableName = querycondition.TableName,
                LogicOperator = querycondition.LogicOperator,
                LogicOperatorLinq = querycondition.LogicOperator == VxFilter.AND ? "&&" : (querycondition.LogicOperator == VxFilter.OR ? "||" : querycondition.LogicOperator),
                Operator = querycondition.Operator,
                Value = querycondition.Value,
                ReturnNoResults = querycondition.ReturnNoResults,
                Column2 = querycondition.Column2,
                Table2Name = querycondition.Table2Name,
                ValueIn = querycondition.ValueIn != null && querycondition.ValueIn.Count > 0 ? querycondition.ValueIn : null
            };
            Type propertyType = null;
            // The schema property's data type takes precedence. Unknown types and DateTime use the
            // incoming ColumnType, lowercased, or GetColumnType when that is null.
            if (condition.TableName != null && condition.Column != null)
                propertyType = DataDescriptor.Instance.GetSchemaProperties(condition.TableName)?.FirstOrDefault(x => x.Name == condition.Column)?.DataType;
            // Nullable and plain forms map to the same tag. Guid is tagged "Guid" with a capital
            // letter, which UpdateColumnReference compares against exactly.
            if (propertyType == null)
                condition.ColumnType = querycondition.ColumnType?.ToLowerInvariant() ?? (GetColumnType(condition.Column));
            else if (propertyType == typeof(int) || propertyType == typeof(int?))
                condition.ColumnType = "int";
            else if (propertyType == typeof(decimal) || propertyType == typeof(decimal?))
                condition.ColumnType = "dec";
            else if (propertyType == typeof(DateTime) || propertyType == typeof(DateTime?))
                condition.ColumnType = querycondition.ColumnType?.ToLowerInvariant() ?? (GetColumnType(condition.Column));
            else if (propertyType == typeof(Guid) || propertyType == typeof(Guid?))
                condition.ColumnType = "Guid";
            else
                condition.ColumnType = "string";

            // A column that already ends in a reference suffix is its own reference column;
            // otherwise GetTableRefName of the raw column is used.
            var refColumnToTable = REF_COLUMN_ENDINGS.Any(columnName.EndsWith) ? columnName : querycondition.Column.GetTableRefName();
            // On the POINT table a node reference is remapped to the point reference column.
            if (refColumnToTable.Contains("Node_REF") && querycondition.TableName == "POINT")
                refColumnToTable = "OBJ_Point_REF";
            // Reference handling runs only for conditions with a value; an empty-value condition
            // keeps its original column.
            if (REF_COLUMN_ENDINGS.Any(refColumnToTable.EndsWith) && condition.Value != null)
            {
                condition.RefColumnToTable = refColumnToTable;
                this.UpdateColumnReference(condition);
            }
            return condition;
        }

        /// <summary>
        /// Rewrites a reference condition to test the referenced table instead of the reference
        /// column. The target table, its key column and its database go into the condition, so
        /// later steps join that table.
        /// </summary>
        private void UpdateColumnReference(VxFilterCondition condition)
        {
            // Nothing changes when the reference name was derived from a different column rather
            // than being the column itself.
            if (condition.Column != condition.RefColumnToTable)
                return;

            // Camera and template references have fixed targets in the user schema and the
            // templates schema, compared by their Key column.
            if (condition.Column == "INS_Camera_REF")
            {
                condition.Column = "EQ_Key";
                condition.PrimaryKeyColumn = "EQ_PK";
                condition.TableName = "EQUIPMENT";
                condition.RefColumnDatabase = WCSchemaType.UserSchema.ToString();
                return;
            }
            if (condition.Column == "INS_Template_REF")
            {
                condition.Column = "TPL_Key";
                condition.PrimaryKeyColumn = "TPL_PK";
                condition.TableName = "SYSTPL";
                condition.RefColumnDatabase = WCSchemaType.Templates.ToString();
                return;
            }

            // Other reference columns take their target from the relation lookup; a column without
            // a mapping throws.
            var relation = ReverseCompatibilityHelper.GetTableRelation(condition.TableName, condition.Column);
            if (relation != null)
            {
                // A Guid value is compared directly with the parent column, while any other value,
                // such as typed text, is compared with the parent's prefix plus "Key" as a string.
                if (condition.ColumnType == "Guid" && CoreLib.IsGuid(condition.Value))
                {
                    condition.Column = relation.ParentColumn;
                }
                else
                {
                    condition.Column = DataDescriptor.Instance.GetPropertyNamePrefix(relation.ParentTable) + "Key";
                    condition.ColumnType = "string";
                }
                condition.PrimaryKeyColumn = relation.ParentColumn;
                condition.TableName = relation.ParentTable;
                condition.RefColumnDatabase = DataDescriptor.Instance.GetSchemaOfObject(relation.ParentTable);
            }
            else
                throw new Exception("Missing mapping to column" + condition.RefColumnToTable);
        }

        /// <summary>
        /// Appends one condition term followed by the condition's LINQ logic operator. Virtual
        /// fields, ValueIn lists, column-to-column comparisons and ordinary comparisons are tried
        /// in that order.
        /// </summary>
        private void AppendEfCondition(StringBuilder query, VxFilterCondition condition, StringBuilder queryJobInvoice)
        {
            // An always-false term keeps the operator chain valid while making this condition
            // match nothing.
            if (condition.ReturnNoResults)
            {
                query.Append(" 1 == 0 " + condition.LogicOperatorLinq + " ");
                return;
            }

            var queryPrefix = GetQueryPrefix(condition);
            var queryTableName = queryPrefix + condition.TableName;

            // Virtual fields write their own text, possibly into queryJobInvoice, and end the
            // handling here.
            if (this.AppendEfVirtualField(query, condition, queryTableName.ToLowerInvariant(), queryJobInvoice))
                return;

            if (condition.ValueIn != null)
            {
                if (condition.ValueIn.Count > 0)
                {
                    // Columns ending in TABLE_PK_KEY_ENDING are compared directly; others are read
                    // through .Value.
                    var valueOperator = condition.Column.EndsWith(TABLE_PK_KEY_ENDING) ? String.Empty : ".Value";
                    // Values that are not valid Guids become Guid.Empty instead of failing the
                    // query.
                    var guidValues = condition.ValueIn.Select(value => Guid.TryParse(value, out var guid) ? guid.ToString() : Guid.Empty.ToString());
                    // For values a and b on secinsp.INS_Section_FK with && this writes "(new
                    // List<Guid>{ new Guid("a"), new Guid("b")
                    // }).Contains(secinsp.INS_Section_FK.Value)  && ".
                    query.AppendFormat("(new List<Guid>{{ new Guid(\"{2}\") }}).Contains({0}.{1}{4})  {3} ", queryTableName.ToLowerInvariant(), condition.Column, String.Join("\"), new Guid(\"", guidValues), condition.LogicOperatorLinq, valueOperator);
                    return;
                }
                else if(condition.Operator == VxFilter.IS_EMPTY)
                {
                    query.Append(queryTableName.ToLowerInvariant() + "." + condition.Column + " == null");
                    return;
                }
                else
                {
                    query.Append(" 1 == 0 " + condition.LogicOperatorLinq + " ");
                    return;
                }
            }
            // SQL-style equality operators are converted to C# syntax on the condition itself
            // before the comparison text is built.
            if (condition.Operator == "=")
                condition.Operator = "==";
            else if (condition.Operator == "<>")
                condition.Operator = "!=";

            // A comparison against a second column is written here when it applies; otherwise
            // ConditionToQueryString builds the term, and an empty result appends nothing.
            if (AppendEfColumnCompareCondition(query, condition, queryPrefix, queryTableName))
                return;

            var conditionString = ConditionToQueryString(condition, queryTableName);
            if (!String.IsNullOrEmpty(conditionString))
                query.Append(conditionString);
        }

        #endregion
    }
}
