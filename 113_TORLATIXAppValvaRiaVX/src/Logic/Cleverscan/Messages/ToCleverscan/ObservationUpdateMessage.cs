/*
 * Outgoing observation update, sent with the key UPDATEOBSERVATION. Its JSON field names match the
 * create message: id, depth_in_meters, clock1, clock2, code, description, clock_type and
 * observation_time. Nullable depth and clock values are written as null when unset. ToString logs
 * only the id, the depth and the clock positions.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan;
using Newtonsoft.Json;
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan
{
    internal class ObservationUpdateMessage : IMessageWithObservation
    {
        [JsonProperty("context")]
        public string Context { get; set; }

        [JsonProperty("id")]
        public Guid ObsPk { get; set; }

        [JsonProperty("depth_in_meters")]
        public decimal? DepthInMeters { get; set; }

        [JsonProperty("clock1")]
        public int? ClockPositionFrom { get; set; }

        [JsonProperty("clock2")]
        public int? ClockPositionTo { get; set; }

        [JsonProperty("code")]
        public string ObservationCode { get; set; }

        [JsonProperty("description")]
        public string ObservationDescription { get; set; }

        /// <summary>
        /// Sent as a free string, and nothing here checks it against known clock types.
        /// </summary>
        [JsonProperty("clock_type")]
        public string ClockType { get; set; }

        [JsonProperty("observation_time")]
        public string ObservationTime { get; set; }

        public override string ToString()
        {
            return $"{nameof(ObservationUpdateMessage)}: {new { ObsPk, DepthInMeters, ClockPositionFrom, ClockPositionTo }}";
        }
    }
}
