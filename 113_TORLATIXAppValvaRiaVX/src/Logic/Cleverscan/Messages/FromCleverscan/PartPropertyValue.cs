/*
 * An immutable property name/value pair used inside part messages. Both properties are getter-only
 * and set once in the constructor. ToString relies on anonymous-type formatting, giving text like
 * "{ PropertyName = x, Value = y }".
 */
using Newtonsoft.Json;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan
{
    [JsonObject]
    internal class PartPropertyValue
    {
        [JsonProperty("property")] public string PropertyName { get; }

        [JsonProperty("value")] public object Value { get; }

        public PartPropertyValue(string propertyName, object value)
        {
            PropertyName = propertyName;
            Value = value;
        }

        public override string ToString()
        {
            return new {PropertyName, Value}.ToString();
        }
    }
}
