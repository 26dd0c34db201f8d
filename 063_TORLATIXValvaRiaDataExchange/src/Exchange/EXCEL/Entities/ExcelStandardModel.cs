/*
 * Six pairs of lists, one pair per table: sections, section observations, section inspections,
 * nodes, node inspections and node observations. In each pair, the header list holds column names
 * and each inner data list is one row, whose cell at index i belongs to header i. This is the
 * header-and-rows shape that MapObjectToValvaRiaModel reads.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL.Entities
{
    public class  ExcelStandardModel
    {
        public List<string> SectionHeaders { get; set; }
        public List<List<object>> SectionData { get; set; }
        public List<string> SectionObservationHeaders { get; set; }
        public List<List<object>> SectionObservationData { get; set; }
        public List<string> SectionInspectionHeaders { get; set; }
        public List<List<object>> SectionInspectionData { get; set; }
        public List<string> NodeHeaders { get; set; }
        public List<List<object>> NodeData { get; set; }
        public List<string> NodeInspectionHeaders { get; set; }
        public List<List<object>> NodeInspectionData { get; set; }
        public List<string> NodeObservationHeaders { get; set; }
        public List<List<object>> NodeObservationData { get; set; }
    }
}
