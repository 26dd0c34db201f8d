/*
 * Wraps Newtonsoft.Json with fixed settings: serializing uses the invariant culture and leaves out
 * null-valued members, and deserializing turns empty input or a parse exception into default(T),
 * logging the exception.
 */
using System;
using System.Globalization;
using TORLATIX.Core.Logs;
using CalveFen.Business.Interfaces;
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.Data.EF.MD
{
    public class JsonService:IJsonService
    {
        public static string Serialize<T>(T obj, bool indented)
        {
            // Because nulls are left out, a property that was null and one that was absent look
            // the same after a round trip.
            var settings = new JsonSerializerSettings
            {
                Formatting = indented ? Formatting.Indented : Formatting.None,
                Culture = CultureInfo.InvariantCulture,
                NullValueHandling = NullValueHandling.Ignore,
            };

            return JsonConvert.SerializeObject(obj, settings);
        }

        public string Serialize(object obj)
        {
            return Serialize(obj, false);
        }

        public T Deserialize<T>(string json)
        {
            // Null or empty text gives default(T) without logging, e.g. null for a reference type
            // or 0 for int.
            if (string.IsNullOrEmpty(json))
            {
                return default(T);
            }
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception ex)
            {
                Logger.Get<JsonMetadataHelper>(VXComponent.Metadata).Exception(ex);
                return default(T);
            }
        }
    }
}
