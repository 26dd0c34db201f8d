/*
 * Carries an observation update with the same JSON keys as the create and changed messages: Guid
 * id, nullable depth and clock positions, code, description, clock type and time string. A missing
 * nullable key stays null instead of zero. ToString logs only the id, the depth and the clock
 * pair.
 */
using System;
using Newtonsoft.Json;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan
{
    internal class ObservationUpdateInCleverscanMessage : IMessageWithObservation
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
                $"{nameof(ObservationUpdateInCleverscanMessage)}: {new {ObsPk, DepthInMeters, ClockPositionFrom, ClockPositionTo}}";
        }
    }
}
