using System.Collections.Generic;
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Models
{
	/// <summary>
	/// Field list of a GIS layer description.
	/// </summary>
	public class GISFields
	{
		[JsonProperty(PropertyName = "fields")]
		public List<GISField> Fields { get; set; }
	}

	/// <summary>
	/// Describes one field of a GIS layer as the server reports it.
	/// </summary>
	public class GISField
	{
		/// <summary>
		/// Name of the field.
		/// Examples: Amount, FiscalYear, Code, APN, Source
		/// </summary>
		[JsonProperty(PropertyName = "name")]
		public string Name { get; set; }

		/// <summary>
		/// Data type of the field.
		/// Possible values: esriFieldTypeString, esriFieldTypeInteger, esriFieldTypeDate
		/// </summary>
		[JsonProperty(PropertyName = "type")]
		public string Type { get; set; }

		/// <summary>
		/// Display alias for the field.
		/// Examples: Amount, Fiscal Year, APN
		/// </summary>
		[JsonProperty(PropertyName = "alias")]
		public string Alias { get; set; }

		/// <summary>
		/// Default value supplied for the field in the ArcGIS server configuration
		/// </summary>
		[JsonProperty(PropertyName = "defaultValue")]
		public object DefaultValue { get; set; }

	}
}
