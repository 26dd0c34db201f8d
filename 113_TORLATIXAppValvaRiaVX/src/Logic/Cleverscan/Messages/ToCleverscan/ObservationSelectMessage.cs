/*
 * Asks the other side to select the observation whose GUID is written as id. The envelope key is
 * SELECTOBSERVATION.
 */
using Newtonsoft.Json;
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan
{
    internal class ObservationSelectMessage : ICleverScanMessage
    {
        [JsonProperty("context")]
        public string Context { get; set; }

        [JsonProperty("id")]
        public Guid ObsPk { get; set; }

        public override string ToString()
        {
            return $"{nameof(ObservationSelectMessage)}: {new { ObsPk }}";
        }
    }
}
