/*
 * Parses semicolon-separated legacy payloads by routing on the first field to a factory that
 * builds the matching message object.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.Mapping;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages
{
	internal class CleverscanLegacyMessagDeserializer : ICleverScanDeserializer
	{
		/// <summary>
		/// The key selector takes the first field. Split always returns at least one element, so
		/// First also succeeds on an empty payload, where the key is "".
		/// </summary>
		private ObjectMapper<string, ICleverScanMessage, List<string>> _messageRouter =
			new ObjectMapper<string, ICleverScanMessage, List<string>>(k => k.First());

		public CleverscanLegacyMessagDeserializer()
		{
			_messageRouter
				.On("OPENED", p => new OpenedMessage())
				.On("INITIALIZED", p => new InitializedMessage())
				.On("LOADED", p => new ProjectLoadedMessage())
				.On("CLOSED", p => new ClosedMessage())
				.On("HELLO", p => new HelloMessage())
				.On("PROTOCOL_SELECTED", ParseProtocolSelected);
		}

		public ICleverScanMessage Deserialize(string messageContent)
		{
			// For example, "PROTOCOL_SELECTED;1" becomes ["PROTOCOL_SELECTED", "1"], and the
			// router uses "PROTOCOL_SELECTED" as the key.
			var parameters = messageContent.Split(';').ToList();

			return _messageRouter.Map(parameters);
		}

		/// <summary>
		/// The second field must be an integer, so "PROTOCOL_SELECTED;1" yields Protocol
		/// (CleverScanProtocol)1. A missing or non-numeric field returns null.
		/// </summary>
		private ProtocolSelectedMessage ParseProtocolSelected(List<string> parameters)
		{
			if (parameters.Count < 2)
			{
				return null;
			}

			if (!int.TryParse(parameters[1], out int protocol))
			{
				return null;
			}

			return new ProtocolSelectedMessage { Protocol = (CleverScanProtocol)protocol };
		}
		/// <summary>
		/// The invariant culture makes "1.5" parse the same way on every machine locale, and
		/// NumberStyles.Float also accepts exponents such as "1e3".
		/// </summary>
		private static bool TryParseDecimal(string str, out decimal val)
		{
			return decimal.TryParse(str, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out val);
		}
	}
}
