/*
 * Builds filter queries for sections, laterals, nodes and their inspections, and narrows them by
 * the active filters of the other item types when those filters have IncludeConnected set. The tab
 * overload of PrepareQuery picks the entity type and base predicate, then calls the root-table
 * overload. That overload builds the query with PrepareVxFilterQuery and dispatches on its runtime
 * type to an Append method. Each Append method runs the ShouldApply checks and calls an Apply
 * helper, which builds a query from the connected type's active filter, turns it into a subquery
 * predicate and appends it as a Where step. The file also resolves tables by column, runs raw key
 * queries and resets filter state.
 */
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Database.Types;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Filter
{
    public partial class VxFilter : IVxFilter
    {
        // Method to get tables that have the given column
        public List<VXFilterTableBasic> GetColumnTables(string fullColumnName, string tableName)
        {
            // A given table name alone decides the result and the column name is not looked at; a
            // name matching no table yields an empty list.
            if (!String.IsNullOrEmpty(tableName))
            {
                return m_Tables
                        .Where(x => x.Name == tableName)
                        .Select(x => new VXFilterTableBasic { Name = x.Name, Database = x.Database })
                        .ToList();
            }

            // Find Column Name.
            string columnName = fullColumnName.Contains(".") ? fullColumnName.GetColumnName() : fullColumnName;

            // Extract Table Prefix from Column Name
            string prefix = columnName.GetColumnPrefix();

            // When the prefix read from the column name is "V_", the prefix is read again from the
            // name without its first two characters, and only that second prefix is matched
            // against the tables.
            if (prefix == "V_")
            {
                prefix = columnName.Substring(2).GetColumnPrefix();
            }

            // Find tables
            return m_Tables
                   .Where(x => x.Prefix == prefix)
                   .Select(x => new VXFilterTableBasic { Name = x.Name, Database = x.Database })
                   .ToList();
        }

        /// <summary>
        /// Builds one raw SQL statement selecting primaryKey from tableName for rows matching the
        /// single condition, runs it on the meta or system database chosen by dbType, and returns
        /// the keys as GUID strings. The statement shape depends on the operator.
        /// </summary>
        public List<string> GetPrimaryKeys(string tableName, string primaryKey, VxFilterCondition condition, VXFilterDatabaseType dbType)
        {
            // LIKE is compared case-insensitively. The caller's condition object is changed in
            // place, so Value "abc" stays "%abc%" after this call.
            if (condition.Operator.ToLowerInvariant() == LIKE)
            {
                //  Value: 241002002 => Like: %241002002%          
                condition.Value = $"%{condition.Value}%";
            }

            // Single quotes are doubled before the value goes inside quotes, e.g. O'Neil becomes
            // O''Neil. A null value stays null and is written as an empty quoted string.
            var value = condition.Value?.Replace("'", "''");

            // This is the shape for every operator not handled below: the column is double-quoted
            // and the value single-quoted, e.g. WHERE "NAME" = 'x'.
            var queryStr = $"SELECT {primaryKey} FROM {tableName} WHERE \"{condition.Column}\" {condition.Operator} '{value}'";

            // For 'in' and 'not in' filters, if Value includes comma separated values (e.g. 1,2,3,4) split them and use seperately
            if (condition.Operator == IN || condition.Operator == NOT_IN)
            {
                if (!String.IsNullOrEmpty(value) && value.Contains(','))
                {
                    // Example: value 1,2,3 becomes IN ('1','2','3'). Items are not trimmed, so "1,
                    // 2" gives '1' and ' 2'.
                    var split = value.Split(',').ToList();

                    queryStr = $"SELECT {primaryKey} FROM {tableName} WHERE \"{condition.Column}\" {condition.Operator} ({string.Join(",", split.Select(t => $"'{t}'"))})";
                }
                else
                {
                    // A single or empty value still gets parentheses, e.g. IN ('5') or IN ('').
                    queryStr = $"SELECT {primaryKey} FROM {tableName} WHERE \"{condition.Column}\" {condition.Operator} ('{value}')";
                }
            }
            else if (condition.Operator == IS_EMPTY)
            {
                // IS_EMPTY and IS_NOT_EMPTY ignore the value and test the column only for NULL and
                // the empty string.
                queryStr = $"SELECT {primaryKey} FROM {tableName} WHERE \"{condition.Column}\" IS NULL OR \"{condition.Column}\" = ''";
            }
            else if (condition.Operator == IS_NOT_EMPTY)
            {
                queryStr = $"SELECT {primaryKey} FROM {tableName} WHERE \"{condition.Column}\" IS NOT NULL AND \"{condition.Column}\" <> ''";
            }

            List<string> list;

            // Postgres
            if (GetDatabaseType() == DatabaseType.PostgreSQL)
            {
                // On PostgreSQL the keys are read as byte arrays and turned into GUIDs with ToGuid
                // before formatting. On any other database type they are read directly as Guid
                // values.
                if (dbType == VXFilterDatabaseType.Meta)
                {
                    list = MetaDatabase.ExecuteStoreQuery<byte[]>(queryStr).Select(x => x.ToGuid().ToString()).ToList();
                }

                else
                {
                    list = WCSYSEntity.ExecuteStoreQuery<byte[]>(queryStr).Select(x => x.ToGuid().ToString()).ToList();
                }
            }

            // For SQLite
            else
            {
                if (dbType == VXFilterDatabaseType.Meta)
                {
                    list = MetaDatabase.ExecuteStoreQuery<Guid>(queryStr).Select(x => x.ToString()).ToList();
                }

                else
                {
                    list = WCSYSEntity.ExecuteStoreQuery<Guid>(queryStr).Select(x => x.ToString()).ToList();
                }
            }

            return list;
        }

        /// <summary>
        /// Returns the Database value of the first table with exactly this name. With no match, it
        /// is the enum's default value.
        /// </summary>
        private VXFilterDatabaseType GetTableDatabase(string tableName)
        {
            return
                m_Tables.Where(x => x.Name == tableName)
                        .Select(x => x.Database)
                         .FirstOrDefault();
        }

        /// <summary>
        /// Resets the state of all three item types: active flags, active filters, last user
        /// filters and quick filter options. Unlike ClearActiveTabFilter, it spreads no message.
        /// </summary>
        public void ClearFilter()
        {
            // Currently Active Filters
            IsSectionFilterActive = false;
            IsLateralFilterActive = false;
            IsNodeFilterActive = false;

            // Active Filter
            SectionActiveFilter = null;
            LateralActiveFilter = null;
            NodeActiveFilter = null;

            // Last User Filter
            SectionLastUserFilter = null;
            LateralLastUserFilter = null;
            NodeLastUserFilter = null;

            // Quick Filters
            SectionQuickFilterOption = string.Empty;
            LateralQuickFilterOption = string.Empty;
            NodeQuickFilterOption = string.Empty;
        }

        /// <summary>
        /// Clears only the active flag of the current tab, keeping that tab's active filter, last
        /// user filter and quick option. With no current project, or a tab value matching no case,
        /// nothing is cleared.
        /// </summary>
        public void ClearActiveTabFilter()
        {
            switch (WCProject.CurrentProject?.ActiveSecLatNod)
            {
                case SECTION:
                    {
                        this.IsSectionFilterActive = false;
                        break;
                    }
                case LATERAL:
                    {
                        this.IsLateralFilterActive = false;
                        break;
                    }
                case NODE:
                    {
                        this.IsNodeFilterActive = false;
                        break;
                    }
            }
            // VXFilterChanged is spread even when no flag changed.
            Messaging.SpreadMessage(this, Messages.VXFilterChanged);
        }


        /// <summary>
        /// Unlike the two properties below, the system database is never replaced by an export
        /// entity and always needs a current project.
        /// </summary>
        private WCSYSEntities WCSYSEntity
        {
            get
            {
                return WCProject.CurrentProject.SystemDatabase.Entity;
            }
        }

        /// <summary>
        /// Returns the export user entities while PrepareExportQueries has set them, otherwise the
        /// current project's user database. Anything reading this property during an export
        /// therefore queries the export source.
        /// </summary>
        private WCUSEREntities UserEntity
        {
            get
            {
                if (m_exportUserEntities != null)
                {
                    return m_exportUserEntities;
                }

                return WCProject.CurrentProject.UserDatabase.Entity;
            }
        }

        /// <summary>
        /// Same rule as UserEntity, applied to the meta database.
        /// </summary>
        private WCMETAEntities MetaDatabase
        {
            get
            {
                if (m_exportMetaEntities != null)
                {
                    return m_exportMetaEntities;
                }

                return WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity;
            }
        }

        /// <summary>
        /// Prepare Query with filter applied.
        /// </summary>
        public VxFilterQuery<T> PrepareQuery<T>(VXFilterQueryDefinition queryDef, SewerItemType tab)
        {
            // Only SECINSP and NODINSP count as inspection types; any other T builds the object
            // query for the tab.
            var isinspection = typeof(T) == typeof(SECINSP) || typeof(T) == typeof(NODINSP);

            // The result is cast with as, so a T that does not match the built type gives null.
            // For example, T = NODE with tab Section builds a SECTION query and returns null.
            switch (tab)
            {
                case SewerItemType.Node:
                    // Node queries get an identity step with no extra predicate.
                    return isinspection ? (PrepareQuery<NODINSP>("NODE", queryDef).AppendQuery(q => q)) as VxFilterQuery<T>
                                        : (PrepareQuery<NODE>("NODE", queryDef).AppendQuery(q => q)) as VxFilterQuery<T>;
                case SewerItemType.Section:
                    return isinspection ? (PrepareQuery<SECINSP>("SECTION", queryDef).AppendQuery(q => q.Where(_sectionInspPredicate))) as VxFilterQuery<T>
                                        : (PrepareQuery<SECTION>("SECTION", queryDef).AppendQuery(q => q.Where(_sectionPredicate))) as VxFilterQuery<T>;
                // Laterals share the SECTION table with sections, so they use the same root table
                // and differ only in the predicate appended.
                case SewerItemType.Lateral:
                    return isinspection ? (PrepareQuery<SECINSP>("SECTION", queryDef).AppendQuery(q => q.Where(_lateralInspPredicate))) as VxFilterQuery<T>
                                         : (PrepareQuery<SECTION>("SECTION", queryDef).AppendQuery(q => q.Where(_lateralPredicate))) as VxFilterQuery<T>;

                default: return null;
            }
        }

        /// <summary>
        /// Preparing query with filter.
        /// </summary>
        public VxFilterQuery<T> PrepareQuery<T>(string rootTable, VXFilterQueryDefinition queryDef, WCUSEREntities customEntity = null)
        {
            // A custom entity overrides UserEntity, which itself is the export entity while an
            // export is running.
            var entity = customEntity ?? UserEntity;
            var query = PrepareVxFilterQuery<T>(rootTable, queryDef, entity);

            // Apply Predicates dependent of current filters
            if (query is VxFilterQuery<SECTION> pipeQuery)
            {
                // FilterType names the item type whose own filter this query carries, so that
                // filter is not applied a second time as a connected filter. When queryDef is null
                // the type is null, so both section and lateral connected filters may apply.
                AppendPipeFilter(pipeQuery, queryDef?.FilterType, entity);
            }
            else if (query is VxFilterQuery<SECINSP> pipeInspQuery)
            {
                AppendPipeInspFilter(pipeInspQuery, queryDef?.FilterType, entity);
            }
            else if (query is VxFilterQuery<NODE> nodeQuery)
            {
                AppendNodeFilter(nodeQuery, queryDef?.FilterType, entity);
            }
            else if (query is VxFilterQuery<NODINSP> nodInspQuery)
            {
                AppendNodInspFilter(nodInspQuery, queryDef?.FilterType, entity);
            }

            // A query of any other type is returned without connected filters.
            return query;
        }

        /// <summary>
        /// Node queries can be narrowed by the section and lateral filters, never by the node
        /// filter itself.
        /// </summary>
        private void AppendNodeFilter(VxFilterQuery<NODE> nodeQuery, SewerItemType? activeFilterType, WCUSEREntities entity)
        {
            if (ShouldApplySectionConnetedFilter(activeFilterType))
            {
                ApplyPipeFilterToNode(nodeQuery, SewerItemType.Section, entity);
            }

            if (ShouldApplyLateralConnetedFilter(activeFilterType))
            {
                ApplyPipeFilterToNode(nodeQuery, SewerItemType.Lateral, entity);
            }
        }

        private void AppendNodInspFilter(VxFilterQuery<NODINSP> inspQuery, SewerItemType? activeFilterType, WCUSEREntities entity)
        {
            if (ShouldApplySectionConnetedFilter(activeFilterType))
            {
                ApplyPipeFilterToNode(inspQuery, SewerItemType.Section, entity);
            }

            if (ShouldApplyLateralConnetedFilter(activeFilterType))
            {
                ApplyPipeFilterToNode(inspQuery, SewerItemType.Lateral, entity);
            }
        }

        /// <summary>
        /// Section-table queries take the node, lateral and section connected filters in that
        /// order, each appended as another Where step when its check passes.
        /// </summary>
        private void AppendPipeFilter(VxFilterQuery<SECTION> pipeQuery, SewerItemType? activeFilterType, WCUSEREntities entity)
        {
            //Sec Node filter
            if (ShouldApplyNodeConnetedFilter())
            {
                ApplyNodeFilterToSection(pipeQuery, entity);
            }

            if (ShouldApplyLateralConnetedFilter(activeFilterType))
            {
                ApplyPipeFilterToPipe(pipeQuery, SewerItemType.Lateral, entity);
            }

            if (ShouldApplySectionConnetedFilter(activeFilterType))
            {
                ApplyPipeFilterToPipe(pipeQuery, SewerItemType.Section, entity);
            }
        }

        private void AppendPipeInspFilter(VxFilterQuery<SECINSP> inspQuery, SewerItemType? activeFilterType, WCUSEREntities entity)
        {
            //Sec Node filter
            if (ShouldApplyNodeConnetedFilter())
            {
                ApplyNodeFilterToSecInsp(inspQuery, entity);
            }

            if (ShouldApplyLateralConnetedFilter(activeFilterType))
            {
                ApplyPipeFilterToSecInsp(inspQuery, SewerItemType.Lateral, entity);
            }

            if (ShouldApplySectionConnetedFilter(activeFilterType))
            {
                ApplyPipeFilterToSecInsp(inspQuery, SewerItemType.Section, entity);
            }
        }

        /// <summary>
        /// Unlike the two checks below, this takes no filter type. The node connected filter is
        /// used whenever the node filter is active and its active filter has IncludeConnected set.
        /// </summary>
        private bool ShouldApplyNodeConnetedFilter()
        {
            return IsNodeFilterActive && (NodeActiveFilter?.IncludeConnected ?? false);
        }

        private bool ShouldApplyLateralConnetedFilter(SewerItemType? activeFilterType)
        {
            // Example: with FilterType Section, an active lateral filter with IncludeConnected
            // gives true. A null active filter counts as false.
            return activeFilterType != SewerItemType.Lateral &&
                   IsLateralFilterActive && (LateralActiveFilter?.IncludeConnected ?? false);

        }

        private bool ShouldApplySectionConnetedFilter(SewerItemType? activeFilterType)
        {
            return activeFilterType != SewerItemType.Section &&
                   IsSectionFilterActive && (SectionActiveFilter?.IncludeConnected ?? false);
        }

        /// <summary>
        /// Builds a SECTION query from the connected type's active filter and appends the subquery
        /// predicate made from it. Any type other than Section or Lateral leaves the query
        /// unchanged, and a null predicate adds nothing.
        /// </summary>
        private void ApplyPipeFilterToPipe(VxFilterQuery<SECTION> pipeQuery, SewerItemType connectedItemType, WCUSEREntities entity)
        {
            if (connectedItemType != SewerItemType.Section && connectedItemType != SewerItemType.Lateral)
            {
                return;
            }

            var connectedActiveFilter = ViewModelDataProvider.GetActiveFilterOrNull(connectedItemType);
            var connectedQuery = PrepareVxFilterQuery<SECTION>("SECTION", connectedActiveFilter, entity);

            // Lateral selects CreateSectionLateralSubQueryPredicate and Section selects
            // CreateLateralSectionSubQueryPredicate.
            Expression<Func<SECTION, bool>> subQueryPredicate = connectedItemType == SewerItemType.Lateral
                                                                ? connectedQuery.CreateSectionLateralSubQueryPredicate(entity)
                                                                : connectedQuery.CreateLateralSectionSubQueryPredicate(entity);
            if (subQueryPredicate != null)
            {
                pipeQuery.AppendQuery(q => q.Where(subQueryPredicate));
            }
        }

        /// <summary>
        /// Same steps as ApplyPipeFilterToPipe, with predicate builders that take the entity and
        /// produce SECINSP predicates.
        /// </summary>
        private void ApplyPipeFilterToSecInsp(VxFilterQuery<SECINSP> inspQuery, SewerItemType connectedItemType, WCUSEREntities entity)
        {
            if (connectedItemType != SewerItemType.Section && connectedItemType != SewerItemType.Lateral)
            {
                return;
            }

            var connectedActiveFilter = ViewModelDataProvider.GetActiveFilterOrNull(connectedItemType);
            var connectedQuery = PrepareVxFilterQuery<SECTION>("SECTION", connectedActiveFilter, entity);

            Expression<Func<SECINSP, bool>> subQueryPredicate = connectedItemType == SewerItemType.Lateral
                                                                ? connectedQuery.CreateSecInspLateralSubQueryPredicate(entity)
                                                                : connectedQuery.CreateLatInspSectionSubQueryPredicate(entity);

            if (subQueryPredicate != null)
            {
                inspQuery.AppendQuery(q => q.Where(subQueryPredicate));
            }
        }

        /// <summary>
        /// Section and lateral use the same predicate builder here; they differ only in which
        /// active filter feeds the connected query.
        /// </summary>
        private void ApplyPipeFilterToNode(VxFilterQuery<NODE> nodeQuery, SewerItemType connectedItemType, WCUSEREntities entity)
        {
            if (connectedItemType != SewerItemType.Section && connectedItemType != SewerItemType.Lateral)
            {
                return;
            }

            var connectedActiveFilter = ViewModelDataProvider.GetActiveFilterOrNull(connectedItemType);
            var connectedQuery = PrepareVxFilterQuery<SECTION>("SECTION", connectedActiveFilter, entity);

            Expression<Func<NODE, bool>> subQueryPredicate = connectedQuery.CreateNodeSectionSubQueryPredicate();

            if (subQueryPredicate != null)
            {
                nodeQuery.AppendQuery(q => q.Where(subQueryPredicate));
            }
        }

        /// <summary>
        /// NODINSP variant of the method above; here the predicate builder is given the entity.
        /// </summary>
        private void ApplyPipeFilterToNode(VxFilterQuery<NODINSP> isnpQuery, SewerItemType connectedItemType, WCUSEREntities entity)
        {
            if (connectedItemType != SewerItemType.Section && connectedItemType != SewerItemType.Lateral)
            {
                return;
            }

            var connectedActiveFilter = ViewModelDataProvider.GetActiveFilterOrNull(connectedItemType);
            var connectedQuery = PrepareVxFilterQuery<SECTION>("SECTION", connectedActiveFilter, entity);

            Expression<Func<NODINSP, bool>> subQueryPredicate = connectedQuery.CreateNodeInspSectionSubQueryPredicate(entity);

            if (subQueryPredicate != null)
            {
                isnpQuery.AppendQuery(q => q.Where(subQueryPredicate));
            }
        }

        /// <summary>
        /// The node filter is read from NodeActiveFilter directly, not through
        /// ViewModelDataProvider as the pipe filters are.
        /// </summary>
        private void ApplyNodeFilterToSection(VxFilterQuery<SECTION> pipeQuery, WCUSEREntities entity)
        {
            var connectedNodeQuery = PrepareVxFilterQuery<NODE>("NODE", NodeActiveFilter, entity);
            Expression<Func<SECTION, bool>> subQueryPredicate = connectedNodeQuery.CreateSectionNodeSubQueryPredicate();
            if (subQueryPredicate != null)
            {
                pipeQuery.AppendQuery(q => q.Where(subQueryPredicate));
            }
        }

        private void ApplyNodeFilterToSecInsp(VxFilterQuery<SECINSP> inspQuery, WCUSEREntities entity)
        {
            var connectedNodeQuery = PrepareVxFilterQuery<NODE>("NODE", NodeActiveFilter, entity);
            // Same as ApplyNodeFilterToSection, but the predicate targets section inspections and
            // its builder takes the entity.
            Expression<Func<SECINSP, bool>> subQueryPredicate = connectedNodeQuery.CreateSecInspNodeSubQueryPredicate(entity);
            if (subQueryPredicate != null)
            {
                inspQuery.AppendQuery(q => q.Where(subQueryPredicate));
            }
        }
    }
}
