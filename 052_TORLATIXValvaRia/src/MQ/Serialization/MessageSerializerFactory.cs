/*
 * Picks the IMessageSerializer for a SerializationType and defaults to JSON. The exception branch
 * is reached only by values outside the enum's two members, such as a cast integer.
 */
using System;

namespace TORLATIX.ValvaRia.MQ.Serialization
{
    public static class MessageSerializerFactory
    {
        public enum SerializationType
        {
            Xml,
            Json
        }

        public static IMessageSerializer Create(SerializationType type = SerializationType.Json)
        {
            return type switch
            {
                SerializationType.Xml => new XmlMessageSerializer(),
                SerializationType.Json => new JsonMessageSerializer(),
                _ => throw new NotSupportedException($"Serialization type {type} is not supported.")
            };
        }
    }
}
