/*
 * Request payload carrying map type, language, region, layer types and an array of style rules.
 */
namespace TileCacheBuilder
{
    public class SessionRequestBody
    {
        public string mapType { get; set; }
        public string language { get; set; }
        public string region { get; set; }
        public string[] layerTypes { get; set; }
        public Style[] styles { get; set; }
    }
}
