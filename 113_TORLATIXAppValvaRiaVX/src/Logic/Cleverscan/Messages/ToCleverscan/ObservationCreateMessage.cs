/*
 * Outgoing observation creation, sent with the key CREATEOBSERVATION. It carries the observation
 * id, the depth in meters, two clock positions, a code, a description, a clock type and a time.
 * Unset nullable depth and clock fields are written as JSON null. ToString logs only the id, the
 * depth and the clock positions.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan;
using Newtonsoft.Json;
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan
{
    [JsonObject]
    internal class ObservationCreateMessage : IMessageWithObservation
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

        [JsonProperty("clock_type")]
        public string ClockType { get; set; }

        /// <summary>
        /// The time is sent as a string, and no format is checked here.
        /// </summary>
        [JsonProperty("observation_time")]
        public string ObservationTime { get; set; }

        public override string ToString()
        {
            return $"{nameof(ObservationCreateMessage)}: {new { ObsPk, DepthInMeters, ClockPositionFrom, ClockPositionTo }}";
        }
    }
}
