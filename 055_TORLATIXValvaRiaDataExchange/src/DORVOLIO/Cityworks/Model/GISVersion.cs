/*
 * Reads the server's version from the "currentVersion" key and keeps it as a string.
 */
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class GISVersion
    {
        [JsonProperty(PropertyName = "currentVersion")]
        public string CurrentVersion { get; set; }
    }
}
