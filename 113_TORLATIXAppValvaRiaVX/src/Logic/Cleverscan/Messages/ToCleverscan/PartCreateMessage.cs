/*
 * Outgoing part creation, sent with the key CREATEPART. It carries the part id, the part type
 * under key, and the property values under properties. ToString logs the part type and the values
 * through ToLoggable, but not the id.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan;
using TORLATIX.Core.Logs;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan
{
    internal class PartCreateMessage : ICleverScanMessage
    {
        [JsonProperty("context")]
        public string Context { get; set; }

        [JsonProperty("id")]
        public Guid Id { get; set; }

        [JsonProperty("key")]
        public string PartType { get; set; }

        [JsonProperty("properties")]
        public IReadOnlyList<PartPropertyValue> PropertyValues { get; set; }

        public override string ToString()
        {
            return $"{nameof(PartCreateMessage)}: {new { PartType, PropertyValues = PropertyValues.ToLoggable() }}";
        }
    }
}
