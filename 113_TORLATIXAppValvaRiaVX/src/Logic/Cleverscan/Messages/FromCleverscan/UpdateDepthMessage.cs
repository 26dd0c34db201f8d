/*
 * Carries a depth in meters as a non-nullable decimal, so a missing key gives 0. ToString logs the
 * depth.
 */
using Newtonsoft.Json;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan
{
    internal class UpdateDepthMessage: ICleverScanMessage
    {
        #region Implementation of ICleverScanMessage

        public string Context { get; set; }

        #endregion

        [JsonProperty("depth_in_meters")]
        public decimal DepthInMeters { get; set; }

        public override string ToString()
        {
            return $"{nameof(UpdateDepthMessage)}: {new { DepthInMeters }}";
        }
    }
}
