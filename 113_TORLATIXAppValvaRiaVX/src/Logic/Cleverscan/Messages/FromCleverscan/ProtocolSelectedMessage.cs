/*
 * Carries the selected CleverScanProtocol. Protocol has no explicit JSON name, so its key is the
 * property name, and Order = 0 places it first among ordered properties. ToString logs the
 * protocol.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan;
using Newtonsoft.Json;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan
{
    internal class ProtocolSelectedMessage : ICleverScanMessage
    {
        #region Implementation of ICleverScanMessage

        public string Context { get; set; }

        #endregion
        
        [JsonProperty(Order = 0)]
        public CleverScanProtocol Protocol { get; set; }

        public override string ToString()
        {
            return $"{nameof(ProtocolSelectedMessage)}: {new { Protocol }}";
        }
    }
}
