/*
 * Adapts Newtonsoft.Json to RestSharp's serializer and deserializer interfaces and registers the
 * adapter on a RestClient for the common JSON content types. The adapter writes and reads through
 * the JsonSerializer it is given at construction. The Default factory builds an adapter whose
 * serializer skips null values.
 */
using RestSharp;
using RestSharp.Deserializers;
using RestSharp.Serialization;
using RestSharp.Serializers;
using System.IO;
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.WebIntegration.WebApi
{
    public class NewtonsoftJsonSerializer : ISerializer, IDeserializer
    {
        private JsonSerializer serializer;

        public NewtonsoftJsonSerializer(JsonSerializer serializer)
        {
            this.serializer = serializer;
        }

        /// <summary>
        /// Always reports application/json; the setter discards any value, so RestSharp cannot
        /// change it.
        /// </summary>
        public string ContentType
        {
            get { return "application/json"; }
            set { }
        }

        /// <summary>
        /// DateFormat, Namespace and RootElement exist only to satisfy the interfaces, and nothing
        /// in this class reads them.
        /// </summary>
        public string DateFormat { get; set; }

        public string Namespace { get; set; }

        public string RootElement { get; set; }

        public string Serialize(object obj)
        {
            using (var stringWriter = new StringWriter())
            {
                using (var jsonTextWriter = new JsonTextWriter(stringWriter))
                {
                    serializer.Serialize(jsonTextWriter, obj);

                    return stringWriter.ToString();
                }
            }
        }

        /// <summary>
        /// Parses the raw response text with the configured serializer, whatever content type the
        /// response declared.
        /// </summary>
        public T Deserialize<T>(IRestResponse response)
        {
            using (var stringReader = new StringReader(response.Content))
            {
                using (var jsonTextReader = new JsonTextReader(stringReader))
                {
                    return serializer.Deserialize<T>(jsonTextReader);
                }
            }
        }

        /// <summary>
        /// Each read builds a new adapter around a fresh JsonSerializer, so no two callers share
        /// serializer settings or state.
        /// </summary>
        public static NewtonsoftJsonSerializer Default
        {
            get
            {
                return new NewtonsoftJsonSerializer(new JsonSerializer()
                {
                    // This one and only change from JsonSerializer defatuls
                    NullValueHandling = NullValueHandling.Ignore
                });
            }
        }
    }

    public static class RestSharpExtensions
    {
        /// <summary>
        /// Registers the Newtonsoft deserializer for five JSON media types, including the "*+json"
        /// wildcard, and returns the same client so the call can be chained after construction.
        /// </summary>
        public static RestClient AddJsonDeserializer(this RestClient client)
        {
            client.AddHandler("application/json", () => NewtonsoftJsonSerializer.Default);
            client.AddHandler("text/json", () => NewtonsoftJsonSerializer.Default);
            client.AddHandler("text/x-json", () => NewtonsoftJsonSerializer.Default);
            client.AddHandler("text/javascript", () => NewtonsoftJsonSerializer.Default);
            client.AddHandler("*+json", () => NewtonsoftJsonSerializer.Default);
            return client;
        }
    }
}
