/*
 * One allowed choice of an enum property: its key, its display label and its integer value,
 * written as key, label and internal. The properties are get-only and set once through the
 * constructor.
 */
using Newtonsoft.Json;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan.NodeParts
{
    [JsonObject]
    public class EnumValueItem
    {
        public EnumValueItem(string key, string caption, int internalValue)
        {
            Key = key;
            Caption = caption;
            InternalValue = internalValue;
        }

        [JsonProperty("key")]
        public string Key { get; }

        [JsonProperty("label")]
        public string Caption { get; }

        [JsonProperty("internal")]
        public int InternalValue { get; }
    }
}
