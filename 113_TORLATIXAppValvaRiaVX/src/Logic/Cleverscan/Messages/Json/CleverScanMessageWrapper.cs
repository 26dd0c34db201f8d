/*
 * Envelope used by the JSON serializer and deserializer, holding the type key, the payload and the
 * context. Only the three marked properties take part, and a custom converter handles its reading
 * and writing.
 */
using Newtonsoft.Json;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.Json
{
    [JsonObject(MemberSerialization.OptIn)]
    [JsonConverter(typeof(CleverScanMessageWrapperConverter))]
    internal class CleverScanMessageWrapper
    {
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("payload")]
        public ICleverScanMessage Payload { get; set; }

        [JsonProperty("context")]
        public string Context { get; set; }
    }
}
