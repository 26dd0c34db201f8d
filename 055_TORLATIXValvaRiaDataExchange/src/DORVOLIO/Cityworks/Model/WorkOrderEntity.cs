/*
 * Data shapes for a Cityworks asset or feature attached to a work order. WorkOrderEntityBase holds
 * ids, location and coordinates. WorkOrderEntity adds an attribute dictionary, an untyped Tag and
 * an optional related feature.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    /// <summary>
    /// Cityworks asset/feature DTO 
    /// </summary>
    public class WorkOrderEntity : WorkOrderEntityBase
    {
        public string AttributeOIDFieldName { get; set; }
        public Dictionary<string, object> Attributes { get; set; }
        public string AttributeUIDFieldName { get; set; }
        /// <summary>
        /// RelatedFeature has the same type as its owner, so features can chain. Each link may be
        /// null.
        /// </summary>
        public WorkOrderEntity RelatedFeature { get; set; }
        public object Tag { get; set; }
    }

    public class WorkOrderEntityBase
    {
        public string Address { get; set; }
        public int? EntitySid { get; set; }
        public string EntityType { get; set; }
        public string EntityUid { get; set; }
        public int? FeatureId { get; set; }
        public string FeatureType { get; set; }
        public string FeatureUid { get; set; }
        public bool IsBlank { get; set; }
        public string LegacyId { get; set; }
        public string Location { get; set; }
        /// <summary>
        /// ObjectId is a plain int that defaults to 0, while EntitySid and FeatureId are int? and
        /// stay null when unset.
        /// </summary>
        public int ObjectId { get; set; }
        public string TileNo { get; set; }
        public System.DateTime? WarrantyDate { get; set; }
        public bool WorkCompleted { get; set; }
        public string WorkOrderId { get; set; }
        public decimal? X { get; set; }
        public decimal? Y { get; set; }
    }
}
