/*
 * Version record read from the downloaded JSON. IsSame is an exact string comparison, so two nulls
 * also match.
 */
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.AI.UI.Model
{
    public class VersionInfo
    {
        [JsonProperty("filename")]
        public string FileName { get; set; }
        [JsonProperty("size")]
        public double Size { get; set; }
        [JsonProperty("version")]
        public string Version { get; set; }

        public bool IsSame(string v)
        {
            return v == Version;
        }
    }
}
