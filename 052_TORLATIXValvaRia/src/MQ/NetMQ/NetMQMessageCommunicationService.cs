/*
 * Connects to a message peer over two TCP sockets, a subscriber on the configured port and a
 * dealer on the next port, and runs a long-running polling loop that drains both and turns their
 * XML payloads into entity lists, selection requests and events. Outgoing requests, entity batches
 * and transactions are built by the message factory into path-addressed multipart messages keyed
 * by the current project id. That id arrives in the "projectid" reply and scopes every later
 * subscription. Handler dictionaries filled in the constructor map XML element names to parse
 * actions, and the CMD handlers set _cmdOperation so that the entity elements after them land in
 * the received or the deleted list. Each loop pass collects results and, outside the init phase,
 * reports them once, then sleeps between 10 and 100 ms. StartCommunication must run before the
 * request methods, because the sockets are created there.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Xml;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.Abstraction;
using TORLATIX.ValvaRia.MQ.Helpers;
using TORLATIX.ValvaRia.MQ.Model;
using TORLATIX.ValvaRia.MQ.Serialization;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.MQ.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Logging;
using Timer = System.Timers.Timer;

namespace TORLATIX.ValvaRia.MQ.NetMQ
{
    /// <summary>
    /// Most events are raised on the messaging task rather than on the caller's thread, and the
    /// connection-timeout handler runs on a timer callback, so subscribers must be prepared to be
    /// called from background threads.
    /// </summary>
    public class NetMQMessageCommunicationService : IMessageCommunicationService, IDisposable
    {
        #region Fields
        private readonly int BATCH_PART_SIZE = 5000;
        private readonly IMessageFactory _messageFactory;
        private readonly IMessageSocketFactory _socketFactory;
        private readonly IMessageSerializer _serializer;

        private ISubscriberSocket _subscribe;
        private IDealerSocket _request;
        private Task _messagingTask;
        private CancellationTokenSource _tokenSource;

        /// <summary>
        /// Starts as the empty Guid string and returns to it in CloseConnections. Every
        /// subscription path and outgoing message built before the "projectid" reply carries this
        /// value.
        /// </summary>
        private string _projectPk = Guid.Empty.ToString();
        private string _host = "127.0.0.1";
        /// <summary>
        /// The subscriber connects to this port and the dealer to the port after it; with the
        /// default, that is 48800 and 48801.
        /// </summary>
        private int _port = 48800;

        /// <summary>
        /// Looked up by CmdCallback with the exact XML element name of CMD and batch payloads.
        /// </summary>
        private readonly Dictionary<string, Action<XmlReader>> _vxMessageHandlers = new Dictionary<string, Action<XmlReader>>();
        /// <summary>
        /// Looked up by SubscribeCallback with the upper-cased element name of other subscribed
        /// messages.
        /// </summary>
        private readonly Dictionary<string, Action<XmlReader>> _subscribeCallbackHandlers = new Dictionary<string, Action<XmlReader>>();
        /// <summary>
        /// Keyed by the third path segment of "error" messages.
        /// </summary>
        private readonly Dictionary<string, Action<byte[]>> _errorHandlers = new Dictionary<string, Action<byte[]>>();

        /// <summary>
        /// If no heartbeat or other activity is seen for this many seconds, ConnectionLost is
        /// raised on every loop pass until activity resumes.
        /// </summary>
        private const int MAX_VX_INACTIVITY_SECONDS = 120;
        /// <summary>
        /// Subscribed without a project prefix. Incoming heartbeats are recognised by a first path
        /// segment of "HeartBeat".
        /// </summary>
        private const string HeartBeat = "/HeartBeat/";

        /// <summary>
        /// Shared state between CmdCallback, the create/modify/delete handlers and ParseAndProcess.
        /// It decides whether the entity elements parsed after it count as received or deleted.
        /// </summary>
        private CMD_op _cmdOperation;
        private DateTime _lastActivityTime;
        /// <summary>
        /// Set only in InitConnection, and it drives ComputeDelay.
        /// </summary>
        private DateTime _lastPublishedMessageTime;
        /// <summary>
        /// While true, the loop keeps collecting across passes instead of clearing, and it neither
        /// raises TransmissionFinished nor ends the receiving phase.
        /// </summary>
        private bool _initPhase;
        /// <summary>
        /// Set when the "currentsection" reply arrives. It is passed into the next
        /// TransmissionFinished and then cleared.
        /// </summary>
        private bool _initFinished;
        /// <summary>
        /// Remembered so that StartListening and SectionPageChanged can subscribe to job positions
        /// again after a reconnect or a page change.
        /// </summary>
        private bool _readRemediationData;
        private bool _isConnected;
        private VxConnectionMode _connectionMode;

        /// <summary>
        /// These lists are replaced rather than cleared between passes.
        /// TransmissionFinishedEventArgs holds references to them, so lists already handed to
        /// subscribers are not changed by later passes.
        /// </summary>
        private List<WCEntity> _receivedObjects = new List<WCEntity>();
        private List<WCEntity> _deletedObjects = new List<WCEntity>();
        private List<TransmissionChangeSet> _receivedChangeSets = new List<TransmissionChangeSet>();
        /// <summary>
        /// Postprocessing messages are held until the end of a non-init pass, after that pass's
        /// entities have been reported.
        /// </summary>
        private List<IMultipartMessage> _postprocessingMessages = new List<IMultipartMessage>();

        /// <summary>
        /// Holds the ids of batches that were sent and still await a BatchId confirmation or an
        /// error. Ids are added on caller threads and removed on the messaging task, which is why a
        /// concurrent dictionary is used.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, byte> _processedBatchIds = new ConcurrentDictionary<Guid, byte>();

        /// <summary>
        /// Only one pending selection of each kind is kept per pass. A later select message in the
        /// same pass overwrites an earlier one.
        /// </summary>
        private SelectedEntityEventArgs _selectEntityRequestData;
        private SelectedEntityEventArgs _selectPositionRequestData;
        private ConnectedApplicationType _connectedApplicationType;
        private bool _messageReceivingPhase;
        /// <summary>
        /// A default value of zero leaves the initialization timer unarmed.
        /// </summary>
        private TimeSpan _connectionInitializationTimeout;
        #endregion

        #region Events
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
        #endregion

        #region Constructor
        /// <summary>
        /// When no serializer is given, a JSON serializer is used. The handler dictionaries are
        /// filled once here. Dictionary.Add throws on a duplicate key, so two table constants with
        /// the same value would make construction fail.
        /// </summary>
        public NetMQMessageCommunicationService(IMessageFactory messageFactory, IMessageSocketFactory socketFactory, IMessageSerializer serializer = null)
        {
            _messageFactory = messageFactory;
            _socketFactory = socketFactory;
            _serializer = serializer ?? MessageSerializerFactory.Create(MessageSerializerFactory.SerializationType.Json);
            RegisterHandlers();
        }
        #endregion

        #region Public methods
        public bool IsConnectedToVx => _isConnected;
        public string ApplicationId { get; set; }

        /// <summary>
        /// Calling ToString on host throws if host is null. A null port keeps the previous port.
        /// The new values only take effect at the next InitConnection.
        /// </summary>
        public void SetConnectionData(IPAddress host, int? port)
        {
            _host = host.ToString();
            if (port.HasValue)
            {
                _port = port.Value;
            }
        }

        /// <summary>
        /// Runs its steps in a fixed order. The sockets are connected and the projectid request is
        /// queued first. The init phase is then entered, so the first passes collect data without
        /// reporting it. The lists and the timeout are set before the task starts, because the task
        /// reads them.
        /// </summary>
        public void StartCommunication(ConnectedApplicationType applicationType, TimeSpan timeout = default)
        {
            _connectedApplicationType = applicationType;
            InitConnection();
            StartInitPhase();
            _deletedObjects = new List<WCEntity>();
            _receivedObjects = new List<WCEntity>();
            _receivedChangeSets = new List<TransmissionChangeSet>();
            _tokenSource = new CancellationTokenSource();
            _connectionInitializationTimeout = timeout;

            // StartNew with an async delegate returns a Task<Task>. Unwrap yields the task that
            // ends when the loop exits, and CloseConnections waits on that task. LongRunning
            // affects only the part of the delegate before its first await.
            _messagingTask = Task.Factory.StartNew(MessageProcessAction, _tokenSource.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default).Unwrap();
        }

        /// <summary>
        /// Performs a full shutdown: the closed message is sent, the loop is cancelled and awaited,
        /// and both sockets are disposed.
        /// </summary>
        public void StopCommunication()
        {
            CloseConnections();
        }

        /// <summary>
        /// Called from the loop when the projectid reply asks for LoadAll. StartListening(true)
        /// sends an init request for every subscribed table. vxUserLevel and currentsection are
        /// requested after those tables, and the alive message is sent last.
        /// </summary>
        public void RequestAllValvaRiaVXData()
        {
            StartListening(true);
            SendRequest("vxUserLevel");
            SendRequest("currentsection");
            SendAliveMessage();
        }

        /// <summary>
        /// Used for the other connection mode. Only the project and geoarea tables get init
        /// requests, via their fixed true flag. Template data and the visible sections are then
        /// asked for through "init" requests.
        /// </summary>
        public void RequestVisibleSectionsAndConnected()
        {
            StartListening(false);
            SendRequest("init", "GETTEMPLATEDATA");
            SendRequest("init", "VISIBLESECTIONSANDCONNECTED");
            SendAliveMessage();
        }

        /// <summary>
        /// Sends the closed message first, while the dealer socket still exists. A false flag is
        /// used from inside the loop on PROJECT_OPEN. In that case the loop is neither cancelled
        /// nor waited on, because waiting on the running task from within itself would never
        /// return, and the token source is kept so the loop goes on.
        /// </summary>
        public void CloseConnections(bool killMessagingTask = true)
        {
            SendClosedMessage();

            if (killMessagingTask)
            {
                _tokenSource?.Cancel();
                try
                {
                    // Exceptions from the loop, or a cancellation that came before the task began,
                    // surface as AggregateException. They are logged, not rethrown.
                    _messagingTask?.Wait();
                }
                catch (AggregateException e)
                {
                    Logger.Get<NetMQMessageCommunicationService>().Exception(e, "Error while stopping MQ message processing");
                }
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

            _messagingTask = null;

            if (killMessagingTask)
            {
                _tokenSource?.Dispose();
                _tokenSource = null;
            }

            // After this reset, any new subscriptions use the empty Guid until the next projectid
            // reply.
            _projectPk = Guid.Empty.ToString();
        }

        /// <summary>
        /// The flag is set even when not connected, so StartListening subscribes to job positions
        /// later. Repeated calls do nothing.
        /// </summary>
        public void ReadRemediationMessages()
        {
            if (!_readRemediationData)
            {
                if (_isConnected)
                {
                    SubscribeCmd(MQJobPosition.sTableName, true);
                }
                _readRemediationData = true;
            }
        }

        /// <summary>
        /// Removes the job-position CMD subscription when connected and clears the flag, so later
        /// reconnects and page changes no longer subscribe to it.
        /// </summary>
        public void StopReadingRemediationMessages()
        {
            if (_readRemediationData)
            {
                if (_isConnected)
                {
                    UnsubscribeCmd(null, MQJobPosition.sTableName);
                }
                _readRemediationData = false;
            }
        }

        /// <summary>
        /// An entity with a non-empty id is serialized as "modify" and one with an empty id as
        /// "create". Both are sent under the "modify" command, and only the serialized text carries
        /// the difference. An empty serialization returns false and nothing is sent.
        /// </summary>
        public bool SendModifyEntityMessage(MQEntity entity, MQTransaction transaction = null)
        {
            string valvariaCmd = entity.m_id != Guid.Empty ? "modify" : "create";

            string json = _serializer.SerializeEntity(valvariaCmd, entity);
            if (string.IsNullOrEmpty(json))
            {
                return false;
            }

            return SendMQRequest("modify", objectType: entity.m_xmltag, payload: json, transaction: transaction);
        }

        public bool SendEntitiesBatch(IEnumerable<MQEntity> entitiesBatch, MQTransaction transaction = null)
        {
            return SendEntitiesBatch("batch", entitiesBatch, transaction);
        }

        /// <summary>
        /// Builds one entity per dictionary entry through DTOFactory, carrying only the id and
        /// type. The Select is lazy and runs when SendEntitiesBatch calls ToList.
        /// </summary>
        public bool SendDeleteEntitiesBatch(IDictionary<Guid, EntityType> entities, MQTransaction transaction = null)
        {
            IEnumerable<MQEntity> wcEntities = entities.Select(e =>
              {
                  MQEntity entity = MQData.DTOFactory.PrepareEntity(e.Value);
                  entity.m_id = e.Key;
                  return entity;
              });
            return SendEntitiesBatch("batchdelete", wcEntities, transaction);
        }

        /// <summary>
        /// With a transaction, the message is converted and queued, and the method returns true
        /// without sending. Without one, it is sent at once with a zero timeout, so the result
        /// tells whether the dealer accepted it immediately.
        /// </summary>
        public bool SendMQRequest(string command, string objectType = null, string payload = null, byte[] byteArray = null, MQTransaction transaction = null)
        {
            IMultipartMessage message = _messageFactory.CreateStructuredMessage(_projectPk, command, objectType, payload, byteArray);
            if (transaction == null)
            {
                return SendMessage(message, _request);
            }

            transaction.Add(MQMessageConverter.ConvertToMQMessage(message));
            return true;
        }

        /// <summary>
        /// Keeps sending after a failed message, because &amp;= only records the failure. Batch ids
        /// and BatchProcessing start events are registered only if every send succeeded; otherwise
        /// none of the transaction's batches are tracked.
        /// </summary>
        public void CommitTransaction(MQTransaction transaction)
        {
            bool success = true;
            foreach (MQMessage request in transaction.Requests)
            {
                IMultipartMessage msg = MQMessageConverter.ConvertToMultipartMessage(request, _messageFactory);
                success &= SendMessage(msg, _request);
            }

            if (success)
            {
                foreach (KeyValuePair<Guid, int> batch in transaction.Batches)
                {
                    _processedBatchIds.TryAdd(batch.Key, 0);
                    BatchProcessing?.Invoke(this, new BatchProcessingEventArgs() { BatchId = batch.Key, Finished = false, EntityCount = batch.Value });
                }
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// The subscriber uses _port and the dealer _port + 1. The projectid request goes out at
        /// once under the current _projectPk, and its reply arrives on the dealer, where the loop
        /// handles it. Resetting _lastPublishedMessageTime makes the loop's delays start short.
        /// </summary>
        private void InitConnection()
        {
            _lastPublishedMessageTime = DateTime.Now;
            _subscribe = _socketFactory.CreateSubscriberSocket();
            _subscribe.Connect($"tcp://{_host}:{_port}");

            _request = _socketFactory.CreateDealerSocket();
            _request.Connect($"tcp://{_host}:{_port + 1}");

            SendRequest("projectid");
        }

        /// <summary>
        /// Only "batch" and "batchdelete" are accepted. A null or empty entity sequence returns
        /// false without sending. Each call gets a new batch id, and the debug trace lists each
        /// entity as table, id and shape hash.
        /// </summary>
        private bool SendEntitiesBatch(string command, IEnumerable<MQEntity> entitiesBatch, MQTransaction transaction = null)
        {
            if (command != "batch" && command != "batchdelete")
            {
                return false;
            }

            List<MQEntity> entityList = entitiesBatch?.ToList();
            if (entityList == null || entityList.Count == 0)
            {
                return false;
            }

            Guid batchId = Guid.NewGuid();
            string batchEntityTrace = string.Join(",", entityList.Select(entity => $"{entity.GetTableName()}:{entity.m_id}:shape={ShapeTraceFormatter.GetHash(entity.GetShape())}"));
            Logger.Get<NetMQMessageCommunicationService>().Debug(
                "Sending MQ batch. BatchId={0}, Command={1}, EntityCount={2}, Entities={3}",
                batchId, command, entityList.Count, batchEntityTrace);

            string json = _serializer.SerializeBatch(entityList, command, batchId.ToString());
            // ApplicationId is appended when set. For example, "A1" gives "Entities/A1", and
            // incoming batch messages carry their origin in the fourth path segment, which the
            // loop reads.
            string objectType = string.IsNullOrEmpty(ApplicationId) ? "Entities" : $"Entities/{ApplicationId}";

            var success = SendMQRequest(command, objectType, json, transaction: transaction);
            // A successful direct send is tracked at once. A transactional batch is only recorded
            // in transaction.Batches and is tracked when CommitTransaction succeeds. A failed
            // direct send is tracked nowhere.
            if (success && transaction == null)
            {
                _processedBatchIds.TryAdd(batchId, 0);
                BatchProcessing?.Invoke(this, new BatchProcessingEventArgs() { BatchId = batchId, Finished = false, EntityCount = entityList.Count });
            }
            else if (transaction != null)
            {
                transaction.Batches[batchId] = entityList.Count;
            }

            return success;
        }

        /// <summary>
        /// The send result is ignored.
        /// </summary>
        private void SendRequest(string command, string objectType = null)
        {
            SendMQRequest(command, objectType);
        }

        /// <summary>
        /// Map and MapViewer share one message. Any other application type sends nothing, and the
        /// same holds for SendClosedMessage.
        /// </summary>
        private void SendAliveMessage()
        {
            switch (_connectedApplicationType)
            {
                case ConnectedApplicationType.Map:
                case ConnectedApplicationType.MapViewer:
                    SendRequest("aliveMap");
                    break;
                case ConnectedApplicationType.AlnoLor:
                    SendRequest("alive3D");
                    break;
            }
        }

        private void SendClosedMessage()
        {
            switch (_connectedApplicationType)
            {
                case ConnectedApplicationType.Map:
                case ConnectedApplicationType.MapViewer:
                    SendRequest("closedMap");
                    break;
                case ConnectedApplicationType.AlnoLor:
                    SendRequest("closed3D");
                    break;
            }
        }

        /// <summary>
        /// Every path except the heartbeat gets the current _projectPk as prefix, so this only
        /// scopes correctly after the projectid reply; the loop calls it from there. Project and
        /// geoarea always request their initial data. The other tables follow requestData.
        /// </summary>
        private void StartListening(bool requestData)
        {
            _subscribe.Subscribe(HeartBeat);

            Subscribe(command: "reinitialize", objectType: "PROJECT_REINITIALIZE");
            Subscribe(command: "THEME", objectType: "THEME");
            Subscribe(command: "VISIBLE_ROW_KEYS", objectType: "VISIBLE_ROW_KEYS");
            Subscribe(command: "SELECT_RANGE", objectType: "Section_RANGE");
            Subscribe(command: "SELECT_RANGE", objectType: "Manhole_RANGE");
            Subscribe(command: "wordorder", objectType: "WORKORDER_CHANGED");
            Subscribe(command: "SelectDirection", objectType: null);
            Subscribe(command: "SelectDirectionEnd", objectType: null);
            Subscribe(command: "ShiftNode", objectType: null);
            Subscribe(command: "PlotNode", objectType: null);
            Subscribe(command: "CalibrationStart", objectType: null);
            Subscribe(command: "CalibrationEnd", objectType: null);
            Subscribe(command: "setInspectionDirection", objectType: null);
            Subscribe(command: "PROJECT_CLOSE", objectType: null);
            _subscribe.Subscribe(_messageFactory.CreatePath(Guid.Empty.ToString(), "VX_CLOSED", null)); // The whole application has to restart!
            // VX_CLOSED is subscribed twice: under the empty Guid above and under the current
            // project here.
            Subscribe(command: "VX_CLOSED", objectType: null);
            Subscribe(command: "batch", objectType: "Entities");
            Subscribe(command: "DistanceChanged", objectType: null);
            Subscribe(command: "POSTPROCESSING", objectType: "APPLYMEASUREMENTSHAPETOSECTION");
            Subscribe(command: "error", objectType: "batch");
            Subscribe(command: "SECTIONPAGECHANGED", objectType: null);

            Subscribe(command: "select", objectType: MQNode.sTableName);
            Subscribe(command: "select", objectType: MQNodePart.sTableName);
            Subscribe(command: "select", objectType: MQNodeEntry.sTableName);
            Subscribe(command: "select", objectType: MQNodeInspection.sTableName);
            Subscribe(command: "select", objectType: MQNodeObservation.sTableName);

            Subscribe(command: "select", objectType: MQSection.sTableName);
            Subscribe(command: "select", objectType: MQSectionInspection.sTableName);
            Subscribe(command: "select", objectType: MQSectionObservation.sTableName);

            Subscribe(command: "select", objectType: MQGeoarea.sTableName);
            Subscribe(command: "select", objectType: MQDocu.sTableName);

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

            // Job positions are only subscribed when remediation reading is on. They then follow
            // the same requestData rule as the other tables.
            if (_readRemediationData)
            {
                SubscribeCmd(MQJobPosition.sTableName, requestData);
            }
        }

        private void Subscribe(string command, string objectType)
        {
            _subscribe.Subscribe(_messageFactory.CreatePath(_projectPk, command, objectType));
        }

        /// <summary>
        /// Subscribes to the (project, "CMD", table) path. When requested, it also asks for the
        /// table's current contents with an "init" request.
        /// </summary>
        private void SubscribeCmd(string objectType, bool requestData)
        {
            _subscribe.Subscribe(_messageFactory.CreatePath(_projectPk, "CMD", objectType));
            if (requestData)
            {
                SendRequest("init", objectType);
            }
        }

        /// <summary>
        /// Removes the (project, "CMD", table) subscription built with the current _projectPk.
        /// </summary>
        private void UnsubscribeCmd(string command, string objectType)
        {
            _subscribe.Unsubscribe(_messageFactory.CreatePath(_projectPk, "CMD", objectType));
        }

        /// <summary>
        /// Each pass first drains the dealer (replies to own requests), then the subscriber
        /// (published changes), both with non-blocking receives. Outside the init phase it then
        /// reports what the pass collected, checks for inactivity and sleeps. Task.Delay gets no
        /// token, so cancellation is noticed at the next check.
        /// </summary>
        private async Task MessageProcessAction()
        {
            var timer = new Timer();
            // The timer is armed only for timeouts above 1 ms. It fires once and is stopped when
            // the projectid reply arrives, so it only limits how long the wait for that reply can
            // take.
            if (_connectionInitializationTimeout.TotalMilliseconds > 1)
            {
                timer.AutoReset = false;
                timer.Elapsed += (s, e) =>
                {
                    _tokenSource.Cancel();
                    EndMessageReceivingPhase();
                    Logger.Get<NetMQMessageCommunicationService>().Warning("Connection initialization timeout reached. Connection is closed.");
                    _isConnected = false;
                };

                timer.Interval = _connectionInitializationTimeout.TotalMilliseconds;
                timer.Start();
            }

            // Adds up the payload bytes seen in a pass. Above 20000 bytes,
            // MessageReceivingPhaseStarted is raised once. For example, three 8000-byte payloads
            // give 8000, 16000 and 24000, so the third starts the phase. During the init phase the
            // sum carries across passes.
            int progressBarBuffer = 0;
            while (!_tokenSource.IsCancellationRequested)
            {
                // Outside the init phase, lists that were handed out in the previous pass are
                // replaced, so this pass collects into fresh ones.
                if (!_initPhase)
                {
                    progressBarBuffer = 0;
                    if (_receivedObjects.Count > 0)
                    {
                        _receivedObjects = new List<WCEntity>();
                    }

                    if (_deletedObjects.Count > 0)
                    {
                        _deletedObjects = new List<WCEntity>();
                    }

                    if (_receivedChangeSets.Count > 0)
                    {
                        _receivedChangeSets = new List<TransmissionChangeSet>();
                    }
                }

                // Stops when the token is cancelled, when no message is waiting, or when a null
                // message comes back.
                while (!_tokenSource.IsCancellationRequested && Receive(out IMultipartMessage message, _request) && message != null)
                {
                    if (message.Frames.Count >= 2)
                    {
                        string[] commandParts = _messageFactory.SplitPath(message.Frames[0].ToString());
                        if (commandParts.Length > 1 && message.Frames.Count > 1)
                        {
                            progressBarBuffer += message.Frames[1].Data.Length;
                            if (progressBarBuffer > 20000)
                            {
                                StartMessageReceivingPhase();
                            }
                        }
                        // Dealer replies are dispatched on the second path segment. Unrecognised
                        // replies are ignored.
                        switch (commandParts[1])
                        {
                            case "CMD":
                                ProcessCmdMessage(message.Frames[1].Data, null);
                                break;
                            case "projectid":
                                // Takes the project id from the "project" element. A
                                // vxconnectionmode attribute that parses as an integer is cast
                                // directly to VxConnectionMode; a missing or non-numeric one keeps
                                // LoadAll. Non-empty serialized options are passed on through
                                // OptionsReceived.
                                ParseWith(message.Frames[1].Data, reader =>
                                {
                                    if (reader.ReadToFollowing("project"))
                                    {
                                        _projectPk = reader.GetAttribute("projectid");
                                        _connectionMode = VxConnectionMode.LoadAll;
                                        if (int.TryParse(reader.GetAttribute("vxconnectionmode"), out int connectionModeAttrValue))
                                        {
                                            _connectionMode = (VxConnectionMode)connectionModeAttrValue;
                                        }

                                        string serializedOptions = reader.GetAttribute("OPTIONS");
                                        if (!string.IsNullOrEmpty(serializedOptions))
                                        {
                                            OptionsReceived?.Invoke(this, new OptionsReceivedEventArgs() { SerializedOptions = serializedOptions });
                                        }
                                    }
                                });
                                // Marks the connection as up even when no project element was
                                // found. It then stops the timeout and subscribes under the new
                                // project id, using the mode chosen above.
                                _isConnected = true;
                                timer.Stop();
                                if (_connectionMode == VxConnectionMode.LoadAll)
                                {
                                    RequestAllValvaRiaVXData();
                                }
                                else
                                {
                                    RequestVisibleSectionsAndConnected();
                                }
                                break;
                            case "currentsection":
                                // The currentsection reply is requested last in
                                // RequestAllValvaRiaVXData, so its arrival marks the end of the
                                // initial load; _initFinished is then reported once in the next
                                // TransmissionFinished.
                                EndInitPhase();
                                _initFinished = true;
                                break;
                            case "vxUserLevel":
                                VxUserRestrictionsLevel(message.Frames[1].Data);
                                break;
                            case "getSectionMeasurement":
                                SectionMeasurementHandler(message.Frames[1].Data);
                                break;
                            case "getLogo":
                                ReceivedLogo?.Invoke(this, new ReceivedLogoEventArgs() { LogoBytes = message.Frames[1].Data });
                                break;
                        }
                    }
                }

                // Published messages are read second, after the dealer queue is empty.
                while (!_tokenSource.IsCancellationRequested && Receive(out IMultipartMessage message, _subscribe) && message != null)
                {
                    string[] commandParts = _messageFactory.SplitPath(message.Frames[0].ToString());

                    // Heartbeats only refresh the activity time. They do not count toward the byte
                    // sum.
                    if (commandParts.Length != 0 && commandParts[0] == "HeartBeat")
                    {
                        _lastActivityTime = DateTime.Now;
                        continue;
                    }

                    if (commandParts.Length > 1 && message.Frames.Count > 1)
                    {
                        progressBarBuffer += message.Frames[1].Data.Length;
                        if (progressBarBuffer > 20000)
                        {
                            StartMessageReceivingPhase();
                        }
                    }

                    // CMD and batch payloads share ProcessCmdMessage. A batch path with a fourth
                    // segment passes that segment on as the origin application, and every other
                    // case passes null.
                    if (commandParts.Length >= 2 && (commandParts[1] == "CMD" || commandParts[1] == "batch"))
                    {
                        string batchOriginApplicationId = commandParts[1] == "batch" && commandParts.Length > 3 ? commandParts[3] : null;
                        ProcessCmdMessage(message.Frames[1].Data, batchOriginApplicationId);
                    }
                    else if (commandParts.Length >= 2 && commandParts[1] == "error")
                    {
                        // The third segment selects the error handler. The subscribed error path
                        // uses "batch" there.
                        HandleError(commandParts[2], message.Frames[1].Data);
                    }
                    else if (commandParts.Length >= 2 && commandParts[1] == "POSTPROCESSING")
                    {
                        _postprocessingMessages.Add(message);
                    }
                    else if (commandParts.Length >= 2 && commandParts[1] == "PROJECT_OPEN")
                    {
                        // Reconnects without stopping the loop, because this code runs on it. The
                        // inner while re-reads _subscribe on each receive, so the next receive
                        // uses the new socket. A new projectid request then rebuilds the
                        // subscriptions.
                        CloseConnections(false);
                        InitConnection();
                        VxProjectOpened?.Invoke(this, new MessageHandlerEventArgs() { MessageParts = commandParts, MqMessage = MQMessageConverter.ConvertToMQMessage(message) });
                    }
                    else if (commandParts.Length >= 2 && commandParts[1] == "PROJECT_CLOSE")
                    {
                        // After a project closes, the subscriber is rebuilt so that all
                        // project-scoped subscriptions are dropped; only the heartbeat and the
                        // project-independent PROJECT_OPEN and VX_CLOSED, keyed with the empty
                        // Guid, remain.
                        _subscribe.Dispose();
                        _subscribe = _socketFactory.CreateSubscriberSocket();
                        _subscribe.Connect($"tcp://{_host}:{_port}");
                        _subscribe.Subscribe(HeartBeat);
                        _subscribe.Subscribe(_messageFactory.CreatePath(Guid.Empty.ToString(), "PROJECT_OPEN", null));
                        _subscribe.Subscribe(_messageFactory.CreatePath(Guid.Empty.ToString(), "VX_CLOSED", null)); // The whole application has to restart!

                        VxProjectClosed?.Invoke(this, new MessageHandlerEventArgs() { MessageParts = commandParts, MqMessage = MQMessageConverter.ConvertToMQMessage(message) });
                    }
                    else if (commandParts.Length >= 2 && commandParts[1] == "VX_CLOSED")
                    {
                        // Only raises the event. The loop keeps polling.
                        ConnectionLost?.Invoke(this, new EventArgs());
                    }
                    else
                    {
                        // Any other message is dispatched by its element name, for selections,
                        // theme, row keys and similar. MessageReceived is then raised for it as
                        // well.
                        SubscribeCallback(commandParts, message);
                        MessageReceived?.Invoke(this, new MessageHandlerEventArgs() { MessageParts = commandParts, MqMessage = MQMessageConverter.ConvertToMQMessage(message) });
                    }
                }

                // Outside the init phase, one TransmissionFinished carries everything received and
                // deleted in this pass. ChangeOriginApp is set only when all change sets agree on
                // the origin.
                if (!_initPhase)
                {
                    progressBarBuffer = 0;
                    if (_receivedObjects.Count > 0 || _deletedObjects.Count > 0)
                    {
                        TransmissionFinishedEventArgs args = new TransmissionFinishedEventArgs()
                        {
                            ReceivedObjects = _receivedObjects,
                            DeletedObjects = _deletedObjects,
                            InitFinished = _initFinished,
                            ChangeOriginApp = GetCommonChangeOrigin(),
                            ChangeSets = _receivedChangeSets
                        };
                        _initFinished = false;
                        TransmissionFinished?.Invoke(this, args);
                        _lastActivityTime = DateTime.Now;
                    }

                    // Selections from this pass are raised after TransmissionFinished, one event
                    // per kind, and then cleared.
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

                    // Deferred postprocessing messages are dispatched like other subscribed
                    // messages. They do not raise MessageReceived.
                    foreach (var postprocessingMessage in _postprocessingMessages)
                    {
                        SubscribeCallback(_messageFactory.SplitPath(postprocessingMessage.Frames[0].ToString()), postprocessingMessage);
                    }
                    _postprocessingMessages.Clear();
                    EndMessageReceivingPhase();
                }
                else if (_initPhase)
                {
                    _lastActivityTime = DateTime.Now;
                }

                // For example, once 121 seconds have passed since the last activity,
                // ConnectionLost is raised, and it is raised again on each pass until activity is
                // recorded.
                if (_lastActivityTime.AddSeconds(MAX_VX_INACTIVITY_SECONDS) < DateTime.Now)
                {
                    ConnectionLost?.Invoke(this, new EventArgs());
                }

                if (_tokenSource.IsCancellationRequested)
                {
                    break;
                }

                await Task.Delay(ComputeDelay());
            }
        }

        /// <summary>
        /// Dispatches on the socket's type. A null socket matches neither pattern and returns
        /// false, which ends the drain loops after CloseConnections nulls the fields.
        /// </summary>
        private bool Receive(out IMultipartMessage message, INetworkSocket socket)
        {
            message = null;
            if (socket is IDealerSocket dealerSocket)
            {
                return dealerSocket.TryReceiveMultipartMessage(out message);
            }
            else if (socket is ISubscriberSocket subSocket)
            {
                return subSocket.TryReceiveMultipartMessage(out message);
            }
            return false;
        }

        /// <summary>
        /// A null socket counts as success. TrySend with TimeSpan.Zero returns false when the
        /// message cannot be queued at once.
        /// </summary>
        private bool SendMessage(IMultipartMessage message, INetworkSocket socket)
        {
            if (socket == null)
            {
                return true;
            }

            if (socket is IDealerSocket dealerSocket)
            {
                return dealerSocket.TrySendMultipartMessage(TimeSpan.Zero, message);
            }
            return false;
        }

        /// <summary>
        /// Decodes the bytes as UTF-8 and hands the text to XMLMessageParser with the action as its
        /// StartTagAction. Every caller here ignores the Boolean result.
        /// </summary>
        private static bool ParseWith(byte[] data, Action<XmlReader> startTagAction)
        {
            var msgString = Encoding.UTF8.GetString(data);
            var parser = new XMLMessageParser() { StartTagAction = startTagAction };

            return parser.Parse(msgString);
        }

        /// <summary>
        /// The operation is reset before and after each payload, so element order inside a payload
        /// matters. Entities after a "delete" or "batchdelete" element go to _deletedObjects, and
        /// the next payload does not inherit the operation.
        /// </summary>
        private void CmdCallback(byte[] data)
        {
            _cmdOperation = CMD_op.unknown;
            ParseWith(data, reader =>
            {
                if (_vxMessageHandlers.TryGetValue(reader.Name, out Action<XmlReader> handler))
                {
                    handler(reader);
                }
            });
            _cmdOperation = CMD_op.unknown;
        }

        /// <summary>
        /// Error keys without a registered handler are ignored.
        /// </summary>
        private void HandleError(string errorKey, byte[] data)
        {
            if (_errorHandlers.TryGetValue(errorKey, out Action<byte[]> action))
            {
                action(data);
            }
        }

        /// <summary>
        /// Messages with at least two frames are parsed by element name. A single frame equal to
        /// WCMQ.HeartBeat only refreshes the activity time.
        /// </summary>
        private void SubscribeCallback(string[] pathParts, IMultipartMessage message)
        {
            if (message.Frames.Count >= 2)
            {
                ParseWith(message.Frames[1].Data, reader =>
                {
                    // Element names are upper-cased before the lookup: every key is registered in upper case.
                    if (_subscribeCallbackHandlers.TryGetValue(reader.Name.ToUpper(), out Action<XmlReader> handler))
                    {
                        handler(reader);
                    }
                });
            }
            else if (message.Frames.Count == 1 && Encoding.UTF8.GetString(message.Frames[0].Data) == WCMQ.HeartBeat)
            {
                _lastActivityTime = DateTime.Now;
            }
        }

        /// <summary>
        /// The delay grows with the time since InitConnection. For example, 30 ms gives 50, and
        /// after 50 ms it is always 100, because nothing else updates _lastPublishedMessageTime.
        /// </summary>
        private int ComputeDelay()
        {
            var sinceLastMessageMs = (DateTime.Now - _lastPublishedMessageTime).TotalMilliseconds;
            if (sinceLastMessageMs < 10)
            {
                return 10;
            }
            if (sinceLastMessageMs < 50)
            {
                return 50;
            }
            return 100;
        }

        /// <summary>
        /// Geoarea goes through GeoareaHandler, and every other table element is read into a new
        /// entity by ParseAndProcess. "BatchId" confirms batches and "batchdelete" acts like
        /// "delete".
        /// </summary>
        private void RegisterHandlers()
        {
            _vxMessageHandlers.Add("create", CreateHandler);
            _vxMessageHandlers.Add("modify", ModifyHandler);
            _vxMessageHandlers.Add("delete", DeleteHandler);
            _vxMessageHandlers.Add("valuelist", ValueListHandler);
            _vxMessageHandlers.Add("templatecaption", TemplateCaptionHandler);
            _vxMessageHandlers.Add(MQProject.sXMLTag, reader => ParseAndProcess(reader, new TORLATIX.ValvaRia.MQData.WCProject()));
            _vxMessageHandlers.Add(MQNode.sXMLTag, reader => ParseAndProcess(reader, new WCNode()));
            _vxMessageHandlers.Add(MQNodeEntry.sXMLTag, reader => ParseAndProcess(reader, new WCNodeEntry()));
            _vxMessageHandlers.Add(MQNodePart.sXMLTag, reader => ParseAndProcess(reader, new WCNodePart()));
            _vxMessageHandlers.Add(MQNodeInspection.sXMLTag, reader => ParseAndProcess(reader, new MQNodeInspection()));
            _vxMessageHandlers.Add(MQNodeObservation.sXMLTag, reader => ParseAndProcess(reader, new MQNodeObservation()));
            _vxMessageHandlers.Add(MQSection.sXMLTag, reader => ParseAndProcess(reader, new WCSection()));
            _vxMessageHandlers.Add(MQSectionInspection.sXMLTag, reader => ParseAndProcess(reader, new WCSectionInspection()));
            _vxMessageHandlers.Add(MQSectionObservation.sXMLTag, reader => ParseAndProcess(reader, new WCSectionObservation()));
            _vxMessageHandlers.Add(MQJobPosition.sXMLTag, reader => ParseAndProcess(reader, new WCJobPosition()));
            _vxMessageHandlers.Add(MQSecStat.sXMLTag, reader => ParseAndProcess(reader, new WCSecStat()));
            _vxMessageHandlers.Add(MQSectionObservationMedia.sXMLTag, reader => ParseAndProcess(reader, new MQSectionObservationMedia()));
            _vxMessageHandlers.Add(MQSectionMeasurement.sXMLTag, reader => ParseAndProcess(reader, new MQSectionMeasurement()));
            _vxMessageHandlers.Add(MQDocu.sXMLTag, reader => ParseAndProcess(reader, new MQDocu()));
            _vxMessageHandlers.Add(MQGeoarea.sXMLTag, GeoareaHandler);
            _vxMessageHandlers.Add("BatchId", BatchIdHandler);
            _vxMessageHandlers.Add("batchdelete", BatchDeleteHandler);

            _subscribeCallbackHandlers.Add(MQNode.sTableName, SelectNodeHandler);
            _subscribeCallbackHandlers.Add(MQSection.sTableName, SelectSectionHandler);
            _subscribeCallbackHandlers.Add(MQSectionObservation.sTableName, SelectSectionObservationHandler);
            _subscribeCallbackHandlers.Add(MQNodeObservation.sTableName, SelectNodeObservationHandler);
            _subscribeCallbackHandlers.Add(MQGeoarea.sTableName, SelectGeoareaHandler);
            _subscribeCallbackHandlers.Add("WORKORDER_CHANGED", SubscribeWorkOrderChangedHandler);
            _subscribeCallbackHandlers.Add("PROJECT_REINITIALIZE", ReinitializeHandler);
            _subscribeCallbackHandlers.Add("THEME", SelectThemeHandler);
            _subscribeCallbackHandlers.Add("VISIBLE_ROW_KEYS", GetVisibleRowKeysHandler);
            _subscribeCallbackHandlers.Add("DISTANCECHANGED", DistanceChangedHandler);
            _subscribeCallbackHandlers.Add("SECTIONPAGECHANGED", SectionPageChanged);
            _subscribeCallbackHandlers.Add("APPLYMEASUREMENTSHAPETOSECTION", ApplyMeasurementShapeToSectionHandler);

            _errorHandlers.Add("batch", BatchErrorHandler);
        }

        /// <summary>
        /// The guard makes the event fire once for each transition. The same holds for the three
        /// phase methods below.
        /// </summary>
        private void StartInitPhase()
        {
            if (!_initPhase)
            {
                _initPhase = true;
                InitPhaseStarted?.Invoke(this, new EventArgs());
            }
        }

        private void EndInitPhase()
        {
            if (_initPhase)
            {
                _initPhase = false;
                InitPhaseCompleted?.Invoke(this, new EventArgs());
            }
        }

        private void StartMessageReceivingPhase()
        {
            if (!_messageReceivingPhase)
            {
                _messageReceivingPhase = true;
                MessageReceivingPhaseStarted?.Invoke(this, new EventArgs());
            }
        }

        private void EndMessageReceivingPhase()
        {
            if (_messageReceivingPhase)
            {
                _messageReceivingPhase = false;
                MessageReceivingPhaseCompleted?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// These four handlers only set the operation, which decides where the entity elements that
        /// follow in the same payload are stored.
        /// </summary>
        private void CreateHandler(XmlReader reader)
        {
            _cmdOperation = CMD_op.create;
        }

        private void ModifyHandler(XmlReader reader)
        {
            _cmdOperation = CMD_op.modify;
        }

        private void DeleteHandler(XmlReader reader)
        {
            _cmdOperation = CMD_op.delete;
        }

        private void BatchDeleteHandler(XmlReader reader)
        {
            _cmdOperation = CMD_op.delete;
        }

        /// <summary>
        /// Dispatches on the list's ToString value and updates the shared unit converter or
        /// field-text mappings. Unrecognised lists are ignored.
        /// </summary>
        private void ValueListHandler(XmlReader reader)
        {
            WCValueList valueList = new WCValueList(reader);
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
            }
        }

        /// <summary>
        /// Captions are always added to the received list, whatever the current operation.
        /// </summary>
        private void TemplateCaptionHandler(XmlReader reader)
        {
            TemplateCaption valueList = new TemplateCaption(new WCValueList(reader));
            _receivedObjects.Add(valueList);
        }

        private void GeoareaHandler(XmlReader reader)
        {
            ParseAndProcess(reader, new MQGeoarea());
        }

        /// <summary>
        /// Moves past the start tag to read the Guid text. Only batches this instance is tracking
        /// raise a Finished event; unknown or already confirmed ids are ignored.
        /// </summary>
        private void BatchIdHandler(XmlReader reader)
        {
            reader.Read(); // get beyond the NodeType.Element of the BatchId, so reader.ReadContentAsString() will be the Guid value
            Guid batchId = Guid.Parse(reader.ReadContentAsString());
            if (_processedBatchIds.TryRemove(batchId, out _))
            {
                Logger.Get<NetMQMessageCommunicationService>().Debug("MQ batch finished. BatchId={0}", batchId);
                BatchProcessing?.Invoke(this, new BatchProcessingEventArgs() { BatchId = batchId, Finished = true });
            }
        }

        /// <summary>
        /// Records the list sizes before parsing so that only this payload's additions form the
        /// change set. For example, with 4 received before and 3 added, GetRange(4, 3) is used. A
        /// payload that adds nothing produces no change set.
        /// </summary>
        private void ProcessCmdMessage(byte[] data, string originApplicationId)
        {
            int entityOffset = _receivedObjects.Count;
            int deletedEntityOffset = _deletedObjects.Count;

            CmdCallback(data);

            List<WCEntity> receivedChunk = _receivedObjects.GetRange(entityOffset, _receivedObjects.Count - entityOffset);
            List<WCEntity> deletedChunk = _deletedObjects.GetRange(deletedEntityOffset, _deletedObjects.Count - deletedEntityOffset);

            if (receivedChunk.Count == 0 && deletedChunk.Count == 0)
            {
                return;
            }

            _receivedChangeSets.Add(new()
            {
                ReceivedObjects = receivedChunk,
                DeletedObjects = deletedChunk,
                ChangeOriginApp = originApplicationId
            });
        }

        /// <summary>
        /// For example, origins "A" and "A" give "A", while "A" and null give null. With no change
        /// sets the list is empty, so the result is null too.
        /// </summary>
        private string GetCommonChangeOrigin()
        {
            List<string> originApplicationIds = _receivedChangeSets.Select(changeSet => changeSet.ChangeOriginApp).Distinct().ToList();
            return originApplicationIds.Count == 1 ? originApplicationIds[0] : null;
        }

        /// <summary>
        /// Moves to the first SectionMeasurement element when the reader is not already on one. It
        /// then reads consecutive SectionMeasurement elements and raises one event for each.
        /// </summary>
        private void SectionMeasurementHandler(byte[] data)
        {
            ParseWith(data, reader =>
            {
                if (reader.Name != "SectionMeasurement" || reader.NodeType != XmlNodeType.Element)
                {
                    reader.ReadToDescendant("SectionMeasurement");
                }
                while (reader.Name == "SectionMeasurement")
                {
                    var sapRead = new MQSectionMeasurement();
                    sapRead.ReadFromXML(reader);
                    ReceivedSectionMeasurement?.Invoke(this, new ReceivedSectionMeasurementEventArgs() { SectionMeasurement = sapRead });
                    reader.Read();
                }
            });
        }

        /// <summary>
        /// Reads the entity from the current element and stores it by the current operation.
        /// Create, modify and unknown all go to the received list.
        /// </summary>
        private void ParseAndProcess<T>(XmlReader reader, T entity) where T : MQEntity
        {
            entity.ReadFromXML(reader);
            if (_cmdOperation == CMD_op.delete)
            {
                _deletedObjects.Add(entity);
            }
            else
            {
                _receivedObjects.Add(entity);
            }
        }

        private void ReinitializeHandler(XmlReader reader)
        {
            ReinitializeRequired?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// The level stays 0 when the element or attribute is missing or not numeric. The event is
        /// raised in every case.
        /// </summary>
        private void VxUserRestrictionsLevel(byte[] data)
        {
            int level = 0;
            ParseWith(data, reader =>
            {
                if (reader.ReadToFollowing("userLevel"))
                {
                    _ = int.TryParse(reader.GetAttribute("vxUserLevel"), out level);
                }
            });
            RestrictionLevelChanged?.Invoke(this, new RestrictionsLevelChangedArgs() { RestrictionsLevel = level });
        }

        /// <summary>
        /// Acts only in VisibleSectionsAndConnected mode. It asks again for the visible sections
        /// and restarts the init phase. The remediation flag is cleared before
        /// ReadRemediationMessages, because that method does nothing while the flag is set; this
        /// forces a fresh job-position subscription with an init request.
        /// </summary>
        private void SectionPageChanged(XmlReader obj)
        {
            if (_connectionMode == VxConnectionMode.VisibleSectionsAndConnected)
            {
                SectionPageChangedInVX?.Invoke(this, new EventArgs());
                SendRequest("init", "VISIBLESECTIONSANDCONNECTED");
                if (_readRemediationData)
                {
                    _readRemediationData = false;
                    ReadRemediationMessages();
                }
                StartInitPhase();
            }
        }

        /// <summary>
        /// Attribute names are lower-cased so they match in any case, and two attributes that
        /// differ only in case make Add throw. A missing or invalid measurementpk raises no event.
        /// Each flag stays null when its attribute is absent or not a valid Boolean.
        /// </summary>
        private void ApplyMeasurementShapeToSectionHandler(XmlReader reader)
        {
            bool? upperNodeConfirmed = null;
            bool? inspectionAbandoned = null;
            Guid sectionMeasurementPk = Guid.Empty;
            Dictionary<string, string> attributes = new Dictionary<string, string>();
            while (reader.MoveToNextAttribute())
            {
                attributes.Add(reader.Name.ToLower(), reader.Value);
            }
            if (!attributes.TryGetValue("measurementpk", out string sectionMeasurementPkAttributeValue) ||
                !Guid.TryParse(sectionMeasurementPkAttributeValue, out sectionMeasurementPk))
            {
                return;
            }
            if (attributes.TryGetValue("uppernodeconfirmed", out string upperNodeConfirmedAttributeValue))
            {
                upperNodeConfirmed = bool.TryParse(upperNodeConfirmedAttributeValue, out bool upperNodeConfirmedValue) ? upperNodeConfirmedValue : default(bool?);
            }
            if (attributes.TryGetValue("inspectionabandoned", out string inspectionAbandonedAttributeValue))
            {
                inspectionAbandoned = bool.TryParse(inspectionAbandonedAttributeValue, out bool inspectionAbandonedValue) ? inspectionAbandonedValue : default(bool?);
            }
            ApplyMeasurementShapeToSection?.Invoke(this, new ApplyMeasurementShapeToSectionEventArgs()
            {
                SectionMeasurementPk = sectionMeasurementPk,
                UpperNodeConfirmed = upperNodeConfirmed,
                InspectionAbandoned = inspectionAbandoned
            });
        }

        /// <summary>
        /// An id that is not a valid Guid leaves any pending selection unchanged. The same rule
        /// applies to the node and geoarea handlers.
        /// </summary>
        private void SelectSectionHandler(XmlReader reader)
        {
            if (Guid.TryParse(reader.GetAttribute("id"), out Guid id))
            {
                _selectEntityRequestData = new SelectedEntityEventArgs() { EntityId = id, EntityType = EntityType.Section };
            }
        }

        /// <summary>
        /// The distance is parsed with the invariant culture, so "12.5" reads the same on every
        /// locale. A missing or invalid distance becomes -1.
        /// </summary>
        private void SelectSectionObservationHandler(XmlReader reader)
        {
            if (Guid.TryParse(reader.GetAttribute("id"), out Guid id))
            {
                if (!double.TryParse(reader.GetAttribute("distance"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double distance))
                {
                    distance = -1;
                }

                _selectPositionRequestData = new SelectedEntityEventArgs()
                {
                    EntityId = id,
                    EntityType = EntityType.SectionObservation,
                    Distance = distance
                };
            }
        }

        private void SelectNodeObservationHandler(XmlReader reader)
        {
            if (Guid.TryParse(reader.GetAttribute("id"), out Guid id))
            {
                if (!double.TryParse(reader.GetAttribute("distance"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double distance))
                {
                    distance = -1;
                }

                _selectPositionRequestData = new SelectedEntityEventArgs()
                {
                    EntityId = id,
                    EntityType = EntityType.NodeObservation,
                    Distance = distance
                };
            }
        }

        /// <summary>
        /// Always stores a selection, even when both elements are absent. In that case the id is
        /// Guid.Empty and the distance stays -1.
        /// </summary>
        private void DistanceChangedHandler(XmlReader reader)
        {
            double distance = -1;
            Guid inspectionId = Guid.Empty;

            if (reader.ReadToFollowing("distance"))
            {
                reader.Read();
                // Parsed with the invariant culture, like the selection handlers; on failure
                // TryParse sets distance to 0, not -1.
                double.TryParse(reader.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out distance);
            }

            if (reader.ReadToFollowing("inspectionId"))
            {
                reader.Read();
                Guid.TryParse(reader.Value, out inspectionId);
            }

            _selectPositionRequestData = new SelectedEntityEventArgs()
            {
                EntityId = inspectionId,
                EntityType = EntityType.SectionInspection,
                Distance = distance
            };
        }

        private void SelectNodeHandler(XmlReader reader)
        {
            if (Guid.TryParse(reader.GetAttribute("id"), out Guid id))
            {
                _selectEntityRequestData = new SelectedEntityEventArgs() { EntityId = id, EntityType = EntityType.Node };
            }
        }

        /// <summary>
        /// Raises the geoarea event, then subscribes to the geoarea CMD path again under the
        /// current project and asks for its data anew.
        /// </summary>
        private void SubscribeWorkOrderChangedHandler(XmlReader reader)
        {
            ReinitializeGeoareaRequied?.Invoke(this, new EventArgs());
            SubscribeCmd(MQGeoarea.sTableName, true);
        }

        private void SelectGeoareaHandler(XmlReader reader)
        {
            if (Guid.TryParse(reader.GetAttribute("id"), out Guid id))
            {
                _selectEntityRequestData = new SelectedEntityEventArgs() { EntityId = id, EntityType = EntityType.GeoArea };
            }
        }

        /// <summary>
        /// Each Read after ReadToFollowing moves from the element to its text. The layer is read
        /// first, then every theme element that follows it.
        /// </summary>
        private void SelectThemeHandler(XmlReader reader)
        {
            List<string> themeLines = new List<string>();
            string layerName = string.Empty;

            if (reader.ReadToFollowing("layer"))
            {
                reader.Read();  // goes to the value of the layer attribute
                layerName = reader.Value;

                while (reader.ReadToFollowing("theme"))
                {
                    reader.Read();  // goes to the value of the theme attribut (single string with filter items)
                    themeLines.Add(reader.Value);
                }
            }
            if (layerName != string.Empty && themeLines.Capacity > 0)
            {
                ReceivedThemeEventArgs themeEventArgs = new ReceivedThemeEventArgs() { LayerName = layerName, ThemeLines = themeLines };
                ReceivedTheme?.Invoke(this, themeEventArgs);
            }
        }

        /// <summary>
        /// Skips parsing when nothing listens. IsFilterActive is true only for the exact text
        /// "true", and Keys are split on "||", so "a||b" gives two keys.
        /// </summary>
        private void GetVisibleRowKeysHandler(XmlReader reader)
        {
            if (ReceivedVisibleRowKeys == null)
            {
                return;
            }
            ReceivedVisibleRowKeysEventArgs args = new ReceivedVisibleRowKeysEventArgs();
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
                            args.Keys = reader.Value.Split(new string[] { "||" }, StringSplitOptions.None).ToList();
                            break;
                    }
                }
            }
            ReceivedVisibleRowKeys?.Invoke(this, args);
        }

        /// <summary>
        /// Raises a Faulted event for any parsed non-empty id, tracked or not. It also stops
        /// tracking the id, so a later BatchId for that batch raises nothing.
        /// </summary>
        private void BatchErrorHandler(byte[] data)
        {
            Guid batchId = Guid.Empty;
            ParseWith(data, reader =>
            {
                if (reader.Name == "BatchId")
                {
                    reader.Read(); // get beyond the NodeType.Element of the BatchId, so reader.ReadContentAsString() will be the Guid value
                    Guid.TryParse(reader.ReadContentAsString(), out batchId);
                }
            });

            if (batchId != Guid.Empty)
            {
                _processedBatchIds.TryRemove(batchId, out _);
                Logger.Get<NetMQMessageCommunicationService>().Error("MQ batch faulted. BatchId={0}", batchId);
                BatchProcessing?.Invoke(this, new BatchProcessingEventArgs() { BatchId = batchId, Finished = false, Faulted = true });
            }
        }
        #endregion

        #region IDisposable Support
        /// <summary>
        /// Same full shutdown as StopCommunication.
        /// </summary>
        public void Dispose() => CloseConnections();
        #endregion
    }
}
