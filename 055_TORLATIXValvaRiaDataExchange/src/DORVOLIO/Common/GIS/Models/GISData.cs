using System.Collections.Generic;
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Models
{
	/// <summary>
	/// Top level of a GIS feature query reply; the mapping helper reads only the first feature.
	/// </summary>
	public class GISData
	{
		/// <summary>
		/// [Required]. Type of geometry of asset.
		/// Enum value: esriGeometryPolyline,
		///				esriGeometryMultipoint
		/// </summary>
		[JsonProperty(PropertyName = "geometryType")]
		public GISEnums.EsriGeometry GeometryType { get; set; }

		/// <summary>
		/// Contains array of feature layers with coordinates.
		/// Will have only one element in this particular GIS service response
		/// </summary>
		[JsonProperty(PropertyName = "features")]
		
		public List<FeatureLayer> Features { get; set; }
	}
}
