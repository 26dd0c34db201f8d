/*
 * Maps the currentVersion field of a GIS server reply to a string.
 */
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Models
{
	public class GISVersion
	{
		[JsonProperty(PropertyName = "currentVersion")]
		public string CurrentVersion { get; set; }
	}
}
