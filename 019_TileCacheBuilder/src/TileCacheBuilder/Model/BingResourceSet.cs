/*
 * Maps one resource set whose resources list holds the imagery resources.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TileCacheBuilder.Model
{
    public class BingResourceSet
    {
        [JsonProperty("resources")]
        public List<BingResource> Resources { get; set; }
    }
}
