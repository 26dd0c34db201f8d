/*
 * Carries the body of a GIS error: a status code read into an enum, a message, and extra detail
 * strings.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class ErrorDetails
    {
        [JsonProperty(PropertyName = "code")]
        public CityworksEnums.GisStatusCodes Code { get; set; }
        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }
        /// <summary>
        /// The JSON key is "details", but the property is named AdditionalInfo.
        /// </summary>
        [JsonProperty(PropertyName = "details")]
        public List<string> AdditionalInfo { get; set; }
    }
}
