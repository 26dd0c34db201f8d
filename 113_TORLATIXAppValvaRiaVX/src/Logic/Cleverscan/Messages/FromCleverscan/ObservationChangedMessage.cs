/*
 * Carries an observation's Guid id and its fields: depth, a from/to clock position pair, code,
 * description, clock type, and observation time as a string. Depth and clock positions are
 * nullable, so keys missing from the JSON stay null instead of becoming zero. ToString logs only
 * the id, the depth and the clock positions.
 */
using System;
using Newtonsoft.Json;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan
{
    internal class ObservationChangedMessage : IMessageWithObservation
    {
        #region Implementation of ICleverScanMessage

        public string Context { get; set; }

        #endregion

        [JsonProperty("id")] public Guid ObsPk { get; set; }
        [JsonProperty("depth_in_meters")] public decimal? DepthInMeters { get; set; }

        [JsonProperty("clock1")] public int? ClockPositionFrom { get; set; }
        [JsonProperty("clock2")] public int? ClockPositionTo { get; set; }
        [JsonProperty("code")] public string ObservationCode { get; set; }
        [JsonProperty("description")] public string ObservationDescription { get; set; }
        [JsonProperty("clock_type")] public string ClockType { get; set; }
        [JsonProperty("observation_time")] public string ObservationTime { get; set; }

        public override string ToString()
        {
            return
                $"{nameof(ObservationChangedMessage)}: {new {ObsPk, DepthInMeters, ClockPositionFrom, ClockPositionTo}}";
        }
    }
}
