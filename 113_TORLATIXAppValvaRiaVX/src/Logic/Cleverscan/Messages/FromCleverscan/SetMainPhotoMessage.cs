/*
 * Carries the path of the main photo, read from the "photo_main" JSON key. ToString logs that
 * path.
 */
using Newtonsoft.Json;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan
{
    internal class SetMainPhotoMessage : ICleverScanMessage
    {
        #region Implementation of ICleverScanMessage

        public string Context { get; set; }

        #endregion

        [JsonProperty("photo_main")] public string MainPhotoPath { get; set; }

        public override string ToString()
        {
            return $"{nameof(SetMainPhotoMessage)}: {new {MainPhotoPath}}";
        }
    }
}
