/*
 * Reads an incoming JSON envelope with "type", "payload" and "context" fields into a
 * CleverScanMessageWrapper. The payload's class is chosen by looking up the type string in
 * MessageKeys.Incoming. The converter only reads: CanWrite is false and WriteJson throws.
 * CanConvert also throws, so the converter works only when attached directly to a type or
 * property, not when added to a serializer's converter list.
 */
using System;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.Json
{
    internal class CleverScanMessageWrapperConverter : JsonConverter
    {
        #region Overrides of JsonConverter

        public override bool CanConvert(Type objectType)
        {
            throw new NotSupportedException();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue,
            JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;
            var jsonObject = Newtonsoft.Json.Linq.JObject.Load(reader);
            var contract =
                (JsonObjectContract)serializer.ContractResolver.ResolveContract(objectType);
            // Reuses the instance passed in by the serializer, or else builds one with the
            // contract's default creator. The cast on the contract requires objectType to resolve
            // to an object contract.
            var message = existingValue as CleverScanMessageWrapper ??
                          (CleverScanMessageWrapper)contract.DefaultCreator();
            // "type" is matched case-insensitively, while "payload" and "context" below are looked
            // up by exact name. An absent "type" key makes GetValue return null, and ToString then
            // throws.
            var typeToken = jsonObject.GetValue("type", StringComparison.OrdinalIgnoreCase).ToString();
            if (!MessageKeys.Incoming.TryGetValue(typeToken, out var messageType))
                throw new Exception("Unknown message type: " + typeToken);
            // ToObject without a serializer argument uses Json.NET's default serializer, so the
            // outer serializer's settings do not apply to the payload. The as cast gives null when
            // the payload is JSON null or its class is not an ICleverScanMessage.
            var typedMessage = jsonObject.GetValue("payload").ToObject(messageType) as ICleverScanMessage;
            if (typedMessage == null)
                throw new Exception("Failed to deserialize message of type: " + typeToken);
            // A JSON null context becomes a null string.
            var context = jsonObject.GetValue("context").ToObject<string>();
            message.Type = typeToken;
            message.Payload = typedMessage;
            message.Context = context;
            return message;
        }

        public override bool CanWrite => false;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
