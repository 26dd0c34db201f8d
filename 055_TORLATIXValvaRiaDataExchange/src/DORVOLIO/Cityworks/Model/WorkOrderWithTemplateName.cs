/*
 * Pairs a WorkOrderBase with its template name, a description and an ApplyToEntity string.
 */
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Services;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class WorkOrderWithTemplateName
    {
        public WorkOrderBase WorkOrder { get; set; }
        public string TemplateName { get; set; }
        public string Description { get; set; }

        public string ApplyToEntity { get; set; }

    }
}
