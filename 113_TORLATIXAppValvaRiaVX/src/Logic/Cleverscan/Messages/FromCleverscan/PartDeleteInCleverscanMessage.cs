/*
 * Carries only the Guid, read from the JSON "id" key, of the part to delete. ToString logs that
 * id.
 */
using System;
using Newtonsoft.Json;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan
{
    internal class PartDeleteInCleverscanMessage : ICleverScanMessage
    {
        #region Implementation of ICleverScanMessage

        public string Context { get; set; }

        #endregion

        [JsonProperty("id")] public Guid PartPk { get; set; }

        public override string ToString()
        {
            return $"{nameof(PartDeleteInCleverscanMessage)}: {new {PartPk}}";
        }
    }
}
