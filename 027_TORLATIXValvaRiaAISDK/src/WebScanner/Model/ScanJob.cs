/*
 * Request body for submitting a scan: the video key fixed at construction, plus optional
 * distance-detection and pipe-shape payloads.
 */
using Newtonsoft.Json;
using TORLATIX.ValvaRia.AI.SDK.Commands;

namespace TORLATIX.ValvaRia.AI.SDK.WebScanner.Model
{
    public class ScanJob
    {
        public ScanJob(string videoKey)
        {
            VideoKey = videoKey;
        }

        [JsonProperty("videoKey")]
        public string VideoKey { get; private set; }

        [JsonProperty("distanceDetectionInfo")]
        public DistanceDetectionPayload DistanceDetection { get; set; }

        [JsonProperty("pipeShape")]
        public PipePayload PipeShape { get; set; }

        /// <summary>
        /// Without an attribute, default Newtonsoft settings serialise JobKey under its own name.
        /// </summary>
        public string JobKey { get; set; }
    }
}
