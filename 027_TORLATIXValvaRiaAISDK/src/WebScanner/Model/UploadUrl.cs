/*
 * Upload target returned by GetSignedUploadUrl; ID holds the tracking number and is left out of
 * JSON.
 */
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.AI.SDK.WebScanner.Model
{
    public class UploadUrl
    {
        [JsonIgnore]
        public int ID { get; set; }

        [JsonProperty("uploadUrl")]
        public string Url { get; set; }

        [JsonProperty("fileKey")]
        public string FileKey { get; set; }
    }
}
