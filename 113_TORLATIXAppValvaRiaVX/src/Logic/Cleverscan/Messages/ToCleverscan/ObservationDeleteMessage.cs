/*
 * Asks the other side to delete the observation whose GUID is written as id. The envelope key is
 * DELETEOBSERVATION.
 */
using Newtonsoft.Json;
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan
{
    internal class ObservationDeleteMessage: ICleverScanMessage
    {
        [JsonProperty("context")]
        public string Context { get; set; }

        [JsonProperty("id")]
        public Guid ObservationPk { get; set; }

        public override string ToString()
        {
            return $"{nameof(ObservationDeleteMessage)}: {new { ObservationPk }}";
        }
    }
}
