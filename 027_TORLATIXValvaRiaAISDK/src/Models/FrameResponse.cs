/*
 * Defines the JSON reply for one analysed frame: a command name and a payload with an id,
 * timestamp, processing time, the detections found and extra information about joints.
 * Newtonsoft.Json fills it from the given property names.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.AI.SDK.Models {
    public class ExtraInfo {

        /// <summary>
        /// A running joint count, not the number found in this frame alone.
        /// </summary>
        [JsonProperty(PropertyName = "accumulated_number_of_joints")]
        public int JointsNumber { get; set; }
    }
    public class FrameResponsePayload
    {
        [JsonProperty(PropertyName = "id")]
        public string ID { get; set; }

        [JsonProperty(PropertyName = "timestamp")]
        public long Timestamp { get; set; }

        /// <summary>
        /// Declared as int here, while the contour reply uses long for the same key.
        /// </summary>
        [JsonProperty(PropertyName = "processsing_time")]
        public int ProcessingTime { get; set; }

        [JsonProperty(PropertyName = "detection_results")]
        public List<DetectionResult> Results { get; set; }

        [JsonProperty(PropertyName = "extra_info")]
        public ExtraInfo ExtraInfo { get; set; }
    }

    public class FrameResponse
    {
        
        [JsonProperty(PropertyName = "command")]
        public string CommandName { get; set; }
   
        [JsonProperty(PropertyName = "payload")]
        public FrameResponsePayload Payload { get; set; }
    }
}
