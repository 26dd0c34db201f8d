/*
 * Holds the JSON reply to a token request; StatusCodes has no JsonProperty attribute, so
 * Newtonsoft matches it by its own property name.
 */
using Newtonsoft.Json;
using static TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.Models.CommonEnums;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Models
{

	public  class GenerateTokenResponse
	{
		[JsonProperty(PropertyName = "token")] public string Token { get; set; }
		[JsonProperty(PropertyName = "status")] public string status { get; set; }
		public StatusCodes StatusCodes { get; set; }
		[JsonProperty(PropertyName = "messages")] public string[] Messages { get; set; }
	}
}
