/*
 * Serializes an outgoing message in the protocol handler's current format and publishes it on the
 * "Cleverscan" channel through the MQHandler singleton, keyed by the current project's primary
 * key. Nothing is published when there is no current project.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages
{
	internal class CleverScanMessageSender
	{
		private readonly CleverScanProtocolHandler _protocolHandler;
		private readonly ILogger _logger = Logger.Get<CleverScanMessageSender>(VXComponent.CleverScan);
		private CleverScanProtocol _protocol;

		public CleverScanMessageSender(CleverScanProtocolHandler protocolHandler)
		{
			_protocolHandler = protocolHandler;
		}

		public void SetProtocol(CleverScanProtocol protocol)
		{
			_protocol = protocol;
		}

		public void Send(ICleverScanMessage message, string context = null)
		{
			// Serialization runs before the project check, so an unsupported-protocol exception
			// from the handler is thrown even when no project is open.
			var payload = _protocolHandler.SerializeMessage(message, context);

			var project = WCProject.CurrentProject;

			if (project == null)
			{
				_logger.Warning("Cannot send message to CleverScan, project is null");
				return;
			}

			_logger.Info(" => CS: {0}", message);
			// The payload of InitializeNodePartsMessage is kept out of the log, and only the
			// message object itself is logged.
			if (message is InitializeNodePartsMessage)
			{
				_logger.Info(" => CS: {0}", "InitializeNodePartsMessage logging skipped due to its length");
			}
			else
			{
				_logger.Info(" => CS: {0}", payload);
			}

			MQHandler.GetInstance().Publish(project.ThisProject.PRJ_PK.ToString(), "Cleverscan", null, payload);
		}
	}
}
