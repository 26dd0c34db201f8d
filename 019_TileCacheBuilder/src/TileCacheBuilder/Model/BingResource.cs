/*
 * Maps one imagery resource: its image URL and the subdomains offered for it.
 */
using Newtonsoft.Json;

namespace TileCacheBuilder.Model
{
    public class BingResource
    {
        [JsonProperty("imageUrl")]
        public string ImageUrl { get; set; }

        [JsonProperty("imageUrlSubdomains")]
        public string[] ImageUrlSubdomains { get; set; }
    }
}
