using System;
using Newtonsoft.Json;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.Json
{
    /// <summary>
    /// A Json.NET converter that serializes <see cref="System.Guid"/> values
    /// without dashes (the "N" format: 32 hex digits, no separators),
    /// and can still deserialize both dashless and dashed GUIDs.
    /// </summary>
    public class DashlessGuidConverter : JsonConverter
    {
        /// <summary>
        /// Singleton instance to be shared across the app to avoid re-instantiation.
        /// </summary>
        public static DashlessGuidConverter Instance { get; } = new DashlessGuidConverter();

        public override bool CanRead => true;
        public override bool CanWrite => true;

        /// <summary>
        /// Matches Guid and Guid?, and also object, since object is assignable from Guid.
        /// </summary>
        public override bool CanConvert(Type objectType)
            => objectType.IsAssignableFrom(typeof(Guid)) ||
               objectType.IsAssignableFrom(typeof(Guid?));

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value is null)
            {
                writer.WriteValue((string)null);
                return;
            }

            // Anything that is neither null nor a Guid writes nothing, which can leave the JSON
            // writer in an invalid state.
            if (value is Guid g)
                writer.WriteValue(g.ToString("N")); // dashless: 32 hex digits
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Accept strings from the wire, with or without dashes
            var s = reader.Value as string;
            // Guid.TryParse accepts both "N" and dashed forms. Null, non-string or unparsable
            // tokens all end up as Guid.Empty, never as null.
            if (s != null && Guid.TryParse(s, out var g))
                return g;

            return default(Guid);
        }
    }
}
