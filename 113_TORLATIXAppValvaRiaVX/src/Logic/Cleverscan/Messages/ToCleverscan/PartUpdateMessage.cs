/*
 * Outgoing part update, sent with the key UPDATEPART. It uses the same JSON fields as the part
 * creation message: id, key for the part type, and properties for the values. ToString logs the
 * part type and the values through ToLoggable, but leaves out the id.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan;
using TORLATIX.Core.Logs;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan
{
    internal class PartUpdateMessage : ICleverScanMessage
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
            return $"{nameof(PartUpdateMessage)}: {new { PartType, PropertyValues = PropertyValues.ToLoggable() }}";
        }
    }
}
