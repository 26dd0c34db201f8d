using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    /// <summary>
    /// Optional search scope for Cityworks work orders.
    /// </summary>
    public class CityworksWorkOrderSearchOptions
    {
        public string EntityType { get; set; }
        public IEnumerable<string> TemplateIds { get; set; }
        public string WorkOrderNumber { get; set; }
        /// <summary>
        /// Maximum number of ids sent in a single request.
        /// </summary>
        public int MaxIdsPerRequest { get; set; } = 300;
    }
}
