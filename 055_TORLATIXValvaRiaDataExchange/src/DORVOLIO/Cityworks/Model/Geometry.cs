/*
 * Holds a feature's shape, either as polyline paths or as a single point with x, y and optional z.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class Geometry
    {
        /// <summary>
        /// The levels are paths, then points, then coordinates; for example, [[[1,2],[3,4]]] is one
        /// path of two points.
        /// </summary>
        [JsonProperty(PropertyName = "paths")]
        public List<List<List<double>>> Paths { get; set; }
        /// <summary>
        /// These are nullable, so a missing key leaves them null instead of 0.
        /// </summary>
        [JsonProperty(PropertyName = "x")]
        public double? X { get; set; }
        [JsonProperty(PropertyName = "y")]
        public double? Y { get; set; }
        [JsonProperty(PropertyName = "z")]
        public double? Z { get; set; }
    }
}
