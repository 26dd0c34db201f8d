/*
 * Holds one validation problem as public fields serialized by Json.NET: entity, record ID, field,
 * offending value, error code and message.
 */
using Newtonsoft.Json;

namespace EvteVik
{
    public class ValidationError
    {
        public string Entity;
        public string Field;
        public string Value;
        public string Code;
        public string Message;
        public string Id;

        /// <summary>
        /// Left out of the JSON while null; the constructor never sets it.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Distance;

        public ValidationError(
            string entity,
            string id,
            string field,
            string value,
            string code,
            string message
        )
        {
            Entity = entity;
            Id = id;
            Field = field;
            Value = value;
            Code = code;
            Message = message;
        }
    }
}
