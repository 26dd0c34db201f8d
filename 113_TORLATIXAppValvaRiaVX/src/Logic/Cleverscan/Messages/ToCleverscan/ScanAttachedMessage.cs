/*
 * Reports an attached scan by sending its full path, written as path. The envelope key is
 * SCAN_ATTACHED.
 */
using Newtonsoft.Json;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan
{
    internal class ScanAttachedMessage : ICleverScanMessage
    {
        [JsonProperty("path")]
        public string FullScanPath { get; set; }
        [JsonProperty("context")]
        public string Context { get; set; }

        public override string ToString()
        {
            return $"{nameof(ScanAttachedMessage)}: {new { FullScanPath }}";
        }
    }
}
