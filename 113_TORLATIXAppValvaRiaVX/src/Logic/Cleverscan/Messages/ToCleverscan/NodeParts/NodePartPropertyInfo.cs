/*
 * Definition of one property in a part template: key, label, type name, underlying type, an
 * optional set of allowed values and a unit. All values are fixed in the constructor. ToString
 * shows name, caption and type, such as "Depth -> Depth [number]".
 */
using TORLATIX.ValvaRia.Template;
using Newtonsoft.Json;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan.NodeParts
{
    [JsonObject]
    public class NodePartPropertyInfo
    {
        /// <summary>
        /// When not given, valueAttributes stays null and unit takes the default value of
        /// TemplateUnits.
        /// </summary>
        public NodePartPropertyInfo(string columnName, string columnType, string underlyingType, string columnCaption, IValueAttributes valueAttributes = null, TemplateUnits unit = default(TemplateUnits))
        {
            ColumnName = columnName;
            ColumnType = columnType;
            ColumnCaption = columnCaption;
            UnderlyingType = underlyingType;
            ValueAttributes = valueAttributes;
            Unit = unit;
        }

        [JsonProperty("key")]
        public string ColumnName { get; }

        [JsonProperty("label")]
        public string ColumnCaption { get; }

        [JsonProperty("type")]
        public string ColumnType { get; }

        /// <summary>
        /// Declared as an interface, so Newtonsoft writes whatever concrete object is set. An
        /// EnumValueAttributes, for example, becomes an array of items, and an unset value is
        /// written as null.
        /// </summary>
        [JsonProperty("values")]
        public IValueAttributes ValueAttributes { get; }

        [JsonProperty("underlying_type")]
        public string UnderlyingType { get; }

        [JsonProperty("unit")]
        public TemplateUnits Unit { get; }

        public override string ToString()
        {
            return $"{ColumnName} -> {ColumnCaption} [{ColumnType}]";
        }
    }
}
