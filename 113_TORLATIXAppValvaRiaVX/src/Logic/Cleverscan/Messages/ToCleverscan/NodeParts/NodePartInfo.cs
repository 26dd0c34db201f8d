/*
 * Template for one part type: its key, its label, and its property definitions under parameters.
 * All values are fixed at construction. ToString gives "type -> name" for logs, so a type "A"
 * named "B" shows as "A -> B".
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan.NodeParts
{
    [JsonObject]
    public class NodePartInfo
    {
        public NodePartInfo(string partType, string partName, IReadOnlyList<NodePartPropertyInfo> properties)
        {
            PartType = partType;
            PartName = partName;
            Properties = properties;
        }

        [JsonProperty("key")]
        public string PartType { get; }

        [JsonProperty("label")]
        public string PartName { get; }

        [JsonProperty("parameters")]
        public IReadOnlyList<NodePartPropertyInfo> Properties { get; }

        public override string ToString()
        {
            return $"{PartType} -> {PartName}";
        }
    }
}
