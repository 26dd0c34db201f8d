using System.Collections.Generic;
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Models
{
	/// <summary>
	/// Body of a GIS error reply.
	/// </summary>
	public class ErrorDetails
	{
		/// <summary>
		/// An error code corresponding to the appropriate HTTP response.
		/// </summary>
		[JsonProperty(PropertyName = "code")]  public GISEnums.GisStatusCodes Code { get; set; }

		/// <summary>
		/// Description of error.
		/// </summary>
		[JsonProperty(PropertyName = "message")]  public string Message { get; set; }

		/// <summary>
		/// Error details when applicable.
		/// </summary>
		[JsonProperty(PropertyName = "details")] public List<string> AdditionalInfo { get; set; }
	}
}
