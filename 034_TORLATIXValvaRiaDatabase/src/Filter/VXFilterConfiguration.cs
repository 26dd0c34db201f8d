using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Database.Filter
{
    public class VXFilterConfiguration
    {
        /// <summary>
        /// Tables in missions
        /// </summary>
        public List<VXFilterTable> VXFilterTables { get; set; }

        /// <summary>
        /// Relations between Missions tables
        /// </summary>
        public List<VXFilterRelation> VXRelations { get; set; }

        /// <summary>
        /// Query definitions
        /// </summary>
        public List<VXFilterQueryDefinition> VXQueryDefinitions { get; set; }

        /// <summary>
        /// Every list here is null until assigned; callers must check before iterating.
        /// </summary>
        public List<VXFilterColumn> VXUserFilterDistinctSelection { get; set; }
    }
}
