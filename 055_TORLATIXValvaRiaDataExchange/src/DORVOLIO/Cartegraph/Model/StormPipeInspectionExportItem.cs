/*
 * Pairs a Cartegraph storm pipe inspection record with a SECINSP section inspection record.
 */
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    public class StormPipeInspectionExportItem : IInspectionExportItem<cgStormPipes_cgInspectionsClass>
    {
        public cgStormPipes_cgInspectionsClass CgInspection { get; set; }
        public SECINSP SecInsp { get; set; }
    }
}
