/*
 * Adds seven fields to the NZPIM3 survey record. The class is internal. The exporter writes the
 * two lining fields right after the length column and the other five at the end of each row.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.NZPIM3.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.NZPIM4.Entities
{
    class Inspection : NZPIM3.Entities.Inspection
    {
        public string PurposeOfInspection { get; set; }
        public string NameOfCoder { get; set; }
        public string LiningMaterial { get; set; }
        public string LiningType { get; set; }
        public string OperationOfPipeline { get; set; }
        public string ParallelLine { get; set; }
        public string PipeLength { get; set; }
    }
}
