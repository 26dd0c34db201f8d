/*
 * Wraps the error object that sits under a GIS reply's error field.
 */
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Models
{
	public class GisError
	{
		[JsonProperty(PropertyName = "error")] public ErrorDetails Details { get; set; }
	}
}
