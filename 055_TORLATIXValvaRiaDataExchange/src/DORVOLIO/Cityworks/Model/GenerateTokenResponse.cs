/*
 * Holds the reply to a token request: the token, a status string and any messages.
 */
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class GenerateTokenResponse
    {
        [JsonProperty(PropertyName = "token")]
        public string Token { get; set; }
        [JsonProperty(PropertyName = "status")]
        public string status { get; set; }
        /// <summary>
        /// Has no JsonProperty, so Json.NET matches this property by its own name.
        /// </summary>
        public CityworksEnums.StatusCodes StatusCodes { get; set; }
        [JsonProperty(PropertyName = "messages")]
        public string[] Messages { get; set; }
    }
}
