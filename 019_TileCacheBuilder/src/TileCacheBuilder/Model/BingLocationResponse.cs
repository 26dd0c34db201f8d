/*
 * Top of the location JSON: a list of resource sets holding the results.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TileCacheBuilder.Model
{
    public class BingLocationResponse
    {
        [JsonProperty("resourceSets")]
        public List<BingLocationResourceSet> ResourceSets { get; set; }
    }
}
