/*
 * Keeps one serializer and one deserializer for each protocol and picks between them by switching
 * on _currentProtocol. Serialization errors propagate to the caller. Deserialization errors,
 * including an unsupported protocol, are logged and turned into a null result, which the receiver
 * treats as a parse failure.
 */
using System;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.Json;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan;
using TORLATIX.Core.Logs;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages
{
	internal class CleverScanProtocolHandler
	{
		private readonly CleverscanLegacyMessageSerializer _legacySerializer = new CleverscanLegacyMessageSerializer();
		private readonly CleverscanLegacyMessagDeserializer _legacyDeserializer = new CleverscanLegacyMessagDeserializer();
		private readonly CleverScanJsonMessageSerializer _jsonSerializer = new CleverScanJsonMessageSerializer();
		private readonly CleverScanJsonMessageDeserializer _jsonDeserializer = new CleverScanJsonMessageDeserializer();
		private readonly ILogger _logger = Logger.Get<CleverScanProtocolHandler>(VXComponent.CleverScan);
		/// <summary>
		/// Legacy is used for both directions until SetProtocol changes it.
		/// </summary>
		private CleverScanProtocol _currentProtocol = CleverScanProtocol.Legacy;

		public string SerializeMessage(ICleverScanMessage message, string context)
		{
			switch (_currentProtocol)
			{
				case CleverScanProtocol.Legacy:
					return _legacySerializer.Serialize(message, context);
				case CleverScanProtocol.Json:
					return _jsonSerializer.Serialize(message, context);
				default:
					// Nothing here catches this exception, so it reaches the sender's caller.
					throw ProtocolNotSupported(_currentProtocol);
			}
		}

		public ICleverScanMessage DeserializeMessage(string message)
		{
			try
			{
				switch (_currentProtocol)
				{
					case CleverScanProtocol.Legacy:
						return _legacyDeserializer.Deserialize(message);
					case CleverScanProtocol.Json:
						return _jsonDeserializer.Deserialize(message);
					default:
						// This throw sits inside the try, so it is caught below and becomes a null
						// return.
						throw ProtocolNotSupported(_currentProtocol);
				}
			}
			catch (Exception ex)
			{
				_logger.Exception(ex, "Failed to deserialize message: " + message);
				return null;
			}
		}

		private NotSupportedException ProtocolNotSupported(CleverScanProtocol protocol)
		{
			return new NotSupportedException($"Protocol {protocol} is not supported");
		}

		/// <summary>
		/// The change affects every later SerializeMessage and DeserializeMessage call made on this
		/// instance.
		/// </summary>
		public void SetProtocol(CleverScanProtocol protocol)
		{
			_logger.Info("SetProtocol = {0}", protocol);

			_currentProtocol = protocol;
		}
	}
}
