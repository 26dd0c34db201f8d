/*
 * Maps a field description from JSON with lower-camel-case keys. DefaultValue is typed object, so
 * whatever JSON value arrives is kept without a fixed type.
 */
using Newtonsoft.Json;
using System;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class CityworksField
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }
        [JsonProperty(PropertyName = "alias")]
        public string Alias { get; set; }
        [JsonProperty(PropertyName = "defaultValue")]
        public object DefaultValue { get; set; }
    }
}
