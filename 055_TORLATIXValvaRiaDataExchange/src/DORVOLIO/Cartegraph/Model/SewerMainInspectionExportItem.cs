/*
 * Pairs a Cartegraph sewer main inspection record with a SECINSP section inspection record.
 */
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    public class SewerMainInspectionExportItem : IInspectionExportItem<cgSewerMains_cgInspectionsClass>
    {
        public cgSewerMains_cgInspectionsClass CgInspection { get; set; }
        public SECINSP SecInsp { get; set; }
    }
}
