/*
 * Turns a JSON string into a message. It reads the envelope, takes its payload and copies the
 * envelope's context onto that payload. It returns null when the JSON yields no envelope or no
 * payload.
 */
using Newtonsoft.Json;
using System.IO;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.Json
{
    internal class CleverScanJsonMessageDeserializer : ICleverScanDeserializer
    {
        private readonly JsonSerializer _serializer = JsonSerializer.Create();

        public ICleverScanMessage Deserialize(string messageContent)
        {
            using (var messageReader = new StringReader(messageContent))
            using (var jsonReader = new JsonTextReader(messageReader))
            {
                var wrappedObservation = _serializer.Deserialize<CleverScanMessageWrapper>(jsonReader);
                var message = wrappedObservation?.Payload;
                if (message == null) return null;

                // The context read from the envelope overwrites any Context already set on the
                // deserialized payload.
                message.Context = wrappedObservation.Context;
                return message;
            }
        }
    }
}
