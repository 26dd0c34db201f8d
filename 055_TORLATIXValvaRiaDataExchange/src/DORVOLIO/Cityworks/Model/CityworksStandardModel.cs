/*
 * Collects work orders together with their entities and TV inspections, and all three collections
 * start empty. The dictionaries are keyed by WorkOrderBase using that type's equality, so lookups
 * need the same instance unless Equals is overridden.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class CityworksStandardModel
    {
        public List<WorkOrderBase> WorkOrders { get; set; } = new List<WorkOrderBase>();
        public Dictionary<WorkOrderBase, List<WorkOrderEntity>> WorkOrdersEntities { get; set; } = new Dictionary<WorkOrderBase, List<WorkOrderEntity>>();
        public Dictionary<WorkOrderBase, List<TvInspection>> WorkorderInspections { get; set; } = new Dictionary<WorkOrderBase, List<TvInspection>>();
    }
}
