/*
 * Holds the list of fields from a GIS response, read by Json.NET from its "fields" key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class CityworksGisFields
    {
        [JsonProperty(PropertyName = "fields")]
        public List<CityworksField> Fields { get; set; }
    }
}
