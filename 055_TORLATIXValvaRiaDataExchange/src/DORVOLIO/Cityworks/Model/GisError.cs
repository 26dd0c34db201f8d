/*
 * Matches a response body whose "error" key holds ErrorDetails.
 */
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class GisError
    {
        [JsonProperty(PropertyName = "error")]
        public ErrorDetails Details { get; set; }
    }
}
