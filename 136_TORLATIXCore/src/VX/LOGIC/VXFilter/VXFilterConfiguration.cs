/*
 * Groups the filter tables, relations, query definitions and distinct-selection columns; every
 * list is null until assigned.
 */
using System.Collections.Generic;

namespace TORLATIX.Core.VX.LOGIC.VXFilter
{
    public class VXFilterConfiguration
    {
        public List<VXFilterTable> VXFilterTables { get; set; }
        public List<VXFilterRelation> VXRelations { get; set; }
        public List<VXFilterQueryDefinition> VXQueryDefinitions { get; set; }
        public List<VXFilterColumn> VXUserFilterDistinctSelection { get; set; }
    }
}
