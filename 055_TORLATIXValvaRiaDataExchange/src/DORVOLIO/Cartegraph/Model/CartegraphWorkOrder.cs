using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    /// <summary>
    /// A task of the service as the import lists it; the property names are the filter's field names.
    /// </summary>
    public class CartegraphWorkOrder
    {
        public string Oid { get; set; }
        [JsonProperty("IDField")] public string ID { get; set; }
        [JsonProperty("StatusField")] public string Status { get; set; }
        [JsonProperty("ActivityField")] public string Activity { get; set; }
        [JsonProperty("WorkOrderField")] public string WorkOrder { get; set; }
        [JsonProperty("cgAssetIDField")] public string cgAssetID { get; set; }
        [JsonProperty("cgAssetTypeField")] public string cgAssetType { get; set; }
    }

    /// <summary>
    /// An asset a task works on, read from the asset's class.
    /// </summary>
    public class CartegraphAssetEntity
    {
        public string Oid { get; set; }
        public string AssetId { get; set; }
        public string cgAssetType { get; set; }
        public string WorkOrderId { get; set; }
    }
}
