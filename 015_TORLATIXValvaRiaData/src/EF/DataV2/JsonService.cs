/*
 * Converts objects to and from JSON with Newtonsoft.Json. Serialization uses the invariant culture
 * and leaves out null properties. Deserialization returns the type's default value instead of
 * throwing.
 */
using TORLATIX.Core.Logs;
using Newtonsoft.Json;
using System;
using System.Globalization;
using CalveFen.Business.Interfaces;

namespace TORLATIX.ValvaRia.Data.EF.DataV2
{
    public class JsonService : IJsonService
    {
        public static string Serialize<T>(T obj, bool indented)
        {
            var settings = new JsonSerializerSettings
            {
                Formatting = indented ? Formatting.Indented : Formatting.None,
                Culture = CultureInfo.InvariantCulture,
                NullValueHandling = NullValueHandling.Ignore
            };

            return JsonConvert.SerializeObject(obj, settings);
        }

        public string Serialize(object obj)
        {
            // Produces compact JSON on a single line.
            return Serialize(obj, indented: false);
        }

        public T Deserialize<T>(string json)
        {
            // Null or empty input returns default(T) without calling the parser, for example null
            // for reference types or 0 for int.
            if (string.IsNullOrEmpty(json))
                return default(T);

            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception ex)
            {
                // Any parse exception is logged and then falls through to default(T), so callers
                // cannot tell bad JSON apart from empty input.
                Logger.Get<JsonMetadataHelper>(VXComponent.ValvaRiaDesktop).Exception(ex, "");
            }
            return default(T);
        }
    }
}
