/*
 * Holds one geocoding result read from JSON: its name, bounding box and point.
 */
using Newtonsoft.Json;

namespace TileCacheBuilder.Model
{
    public class BingLocation : ILocation
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("bbox")]
        public double[] Boundries { get; set; }

        [JsonProperty("point")]
        public BingLocationPoint Point { get; set; }

        /// <summary>
        /// Reads bbox as south, west, north, east; yields null when the array is absent.
        /// </summary>
        public double? SouthLatitude => Boundries?[0];
        public double? WestLongitude => Boundries?[1];
        public double? NorthLatitude => Boundries?[2];
        public double? EastLongitude => Boundries?[3];
    }
}
