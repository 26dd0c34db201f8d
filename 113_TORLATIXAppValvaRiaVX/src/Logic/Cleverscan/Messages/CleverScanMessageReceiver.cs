/*
 * Turns an incoming CleverScan text payload into a message object through the protocol handler,
 * drops it if it cannot be parsed or is not permitted in viewer mode or without a valid license,
 * and otherwise passes it to the message handler with the call timed. A message that fails to
 * parse is logged and dropped. Exceptions thrown while handling are caught and logged, so they
 * never reach the caller of HandleMessage.
 */
using System;
using System.Diagnostics;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages
{
	internal class CleverScanMessageReceiver
	{
		private static readonly ILogger _logger = Logger.Get<CleverScanMessageReceiver>(VXComponent.CleverScan);
		private readonly CleverScanProtocolHandler _protocolHandler;
		private readonly VxModeProvider _modeProvider;
		private readonly CleverScanMessageHandler _cleverScanMessageHandler;
		private CleverScanProtocol _protocol;

		public CleverScanMessageReceiver(CleverScanProtocolHandler protocolHandler,
			VxModeProvider modeProvider,
			CleverScanMessageHandler cleverScanMessageHandler)
		{
			_protocolHandler = protocolHandler;
			_modeProvider = modeProvider;
			_cleverScanMessageHandler = cleverScanMessageHandler;
		}

		public void SetProtocol(CleverScanProtocol protocol)
		{
			_protocol = protocol;
		}

		public void HandleMessage(string projectPK, string payload, CleverScanContext projectContext)
		{
			_logger.Info(" <= CS: {0}", payload);

			// The protocol handler returns null for any deserialization failure instead of
			// throwing, so this null check is the only parse-error path.
			var message = _protocolHandler.DeserializeMessage(payload);
			if (message == null)
			{
				_logger.Error("Failed to parse message");
				return;
			}


			// The viewer-mode filter runs before handling, so a disallowed message never reaches
			// the handler.
			if (_modeProvider.IsInViewerModeOrHasInvalidLicense())
			{
				if (!CleverScanHelpers.IsMessageAllowedInViewerMode(message))
				{
					_logger.Warning("'{0}' is not allowed in Viewer Mode", message);
					return;
				}
			}

			// The catch keeps one failing message from propagating out of this method.
			try
			{
				_logger.Info("Processing message '{0}'", message);
				var sw = Stopwatch.StartNew();
				_cleverScanMessageHandler.HandleMessageFromCleverscan(message, projectContext);
				sw.Stop();
				_logger.Info("Elapsed = {0}", sw.Elapsed.ToCanonicString());
			}
			catch (Exception ex)
			{
				_logger.Error("Failed to process message: '{0}'", message);
				_logger.Exception(ex, "");
			}
		}
	}
}
