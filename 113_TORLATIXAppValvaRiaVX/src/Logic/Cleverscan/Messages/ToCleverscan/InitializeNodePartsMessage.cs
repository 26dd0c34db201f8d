/*
 * Sends the part templates, each a part type with its property definitions, under parts_template
 * with the envelope key INITIALIZE_PARTS. ToString logs only how many templates there are, and
 * gives 0 when the list is null.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan.NodeParts;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan
{
    internal class InitializeNodePartsMessage : ICleverScanMessage
    {
        [JsonProperty("context")]
        public string Context { get; set; }

        [JsonProperty("parts_template")]
        public IReadOnlyList<NodePartInfo> NodeParts { get; set; }

        public override string ToString()
        {
            return $"{nameof(InitializeNodePartsMessage)}: {new { Count = NodeParts?.Count ?? 0 }}";
        }
    }
}
