/*
 * Extends ScanJob with a job name and video, index and response URLs, all set once by the
 * constructor; SubmitJob serialises the runtime type, so these fields are sent alongside the base
 * ones.
 */
using Newtonsoft.Json;
using TORLATIX.ValvaRia.AI.SDK.Commands;

namespace TORLATIX.ValvaRia.AI.SDK.WebScanner.Model
{
    public class ScanJobExtended : ScanJob
    {
        public ScanJobExtended(string jobName, string videoUrl, string indexUrl, string responseUrl, string videoKey) : base(videoKey)
        {
            JobName = jobName;
            VideoUrl = videoUrl;
            IndexUrl = indexUrl;
            ResponseUrl = responseUrl;
        }

        [JsonProperty("jobName")]
        public string JobName { get; private set; }

        [JsonProperty("videoUrl")]
        public string VideoUrl { get; private set; }

        [JsonProperty("indexUrl")]
        public string IndexUrl { get; private set; }

        [JsonProperty("responseUrl")]
        public string ResponseUrl { get; private set; }
    }
}
