using System;

namespace TORLATIX.ValvaRia.MQ
{
	/// <summary>
	/// Factory for creating IMessageCommunicationService instances.
	/// This allows for easy switching between different communication standards.
	/// </summary>
	public static class MessageCommunicationFactory
	{
		/// <summary>
		/// Gets the implementation type to use.
		/// </summary>
		/// <returns>The configured MessageImplementationType.</returns>
		public static MessageImplementationType GetConfiguredImplementationType()
		{
			// Default to NetMQ as it's the only implemented option
			return MessageImplementationType.NetMQ;
		}

		/// <summary>
		/// Gets the serialization type to use.
		/// </summary>
		/// <returns>The configured SerializationType.</returns>
		public static Serialization.MessageSerializerFactory.SerializationType GetConfiguredSerializationType()
		{
			// This returns Xml, while Create's default parameter is Json, so Create() and
			// Create(NetMQ) serialize differently.
			return Serialization.MessageSerializerFactory.SerializationType.Xml;
		}

		/// <summary>
		/// Creates a new IMessageCommunicationService instance with the configured standard.
		/// </summary>
		/// <returns>A new instance of IMessageCommunicationService.</returns>
		public static Abstraction.IMessageCommunicationService Create()
		{
			return Create(GetConfiguredImplementationType(), GetConfiguredSerializationType());
		}
		/// <summary>
		/// Creates a new IMessageCommunicationService instance with the specified type.
		/// </summary>
		/// <param name="type">The type of message implementation to create.</param>
		/// <param name="serializationType">The serialization format to use.</param>
		/// <returns>A new instance of IMessageCommunicationService.</returns>
		public static Abstraction.IMessageCommunicationService Create(
			MessageImplementationType type = MessageImplementationType.NetMQ,
			Serialization.MessageSerializerFactory.SerializationType serializationType = Serialization.MessageSerializerFactory.SerializationType.Json)
		{
			// The serializer is built before the type check, so unsupported types still construct
			// it first.
			var serializer = Serialization.MessageSerializerFactory.Create(serializationType);

			switch (type)
			{
				case MessageImplementationType.NetMQ:
					var messageFactory = new NetMQ.NetMQMessageFactory();
					var socketFactory = new NetMQ.NetMQSocketFactory();
					return new NetMQ.NetMQMessageCommunicationService(messageFactory, socketFactory, serializer);

				case MessageImplementationType.MQTT:
					throw new NotImplementedException("MQTT implementation is not yet available.");

				case MessageImplementationType.NamedPipes:
					throw new NotImplementedException("Named Pipes implementation is not yet available.");

				default:
					throw new NotSupportedException($"Implementation type {type} is not supported.");
			}
		}
	}
}
