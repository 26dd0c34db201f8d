/*
 * Carries X, Y and Z coordinates as decimals from lowercase JSON keys. They are not nullable, so a
 * missing key leaves 0. ToString logs all three.
 */
using Newtonsoft.Json;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan
{
    internal class UpdateCoordinatesMessage : ICleverScanMessage
    {
        #region Implementation of ICleverScanMessage

        public string Context { get; set; }

        #endregion

        [JsonProperty("x")] public decimal X { get; set; }
        [JsonProperty("y")] public decimal Y { get; set; }
        [JsonProperty("z")] public decimal Z { get; set; }

        public override string ToString()
        {
            return $"{nameof(UpdateCoordinatesMessage)}: {new {X, Y, Z}}";
        }
    }
}
