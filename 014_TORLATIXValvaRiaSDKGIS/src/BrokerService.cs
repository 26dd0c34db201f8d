/*
 * Connects to a broker over NetMQ, with a subscriber socket on the configured port and a dealer
 * socket on the next port, and turns its XML messages into SDK entities and events.
 * StartCommunication opens both sockets, asks for the project id and starts a long-running loop
 * that drains both sockets and dispatches payloads through three lookup tables filled by the
 * constructor. Outside the init phase, that loop hands the collected received and deleted
 * entities, pending selections and postprocessing messages to subscribers. Subscriptions and
 * requests are built from the project id, so listening starts only after the project id reply
 * arrives. Entity changes go out as single messages or in batches of up to 5000 entities, either
 * at once or queued on a transaction for CommitTransaction, and batch ids stay tracked under a
 * lock until a BatchId reply or a batch error reports the outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using NetMQ;
using NetMQ.Sockets;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using TORLATIX.ValvaRia.MQ;
using System.Xml;
using TORLATIX.ValvaRia.MQData;

namespace TORLATIX.ValvaRia.SDK.GIS
{
    /// <summary>
    /// Single shared instance (see Instance) whose state is written both by callers on their own
    /// threads and by the messaging task; _processedBatchIds is the one collection changed under a
    /// lock, since both the send methods and the messaging task change it.
    /// </summary>
    internal sealed class BrokerService : IBrokerService, IDisposable
    {
        /// <summary>
        /// Private so that the one instance is the one Nested creates; the handler tables are
        /// filled here once, before any socket exists.
        /// </summary>
        private BrokerService()
        {
            RegisterHandlers();
        }

        #region Messaging
        private const string HeartBeat = "/HeartBeat/";

        /// <summary>
        /// Maps element names in CMD and batch payloads to actions: create, modify, delete and
        /// batchdelete set the current operation, entity tags parse an entity into the received or
        /// deleted list, and BatchId completes a tracked batch.
        /// </summary>
        private Dictionary<string, Action<XmlReader>> VxMessageHandlers = new Dictionary<string, Action<XmlReader>>();
        /// <summary>
        /// Maps upper-cased element names of subscribed notifications to handlers; most of them
        /// only store pending state that the messaging loop delivers at the end of a pass.
        /// </summary>
        private Dictionary<string, Action<XmlReader>> SubscribeCallbackHandlers = new Dictionary<string, Action<XmlReader>>();
        /// <summary>
        /// Keyed by the third topic segment of an error message; only batch errors have a handler,
        /// and other error kinds are dropped.
        /// </summary>
        private Dictionary<string, Action<byte[]>> ErrorHandlers = new Dictionary<string, Action<byte[]>>();

        /// <summary>
        /// Set by the create, modify or delete elements of the payload being parsed and read by
        /// ParseAndProcess; CmdCallback resets it before and after each payload so that one
        /// message's operation does not carry into the next.
        /// </summary>
        private CMD_op _cmdOperation = CMD_op.CMD_none;
        /// <summary>
        /// Reference time for ComputeDelay; set when a connection is opened.
        /// </summary>
        private DateTime lastPublishedMessageTime = DateTime.Now;

        /// <summary>
        /// True between StartInitPhase and the currentsection reply; while it is set, received
        /// entities accumulate across loop passes instead of being delivered and cleared.
        /// </summary>
        private bool _initPhase;
        /// <summary>
        /// Set when the currentsection reply ends the init phase, copied into the next
        /// TransmissionFinished and then cleared.
        /// </summary>
        private bool _initFinished;
        /// <summary>
        /// Whether job position data is wanted; StartListening subscribes to it only when this is
        /// set.
        /// </summary>
        private bool _readRemediationData;
        private bool _isConnected;
        private VxConnectionMode _connectionMode;

        /// <summary>
        /// Seconds without a heartbeat or delivered data after which each loop pass raises
        /// ConnectionLost.
        /// </summary>
        private const int MAX_VX_INACTIVITY_SECONDS = 120;
        private DateTime _lastActivityTime;
        /// <summary>
        /// Latest selection of a section, node or geoarea; a later one in the same pass replaces
        /// it, and the loop raises EntitySelectedInVx with it and then clears it.
        /// </summary>
        private SelectedEntityEventArgs _selectEntityRequestData;
        /// <summary>
        /// Same for observation and distance selections, kept apart from entity selections so that
        /// both kinds can be delivered in one pass.
        /// </summary>
        private SelectedEntityEventArgs _selectPositionRequestData;
        private ConnectedApplicationType _connectedApplicationType;
        private bool _messageReceivingPhase;
        /// <summary>
        /// Empty until the projectid reply; every topic and request path is built from it, and
        /// CloseConnections resets it.
        /// </summary>
        private string _projectPk = Guid.Empty.ToString();
        private string _host = "127.0.0.1";
        /// <summary>
        /// Subscriber port; the dealer uses the next port, 48801 by default.
        /// </summary>
        private int _port = 48800;

        /// <summary>
        /// Replaced with new lists rather than cleared, because TransmissionFinished hands the
        /// current list objects to subscribers.
        /// </summary>
        private List<WCEntity> _receivedObjects = new List<WCEntity>();
        private List<WCEntity> _deletedObjects = new List<WCEntity>();
        /// <summary>
        /// POSTPROCESSING notifications held back until the pass's entities and selections have
        /// been delivered.
        /// </summary>
        private List<MQMessage> _postprocessingMessages = new List<MQMessage>();
        /// <summary>
        /// Zero, or anything up to 1 ms, means no initialization timeout.
        /// </summary>
        private TimeSpan connectionInitializationTimeout;
        /// <summary>
        /// Largest number of entities per batch message.
        /// </summary>
        private readonly int BATCH_PART_SIZE = 5000;
        /// <summary>
        /// Batch ids that were sent and not yet reported as finished or faulted; guarded by a lock
        /// on the set itself.
        /// </summary>
        private HashSet<Guid> _processedBatchIds = new HashSet<Guid>();

        public event EventHandler<TransmissionFinishedEventArgs> TransmissionFinished;
        public event EventHandler ConnectionLost;
        public event EventHandler ReinitializeRequired;
        public event EventHandler<RestrictionsLevelChangedArgs> RestrictionLevelChanged;
        public event EventHandler ReinitializeGeoareaRequied;
        public event EventHandler SectionPageChangedInVX;
        public event EventHandler InitPhaseStarted;
        public event EventHandler MessageReceivingPhaseStarted;
        public event EventHandler InitPhaseCompleted;
        public event EventHandler MessageReceivingPhaseCompleted;
        public event EventHandler<ApplyMeasurementShapeToSectionEventArgs> ApplyMeasurementShapeToSection;
        public event EventHandler<SelectedEntityEventArgs> EntitySelectedInVx;
        public event EventHandler<ReceivedVisibleRowKeysEventArgs> ReceivedVisibleRowKeys;
        public event EventHandler<ReceivedThemeEventArgs> ReceivedTheme;
        public event EventHandler<ReceivedSectionMeasurementEventArgs> ReceivedSectionMeasurement;
        public event EventHandler<ReceivedLogoEventArgs> ReceivedLogo;
        public event EventHandler<BatchProcessingEventArgs> BatchProcessing;
        public event EventHandler<MessageHandlerEventArgs> MessageReceived;
        public event EventHandler<MessageHandlerEventArgs> VxProjectOpened;
        public event EventHandler<MessageHandlerEventArgs> VxProjectClosed;
        public event EventHandler<OptionsReceivedEventArgs> OptionsReceived;

        /// <summary>
        /// Dealer on port + 1, used for requests and their replies.
        /// </summary>
        private DealerSocket _request;
        /// <summary>
        /// Subscriber on the base port, filtered by the topic prefixes registered in
        /// StartListening.
        /// </summary>
        private SubscriberSocket _subscribe;

        private Task MessagingTask;
        private CancellationTokenSource tokenSource;

        /// <summary>
        /// Sets connection and communication variables
        /// </summary>
        /// <param name="host"></param>
        /// <param name="port">If port is null, port 48800 is used</param>
        public void SetConnectionData(IPAddress host, int? port)
        {
            _host = host.ToString();
            // A null port keeps the current one, which is 48800 unless it was set before.
            if (port != null)
            {
                _port = port.Value;
            }
        }

        /// <summary>
        /// The order matters: InitConnection sends the projectid request, StartInitPhase makes the
        /// loop hold entities, and the lists and the token must exist before the task reads them.
        /// The default timeout disables the initialization timer.
        /// </summary>
        public void StartCommunication(ConnectedApplicationType applicationType, TimeSpan timeout = default(TimeSpan))
        {
            _connectedApplicationType = applicationType;
            InitConnection();
            StartInitPhase();
            _deletedObjects = new List<WCEntity>();
            _receivedObjects = new List<WCEntity>();
            tokenSource = new CancellationTokenSource();
            connectionInitializationTimeout = timeout;
            // StartNew on an async method returns a task of a task; Unwrap gives the loop's own
            // task, so CloseConnections can wait for the loop to finish.
            MessagingTask = Task.Factory.StartNew(MessageProcessAction, tokenSource.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default).Unwrap();
        }

        public void StopCommunication()
        {
            CloseConnections();
        }

        private void ReinitializeHandler(XmlReader reader)
        {
            ReinitializeRequired?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Reads the vxUserLevel attribute of the first userLevel element; a missing element or a
        /// non-numeric value leaves the level at 0, which is still reported.
        /// </summary>
        private void VxUserRestrictionsLevel(byte[] data)
        {
            var restrictionLevel = 0;
            ParseWith(data, reader =>
            {
                if (reader.ReadToFollowing("userLevel"))
                {
                    int.TryParse(reader.GetAttribute("vxUserLevel"), out restrictionLevel);
                }
            });

            RestrictionLevelChanged?.Invoke(this, new RestrictionsLevelChangedArgs { RestrictionsLevel = restrictionLevel });
        }

        /// <summary>
        /// Reacts only in passive mode: it reloads the visible sections, renews the remediation
        /// subscription and re-enters the init phase so that incoming entities are held.
        /// </summary>
        private void SectionPageChanged(XmlReader obj)
        {
            if (_connectionMode == VxConnectionMode.Passive)
            {
                SectionPageChangedInVX?.Invoke(this, new EventArgs());
                SendRequest("init", "VISIBLESECTIONSANDCONNECTED");
                if (_readRemediationData)
                {
                    // Clearing the flag first lets ReadRemediationMessages take its
                    // subscribe-and-request path again instead of returning early.
                    _readRemediationData = false;
                    ReadRemediationMessages();
                }
                StartInitPhase();
            }
        }

        /// <summary>
        /// Opens fresh sockets to host:port and host:port+1 and asks for the project id; the reply
        /// arrives on the dealer and is handled in the messaging loop, which then starts listening.
        /// </summary>
        private void InitConnection()
        {
            lastPublishedMessageTime = DateTime.Now;
            _subscribe = new SubscriberSocket();
            _subscribe.Options.ReceiveHighWatermark = 0;
            _subscribe.Connect(string.Format("tcp://{0}:{1}", _host, _port));

            _request = new DealerSocket();
            _request.Options.ReceiveHighWatermark = 0;
            _request.Connect(string.Format("tcp://{0}:{1}", _host, _port + 1));
            // Sent with the current _projectPk, which is still the empty id on the first connect.
            SendRequest("projectid");
        }

        /// <summary>
        /// Sends the closed notice first, while the dealer still exists. With killMessagingTask
        /// false the loop keeps running; the PROJECT_OPEN branch calls it that way from inside the
        /// loop, where waiting on its own task would never return.
        /// </summary>
        public void CloseConnections(bool killMessagingTask = true)
        {
            SendClosedMessage();
            if (killMessagingTask)
            {
                // Nothing was started, so there is no task or socket state to tear down.
                if (tokenSource == null)
                    return;
                tokenSource.Cancel();
                if (MessagingTask == null)
                {
                    _isConnected = false;
                    return;
                }
                // Blocks until the loop notices the cancellation, so the sockets are not disposed
                // while the loop still uses them.
                MessagingTask.Wait();
            }

            _isConnected = false;

            if (_subscribe != null)
            {
                _subscribe.Dispose();
                _subscribe = null;
            }
            if (_request != null)
            {
                _request.Dispose();
                _request = null;
            }
            MessagingTask = null;
            // Back to the empty id, so the next projectid request and its subscriptions start
            // fresh.
            _projectPk = Guid.Empty.ToString();
        }

        /// <summary>
        /// Full load: subscribes to every table with a data request, then asks for the user level
        /// and the current section; the currentsection reply ends the init phase.
        /// </summary>
        public void RequestAllValvaRiaVXData()
        {
            StartListening(true);
            SendRequest("vxUserLevel");
            SendRequest("currentsection");
            SendAliveMessage();
        }

        /// <summary>
        /// Used when a connection mode is given: subscribes without requesting table data, except
        /// for project and geoarea, then asks for template data and the visible sections.
        /// </summary>
        public void RequestVisibleSectionsAndConnected()
        {
            StartListening(false);
            SendRequest("init", "GETTEMPLATEDATA");
            SendRequest("init", "VISIBLESECTIONSANDCONNECTED");
            SendAliveMessage();
        }

        /// <summary>
        /// Subscribes the socket to every notification topic under the current project id and to
        /// the CMD topic of each table; requestData also sends an init request per table so that
        /// its current content is pushed back. In this method project and geoarea are always
        /// requested.
        /// </summary>
        private void StartListening(bool requestData)
        {
            _subscribe.Subscribe(HeartBeat);

            Subscribe("reinitialize", "PROJECT_REINITIALIZE");
            Subscribe("THEME", "THEME");
            Subscribe("VISIBLE_ROW_KEYS", "VISIBLE_ROW_KEYS");
            Subscribe("SELECT_RANGE", "Section_RANGE");
            Subscribe("SELECT_RANGE", "Manhole_RANGE");
            Subscribe("wordorder", "WORKORDER_CHANGED");
            Subscribe("SelectDirection", null);
            Subscribe("SelectDirectionEnd", null);
            Subscribe("ShiftNode", null);
            Subscribe("PlotNode", null);
            Subscribe("CalibrationStart", null);
            Subscribe("CalibrationEnd", null);
            Subscribe("setInspectionDirection", null);
            Subscribe("PROJECT_CLOSE", null);
            // VX_CLOSED is also subscribed under the empty project id, so it still arrives when no
            // project id is known.
            _subscribe.Subscribe(MQMessageUtil.CreatePath(Guid.Empty.ToString(), "VX_CLOSED", null));
            Subscribe("VX_CLOSED", null);
            Subscribe("batch", "Entities");
            Subscribe("DistanceChanged", null);
            Subscribe("POSTPROCESSING", "APPLYMEASUREMENTSHAPETOSECTION");
            Subscribe("error", "batch");
            Subscribe("SECTIONPAGECHANGED", null);
            Subscribe("select", MQNode.sTableName);
            Subscribe("select", MQNodePart.sTableName);
            Subscribe("select", MQNodeEntry.sTableName);
            Subscribe("select", MQNodeInspection.sTableName);
            Subscribe("select", MQNodeObservation.sTableName);
            Subscribe("select", MQSection.sTableName);
            Subscribe("select", MQSectionInspection.sTableName);
            Subscribe("select", MQSectionObservation.sTableName);
            Subscribe("select", MQGeoarea.sTableName);
            Subscribe("select", MQDocu.sTableName);

            SubscribeCmd(MQProject.sTableName, true);
            SubscribeCmd(MQNode.sTableName, requestData);
            SubscribeCmd(MQNodePart.sTableName, requestData);
            SubscribeCmd(MQNodeEntry.sTableName, requestData);
            SubscribeCmd(MQNodeInspection.sTableName, requestData);
            SubscribeCmd(MQNodeObservation.sTableName, requestData);
            SubscribeCmd(MQSecStat.sTableName, requestData);
            SubscribeCmd(MQSection.sTableName, requestData);
            SubscribeCmd(MQSectionInspection.sTableName, requestData);
            SubscribeCmd(MQSectionMeasurement.sTableName, requestData);
            SubscribeCmd(MQSectionObservation.sTableName, requestData);
            SubscribeCmd(MQSectionObservationMedia.sTableName, requestData);
            SubscribeCmd(MQDocu.sTableName, requestData);
            SubscribeCmd(MQGeoarea.sTableName, true);
            if (_readRemediationData)
            {
                SubscribeCmd(MQJobPosition.sTableName, requestData);
            }
        }

        /// <summary>
        /// Tells the broker which kind of client is connected; other application types send
        /// nothing.
        /// </summary>
        private void SendAliveMessage()
        {
            switch (_connectedApplicationType)
            {
                case ConnectedApplicationType.ValvaRiaMap:
                case ConnectedApplicationType.ValvaRiaApp:
                    SendRequest("aliveMap");
                    break;
                case ConnectedApplicationType.AlnoLor:
                    SendRequest("alive3D");
                    break;
            }
        }

        /// <summary>
        /// Sent before the sockets close so the broker learns that this client is gone; other
        /// application types send nothing.
        /// </summary>
        private void SendClosedMessage()
        {
            switch (_connectedApplicationType)
            {
                case ConnectedApplicationType.ValvaRiaMap:
                case ConnectedApplicationType.ValvaRiaApp:
                    SendRequest("closedMap");
                    break;
                case ConnectedApplicationType.AlnoLor:
                    SendRequest("closed3D");
                    break;
            }
        }

        /// <summary>
        /// When connected, subscribes to job positions and requests their data at once; otherwise
        /// only the flag is set, and StartListening picks it up when listening begins.
        /// </summary>
        public void ReadRemediationMessages()
        {
            if (!_readRemediationData)
            {
                if (_isConnected)
                    SubscribeCmd(MQJobPosition.sTableName, true);
                _readRemediationData = true;
            }
        }

        /// <summary>
        /// Unsubscribes only when connected; the flag is cleared either way, so later listening
        /// skips job positions.
        /// </summary>
        public void StopReadingRemediationMessages()
        {
            if (_readRemediationData)
            {
                if (_isConnected)
                    UnsubscribeCmd(null, MQJobPosition.sTableName);
                _readRemediationData = false;
            }
        }
        #endregion


        /// <summary>
        /// Nested holds the instance in a static readonly field, so it is built on first access of
        /// this property, and the runtime constructs it only once.
        /// </summary>
        internal static IBrokerService Instance
        {
            get { return Nested.Instance; }
        }

        private class Nested
        {
            public static IBrokerService Instance
            {
                get
                {
                    return instance;
                }
            }
            static readonly IBrokerService instance = new BrokerService();
        }

        public bool IsConnectedToVx => _isConnected;

        /// <summary>
        /// An empty id marks the entity as new, so its XML is written as create; the message
        /// command is modify in both cases. Returns false when the entity yields no XML, otherwise
        /// the send or queue result.
        /// </summary>
        public bool SendModifyEntityMessage(MQEntity entity, MQTransaction transaction = null)
        {

            var command = entity.m_id != Guid.Empty ? "modify" : "create";
            var content = entity.ToXML(command);
            if (content is null)
                return false;
            return SendMQRequest("modify", entity.m_xmltag, content.ToString(), null, transaction);
        }

        public bool SendEntitiesBatch(IEnumerable<MQEntity> entitiesBatch, MQTransaction transaction = null)
        {
            return SendEntitiesBatch("batch", entitiesBatch, transaction);
        }

        /// <summary>
        /// Builds a bare entity of each given type that carries only the id, so the delete batch
        /// names what to remove without full content.
        /// </summary>
        public bool SendDeleteEntitiesBatch(IDictionary<Guid, EntityType> entities, MQTransaction transaction = null)
        {
            return SendEntitiesBatch("batchdelete", entities.Select(e =>
            {
                var prepEntity = Model.DTOFactory.PrepareEntity(e.Value);
                prepEntity.m_id = e.Key;
                return prepEntity;
            }), transaction);
        }

        /// <summary>
        /// Splits the entities into parts of BATCH_PART_SIZE that share one batch id. For 12000
        /// entities i is 2, so the parts start at 0, 5000 and 10000, and the last takes 12000 -
        /// 10000 = 2000. Without a transaction the id is tracked and BatchProcessing is raised once
        /// the first part is sent; with one, the id goes into the transaction for CommitTransaction
        /// to track.
        /// </summary>
        private bool SendEntitiesBatch(string command, IEnumerable<MQEntity> entitiesBatch, MQTransaction transaction = null)
        {
            if (!(command == "batch" || command == "batchdelete"))
            {
                return false;
            }
            // An unknown command, a null input or an empty input returns false and sends nothing.
            if (entitiesBatch == null || entitiesBatch.Count() == 0)
                return false;
            var batchId = Guid.NewGuid();
            bool result = true;
            for (var i = (entitiesBatch.Count() / BATCH_PART_SIZE), offSet = 0; offSet <= i; offSet++)
            {
                bool isLastPart = (offSet == i);
                var localOffSet = offSet * BATCH_PART_SIZE;
                var entitiesPart = entitiesBatch.Skip(localOffSet).Take(isLastPart ? entitiesBatch.Count() - localOffSet : BATCH_PART_SIZE);
                result &= SendMQRequest(command, "Entities", MQEntity.ToXML(entitiesPart, command, batchId.ToString()).ToString(), null, transaction);
                // result is checked after the first part, so a failed first part leaves the batch
                // untracked and raises no event.
                if (result && offSet == 0 && transaction == null)
                {
                    lock (_processedBatchIds)
                        _processedBatchIds.Add(batchId);
                    BatchProcessing?.Invoke(this, new BatchProcessingEventArgs { BatchId = batchId, Finished = false });
                }
                else if (transaction != null)
                {
                    transaction.Batches.Add(batchId);
                }
            }
            // The result is false if any part failed to send.
            return result;
        }

        /// <summary>
        /// With a transaction the message is only queued and true is returned; otherwise it is sent
        /// at once on the dealer. Either way it is built with the current project id.
        /// </summary>
        public bool SendMQRequest(string command, string objectType = null, string payload = null, byte[] byteArray = null, MQTransaction transaction = null)
        {
            var mqMessage = MQMessageUtil.CreateMQMessage(_projectPk, command, objectType, payload, byteArray);
            if (transaction != null)
            {
                transaction.Add(mqMessage);
                return true;
            }
            return SendMessage(mqMessage, _request);
        }


        #region transmission events
        /// <summary>
        /// Keys are element names, table names or notification names; Dictionary.Add throws on a
        /// duplicate key, and the constructor runs this once.
        /// </summary>
        private void RegisterHandlers()
        {
            VxMessageHandlers.Add("create", CreateHandler);
            VxMessageHandlers.Add("modify", ModifyHandler);
            VxMessageHandlers.Add("delete", DeleteHandler);
            VxMessageHandlers.Add("valuelist", ValueListHandler);
            VxMessageHandlers.Add("templatecaption", TemplateCaptionHandler);
            // Each entity tag creates a fresh object per element and lets ParseAndProcess fill it
            // and file it by the current operation.
            VxMessageHandlers.Add(MQProject.sXMLTag, reader => this.ParseAndProcess(reader, new WCProject()));
            VxMessageHandlers.Add(MQNode.sXMLTag, reader => this.ParseAndProcess(reader, new WCNode()));
            VxMessageHandlers.Add(MQNodeEntry.sXMLTag, reader => this.ParseAndProcess(reader, new WCNodeEntry()));
            VxMessageHandlers.Add(MQNodePart.sXMLTag, reader => this.ParseAndProcess(reader, new WCNodePart()));
            VxMessageHandlers.Add(MQNodeInspection.sXMLTag, reader => this.ParseAndProcess(reader, new MQNodeInspection()));
            VxMessageHandlers.Add(MQNodeObservation.sXMLTag, reader => this.ParseAndProcess(reader, new MQNodeObservation()));
            VxMessageHandlers.Add(MQSection.sXMLTag, reader => this.ParseAndProcess(reader, new WCSection()));
            VxMessageHandlers.Add(MQSectionInspection.sXMLTag, reader => this.ParseAndProcess(reader, new WCSectionInspection()));
            VxMessageHandlers.Add(MQSectionObservation.sXMLTag, reader => this.ParseAndProcess(reader, new WCSectionObservation()));
            VxMessageHandlers.Add(MQJobPosition.sXMLTag, reader => this.ParseAndProcess(reader, new WCJobPosition()));
            VxMessageHandlers.Add(MQSecStat.sXMLTag, reader => this.ParseAndProcess(reader, new WCSecStat()));
            VxMessageHandlers.Add(MQSectionObservationMedia.sXMLTag, reader => this.ParseAndProcess(reader, new MQSectionObservationMedia()));
            VxMessageHandlers.Add(MQSectionMeasurement.sXMLTag, reader => this.ParseAndProcess(reader, new MQSectionMeasurement()));
            VxMessageHandlers.Add(MQDocu.sXMLTag, reader => this.ParseAndProcess(reader, new MQDocu()));
            VxMessageHandlers.Add(MQGeoarea.sXMLTag, GeoareaHandler);
            VxMessageHandlers.Add("BatchId", BatchIdHandler);
            VxMessageHandlers.Add("batchdelete", BatchDeleteHandler);

            SubscribeCallbackHandlers.Add(MQNode.sTableName, SelectNodeHandler);
            SubscribeCallbackHandlers.Add(MQSection.sTableName, SelectSectionHandler);
            SubscribeCallbackHandlers.Add(MQSectionObservation.sTableName, SelectSectionObservationHandler);
            SubscribeCallbackHandlers.Add(MQNodeObservation.sTableName, SelectNodeObservationHandler);
            SubscribeCallbackHandlers.Add(MQGeoarea.sTableName, SelectGeoareaHandler);
            SubscribeCallbackHandlers.Add("WORKORDER_CHANGED", SubscribeWorkOrderChangedHandler);
            SubscribeCallbackHandlers.Add("PROJECT_REINITIALIZE", ReinitializeHandler);
            SubscribeCallbackHandlers.Add("THEME", SelectThemeHandler);
            SubscribeCallbackHandlers.Add("VISIBLE_ROW_KEYS", GetVisibleRowKeysHandler);
            SubscribeCallbackHandlers.Add("DISTANCECHANGED", DistanceChangedHandler);
            SubscribeCallbackHandlers.Add("SECTIONPAGECHANGED", SectionPageChanged);
            SubscribeCallbackHandlers.Add("APPLYMEASUREMENTSHAPETOSECTION", ApplyMeasurementShapeToSectionHandler);
            ErrorHandlers.Add("batch", BatchErrorHandler);
        }

        /// <summary>
        /// Operation markers: a create, modify, delete or batchdelete element sets how the entity
        /// elements read after it in the same payload are filed.
        /// </summary>
        private void CreateHandler(XmlReader reader) => _cmdOperation = CMD_op.CMD_create;
        private void ModifyHandler(XmlReader reader) => _cmdOperation = CMD_op.CMD_modify;
        private void DeleteHandler(XmlReader reader) => _cmdOperation = CMD_op.CMD_delete;
        private void BatchDeleteHandler(XmlReader reader) => _cmdOperation = CMD_op.CMD_delete;


        /// <summary>
        /// Takes the list's name, such as section.OBJ_Shape, and feeds its entries to the unit
        /// converter or to the code-to-text mapper; lists with other names are ignored.
        /// </summary>
        private void ValueListHandler(XmlReader reader)
        {
            var valueList = new WCValueList(reader);
            switch (valueList.ToString())
            {
                case "template.fieldUnit":
                    UnitConverter.Instance.SetFieldUnits(valueList.valueList);
                    break;
                case "section.OBJ_Shape":
                    FieldCodeTextMapper.Instance.SetMapping(FieldCodeTextMapper.FieldMap.SectionShape, valueList.valueList);
                    FieldCodeTextMapper.Instance.SetMapping(FieldCodeTextMapper.FieldMap.SectionShape_internalValues, valueList.internalValueList);
                    break;
                case "nodpart.NOP_Shape":
                    FieldCodeTextMapper.Instance.SetMapping(FieldCodeTextMapper.FieldMap.NodePartShape, valueList.valueList);
                    break;
                case "nodentry.NOE_Shape":
                    FieldCodeTextMapper.Instance.SetMapping(FieldCodeTextMapper.FieldMap.NodeEntryShape, valueList.valueList);
                    break;
                case "section.OBJ_Material":
                    FieldCodeTextMapper.Instance.SetMapping(FieldCodeTextMapper.FieldMap.SectionMaterial, valueList.valueList);
                    break;
                case "secinsp.INS_InspectionDir":
                    FieldCodeTextMapper.Instance.SetMapping(FieldCodeTextMapper.FieldMap.SecInspectionDir, valueList.valueList);
                    break;
                case "section.OBJ_Type":
                    FieldCodeTextMapper.Instance.SetMapping(FieldCodeTextMapper.FieldMap.SectionType, valueList.valueList);
                    break;
                default:
                    break;
            }
        }

        private void TemplateCaptionHandler(XmlReader reader)
        {
            // Template captions go to the received list whatever the current operation is.
            var tplCaption = new Infrastructure.TemplateCaption(new WCValueList(reader));
            _receivedObjects.Add(tplCaption);
        }

        private void GeoareaHandler(XmlReader reader)
        {
            ParseAndProcess(reader, new MQGeoarea());
        }

        /// <summary>
        /// Reads the element's text as the batch id; Guid.Parse throws on malformed text. Only ids
        /// this instance still tracks raise Finished, so a repeated or unknown reply is ignored.
        /// </summary>
        private void BatchIdHandler(XmlReader reader)
        {
            reader.Read();
            var batchId = Guid.Parse(reader.ReadContentAsString());
            bool wasProcessed;
            lock (_processedBatchIds)
                wasProcessed = _processedBatchIds.Remove(batchId);
            if (wasProcessed)
            {
                BatchProcessing?.Invoke(this, new BatchProcessingEventArgs { BatchId = batchId, Finished = true });
            }
        }

        private void SectionMeasurementHandler (byte[] data)
        {
            // Moves the reader to the first SectionMeasurement element if it is not already on
            // one, then raises ReceivedSectionMeasurement for each consecutive SectionMeasurement
            // element until an element with another name is reached.
            ParseWith(data, reader =>
            {
                //force to read first element
                if (reader.Name != "SectionMeasurement" || reader.NodeType != XmlNodeType.Element)
                {
                    reader.ReadToDescendant("SectionMeasurement");
                }

                while (reader.Name == "SectionMeasurement")
                {
                    var sectionMeasurement = new MQSectionMeasurement();
                    sectionMeasurement.ReadFromXML(reader);
                    ReceivedSectionMeasurement?.Invoke(this, new ReceivedSectionMeasurementEventArgs { SectionMeasurement = new Model.SectionMeasurement(sectionMeasurement) });
                    reader.Read();
                }
            });
        }

        /// <summary>
        /// Fills the entity from the current element and files it under deleted when the payload's
        /// operation is delete, otherwise under received; the loop delivers these lists outside the
        /// init phase.
        /// </summary>
        private void ParseAndProcess<T>(XmlReader reader, T entity)
            where T : MQEntity
        {
            entity.ReadFromXML(reader);
            if (_cmdOperation == CMD_op.CMD_delete)
            {
                _deletedObjects.Add(entity);
            }
            else
            {
                _receivedObjects.Add(entity);
            }
        }
        /// <summary>
        /// Each pass drains the dealer and then the subscriber without blocking. Outside the init
        /// phase it then delivers what was collected; every pass also checks inactivity and sleeps
        /// 10 to 100 ms. The loop ends when the token is cancelled, either by CloseConnections or
        /// by the initialization timer.
        /// </summary>
        private async Task MessageProcessAction()
        {
            System.Timers.Timer timer = new System.Timers.Timer();
            // A one-shot timer stops the loop if no projectid reply arrives in time; the reply
            // handler stops the timer.
            if (connectionInitializationTimeout.TotalMilliseconds > 1)
            {
                timer.AutoReset = false;
                timer.Elapsed += (s, e) =>
                {
                    tokenSource.Cancel();
                    EndMessageReceivingPhase();
                    Logging.Logger.Get<BrokerService>().Warning("Connection initialization timeout reached. Connection is closed.");
                    _isConnected = false;
                };
                timer.Interval = connectionInitializationTimeout.TotalMilliseconds;
                timer.Start();
            }
            // Payload bytes received since the last delivery; going over 20000 starts the message
            // receiving phase. Three 8000-byte messages give 8000, 16000 and then 24000, so the
            // phase starts on the third.
            var progressBarBuffer = 0;
            while (!tokenSource.IsCancellationRequested)
            {

                // Outside the init phase, the previous pass already delivered anything it
                // collected, so new lists start empty.
                if (!_initPhase)
                {
                    progressBarBuffer = 0;
                    if (_receivedObjects.Count > 0)
                        _receivedObjects = new List<WCEntity>();
                    if (_deletedObjects.Count > 0)
                        _deletedObjects = new List<WCEntity>();
                }

                MQMessage message;
                // Dealer replies: the second path segment picks the kind of reply, and the second
                // frame carries the XML or raw bytes.
                while (Receive(out message, _request))
                {
                    if (message != null)
                    {
                        if (message.frames.Count >= 2)
                        {
                            var parts = MQMessageUtil.SplitPath(message.frames[0].ToString());
                            if (parts.Length > 1 && message.frames.Count > 1)
                            {
                                progressBarBuffer += message.frames[1].data.Length;
                                if (progressBarBuffer > 20000)
                                {
                                    StartMessageReceivingPhase();
                                }
                            }

                            switch (parts[1])
                            {
                                case "CMD":
                                    CmdCallback(message.frames[1].data);
                                    break;
                                case "projectid":
                                    // The project reply sets the project id and then the
                                    // connection mode; a missing or non-numeric mode stays None.
                                    ParseWith(message.frames[1].data, reader =>
                                    {
                                        if (reader.ReadToFollowing("project"))
                                        {
                                            _projectPk = reader.GetAttribute("projectid");
                                            _connectionMode = VxConnectionMode.None;
                                            if (int.TryParse(reader.GetAttribute("vxconnectionmode"),out int connectionMode))
                                            {
                                                _connectionMode = (VxConnectionMode)connectionMode;
                                            }

                                            var options = reader.GetAttribute("OPTIONS");
                                            if (!string.IsNullOrEmpty(options))
                                                OptionsReceived?.Invoke(this, new OptionsReceivedEventArgs { SerializedOptions = options });
                                        }
                                    });
                                    // Listening starts only now because its topics and requests
                                    // need the project id that was just read.
                                    _isConnected = true;
                                    timer.Stop();
                                    if (_connectionMode == VxConnectionMode.None)
                                    {
                                        RequestAllValvaRiaVXData();
                                    }
                                    else
                                    {
                                        RequestVisibleSectionsAndConnected();
                                    }
                                    break;
                                case "currentsection":
                                    // "currentsection" is the last reply requested by
                                    // RequestAllValvaRiaVXData, so it ends the init phase and
                                    // flags the next transmission as InitFinished.
                                    EndInitPhase();
                                    _initFinished = true;
                                    break;
                                case "vxUserLevel":
                                    VxUserRestrictionsLevel(message.frames[1].data);
                                    break;
                                case "getSectionMeasurement":
                                    SectionMeasurementHandler(message.frames[1].data);
                                    break;
                                case "getLogo":
                                    ReceivedLogo?.Invoke(this, new ReceivedLogoEventArgs { LogoBytes = message.frames[1].data });
                                    break;
                            }
                        }
                    }
                    if (tokenSource.IsCancellationRequested)
                    {
                        break;
                    }
                }

                // Subscriber notifications: heartbeats only refresh the activity time, CMD and
                // batch go to the entity parser, errors go to ErrorHandlers, POSTPROCESSING is
                // held for later, and project and VX life-cycle topics are handled inline.
                while (Receive(out message, _subscribe))
                {
                    if (message != null)
                    {
                        var parts = MQMessageUtil.SplitPath(message.frames[0].ToString());
                        if (parts.Length == 0 || parts[0] != "HeartBeat")
                        {
                            if (parts.Length > 1 && message.frames.Count > 1)
                            {
                                progressBarBuffer += message.frames[1].data.Length;
                                if (progressBarBuffer > 20000)
                                {
                                    StartMessageReceivingPhase();
                                }
                            }
                            if (parts.Length >= 2 && (parts[1] == "CMD" || parts[1] == "batch"))
                            {
                                CmdCallback(message.frames[1].data);
                            }
                            else if (parts.Length >= 2 && parts[1] == "error")
                                HandleError(parts[2], message.frames[1].data);
                            else if (parts.Length >= 2 && parts[1] == "POSTPROCESSING")
                                _postprocessingMessages.Add(message);
                            else if (parts.Length >= 2 && parts[1] == "PROJECT_OPEN")
                            {
                                // Reconnects with the same host and port and asks for the new
                                // project id; the loop keeps running because the wait on its own
                                // task is skipped.
                                CloseConnections(false);
                                InitConnection();
                                VxProjectOpened?.Invoke(this, new MessageHandlerEventArgs { MessageParts = parts, MqMessage = message });
                            }
                            else if (parts.Length >= 2 && parts[1] == "PROJECT_CLOSE")
                            {
                                // After a project close the subscriber only listens for the
                                // heartbeat, and for project open and VX closed under the empty
                                // project id, since the old project's topics no longer apply.
                                _subscribe.Dispose();
                                _subscribe = new SubscriberSocket();
                                _subscribe.Options.ReceiveHighWatermark = 0;
                                _subscribe.Connect(string.Format("tcp://{0}:{1}", _host, _port));
                                _subscribe.Subscribe(HeartBeat);
                                _subscribe.Subscribe(MQMessageUtil.CreatePath(Guid.Empty.ToString(), "PROJECT_OPEN", null));
                                _subscribe.Subscribe(MQMessageUtil.CreatePath(Guid.Empty.ToString(), "VX_CLOSED", null));
                                VxProjectClosed?.Invoke(this, new MessageHandlerEventArgs { MessageParts = parts, MqMessage = message });
                            }
                            else if (parts.Length >= 2 && parts[1] == "VX_CLOSED")
                            {
                                ConnectionLost?.Invoke(this, new EventArgs());
                            }
                            else
                            {
                                SubscribeCallback(parts, message);
                                MessageReceived?.Invoke(this, new MessageHandlerEventArgs { MessageParts = parts, MqMessage = message });
                            }
                        }
                        else
                        {
                            _lastActivityTime = DateTime.Now;
                        }
                    }
                    if (tokenSource.IsCancellationRequested)
                    {
                        break;
                    }
                }
                // During init the activity time is refreshed on each pass, so a long initial load
                // never counts as inactivity.
                if (_initPhase)
                {
                    _lastActivityTime = DateTime.Now;
                }
                else if (!_initPhase)
                {
                    // Delivery point: entities first, then selections, then postprocessing
                    // messages, so postprocessing handlers run after the pass's entities have been
                    // handed out.
                    progressBarBuffer = 0;
                    if ((_receivedObjects.Count > 0) || (_deletedObjects.Count > 0))
                    {
                        var transmissionFinished = new TransmissionFinishedEventArgs
                        {
                            ReceivedObjects = _receivedObjects,
                            DeletedObjects = _deletedObjects,
                            InitFinished = _initFinished
                        };
                        // Reset so that only the first delivery after the currentsection reply
                        // reports InitFinished.
                        _initFinished = false;
                        // Raised only when a handler is attached.
                        TransmissionFinished?.Invoke(this, transmissionFinished);
                        _lastActivityTime = DateTime.Now;
                    }
                    if (_selectEntityRequestData != null)
                    {
                        EntitySelectedInVx?.Invoke(this, _selectEntityRequestData);
                        _selectEntityRequestData = null;
                        _lastActivityTime = DateTime.Now;
                    }

                    if (_selectPositionRequestData != null)
                    {
                        EntitySelectedInVx?.Invoke(this, _selectPositionRequestData);
                        _selectPositionRequestData = null;
                        _lastActivityTime = DateTime.Now;
                    }

                    // Replayed through SubscribeCallback now, after entity delivery, and then
                    // dropped.
                    foreach (var postprocessingMessage in _postprocessingMessages)
                    {
                        SubscribeCallback(MQMessageUtil.SplitPath(postprocessingMessage.frames[0].ToString()), postprocessingMessage);
                    }
                    _postprocessingMessages.Clear();

                    EndMessageReceivingPhase();
                }

                // Raised again on every pass while the gap lasts, until a heartbeat or a delivery
                // updates _lastActivityTime.
                if (_lastActivityTime.AddSeconds(MAX_VX_INACTIVITY_SECONDS) < DateTime.Now)
                {
                    ConnectionLost?.Invoke(this, new EventArgs());
                }
                if (tokenSource.IsCancellationRequested)
                {
                    break;
                }
                await Task.Delay(ComputeDelay());
            }
        }

		/// <summary>
		/// Collects the attributes under lower-cased names, so their case in the payload does not
		/// matter. Without a valid measurementpk GUID nothing is raised; each flag stays null when
		/// it is absent or is not a true or false value in any letter case.
		/// </summary>
		private void ApplyMeasurementShapeToSectionHandler(XmlReader reader)
		{
			bool? upperNodeConfirmed = null;
			bool? inspectionAbandoned = null;
			string measurementPk = null;

            Dictionary<string, string> attributes = new Dictionary<string, string>();
            while (reader.MoveToNextAttribute())
            {
                attributes.Add(reader.Name.ToLower(), reader.Value);
            }
            if (!attributes.TryGetValue("measurementpk", out measurementPk) || !Guid.TryParse(measurementPk, out Guid measurementId))
            {
                return;
            }

            if (attributes.TryGetValue("uppernodeconfirmed", out string sUpperNodeConfirmed))
            {
                upperNodeConfirmed = (bool.TryParse(sUpperNodeConfirmed, out bool parsed)) ? parsed : null;
            }
            if (attributes.TryGetValue("inspectionabandoned", out string sInspectionAbandoned))
            {
                inspectionAbandoned = (bool.TryParse(sInspectionAbandoned, out bool parsed)) ? parsed : null;
            }
            ApplyMeasurementShapeToSection?.Invoke(this, new ApplyMeasurementShapeToSectionEventArgs()
			{
				SectionMeasurementPk = measurementId,
				UpperNodeConfirmed = upperNodeConfirmed,
				InspectionAbandoned = inspectionAbandoned,
			});
		}

        /// <summary>
        /// Non-blocking: returns false at once when nothing is queued, which ends the drain loops.
        /// Frames are copied into an MQMessage in order; 4 is only the expected frame count.
        /// </summary>
        private bool Receive(out MQMessage mqmessage, NetMQSocket zsocket)
        {
            mqmessage = null;
            NetMQMessage message = new NetMQMessage(4);
            bool success = zsocket.TryReceiveMultipartMessage(ref message, 4);

            if (success && message != null)
            {
                mqmessage = new MQMessage();
                foreach (NetMQFrame frame in message)
                {
                    mqmessage.AddFrame(frame.Buffer);
                }
            }
            return success;
        }

        /// <summary>
        /// A missing socket counts as success. The zero timeout makes the send return false at once
        /// instead of waiting when the message cannot be queued.
        /// </summary>
        private static bool SendMessage(MQMessage mqmessage, NetMQSocket zsocket)
        {
            if (zsocket == null)
                return true;
            NetMQMessage message = new NetMQMessage(4);
            foreach (MQFrame frame in mqmessage.frames)
            {
                message.Append(new NetMQFrame(frame.data));
            }
            return zsocket.TrySendMultipartMessage(TimeSpan.Zero, message);
        }

        /// <summary>
        /// Decodes the bytes as UTF-8 and lets XMLMessageParser call the action for the elements it
        /// reads; returns the parser's result.
        /// </summary>
        private static bool ParseWith(byte[] data, Action<XmlReader> startTagAction)
        {
            var payload = System.Text.Encoding.UTF8.GetString(data);
            return new XMLMessageParser { StartTagAction = startTagAction }.Parse(payload);
        }

        /// <summary>
        /// The operation is reset on both sides, so a delete in one payload cannot file the next
        /// payload's entities as deleted.
        /// </summary>
        private void CmdCallback(byte[] data)
        {
            _cmdOperation = CMD_op.CMD_none;

            ParseWith(data, reader =>
            {
                if (VxMessageHandlers.TryGetValue(reader.Name, out Action<XmlReader> handler))
                {
                    handler(reader);
                }
            });
            _cmdOperation = CMD_op.CMD_none;
        }

        /// <summary>
        /// Unknown error keys are ignored.
        /// </summary>
        private void HandleError(string errorKey, byte[] data)
        {
            if (ErrorHandlers.TryGetValue(errorKey, out Action<byte[]> handler))
            {
                handler.Invoke(data);
            }
        }

        /// <summary>
        /// Looks up the handler by the upper-cased element name, so sectionPageChanged and
        /// SECTIONPAGECHANGED reach the same handler. A single-frame heartbeat only refreshes the
        /// activity time.
        /// </summary>
        private void SubscribeCallback(string[] pathParts, MQMessage mqMessage)
        {
            if (mqMessage.frames.Count >= 2)
            {
                ParseWith(mqMessage.frames[1].data, reader =>
                {
                    if (SubscribeCallbackHandlers.TryGetValue(reader.Name.ToUpper(), out Action<XmlReader> handler))
                    {
                        handler.Invoke(reader);
                    }
                });
            }
            else if (mqMessage.frames.Count == 1 && System.Text.Encoding.UTF8.GetString(mqMessage.frames[0].data) == WCMQ.HeartBeat)
            {
                _lastActivityTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Examples: 5 ms after the reference time gives 10 ms, 30 ms gives 50 ms, and 200 ms gives
        /// 100 ms.
        /// </summary>
        private int ComputeDelay()
        {
            var timeSinceLastMessageInMs = (DateTime.Now - lastPublishedMessageTime).TotalMilliseconds;
            if (timeSinceLastMessageInMs < 10)
                return 10;
            if (timeSinceLastMessageInMs < 50)
                return 50;
            return 100; //pauze if 50 ms passed since last publish to prevent high processor usage
        }

        /// <summary>
        /// A missing or malformed id leaves any earlier pending selection untouched.
        /// </summary>
        private void SelectSectionHandler(XmlReader reader)
        {
            if (Guid.TryParse(reader.GetAttribute("id"), out Guid id))
                _selectEntityRequestData = new SelectedEntityEventArgs { EntityId = id, EntityType = EntityType.Section };
        }

        private void SelectSectionObservationHandler(XmlReader reader)
        {
            if (Guid.TryParse(reader.GetAttribute("id"), out Guid id))
            {
                //if parsing was not successfull, Distance is -1
                if (!double.TryParse(reader.GetAttribute("distance"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double distance))
                    distance = -1;
                _selectPositionRequestData = new SelectedEntityEventArgs { EntityId = id, EntityType = EntityType.SectionObservation, Distance = distance };
            }
                
        }
        private void SelectNodeObservationHandler(XmlReader reader)
        {
            if (Guid.TryParse(reader.GetAttribute("id"), out Guid id))
            {
                //if parsing was not successfull, Distance is -1
                if (!double.TryParse(reader.GetAttribute("distance"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double distance))
                    distance = -1;
                _selectPositionRequestData = new SelectedEntityEventArgs { EntityId = id, EntityType = EntityType.NodeObservation, Distance = distance };
            }

        }

        /// <summary>
        /// Reads the text of the distance element and then of a later inspectionId element. -1
        /// remains only when the distance element is missing, because a failed TryParse sets 0. A
        /// missing id gives Guid.Empty, and the selection is stored either way.
        /// </summary>
        private void DistanceChangedHandler(XmlReader reader)
        {
            double distance = -1;
            Guid id = Guid.Empty;
            if (reader.ReadToFollowing("distance"))
            {
                reader.Read();
                // Parsed with the invariant culture, like the observation handlers.
                double.TryParse(reader.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out distance);
            }
            if(reader.ReadToFollowing("inspectionId"))
            {
                reader.Read();
                Guid.TryParse(reader.Value, out id);
            }
            _selectPositionRequestData = new SelectedEntityEventArgs { EntityId = id, EntityType = EntityType.SectionInspection, Distance = distance };
        }

        private void SelectNodeHandler(XmlReader reader)
        {
            if (Guid.TryParse(reader.GetAttribute("id"), out Guid id))
                _selectEntityRequestData = new SelectedEntityEventArgs { EntityId = id, EntityType = EntityType.Node };
        }

        /// <summary>
        /// Acts only when a subscriber is attached: raises the event, then subscribes to the
        /// geoarea CMD topic again and requests its data.
        /// </summary>
        private void SubscribeWorkOrderChangedHandler(XmlReader reader)
        {
            if (ReinitializeGeoareaRequied != null)
            {
                ReinitializeGeoareaRequied(this, new EventArgs());
                SubscribeCmd(MQGeoarea.sTableName, true);
            }
        }

        private void SelectGeoareaHandler(XmlReader reader)
        {
            if (Guid.TryParse(reader.GetAttribute("id"), out Guid id))
                _selectEntityRequestData =
                    new SelectedEntityEventArgs { EntityId = id, EntityType = EntityType.GeoArea };
        }

        /// <summary>
        /// Takes the text of the first layer element and of each following theme element. A new
        /// list's Capacity stays 0 until the first Add, so the event fires only with a non-empty
        /// layer name and at least one theme.
        /// </summary>
        private void SelectThemeHandler(XmlReader reader)
        {
            var themes = new List<string>();
            string layerName = String.Empty;
            if (reader.ReadToFollowing("layer"))
            {
                reader.Read();
                layerName = reader.Value;
                while (reader.ReadToFollowing("theme"))
                {
                    reader.Read();
                    themes.Add(reader.Value);
                }
            }
            if (layerName != string.Empty && themes.Capacity > 0)
            {
                var args = new ReceivedThemeEventArgs() { LayerName = layerName, ThemeLines = themes };
                ReceivedTheme?.Invoke(this, args);
            }
        }

        /// <summary>
        /// Skips parsing when nobody listens. Reads every element: IsFilterActive is true only for
        /// the exact lowercase text true, and Keys splits on || keeping empty entries, so a||b||
        /// gives a, b and an empty key.
        /// </summary>
        private void GetVisibleRowKeysHandler(XmlReader reader)
        {
            if(ReceivedVisibleRowKeys == null)
            {
                return;
            }
            var args = new ReceivedVisibleRowKeysEventArgs();
            var model = new FilterFromVxResult();
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "IsFilterActive":
                            reader.Read();
                            args.IsFilterActive = reader.Value == "true";
                            break;

                        case "ActiveTab":
                            reader.Read();
                            args.ActiveTab = reader.Value;
                            break;

                        case "Keys":
                            reader.Read();
                            args.Keys = reader.Value.Split(new string[] { "||" }, StringSplitOptions.None);
                            break;

                        default:
                            break;
                    }
                }
            }

            ReceivedVisibleRowKeys?.Invoke(this, args);
        }

        /// <summary>
        /// Finds the BatchId element's text; a missing or unreadable id leaves Guid.Empty, and
        /// nothing is raised. Otherwise tracking stops and BatchProcessing reports the batch as
        /// faulted.
        /// </summary>
        private void BatchErrorHandler(byte[] data)
        {
            var batchId = Guid.Empty;
            ParseWith(data, reader =>
            {
                if (reader.Name == "BatchId")
                {
                    reader.Read();
                    Guid.TryParse(reader.ReadContentAsString(), out batchId);
                }
            });

            if (batchId != Guid.Empty)
            {
                lock (_processedBatchIds)
                    _processedBatchIds.Remove(batchId);
                BatchProcessing?.Invoke(this, new BatchProcessingEventArgs { BatchId = batchId, Finished = false, Faulted = true });
            }
        }

        #endregion

        public void Dispose()
        {
            CloseConnections();
        }

        #region Subscription
        /// <summary>
        /// The topic is built from the project id, the command and the object type; a subscription
        /// matches messages whose topic starts with it.
        /// </summary>
        private void Subscribe(string command, string objectType)
        {
            _subscribe.Subscribe(MQMessageUtil.CreatePath(_projectPk, command, objectType));
        }

        /// <summary>
        /// With requestData it also sends an init request, so the broker pushes that table's
        /// current rows.
        /// </summary>
        private void SubscribeCmd(string objectType, bool requestData)
        {
            _subscribe.Subscribe(MQMessageUtil.CreatePath(_projectPk, "CMD", objectType));
            if (requestData)
            {
                SendRequest("init", objectType);
            }
        }

        /// <summary>
        /// The send result is ignored; with no dealer, SendMessage returns without sending.
        /// </summary>
        private void SendRequest(string command, string objectType = null)
        {
            SendMessage(MQMessageUtil.CreateMQMessage(_projectPk, command, objectType, null, null), _request);
        }

        private void UnsubscribeCmd(string command, string objectType)
        {
            _subscribe.Unsubscribe(MQMessageUtil.CreatePath(_projectPk, "CMD", objectType));
        }
        #endregion

        #region Phases
        /// <summary>
        /// The start and end methods raise their events only when the state really changes, so
        /// repeated calls raise nothing more.
        /// </summary>
        private void StartInitPhase()
        {
            if (!_initPhase)
            {
                _initPhase = true;
                InitPhaseStarted?.Invoke(this, new System.EventArgs());
            }
        }

        private void EndInitPhase()
        {
            if (_initPhase)
            {
                _initPhase = false;
                InitPhaseCompleted?.Invoke(this, new System.EventArgs());
            }
        }

        private void StartMessageReceivingPhase()
        {
            if (!_messageReceivingPhase)
            {
                _messageReceivingPhase = true;
                MessageReceivingPhaseStarted?.Invoke(this, new System.EventArgs());
            }
        }

        private void EndMessageReceivingPhase()
        {
            if (_messageReceivingPhase)
            {
                _messageReceivingPhase = false;
                MessageReceivingPhaseCompleted?.Invoke(this, new System.EventArgs());
            }
        }
        #endregion

        /// <summary>
        /// Sends every queued message and goes on after a failure, since &amp;= still evaluates
        /// each send. Batch ids are tracked and announced only when all sends succeeded.
        /// </summary>
        public void CommitTransaction(MQTransaction transaction)
        {
            bool allSucceed = true;
            foreach (MQMessage requestMessage in transaction.Requests)
            {
                allSucceed &= SendMessage(requestMessage, _request);
            }

            if (allSucceed)
            {
                foreach (var batchId in transaction.Batches)
                {
                    lock (_processedBatchIds)
                        _processedBatchIds.Add(batchId);
                    BatchProcessing?.Invoke(this, new BatchProcessingEventArgs { BatchId = batchId, Finished = false });
                }
            }
        }
    }
}
