/*
 * Asks the other side to delete the part whose GUID is written as id. The envelope key is
 * DELETEPART.
 */
using Newtonsoft.Json;
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan
{
    internal class PartDeleteMessage : ICleverScanMessage
    {
        [JsonProperty("context")]
        public string Context { get; set; }

        [JsonProperty("id")]
        public Guid PartPk { get; set; }

        public override string ToString()
        {
            return $"{nameof(PartDeleteMessage)}: {new { PartPk }}";
        }
    }
}
