/*
 * Carries an observation to create: its Guid id, a nullable depth and nullable from/to clock
 * positions, code, description, clock type and time string, using the same JSON keys as the
 * changed and update messages. JsonObject makes Json.NET treat it as an object contract. ToString
 * logs the id, depth and clock pair.
 */
using System;
using Newtonsoft.Json;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan
{
    [JsonObject]
    internal class ObservationCreateInCleverscanMessage : IMessageWithObservation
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
                $"{nameof(ObservationCreateInCleverscanMessage)}: {new {ObsPk, DepthInMeters, ClockPositionFrom, ClockPositionTo}}";
        }
    }
}
