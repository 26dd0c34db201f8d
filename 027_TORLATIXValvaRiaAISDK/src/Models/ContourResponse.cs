/*
 * Defines the JSON reply to a contour request: a command name and a payload holding an id, a
 * timestamp, a processing time and a list of named polygons, mapped through Newtonsoft.Json
 * property names.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.AI.SDK.Models
{
    public class ContourResponsePayload
    {
        [JsonProperty(PropertyName = "id")]
        public string ID { get; set; }

        [JsonProperty(PropertyName = "timestamp")]
        public long Timestamp { get; set; }

        /// <summary>
        /// Newtonsoft matches this key exactly as written, so the spelling must stay as the server
        /// sends it.
        /// </summary>
        [JsonProperty(PropertyName = "processsing_time")]
        public long ProcessingTime { get; set; }

        [JsonProperty(PropertyName = "polygons")]
        public List<PolygonElement> Polygons { get; set; }        
    }

    public class ContourResponse
    {
        
        [JsonProperty(PropertyName = "command")]
        public string CommandName { get; set; }
    
        [JsonProperty(PropertyName = "payload")]
        public ContourResponsePayload Payload { get; set; }
    }
}
