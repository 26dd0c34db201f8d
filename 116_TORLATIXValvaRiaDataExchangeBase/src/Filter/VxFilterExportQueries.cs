/*
 * Groups the filter queries one export uses, one per table: nodes and their inspections, sections
 * and their inspections, laterals (typed as sections and section inspections again), and job
 * positions.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database.Filter;

namespace TORLATIX.ValvaRia.DataExchange.Base.Filter
{
    public class VxFilterExportQueries
    {
        public VxFilterQuery<NODE> NodeQuery { get; set; }
        public VxFilterQuery<NODINSP> NodeInspectionQuery { get; set; }

        public VxFilterQuery<SECTION> SectionQuery { get; set; }
        public VxFilterQuery<SECINSP> SectionInspectionQuery { get; set; }

        public VxFilterQuery<SECTION> LateralQuery { get; set; }
        public VxFilterQuery<SECINSP> LateralInspectionQuery { get; set; }

        public VxFilterQuery<JOBPOS> JobPosQuery { get; set; }
    }
}
