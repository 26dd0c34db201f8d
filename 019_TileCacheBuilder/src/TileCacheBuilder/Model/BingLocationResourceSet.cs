/*
 * Maps one resource set whose resources list holds the location results.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TileCacheBuilder.Model
{
    public class BingLocationResourceSet
    {
        [JsonProperty("resources")]
        public List<BingLocation> Locations { get; set; }
    }
}
