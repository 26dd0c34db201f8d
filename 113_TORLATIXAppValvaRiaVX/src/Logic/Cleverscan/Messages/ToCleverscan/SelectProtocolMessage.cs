/*
 * Asks the other side to use a protocol. The JSON key is SELECT_PROTOCOL, and the legacy
 * serializer writes the protocol as its integer value after a semicolon.
 */
using Newtonsoft.Json;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan
{
    internal class SelectProtocolMessage : ICleverScanMessage
    {
        public string Context { get; set; }

        [JsonProperty(Order = 0)]
        public CleverScanProtocol Protocol { get; set; }

        public override string ToString()
        {
            return $"{nameof(SelectProtocolMessage)}: {new { Protocol }}";
        }
    }
}
