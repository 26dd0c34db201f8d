using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database.Model;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Database.Filter
{
    /// <summary>
    /// Filter state per tab (sections, laterals, nodes), with one of them tracked as the active tab
    /// query.
    /// </summary>
    public interface IVxFilter
    {
        List<string> GetAvaliableFilterOptions(string query, VXFilterDatabaseType databaseType);

        VXFilterQueryDefinition SectionActiveFilter { get; }
        VXFilterQueryDefinition LateralActiveFilter { get; }
        VXFilterQueryDefinition NodeActiveFilter { get; }
        VXFilterQueryDefinition ActiveTabQuery { get; }

        object PrepareExportQueries(IEnumerable<Guid> ids, SewerItemType tab, object userEntities, object metaEntities);

        /// <summary>
        /// When def is null, the filter set for the given tab is used to build the export queries.
        /// </summary>
        object PrepareExportQueries(SewerItemType tab, object userEntities, object metaEntities, VXFilterQueryDefinition def = null);

        object PrepareExportQueries(VxFilterExportQueriesDefinition filterQueryDefinitions, object userEntities, object metaEntities);

        object PrepareInspectedObjectExportQueries(object configInfo, object exportQueries, object userEntities);

        object ApplyExportConditionsToQueries(object configInfo, object exportQueries, object userEntities, object metaEntities);

        /// <summary>
        /// Both out strings are built from vxQuery relative to rootTable, so joins must come before
        /// conditions when the SQL is assembled.
        /// </summary>
        void PrepareSqlQuery(string rootTable, VXFilterQueryDefinition vxQuery,
            out string joins, out string conditions);

        /// <summary>
        /// True when any tab has a filter; the three per-tab flags below narrow this down.
        /// </summary>
        bool IsFilterActive { get; }

        bool IsSectionFilterActive { get; }
        bool IsLateralFilterActive { get; }
        bool IsNodeFilterActive { get; }
        bool IsActiveTabFilterActive { get; }

        /// <summary>
        /// A definition with no conditions; passing it to SetTabFilter clears that tab's filter.
        /// </summary>
        VXFilterQueryDefinition EmptyQuery { get; }

        void ApplyFilterToActiveTab(VXFilterQueryDefinition query);
        VXFilterConfiguration Config { get; set; }

        /// <summary>
        /// Applies/removes filter to tab and sets as active tab filter
        /// </summary>
        /// <param name="tab">target tab</param>
        /// <param name="filter">query, can be empty - then it will remove old conditions</param>
        void SetTabFilter(SewerItemType tab, VXFilterQueryDefinition filter);

        void AddCustomQueryDefinition(VXFilterQueryDefinition definition);

        List<VXFilterQueryDefinition> Queries { get; }

        /// <summary>
        /// selectedOption picks one entry from the available filter options; value defaults to
        /// empty for options that need no input.
        /// </summary>
        void UpdateFilter(VXFilterQueryDefinition query, int selectedOption, string value = "");

        /// <summary>
        /// Prepares query and sets any values from definition as parameters
        /// </summary>
        /// <typeparam name="T">result entities</typeparam>
        /// <param name="rootTable">joined entity</param>
        VxFilterQuery<T> PrepareQuery<T>(string rootTable, VXFilterQueryDefinition queryDef, WCUSEREntities customEntity = null);

        /// <summary>
        /// Prepares query for active tab and sets any values from definition as parameters
        /// whether its section, lat, node
        /// </summary>
        VXFilterQueryDefinition PrepareQueryForSelected();

        bool IsAnyConnectedFilterActive();
    }

    public enum VXColumnType
    {
        String, Date
    }

    public enum VXFilterDatabaseType
    {
        /// <summary>
        /// Chooses which database GetAvaliableFilterOptions reads the options from.
        /// </summary>
        User, Meta, Wcsys
    }
}
