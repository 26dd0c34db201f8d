using System;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.NetMQ;
using TORLATIX.ValvaRia.MQ.Serialization;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging
{
    /// <summary>
    /// Factory class to create appropriate messaging service instances.
    /// This follows the Factory Method pattern to provide a single point 
    /// of creation for different messaging implementations.
    /// </summary>
    public static class VxMessagingServiceFactory
    {
        /// <summary>
        /// Creates a messaging service based on the application configuration
        /// </summary>
        /// <returns>The configured messaging service implementation</returns>
        public static IVxMessagingService Create()
        {
            // Both settings are read on every call, so configuration changes apply to services
            // created afterwards.
            var implementationType = MessageCommunicationFactory.GetConfiguredImplementationType();
            var serializationType = MessageCommunicationFactory.GetConfiguredSerializationType();
            
            return Create(implementationType, serializationType);
        }
        
        /// <summary>
        /// Creates a messaging service of the specified implementation type
        /// </summary>
        /// <param name="implementationType">The type of messaging implementation to use</param>
        /// <param name="serializationType">The type of serialization to use</param>
        /// <returns>The requested messaging service implementation</returns>
        /// <exception cref="NotSupportedException">Thrown when an unsupported implementation type is requested</exception>
        public static IVxMessagingService Create(
            MessageImplementationType implementationType = MessageImplementationType.NetMQ,
            MessageSerializerFactory.SerializationType serializationType = MessageSerializerFactory.SerializationType.Json)
        {
            // The serializer is built before the transport type is checked, so an unsupported
            // serialization value fails here even when the transport would have thrown later.
            var serializer = MessageSerializerFactory.Create(serializationType);
            
            switch (implementationType)
            {
                case MessageImplementationType.NetMQ:
                    // Only NetMQ returns a service; each call creates a new message factory, so
                    // instances share no factory state.
                    return new NetMQVxMessagingService(new NetMQMessageFactory(), serializer);
                    
                case MessageImplementationType.MQTT:
                    throw new NotImplementedException("MQTT implementation is not yet available.");
                    
                // MQTT and NamedPipes throw NotImplementedException, not NotSupportedException, so
                // callers catching only the documented exception will not catch these.
                case MessageImplementationType.NamedPipes:
                    throw new NotImplementedException("Named Pipes implementation is not yet available.");
                    
                default:
                    // Reached by any enum value not listed above, including integers cast to
                    // MessageImplementationType.
                    throw new NotSupportedException($"Implementation type {implementationType} is not supported.");
            }
        }
    }
}
