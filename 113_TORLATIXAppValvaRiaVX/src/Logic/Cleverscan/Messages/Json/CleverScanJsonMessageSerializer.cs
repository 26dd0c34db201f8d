/*
 * Turns an outgoing message into indented JSON. It looks up the type key for the message's runtime
 * type in MessageKeys.Outgoing, wraps the key, the message and the given context in a
 * CleverScanMessageWrapper, and writes that envelope. A message type with no registered key throws
 * InvalidOperationException before anything is written.
 */
using Newtonsoft.Json;
using System;
using System.IO;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.Json
{
    internal class CleverScanJsonMessageSerializer : ICleverScanSerializer
    {
        private readonly JsonSerializer _serializer =
            JsonSerializer.Create(new JsonSerializerSettings { Formatting = Formatting.Indented });

        public string Serialize(ICleverScanMessage message, string context)
        {
            using (var stringWriter = new StringWriter())
            {
                using (var jsonWriter = new JsonTextWriter(stringWriter))
                {
                    // The lookup uses the exact runtime type, so a subclass of a registered
                    // message class finds no key.
                    if ( !MessageKeys.Outgoing.TryGetValue( message.GetType(), out var messageTypeKey ) )
                    {
                        throw new InvalidOperationException( $"Failed to find key for message {message}" );
                    }

                    var wrapper = new CleverScanMessageWrapper
                    {
                        Type = messageTypeKey,
                        Payload = message,
                        Context = context
                    };
                    _serializer.Serialize(jsonWriter, wrapper);
                }
                // This is read after the JsonTextWriter is disposed, which flushes its buffered
                // output into the StringWriter.
                return stringWriter.ToString();
            }
        }
    }
}
