/*
 * Holds the string keys of the message protocol and a legacy text serializer. MessageKeys maps
 * incoming type strings to the classes to build, and outgoing classes to the type strings to send;
 * the JSON serializer reads Outgoing to fill the envelope's type field.
 * CleverscanLegacyMessageSerializer writes four message kinds as semicolon-separated text. It
 * routes by runtime type through an ObjectMapper that its constructor fills.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.Mapping;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan.NodeParts;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.TallaDor.UI.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages
{
    #region Messages

    #region Incoming

    internal class MessageKeys
    {
        /// <summary>
        /// Keys as they arrive in incoming messages, each mapped to the class to build. Some keys,
        /// such as HELLO, CREATEOBSERVATION, UPDATEPART and DELETEPART, also appear in Outgoing,
        /// but there they belong to different classes.
        /// </summary>
        public static Dictionary<string, Type> Incoming = new Dictionary<string, Type>
        {
            { "OPENED", typeof(OpenedMessage) },
            { "PROTOCOL_SELECTED", typeof(ProtocolSelectedMessage) },
            { "INITIALIZED", typeof(InitializedMessage) },
            { "ATTACH_SCAN", typeof(AttachScanMessage) },
            { "LOADED", typeof(ProjectLoadedMessage) },
            { "CLOSED", typeof(ClosedMessage) },
            { "HELLO", typeof(HelloMessage) },
            { "CREATEOBSERVATION", typeof(ObservationCreateInCleverscanMessage) },
            { "UPDATEOBSERVATION", typeof(ObservationUpdateInCleverscanMessage) },
            { "DELETEOBSERVATION", typeof(ObservationDeleteInCleverscanMessage) },
            { "SELECTOBSERVATION", typeof(ObservationSelectInCleverscanMessage) },
            { "CHANGED", typeof(ObservationChangedMessage) },
            { "CREATEPART", typeof(PartCreateInCleverscanMessage) },
            { "UPDATEPART", typeof(PartUpdateInCleverscanMessage) },
            { "DELETEPART", typeof(PartDeleteInCleverscanMessage) },
            { "PHOTO_1_2", typeof(ObservationAddPhotosMessage) },
            { "PHOTO_MAIN", typeof(SetMainPhotoMessage) },
            { "REFRESH", typeof(ObservationListRefreshMessage) },
            { "UPDATEDEPTH", typeof(UpdateDepthMessage) },
            { "UPDATECOORDINATES", typeof(UpdateCoordinatesMessage) }
        };

        #endregion Incoming

        #region Outgoing

        /// <summary>
        /// Looked up by exact Type when sending JSON, and each value becomes the envelope's type
        /// field. A message class missing here cannot be sent by the JSON serializer, which throws
        /// for it.
        /// </summary>
        public static Dictionary<Type, string> Outgoing = new Dictionary<Type, string>
        {
            { typeof(InitMessage), "INIT" },
            { typeof(SelectProtocolMessage), "SELECT_PROTOCOL" },
            { typeof(CloseMessage), "CLOSE" },
            { typeof(HelloResponseMessage), "HELLO" },
            { typeof(LoadProjectMessage), "LOADPROJECT" },
            { typeof(ObservationCreateMessage), "CREATEOBSERVATION" },
            { typeof(ObservationUpdateMessage), "UPDATEOBSERVATION" },
            { typeof(ObservationDeleteMessage), "DELETEOBSERVATION" },
            { typeof(ObservationSelectMessage), "SELECTOBSERVATION" },
            { typeof(RejectObservationMessage), "REJECTOBSERVATION" },
            { typeof(PartCreateMessage), "CREATEPART" },
            { typeof(PartUpdateMessage), "UPDATEPART" },
            { typeof(PartDeleteMessage), "DELETEPART" },
            { typeof(PartRejectMessage), "REJECTPART" },
            { typeof(ObservationWindowClosedMessage), "OBSERVATIONISCLOSED" },
            { typeof(ObservationWindowOpenedMessage), "OBSERVATIONISOPEN" },
            { typeof(ScanAttachedMessage), "SCAN_ATTACHED" },
            { typeof(InitializeNodePartsMessage), "INITIALIZE_PARTS" },
        };

        #endregion Outgoing
    }
    #endregion Messages

    /// <summary>
    /// Older wire format: a command name optionally followed by parameters, all joined by
    /// semicolons. Only close, hello response, init and select protocol messages are handled.
    /// </summary>
    internal class CleverscanLegacyMessageSerializer : ICleverScanSerializer
    {
        /// <summary>
        /// Keys are runtime types, so only the classes registered in the constructor are
        /// serialized. Any other message maps to null instead of throwing.
        /// </summary>
        private readonly TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.Mapping.ObjectMapper<Type, string, ICleverScanMessage> _messageRouter =
            new TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.Mapping.ObjectMapper<Type, string, ICleverScanMessage>(m => m.GetType());

        public CleverscanLegacyMessageSerializer()
        {
            // Each registration passes the handler's parameter type as the key. Registering the
            // same type twice throws.
            _messageRouter
                .On<CloseMessage>(SerializeCloseMessage)
                .On<HelloResponseMessage>(SerializeHelloResponseMessage)
                .On<InitMessage>(SerializeInitMessage)
                .On<SelectProtocolMessage>(SerializeSelectProtocolMessage);
        }

		/// <summary>
		/// The context argument is ignored, so this format never carries a context.
		/// </summary>
		public string Serialize(ICleverScanMessage message, string context)
		{
            return _messageRouter.Map(message);
        }

        private string SerializeCloseMessage(CloseMessage closeMessage)
        {
            return PrepareMessage("CLOSE");
        }

        private string SerializeHelloResponseMessage(HelloResponseMessage helloResponseMessage)
        {
            return PrepareMessage("HELLO");
        }

        private string SerializeInitMessage(InitMessage initMessage)
        {
            return PrepareMessage("INIT");
        }

        private string SerializeSelectProtocolMessage(SelectProtocolMessage selectProtocolMessage)
        {
            // The protocol is sent as its integer enum value; a value of 2, for example, gives
            // "SELECT_PROTOCOL;2".
            return PrepareMessage("SELECT_PROTOCOL", ((int) selectProtocolMessage.Protocol).ToString());
        }

        /// <summary>
        /// Joins the command and its parameters with semicolons: PrepareMessage("CLOSE") gives
        /// "CLOSE", and PrepareMessage("SELECT_PROTOCOL", "1") gives "SELECT_PROTOCOL;1". A null
        /// parameter array counts as no parameters.
        /// </summary>
        private string PrepareMessage(string msg, params string[] parameters)
        {
            return string.Join(";", new[] { msg }.Concat(parameters ?? new string[0]));
        }
    }
}
