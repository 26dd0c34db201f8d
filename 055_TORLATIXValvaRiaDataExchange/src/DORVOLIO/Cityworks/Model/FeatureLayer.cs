/*
 * Represents one feature from a GIS response: its attribute values keyed by field name, plus its
 * geometry.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class FeatureLayer
    {
        /// <summary>
        /// Values stay typed as object, so callers must cast or convert each one.
        /// </summary>
        [JsonProperty(PropertyName = "attributes")]
        public Dictionary<string, object> Attributes { get; set; }
        [JsonProperty(PropertyName = "geometry")]
        public Geometry Geometry { get; set; }
    }
}
