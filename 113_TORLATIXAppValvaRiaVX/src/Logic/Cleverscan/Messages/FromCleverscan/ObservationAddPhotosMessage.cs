/*
 * Attaches up to two photo paths, primary and secondary, to the observation identified by the Guid
 * under the JSON "id" key. A photo key missing from the JSON leaves its path null.
 */
using System;
using Newtonsoft.Json;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan
{
    internal class ObservationAddPhotosMessage : ICleverScanMessage
    {
        #region Implementation of ICleverScanMessage

        public string Context { get; set; }

        #endregion

        [JsonProperty("id")] public Guid ObsPk { get; set; }

        [JsonProperty("photo_primary")] public string Photo1Path { get; set; }

        [JsonProperty("photo_secondary")] public string Photo2Path { get; set; }

        public override string ToString()
        {
            return $"{nameof(ObservationAddPhotosMessage)}: {new {ObsPk, Photo1Path, Photo2Path}}";
        }
    }
}
