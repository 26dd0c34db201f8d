/*
 * Maps the point object's coordinates array from JSON.
 */
using Newtonsoft.Json;

namespace TileCacheBuilder.Model
{
    public class BingLocationPoint
    {
        [JsonProperty("coordinates")]
        public double[] Coordinates { get; set; }
    }
}
