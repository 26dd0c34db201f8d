/*
 * Carries only the Guid, read from the JSON "id" key, of the observation to delete. ToString logs
 * that id.
 */
using System;
using Newtonsoft.Json;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan
{
    internal class ObservationDeleteInCleverscanMessage : ICleverScanMessage
    {
        #region Implementation of ICleverScanMessage

        public string Context { get; set; }

        #endregion

        [JsonProperty("id")] public Guid ObsPk { get; set; }

        public override string ToString()
        {
            return $"{nameof(ObservationDeleteInCleverscanMessage)}: {new {ObsPk}}";
        }
    }
}
