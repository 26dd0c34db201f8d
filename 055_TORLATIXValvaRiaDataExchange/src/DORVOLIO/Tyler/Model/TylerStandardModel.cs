/*
 * Collects work orders and data gathered for them. The dictionaries are keyed by WorkOrderBase,
 * which does not override Equals or GetHashCode, so lookups match by reference: index them with
 * the same instance that sits in WorkOrders.
 */
using TORLATIX.ValvaRia.Data.EF;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    public class TylerStandardModel
    {
        public List<WorkOrderBase> WorkOrders { get; set; } = new List<WorkOrderBase>();

        public Dictionary<WorkOrderBase, List<WorkOrderAsset>> WorkOrdersEntities { get; set; } = new Dictionary<WorkOrderBase, List<WorkOrderAsset>>();

        public Dictionary<WorkOrderBase, List<TvInspection>> WorkorderInspections { get; set; } = new Dictionary<WorkOrderBase, List<TvInspection>>();

        public List<WorkOrderUpdate> WorkOrderUpdates { get; set; } = new List<WorkOrderUpdate>();
    }
}
