/*
 * Carries a part update: its Guid id, a type string from the "key" field, and a list of property
 * name/value pairs. ToString leaves out the id and passes the list through ToLoggable.
 */
using System;
using System.Collections.Generic;
using TORLATIX.Core.Logs;
using Newtonsoft.Json;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan
{
    internal class PartUpdateInCleverscanMessage : ICleverScanMessage, IMessageWithNodePart
    {
        #region Implementation of ICleverScanMessage

        public string Context { get; set; }

        #endregion

        [JsonProperty("id")] public Guid PartPk { get; set; }
        [JsonProperty("key")] public string PartType { get; set; }

        [JsonProperty("properties")] public IReadOnlyList<PartPropertyValue> PropertyValues { get; set; }


        public override string ToString()
        {
            return
                $"{nameof(PartUpdateInCleverscanMessage)}: {new {PartType, PropertyValues = PropertyValues.ToLoggable()}}";
        }
    }
}
