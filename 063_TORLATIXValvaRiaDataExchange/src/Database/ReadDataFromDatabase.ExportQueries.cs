/*
 * Builds the set of export queries for a data export by choosing a filter and passing queries
 * through three preparation stages. A filter built from the current selection takes priority, and
 * otherwise the active filter matching the configured export item type is used. The queries are
 * then built against the user database and a metadata database that is opened only for this work.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Filter;
using TORLATIX.ValvaRia.DataExchange.Interface;
using System.Linq;
using Filter = TORLATIX.ValvaRia.Database.Filter;

namespace TORLATIX.ValvaRia.DataExchange.Database
{
    public partial class ReadDataFromDatabase : IReadDataFromDatabase
    {
        private VxFilterExportQueries PrepareExportQueries(ConfigInfo configInfo, ConnectionInfo metaDbConnectionInfo, ValvaRia.Database.UserDatabase userDb)
        {
            VxFilterExportQueries result = null;
            // The metadata database lives only inside this block, so every stage that reads
            // metaDb.Entity must run before the block ends.
            using (MetaDatabase metaDb = new MetaDatabase(new DataConnector(new DataConnector(metaDbConnectionInfo), "WCMETA", true), false))
            {
                var filterProvider = Filter.VxFilterProvider.VxFilter;                                             //filter provider instance

                var filter = filterProvider.PrepareQueryForSelected();                                  //filter from active filter by selection
                // Falls back to an active filter only when no selection-based filter could be
                // prepared.
                if (filter is null)
                {
                    // Any export type other than Section, Lateral or Node, or a type whose filter
                    // is inactive, leaves filter null.
                    switch (configInfo.ExportDataFilter)
                    {
                        case SewerItemType.Section:                                                                //sections export 
                            if (filterProvider.IsSectionFilterActive)
                                filter = filterProvider.SectionActiveFilter;                                        //active section filter
                            break;
                        case SewerItemType.Lateral:                                                                //laterals export
                            if (filterProvider.IsLateralFilterActive)
                                filter = filterProvider.LateralActiveFilter;                                        //active lateral filter
                            break;
                        case SewerItemType.Node:                                                     //administration export
                            if (filterProvider.IsNodeFilterActive)
                                filter = filterProvider.NodeActiveFilter;                                           //active node filter
                            break;
                    }
                }

                // The stages are chained: each one takes the previous stage's queries, so the
                // export conditions are applied last, on top of the inspected-object queries.
                result = Filter.VxFilterProvider.VxFilter.PrepareExportQueries(configInfo.ExportDataFilter,         //prepare filter definition
                    userDb.Entity, metaDb.Entity, filter) as VxFilterExportQueries;                                 //prepare queries
                // If a stage returns something other than VxFilterExportQueries, the as cast makes
                // result null, and that null is what the next stage receives.
                result = Filter.VxFilterProvider.VxFilter.PrepareInspectedObjectExportQueries(configInfo, result, userDb.Entity) as VxFilterExportQueries;         //prepare inspected object (inspection export) queries
                result = Filter.VxFilterProvider.VxFilter.ApplyExportConditionsToQueries(configInfo, result,        //apply export condition
                    userDb.Entity, metaDb.Entity) as VxFilterExportQueries;                                         //prepare queries
            }
            return result;
        }
    }
}
