/*
 * Serializes an object as a JSON array of its property values instead of a keyed object, and reads
 * such an array back by position. Both directions walk the same filtered property list from the
 * contract resolver, so array order follows the contract's property order, which JsonProperty
 * Order can change. Properties that are ignored, not readable or not writable take no array slot.
 * CanConvert accepts every type, and a type that does not resolve to an object contract fails with
 * JsonSerializationException.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.Json
{
    internal class ObjectToArrayConverter : JsonConverter
    {
        #region Overrides of JsonConverter

        public override bool CanConvert(Type objectType)
        {
            return true;
        }

        /// <summary>
        /// Shared by write and read so both skip the same properties and the positions line up. For
        /// example, a getter-only property is skipped both ways.
        /// </summary>
        private static bool ShouldSkip(JsonProperty property)
        {
            return property.Ignored || !property.Readable || !property.Writable;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // A null value would throw here, since GetType is called before any null check.
            var type = value.GetType();

            if (!(serializer.ContractResolver.ResolveContract(type) is JsonObjectContract contract))
                throw new JsonSerializationException("invalid type " + type.FullName);
            writer.WriteStartArray();

            foreach (var property in contract.Properties.Where(p => !ShouldSkip(p)))
            {
                var propertyValue = property.ValueProvider.GetValue(value);

                // A property-level converter writes the value itself. Otherwise the serializer
                // handles it, including nested objects.
                if (property.Converter != null)
                    property.Converter.WriteJson(writer, propertyValue, serializer);
                else
                    serializer.Serialize(writer, propertyValue);
            }

            writer.WriteEndArray();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue,
            JsonSerializer serializer)
        {
            // A JSON null returns null before any array is loaded.
            if (reader.TokenType == JsonToken.Null)
                return null;
            var array = JArray.Load(reader);
            if (!(serializer.ContractResolver.ResolveContract(objectType) is JsonObjectContract contract))
                throw new JsonSerializationException("invalid type " + objectType.FullName);

            // Fills the instance passed in if there is one, or else creates one with the
            // contract's default creator.
            var value = existingValue ?? contract.DefaultCreator();
            // Zip stops at the shorter sequence. With three properties and a two-item array, the
            // third property keeps its default value, and any extra array items are ignored.
            foreach (var item in contract.Properties.Where(p => !ShouldSkip(p)).Zip(array, (p, v) => (v, p)))
            {
                // Each element is converted to the property's declared type with the outer
                // serializer, so its converters apply.
                var convertedValue = item.v.ToObject(item.p.PropertyType, serializer);
                item.p.ValueProvider.SetValue(value, convertedValue);
            }

            return value;
        }

        #endregion
    }
}
