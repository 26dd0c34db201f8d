using System.Collections.Generic;
using TORLATIX.Core;
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Models
{
	/// <summary>
	/// One feature of a GIS feature-service reply: its attribute values keyed by field name, and
	/// its geometry.
	/// </summary>
	public class FeatureLayer
	{
		/// <summary>
		/// Example with feature layer</br>
		/// {</br>
		/// 	  "geometryType" : "esriGeometryPolyline",</br>
		/// 	  "features" : [</br>
		/// 	    {</br>
		/// 	      "attributes" : {</br>
		///		        "ASSET_OBJECTID" : "i1530490",</br>
		///		        "ASSETSUBTYPE" : "ESP_BLDGO002",</br>
		///	        	"STATUS" : "ACTIVE",</br>
		///	       		"ASSETDESCRIPTION" : "SEWER: Sanitary=>8\"PVC"</br>
		/// 		    },</br>
		/// 	      "geometry" : {</br>
		/// 		        "paths" : [</br>
		/// 		          [</br>
		/// 		            [4476098.8188999994, 4845276.8466000035],</br>
		/// 		            [4475881.9249999998, 4845022.9020000026]</br>
		/// 		          ]</br>
		/// 		        ],</br>
		/// 		        "spatialReference" : { "wkid" : 2232, "latestWkid" : 2232 }</br>
		/// 	      }</br>
		/// 	    })</br>
		/// </summary>
		[JsonProperty(PropertyName = "attributes")]
		public Dictionary<string, object> Attributes { get; set; }

		/// <summary>
		/// For polyline geometryType. </br>
		/// Example for polyline geometryType:</br>
		/// "geometry" : { </br>
		/// 	 "paths" : [ </br>
		///		   [ </br>
		///			   [4476098.8188999994, 4845276.8466000035, 3], </br>
		///			   [4475881.9249999998, 4845022.9020000026] </br>
		///		   ] </br>
		/// 	],</br>
		/// 	 "spatialReference" : { "wkid" : 2232, "latestWkid" : 2232 }</br>
		/// }</br>
		/// </summary>
		[JsonProperty(PropertyName = "geometry")]
		public Geometry Geometry { get; set; }
	}

	/// <summary>
	/// Only the member matching the reply's geometry type is filled; the others stay null when
	/// their JSON keys are absent.
	/// </summary>
	public class Geometry
	{
		/// <summary>
		/// For polyline geometryType. 
		/// Example for polyline geometryType:
		/// "geometry" : { 
		///  "paths" : [ 
		///	    [ 
		///		  [4476098.8188999994, 4845276.8466000035, 3], 
		///		  [4475881.9249999998, 4845022.9020000026] 
		///	    ] 
		/// 	],
		/// 	 "spatialReference" : { "wkid" : 2232, "latestWkid" : 2232 }
		/// }
		/// </summary>
		[JsonProperty(PropertyName = "paths")]
		public List<List<List<double>>> Paths { get; set; }

		/// <summary>
		/// For multipoint geometryType.
		/// Example for multipoint geometryType:
		/// "geometry" : {
		/// 	"points" : [
		///			[1050000, 200000, 2093],
		///			[1050100, 200000, 2125],
		///			[1050200, 200000],
		///			[1050000, 200100],
		///		],
		/// 	"spatialReference" : { "wkid" : 2232, "latestWkid" : 2232 }
		/// }
		/// </summary>
		[JsonProperty(PropertyName = "points")] public List<List<double>> Points { get; set; }

		/// <summary>
		/// Single-point coordinates; nullable so that a reply without them stays distinguishable
		/// from a zero coordinate.
		/// </summary>
		[JsonProperty(PropertyName = "x")] public double? X { get; set; }
		[JsonProperty(PropertyName = "y")] public double? Y { get; set; }
		[JsonProperty(PropertyName = "z")] public double? Z { get; set; }
	}
}
