using System.Collections.Generic;
using Newtonsoft.Json;

namespace TileCacheBuilder.Model
{
    public class BingModel
    {
        [JsonProperty("copyright")]
        public string Copyright { get; set; }

        [JsonProperty("brandLogoUri")]
        public string BrandLogo { get; set; }

        [JsonProperty("resourceSets")]
        public List<BingResourceSet> ResourceSets { get; set; }
    }
}
