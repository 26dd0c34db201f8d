/*
 * Top-level GIS feature set: the geometry type, read into an enum, and the list of features that
 * share it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class GISData
    {
        [JsonProperty(PropertyName = "geometryType")]
        public CityworksEnums.EsriGeometry GeometryType { get; set; }
        [JsonProperty(PropertyName = "features")]
        public List<FeatureLayer> Features { get; set; }
    }
}
