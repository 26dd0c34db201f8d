/*
 * Holds a scan to attach: its name, its path and a depth in meters, mapped from snake_case JSON
 * keys. ToString logs all three values.
 */
using Newtonsoft.Json;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan
{
    internal class AttachScanMessage : ICleverScanMessage
    {
        #region Implementation of ICleverScanMessage

        public string Context { get; set; }

        #endregion

        [JsonProperty("name")] public string ScanName { get; set; }
        [JsonProperty("path")] public string ScanPath { get; set; }

        [JsonProperty("depth_in_meters")]
        public decimal DepthInMeters { get; set; }

        public override string ToString()
        {
            return $"{nameof(AttachScanMessage)}: {new {ScanName, ScanPath, DepthInMeters}}";
        }
    }
}
