using Newtonsoft.Json;

namespace TileCacheBuilder.Model
{
    public class HereCopyrights
    {
        public Copyrights copyrights { get; set; }
        public Resources resources { get; set; }
    }

    public class Copyrights
    {
        public In[] cr { get; set; }
        public In[] dtm { get; set; }

        /// <summary>
        /// Renamed because in is a C# keyword; the JSON key stays in.
        /// </summary>
        [JsonProperty("in")]
        public In[] _in { get; set; }
        public In[] jp { get; set; }
        public In[] sat { get; set; }
    }

    public class In
    {
        public Boundingbox[] boundingBoxes { get; set; }
        public string copyrightText { get; set; }
        public string label { get; set; }
        /// <summary>
        /// Both zoom bounds are inclusive in the filter, so levels 5 to 5 apply only at zoom 5.
        /// </summary>
        public int maxLevel { get; set; }
        public int minLevel { get; set; }
    }

    public class Resources
    {
        public Base background { get; set; }
        [JsonProperty("base")]
        public Base _base { get; set; }
        public Base blank { get; set; }
        public Base label { get; set; }
    }

    public class Styles
    {
        /// <summary>
        /// The JSON keys contain dots, which C# names cannot.
        /// </summary>
        [JsonProperty("lite.day")]
        public string[] liteday { get; set; }
        [JsonProperty("lite.night")]
        public string[] litenight { get; set; }
        [JsonProperty("lite.satellite.day")]
        public string[] litesatelliteday { get; set; }
    }

    public class Base
    {
        public Styles styles { get; set; }
    }
}
