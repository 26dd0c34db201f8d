/*
 * Declares the filter service: active query definitions for the section, lateral and node filters
 * and the active tab, flags telling which of them is active, and operations that turn a query
 * definition into SQL join and condition text or into export queries.
 */
using System.Collections.Generic;

namespace TORLATIX.Core.VX.LOGIC.VXFilter
{
    public interface IVxFilter
    {   
        List<string> GetAvaliableFilterOptions(string query, VXFilterDatabaseType databaseType);
        VXFilterQueryDefinition SectionActiveFilter { get; }
        VXFilterQueryDefinition LateralActiveFilter { get; }
        VXFilterQueryDefinition NodeActiveFilter { get; }
        VXFilterQueryDefinition ActiveTabQuery { get; }
        object PrepareExportQueries(SewerItemType tab, object userEntities, object metaEntities, VXFilterQueryDefinition def = null);
        object PrepareInspectedObjectExportQueries(object configInfo, object exportQueries, object userEntities);
        object ApplyExportConditionsToQueries(object configInfo, object exportQueries, object userEntities, object metaEntities);
        /// <summary>
        /// Returns the join text and the condition text separately through out parameters, built
        /// for the given root table.
        /// </summary>
        void PrepareSqlQuery(string rootTable, VXFilterQueryDefinition vxQuery, out string joins, out string conditions);
        bool IsFilterActive { get; }
        bool IsSectionFilterActive { get; }
        bool IsLateralFilterActive { get; }
        bool IsNodeFilterActive { get; }
        bool IsActiveTabFilterActive { get; }
        VXFilterQueryDefinition EmptyQuery { get; }
        void ApplyFilterToActiveTab(VXFilterQueryDefinition query);

    }
}
