/*
 * Connects the application to external map and 3D clients through a messaging service. A WinForms
 * timer drains incoming requests every 55 ms and routes each one by its dotted path, while
 * application entity events are serialized and published. A request carries frames for the client
 * identity, the path and the payloads. ProcessRequest dispatches on the command, InitRequest
 * streams whole entity sets back to that identity, and CMD_handler applies create, modify and
 * delete XML through the MQEF readers. Init must run before any traffic flows. Shared state
 * includes the pause counter, pending callbacks, per-project client liveness, the last theme sent
 * and the background section-streaming tasks.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.MQEntities;
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.MQMessages;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section;
using TORLATIX.App.ValvaRia.VX.UI.Documents;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.EFExtensions;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Monitoring.Entities;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.Abstraction;
using TORLATIX.ValvaRia.MQ.NetMQ;
using TORLATIX.ValvaRia.MQ.Serialization;
using ValvaRia.Core.Models.Conditions;
using TORLATIX.ValvaRia.Reporting;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.MQMessaging;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.Core.Helpers;
using TORLATIX.ValvaRia;
using global::ValvaRia.Measurement3D.UI;
using WCProject = TORLATIX.ValvaRia.WCProject;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging
{
    /// <summary>
    /// Singleton reached through GetInstance; with a private constructor, m_instance is the only
    /// instance, and it serves both handler interfaces.
    /// </summary>
    public class MQHandler : IMQHandler, TORLATIX.ValvaRia.DataExchange.MQMessaging.IMQHandler, IDisposable
    {
        /// <summary>
        /// Used as the translation scope and the exception source name in the error messages this
        /// class raises.
        /// </summary>
        private const  string CLASS_NAME                     = "TORLATIX.App.ValvaRia.VX.MQHandler";
        /// <summary>
        /// Created eagerly when the type is first used; the constructor only builds the job helper
        /// and reads SECSTAT properties, so it does not touch the messaging service.
        /// </summary>
        private static readonly MQHandler m_instance         = new MQHandler();

        /// <summary>
        /// Holds the port requested by the last Init call; after a successful Init it is
        /// overwritten with the service's own Port, so callers read the service's value rather than
        /// the request.
        /// </summary>
        public static int MQPort = 4242;

        // Prevent receiving messages too fast
        static readonly int         m_MQTickInterval = 55;
        /// <summary>
        /// Counts requests handled by ProcessRequest; Tick resets it at its start, and
        /// UpdateMQMessagesCount hands it to the usage dialog at most once per second.
        /// </summary>
        private         int         m_messagesCounter;
        private         IVxMessagingService _messagingService;
        /// <summary>
        /// Ticks since the last heartbeat; a heartbeat goes out when it passes 10, so on every 11th
        /// tick, about 605 ms at 55 ms per tick.
        /// </summary>
        private         int         m_hartBeatCount;
        /// <summary>
        /// Operation selected by the most recent create, modify, delete, modifyByKey or deleteByKey
        /// tag while CMD_handler parses; entity tags that follow are read with it.
        /// </summary>
        private         CMD_op      m_operation;
        /// <summary>
        /// Nesting count changed by Lock; while it is above zero, Tick returns at once and no
        /// request is read. It is volatile so Tick sees the latest value without taking the lock.
        /// </summary>
        private         volatile int m_lockCount;
        /// <summary>
        /// A WinForms timer, so Tick runs on the UI message loop and may open dialogs and change
        /// grids directly.
        /// </summary>
        private         System.Windows.Forms.Timer mqtimer;
        /// <summary>
        /// Backing field for UsageDialog; the property rebuilds it after it has been disposed.
        /// </summary>
        private         MQUsageDialog    m_usageDialog;
        /// <summary>
        /// Unit passed to MQEFSection when incoming section XML is applied; InitSectionUnit fills
        /// it on PROJECT_CLOSED.
        /// </summary>
        public          string      DefaultSectionUnit { get; private set; }
        /// <summary>
        /// Unit passed to MQEFNode when incoming node XML is applied; InitNodeUnit fills it on
        /// PROJECT_CLOSED.
        /// </summary>
        public          string      DefaultNodeUnit { get; private set; }
        /// <summary>
        /// Supplies the job dictionary used for node zero-point updates; its sort order data is
        /// cleared at the end of each tick that polls the queue.
        /// </summary>
        public          MQHandlerJobHelper JobHelper { get; set; }
        public          MQHandlerTickStatus TickStatus { get; set; }
        private PropertyInfo[]   m_secStatProperties;
        /// <summary>
        /// Cache filled by the first call to GetStatisticColumns.
        /// </summary>
        private List<TemplateColumn>   m_statisticColumns = null;
        /// <summary>
        /// Callbacks checked on each tick: an entry is dropped once its result arrives or its wait
        /// time runs out. The list is replaced, not edited in place, when entries go.
        /// </summary>
        private List<MQRequestCallback> m_requestCallbacks = new List<MQRequestCallback>();
        /// <summary>
        /// Keyed by project and client application. Entries are added on alive messages and removed
        /// on closed messages, and only the presence of a key is ever read.
        /// </summary>
        private Dictionary< Tuple<Guid, ApplicationEnum>, bool > m_applicationAlive = new Dictionary<Tuple<Guid, ApplicationEnum>, bool>();

        /// <summary>
        /// Background tasks streaming visible sections, keyed by a Guid per task. Each task removes
        /// itself when it ends, and CancelSendingDataForPreviousPage waits on the rest and prunes
        /// them. It is concurrent because worker threads remove entries.
        /// </summary>
        public ConcurrentDictionary<Guid, Task> _sendVisibleSectionsTasks = new ConcurrentDictionary<Guid, Task>();
        /// <summary>
        /// Shared token source for the streaming tasks; it is cancelled and replaced when a new
        /// stream starts or the section page changes. A task reads the token of whichever source is
        /// current when it begins running.
        /// </summary>
        private CancellationTokenSource _sendVisbleSectionsCancelationTokenSource;


        private ILogger _logger = Logger.Get<MQHandler>(VXComponent.THEMEINGS);
        /// <summary>
        /// Project id and inner XML of the last theme passed to ApplyTheme; ApplyActiveTheme
        /// resends the theme only for that same project.
        /// </summary>
        private string _lastUsedThemeProjectId;
        private string _lastUsedTheme;
        /// <summary>
        /// Generator options last sent to the GIS side, compared by HasGisSettingsChanged. Until
        /// the first projectid request it is built from the current settings, with the defaults
        /// false, true and false when UISettings.Current is null.
        /// </summary>
        private GeneratorOptions _lastGeneratorOptionsSent = new GeneratorOptions
        {
            DoNotModifyZWhenRecalculating = UISettings.Current?.GeneralSettings_DoNotModifyZWhenRecalculating ?? false,
            DisconnectNodeFromSectionForAbandonedInspection = UISettings.Current?.GeneralSettings_DisconnectNodeFromSectionForAbandonedInspection ?? true,
            Smooth3DMeasurementShapes = UISettings.Current?.Measurement3DSettings_PipeSmoothingAfterMeasurement ?? false
        };

        /// <summary>
        /// MinValue makes the first UpdateMQMessagesCount call report at once, since any elapsed
        /// time from it exceeds 1000 ms.
        /// </summary>
        private DateTime m_lastMqMessagesCountUpdate  = DateTime.MinValue;

        /// <summary>
        /// Placeholder prefixes for paths exchanged with clients: ExpandFilePath swaps them for the
        /// data root and the project folder, and ContractFilePath does the reverse.
        /// </summary>
        private string m_torlatixPrefix = "<TORLATIX>";
        private string m_projectPrefix = "<PROJECT>";

        /// <summary>
        /// Private, so the instance from GetInstance is the only one; it caches the SECSTAT
        /// property info through reflection.
        /// </summary>
        private MQHandler()
        {
            JobHelper = new MQHandlerJobHelper();
            m_secStatProperties = typeof(SECSTAT).GetProperties();
	}

        /// <summary>
        /// Returns the eagerly built singleton; Init must still be called before any message flows.
        /// </summary>
        public static MQHandler GetInstance()
        {
            return m_instance;
        }

        /// <summary>
        /// Lock() raises and Lock(false) lowers the pause counter, under a monitor on this
        /// instance, so calls should be paired. A release with the counter at zero is ignored and
        /// the counter never goes negative. Example: Lock(), Lock(), Lock(false) leaves 1, so Tick
        /// keeps skipping.
        /// </summary>
        public void Lock(bool setLock = true)
        {
            lock (this)
            {
                if (setLock)
                {
                    m_lockCount++;
                    return;
                }

                if (m_lockCount > 0)
                    m_lockCount--;
            }
        }

        /// <summary>
        /// Initializes connector to MQ, binds sockets to ports
        /// </summary>
        public bool Init(int mqPort)
        {
            // Recorded before initializing, so the field shows the requested port even when
            // initialization fails.
            MQPort = mqPort;

            _messagingService = VxMessagingServiceFactory.Create();
            // On failure this returns false before subscribing to events or starting the timer.
            // The handler then stays idle, since Tick and Publish both check IsInitialized.
            if (!_messagingService.Initialize(mqPort))
            {
                return false;
            }
            // From here on MQPort is the port the service reports.
            MQPort = _messagingService.Port;

            // From now on, application entity and project events are turned into outgoing messages
            // by Messaging_NewMessage.
            Core.Messaging.NewMessage += Messaging_NewMessage;

            // Start timer
            mqtimer          = new System.Windows.Forms.Timer();
            mqtimer.Interval = m_MQTickInterval;
            mqtimer.Tick    += Tick;
            // Enabling the timer starts polling; Tick fires on the UI message loop every interval.
            mqtimer.Enabled  = true;

            return true;
        }

        /// <summary>
        /// Only reports whether the messaging service finished initializing; no sockets are bound
        /// in this method.
        /// </summary>
        private bool BindSockets()
        {
            // INIT MESSING SERVICE
            return _messagingService.IsInitialized;
        }

        /// <summary>
        /// Unsubscribes first, so entity events raised during shutdown no longer publish, and then
        /// stops the timer so Tick cannot run against a disposed service. Setting both fields to
        /// null means a second call only repeats the unsubscribe.
        /// </summary>
        public void Dispose()
        {
            Core.Messaging.NewMessage -= Messaging_NewMessage;

            if (mqtimer != null)
            {
                mqtimer.Stop();
                mqtimer.Tick -= Tick;
                mqtimer.Dispose();
                mqtimer = null;
            }

            // Send exit message
            if (_messagingService != null)
            {
                // Sent before the service is disposed, because Publish drops messages once the
                // service is gone; an empty project id addresses no particular project.
                Publish(Guid.Empty.ToString(), "VX_CLOSED");
                _messagingService.Dispose();
                _messagingService = null;
            }
        }

        /// <summary>
        /// Sends a heartbeat only when the service exists and reports a publisher. Send errors are
        /// logged and swallowed, so a failed heartbeat never breaks the polling tick.
        /// </summary>
        private void SendHeartBeatMessage()
        {
            // Send heartbeat message
            if (_messagingService?.IsPublisherAvailable ?? false)
            {
                try
                {
                    _messagingService.SendHeartbeat();
                }
                catch (Exception ex)
                {
                    _logger.Exception(ex, "SendHeartBeatMessage");
                }
            }
        }

        /// <summary>
        /// Timer handler that drains every pending request in one pass. It does nothing while
        /// locked or before the service is initialized. Otherwise it advances the heartbeat count,
        /// processes messages until ReceiveMessage reports none, then runs the callback timeouts
        /// and clears job sort order data. An error in one message is reported and the loop goes on
        /// to the next.
        /// </summary>
        protected void Tick(object sender, EventArgs e)
        {
            // Reset on every tick, so the rate shown in the usage dialog covers the messages
            // counted since the last reset.
            m_messagesCounter = 0;
            if (m_lockCount > 0)
                return;

            // Check that MQ thread is inited
            if (_messagingService == null || !_messagingService.IsInitialized)
                return;

            // Example: the counter runs 1 to 11; at 11 it exceeds 10, a heartbeat is sent and the
            // counter returns to 0.
            m_hartBeatCount++;
            if (m_hartBeatCount > 10)
            {
                SendHeartBeatMessage();
                m_hartBeatCount = 0;
            }
            // Measures how long this drain has been running; the usage dialog appears only after
            // the drain passes 500 ms.
            Stopwatch watch = Stopwatch.StartNew(); 
            bool firstMessage = false; 
            while (true)
            {
                // A false return or a null message ends the drain, so the loop never waits for new
                // input.
                if (!_messagingService.ReceiveMessage(out var mqmessage) || mqmessage == null)
                {
                    break;
                }

                // Past 500 ms a progress dialog is shown; its flag says whether the current
                // request's path frame contains init.
                if (watch.ElapsedMilliseconds > 500)
                {
                    // Init is not fast
                    bool requestInitData = mqmessage.frames.Count > 1 && mqmessage.frames[1].ToString().Contains("init");
                    // The first slow message in this tick opens the dialog; later ones only
                    // refresh its flag and message rate.
                    if (!firstMessage)
                    {
                        UsageDialog.InitDataMessage = requestInitData;
                        UsageDialog.Show();
                        firstMessage = true;
                    }
                    else
                    {
                        UsageDialog.InitDataMessage = requestInitData;
                        UpdateMQMessagesCount();
                    }
                }

                // Each request is handled on its own. Domain exceptions go to the progress
                // notification as they are; any other exception is logged and wrapped in a
                // translated general exception first. Either way the loop moves on to the next
                // message.
                try
                {
                    ProcessRequest(mqmessage);
                }
                catch (TORLATIXGeneralException torlatixException)
                {
                    ProgressNotification.ProgressException(this, torlatixException);
                }
                catch (Exception ex)
                {
                    _logger.Exception(ex, "Tick");
                    TORLATIXGeneralException torlatixException = Core.ExceptionHandling.CreateException(CLASS_NAME,
                        "Tick", 0,
                         Core.Translation.Msg(CLASS_NAME, "ProcessRequestException", "Exception while processing MQ requests. Exception: {0}, InnerException: {1}", ex, ex.InnerException));
                    ProgressNotification.ProgressException(this, torlatixException);
                }
            }

            // Assigning to UsageDialog closes and disposes the dialog whatever value is given; the
            // getter builds a fresh one on next use.
            if (firstMessage)
            {
                UsageDialog.Close();
                UsageDialog = null;
            }

            // Callback bookkeeping runs after the drain, so a result received in this tick is seen
            // before that callback's wait time is reduced.
            if (m_requestCallbacks.Count > 0)
            {
                HandleRequestCallbacks();
            }

            // Runs at the end of every tick that passed the lock and initialization checks.
            JobHelper.ClearSortOrderData();
        }

        /// <summary>
        /// Limits dialog updates to one per second. When more than 1000 ms have passed since the
        /// last update, the counter is pushed to the dialog and both the counter and the timestamp
        /// are reset. Example: with the last update at t, a call at t+600 ms does nothing and a
        /// call at t+1100 ms pushes the count.
        /// </summary>
        private void UpdateMQMessagesCount()
        {
            DateTime currentTime = DateTime.Now;
            if ((currentTime - m_lastMqMessagesCountUpdate).TotalMilliseconds > 1000)
            {
                UsageDialog.UpdateLastSecoundCounter(m_messagesCounter);
                m_messagesCounter = 0;
                m_lastMqMessagesCountUpdate = currentTime;
            }
        }

        /// <summary>
        /// Two passes over the pending callbacks. The first marks those whose result has arrived;
        /// the second takes one tick interval off each of the rest and marks those that reach zero,
        /// calling onTimeOut once. Example: a callback with 200 ms left goes 145, 90, 35, -20 and
        /// times out on the fourth tick.
        /// </summary>
        private void HandleRequestCallbacks() 
        {
            bool deletionNeeded = false;
            foreach (MQRequestCallback req in m_requestCallbacks)
            {
                if (req.IsResultReceived())
                {
                    req.markDelete = true;       
                    deletionNeeded = true;
                }
            }
            // A callback that already has its result is skipped here, so it can never also time
            // out.
            foreach (MQRequestCallback req in m_requestCallbacks)
            {
                if (!req.markDelete)
                {
                    req.RemainingWaitTime -= m_MQTickInterval;
                    if (req.RemainingWaitTime <= 0)
                    {
                        req.markDelete = true;
                        deletionNeeded = true;
                        if (req.onTimeOut != null)
                            req.onTimeOut();
                    }
                }
            }
            if (deletionNeeded)
            {
                // The list is rebuilt with LINQ, because removing entries inside the foreach loops
                // above would invalidate their enumerators.
                m_requestCallbacks = m_requestCallbacks.Where(req => !req.markDelete).ToList(); 
            }
        }

		/// <summary>
		/// Uses the service's serializer when there is a service that supplies one, otherwise a
		/// JSON serializer, so entities can still be serialized before Init or after Dispose.
		/// </summary>
		private IMessageSerializer GetSerializer()
		{
            return _messagingService?.GetSerializer() 
                ?? MessageSerializerFactory.Create(MessageSerializerFactory.SerializationType.Json);
		}

		/// <summary>
		/// Same fallback pattern as GetSerializer, defaulting to a NetMQ message factory.
		/// </summary>
		private IMessageFactory GetMessageFactory()
		{
            IMessageFactory factory = _messagingService?.GetMessageFactory();
            if (factory == null)
            {
                factory = new NetMQMessageFactory();
            }
            return factory;
        }

        /// <summary>
        /// A registered callback is checked from the next tick on; its RemainingWaitTime is read in
        /// milliseconds and drops by 55 on each tick.
        /// </summary>
        public void AddRequestCallback(MQRequestCallback reqcb) 
        {
            m_requestCallbacks.Add(reqcb);
        }

        /// <summary>
        /// Called on closed3D and closedMap messages; removing a key that is not there has no
        /// effect.
        /// </summary>
        public void RemoveApplicationAlive(Guid project, ApplicationEnum app) 
        {
            m_applicationAlive.Remove(new Tuple<Guid, ApplicationEnum>(project,app));
        }

        /// <summary>
        /// Called on alive3D and aliveMap messages; the stored value is always true.
        /// </summary>
        public void SetApplicationAlive(Guid project, ApplicationEnum app) 
        {
            m_applicationAlive[new Tuple<Guid, ApplicationEnum>(project,app)] = true;   
        }

        /// <summary>
        /// True when the project and application pair has been marked alive and not removed since;
        /// the stored bool is not read, because the result is what TryGetValue returns.
        /// </summary>
        public bool IsApplicationAlive(Guid project, ApplicationEnum app) 
        {
            bool alive = false;
            return m_applicationAlive.TryGetValue(new Tuple<Guid, ApplicationEnum>(project, app), out alive);
        }

        /// <summary>
        /// Recomputes GIS shapes locally and writes them to the database. It builds the full GIS
        /// data from the user database and wraps each section inspection or observation in the
        /// input as a WC entity marked OnlyModified. Tools.CalculateGisDataChanges then returns the
        /// updated entities, and each result's shape is copied into the WKT column of the matching
        /// SECINSP or SECOBS row. Other entity types in the input are ignored.
        /// </summary>
        internal void PublishInternally(string projectPK, string command, List<MQEntity> mqEntities)
        {
            TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.ExecuteAction(dbContext =>
            {
                var gisData          = BuildDataForGis(dbContext);
                var gisDataToPublish = new List<WCEntity>();
                foreach (var mqEntity in mqEntities)
                {
                    // The type must match exactly, so subclasses of these MQ types are not picked
                    // up.
                    if (mqEntity.GetType() == typeof(MQSectionInspection))
                    {
                        gisDataToPublish.Add(new WCSectionInspection { m_id = mqEntity.m_id, OnlyModified = true });
                    }

                    if (mqEntity.GetType() == typeof(MQSectionObservation))
                    {
                        gisDataToPublish.Add(new WCSectionObservation { m_id = mqEntity.m_id, OnlyModified = true });
                    }
                }

                var mqGisDataToPublish = gisDataToPublish.Cast<MQEntity>().ToList();

                var updatedGisData = Tools.CalculateGisDataChanges(gisData, mqGisDataToPublish, true);

                // ToDictionary throws if the result holds two entities with the same id.
                foreach (KeyValuePair<Guid, MQEntity> entity in updatedGisData.ToDictionary(x => x.m_id, x => x))
                {
                    if (entity.Value.GetType() == typeof(WCSectionInspection))
                    {
                        var dbEntity = dbContext.SECINSP.Where(i => i.INS_PK == entity.Key).FirstOrDefault();
                        // Rows missing from the database are skipped, not created.
                        if (dbEntity != null)
                        {
                            dbEntity.INS_Shape_WKT = ((WCEntity)entity.Value).GetShape();
                        }
                    }

                    if (entity.Value.GetType() == typeof(WCSectionObservation))
                    {
                        var dbEntity = dbContext.SECOBS.Where(i => i.OBS_PK == entity.Key).FirstOrDefault();
                        if (dbEntity != null)
                        {
                            dbEntity.OBS_Shape_WKT = ((WCEntity)entity.Value).GetShape();
                        }
                    }
                }

                dbContext.SaveChanges(false);
            });
        }

        /// <summary>
        /// Single-entity variant. Unlike the list overload, the input's own shape is carried into
        /// the wrapped WC entity, so the calculation starts from the caller's geometry. Only
        /// MQSectionInspection and MQSectionObservation are handled; for any other type, or null,
        /// nothing is edited before the save.
        /// </summary>
        internal void PublishInternally(string projectPK, string command,string typeName, MQEntity mqEntity)
        {
            TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.ExecuteAction(dbContext =>
            {
                var gisData          = BuildDataForGis(dbContext);
                var gisDataToPublish = new List<WCEntity>();

                // Compares with a null-conditional call, so a null entity matches neither branch.
                if (typeof(MQSectionInspection) == mqEntity?.GetType())
                {
                    gisDataToPublish.Add(new WCSectionInspection
                        { m_id = mqEntity.m_id, INS_Shape_WKT = ((WCEntity)mqEntity).GetShape(), OnlyModified = true });
                    var mqGisDataToPublish = gisDataToPublish.Cast<MQEntity>().ToList();
                    var updatedGisData = Tools.CalculateGisDataChanges( gisData, mqGisDataToPublish, true);
                    foreach (KeyValuePair<Guid, MQEntity> entity in updatedGisData.ToDictionary(x => x.m_id, x => x))
                    {
                      var dbEntity = dbContext.SECINSP.Where(x => x.INS_PK == entity.Key).FirstOrDefault();
                        if (dbEntity != null)
                        {
                            dbEntity.INS_Shape_WKT = ((WCEntity)entity.Value).GetShape();
                        }
                    }
                }

                if (typeof(MQSectionObservation) == mqEntity?.GetType())
                {
                    gisDataToPublish.Add(new WCSectionObservation
                        { m_id = mqEntity.m_id, OBS_Shape_WKT = ((WCEntity)mqEntity).GetShape(), OnlyModified = true });
                    var mqGisDataToPublish = gisDataToPublish.Cast<MQEntity>().ToList();
                    var updatedGisData = Tools.CalculateGisDataChanges(gisData, mqGisDataToPublish, true);
                    foreach (KeyValuePair<Guid, MQEntity> entity in updatedGisData.ToDictionary(x => x.m_id, x => x))
                    {
                        var dbEntity = dbContext.SECOBS.Where(x => x.OBS_PK == entity.Key).FirstOrDefault();
                        if (dbEntity != null)
                        {
                            dbEntity.OBS_Shape_WKT = ((WCEntity)entity.Value).GetShape();
                        }
                    }
                }

                dbContext.SaveChanges(false);
            });
        }

		/// <summary>
		/// Broadcasts a message built from the project id, command and optional subcommand and
		/// payload; it is dropped without notice when the service is missing or not initialized.
		/// </summary>
		public void Publish(string projectPK, string command, string subcommand = null, string payload = null)
		{
			// Check that MQ thread is inited
			if (_messagingService == null || !_messagingService.IsInitialized)
				return;

            var message = _messagingService.CreateMessage(projectPK, command, subcommand, payload);
            _messagingService.PublishMessage(message);
        }

        /// <summary>
        /// Publishes each recognised entity as a CMD message whose subcommand names its table.
        /// Added entities become create and every other state becomes modify. Types are tried in
        /// the order SECTION, SECINSP, SECOBS, NODE, NODINSP, NODOBS, and anything else is skipped.
        /// Nodes are built separately so their zero point bottom can be set from the node's
        /// inspection and the job data.
        /// </summary>
        public void Publish(List<EntityObject> entities, bool recalculationNeeded)
        {
            // Check that MQ thread is inited
            if (_messagingService == null || !_messagingService.IsInitialized)
                return;
            
            var serializer = GetSerializer();

            // Read once for the whole list; it needs an open current project.
            string projectPK = WCProject.CurrentProject.ThisProject.PRJ_PK.ToString();
            foreach (EntityObject entity in entities)
            {
				MQEntity mqEntity = null;
                string payloadType = string.Empty;
                // Deleted, unchanged or detached entities are also sent as modify.
                string operation = entity.EntityState == System.Data.Entity.EntityState.Added ? "create" : "modify";
				var secton = entity as SECTION;
                if (secton != null)
                {
                    mqEntity = ConstructMqEntity(operation, secton, recalculationNeeded);
                    payloadType = "SECTION";
                }
                else
                {
                    var secinson = entity as SECINSP;
                    if (secinson != null)
                    {
                        mqEntity = ConstructMqEntity(operation, secinson, recalculationNeeded);
                        payloadType = "SECINSP";
                    }
                    else
                    {
                        var secobson = entity as SECOBS;
                        if (secobson != null)
                        {
                            mqEntity = ConstructMqEntity(operation, secobson, recalculationNeeded);
                            payloadType = "SECOBS";
                        }
                        else
                        {
                            var node = entity as NODE;
                            if (node != null)
                            {
                                // fetch the current active NODINSP
                                GetNodeInspJobs(WCProject.CurrentProject, out Dictionary<Guid, MQNodInsp> dictNodinsp, out Dictionary<Guid, MQJob> dictJobs, node.OBJ_PK);
                                // NODE has no ConstructMqEntity overload: its properties are
                                // copied and then UpdateZeroPointBottom adjusts the node from the
                                // inspection found for its key and from the jobs.
                                mqEntity = new MQNode();
                                mqEntity.CopyPropertiesFrom(node);
                                mqEntity.RecalculationNeeded = recalculationNeeded;
	                            MQInitHelper.UpdateZeroPointBottom((MQNode)mqEntity, dictNodinsp, dictJobs);
                                payloadType = "NODE";
                            }
                            else
                            {
                                var nodinsp = entity as NODINSP;
                                if (nodinsp != null)
                                {
                                    mqEntity = ConstructMqEntity(operation, nodinsp, recalculationNeeded);
                                    payloadType = "NODINSP";
                                }
                                else
                                {
                                    var nodobs = entity as NODOBS;
                                    if (nodobs != null)
                                    {
                                        mqEntity = ConstructMqEntity(operation, nodobs, recalculationNeeded);
                                        payloadType = "NODOBS";
                                    }
                                }
                            }
                        }
                    }
                }

                if (mqEntity != null)
                {
					// The payload is the serializer's output for the operation and entity, not the
					// XMLMessage form used by the other senders.
					string payloadJson = serializer.SerializeEntity(operation, mqEntity);

					Publish(projectPK, "CMD", payloadType, payloadJson);
                }
            }
        }

        /// <summary>
        /// Asks clients to reload the whole project; nothing is sent while the setting to send only
        /// visible sections is on.
        /// </summary>
        public void ReinitializeRequired(string projectPK)
        {
            if (!UISettings.Current.GeneralSettings_SendToMap3dOnlyVisibleSections)
            {
                var xmlMessage = XMLMessage.ForID("reinitialize", "PROJECT_REINITIALIZE", Guid.Empty);
                Publish(projectPK, "reinitialize", "PROJECT_REINITIALIZE", xmlMessage.ToString());
            }
        }

        /// <summary>
        /// Tells clients which node is now selected in the application, as a select message whose
        /// XML carries the node id.
        /// </summary>
        public void NodeChanged(string projectPK, Guid nodePK)
        {
            var xmlMessage = XMLMessage.ForID("select", "node", nodePK);
            Publish(projectPK, "select", "NODE", xmlMessage.ToString());
        }

        public void SectionChanged(string projectPK, Guid sectionPK)
        {
            var xmlMessage = XMLMessage.ForID("select", "section", sectionPK);
            Publish(projectPK, "select", "SECTION", xmlMessage.ToString());
        }

        /// <summary>
        /// Same select message for a geoarea; also sent after geoareas are updated from GIS.
        /// </summary>
        public void GeoareaChanged(string projectPK, Guid geoareaPk)
        {
            var xmlMessage = XMLMessage.ForID("select", "geoarea", geoareaPk);
            Publish(projectPK, "select", "GEOAREA", xmlMessage.ToString());
        }

        /// <summary>
        /// Selecting an observation can also carry its distance, formatted with the invariant
        /// culture so the decimal separator is always a dot, e.g. 12.5 rather than 12,5.
        /// </summary>
        public void ObservationChanged(string projectPK, Guid observationPK, float? distance = null)
        {
            Console.WriteLine($"MQ ObservationChanged ObsPK: {observationPK}, distance: {distance}");

            var attributeDict = new Dictionary<string, object> { { "id", observationPK } };
            if (distance.HasValue)
            {
                attributeDict.Add("distance", distance.Value.ToString(CultureInfo.InvariantCulture));
            }
            var xmlMessage = XMLMessage.ForTagAttributes("select", MQSectionObservation.sTableName, attributeDict);
            Publish(projectPK, "select", MQSectionObservation.sTableName, xmlMessage.ToString());
        }

        /// <summary>
        /// Same as ObservationChanged, but tagged with the node observation table name.
        /// </summary>
        public void NodeObservationChanged(string projectPK, Guid observationPK, float? distance = null)
        {
            Console.WriteLine($"MQ NodeObservationChanged ObsPK: {observationPK}, distance: {distance}");

            var attributeDict = new Dictionary<string, object> { { "id", observationPK } };
            if (distance.HasValue)
            {
                attributeDict.Add("distance", distance.Value.ToString(CultureInfo.InvariantCulture));
            }
            var xmlMessage = XMLMessage.ForTagAttributes("select", MQNodeObservation.sTableName, attributeDict);
            Publish(projectPK, "select", MQNodeObservation.sTableName, xmlMessage.ToString());
        }

        /// <summary>
        /// Collects the baseline for GIS recalculation: all sections, all section inspections keyed
        /// by INS_PK, and only the observations whose inspection is in that set. The inspections
        /// are put in a dictionary so the observation filter is a hash lookup; a repeated INS_PK
        /// would throw there.
        /// </summary>
        private IEnumerable<MQEntity> BuildDataForGis(WCUSEREntities dbContext)
        {
            var  nodes          = MQInitHelper.GetNodeMqEntities(dbContext).ToArray();
            var  secinspsq      = MQInitHelper.GetSectionInspectionMqEntities(dbContext).OfType<WCSectionInspection>();
            var  dbSecinsps     = secinspsq.ToDictionary(x => x.INS_PK, x => x);
            var  secObsq        = MQInitHelper.GetSectionObservationsMqEntities(dbContext).OfType<WCSectionObservation>();
            var  secObsqReduced = secObsq.Where(o => dbSecinsps.ContainsKey(o.OBS_Inspection_FK));
            return MQInitHelper.GetSectionMqEntities(dbContext)
               .Concat(dbSecinsps.Values)
               .Concat(secObsqReduced);
        }

		/// <summary>
		/// Answers an init request for one entity kind, named in the third path part, by sending
		/// each matching entity as a create message to the requesting identity only. Value lists
		/// and template captions needed to show the data go first to the sibling ValueList and
		/// TemplateCaption paths. Unknown kinds are offered to plugins. A new context is built from
		/// the project's connection string and disposed once the reply is sent.
		/// </summary>
		private void InitRequest(MQFrame identity, string[] cmdSplit)
        {
            using (WCUSEREntities dbContext = new WCUSEREntities(((TORLATIX.ValvaRia.Database.Database)WCProject.CurrentProject.UserDatabase).Connector.ToString()))
            {
                // ProcessRequest only ensures two path parts, so an init path without a third part
                // throws here, and Tick reports the error.
                string frame = cmdSplit[2];
	            string path = MQMessageUtil.CreatePath(cmdSplit[0], "CMD", frame);
	            string valuelistPath = MQMessageUtil.CreatePath(cmdSplit[0], "CMD", "ValueList");
                string templateCaptionPath = MQMessageUtil.CreatePath(cmdSplit[0], "CMD", "TemplateCaption");

                switch (frame)
                {
                    case "NODE":
                        {
                            // Loads the non-deleted node inspections keyed by node, so each node's
                            // zero point can be set before sending.
                            GetNodeInspJobs(WCProject.CurrentProject, out Dictionary<Guid, MQNodInsp> dictNodinsp, out Dictionary<Guid, MQJob> dictJobs);

                            // Units must be loaded before FieldUnits is read for the value list
                            // below.
                            TORLATIX.ValvaRia.TemplateUnit.LoadUnits(WCProject.CurrentProject.CurrentTemplateNode.Id(), WCProject.CurrentProject.CurrentTemplateSection.Id(), WCProject.CurrentProject.ProjectUnit());

                            SendTemplateValueList(TORLATIX.ValvaRia.TemplateUnit.FieldUnits.Select(kvp => new ValueListItem { Key = kvp.Key, Val = kvp.Value }), "template", "fieldUnit", valuelistPath, identity);

                            foreach (var node in MQInitHelper.GetNodeMqEntities(dbContext))
                            {
                                MQInitHelper.UpdateZeroPointBottom(node, dictNodinsp, dictJobs);
                                var xmlMessage = MQEntity.ToXML("create", node);
                                SendXMLMessage(identity, path, xmlMessage);
                            }
                        }
                        break;
                    case "NODPART":
                        // Builds the shape translation for the current project if needed, then
                        // sends it as a value list with each shape value given as its integer.
                        setupNodePartShapeTranslation(WCProject.CurrentProject);

                        SendTemplateValueList(WCNodePart.ShapeTranslation.Select(kvp => new ValueListItem { Key = kvp.Key, Val = ((int)kvp.Value).ToString() }), "NODPART", "NOP_Shape", valuelistPath, identity);

						foreach (MQEntity nodePart in MQInitHelper.GetNodePartMqEntities(dbContext))
                        {
                            XMLMessage xmlMessage = MQEntity.ToXML("create", nodePart);
                            SendXMLMessage(identity, path, xmlMessage);
                        }
                        break;
                    case "NODENTRY":
                        setupNodeEntryShapeTranslation(WCProject.CurrentProject);

                        SendTemplateValueList(WCNodeEntry.ShapeTranslation.Select(kvp => new ValueListItem { Key = kvp.Key, Val = ((int)kvp.Value).ToString() }), "NODENTRY", "NOE_Shape", valuelistPath, identity);

						foreach (MQEntity nodeEntry in MQInitHelper.GetNodeEntryMqEntities(dbContext))
                        {
                            XMLMessage xmlMessage = MQEntity.ToXML("create", nodeEntry);
                            SendXMLMessage(identity, path, xmlMessage);
                        }
                        break;
                    case "NODINSP":
	                    foreach (MQEntity nodeInspMq in MQInitHelper.GetNodeInspectionMqEntities(dbContext))
	                    {
		                    XMLMessage xmlMessage = MQEntity.ToXML("create", nodeInspMq);
		                    SendXMLMessage(identity, path, xmlMessage);
	                    }
	                    break;
                    case "NODOBS":
						foreach (MQEntity nodeObservation in MQInitHelper.GetNodeObservationsMqEntities(dbContext))
                        {
                            XMLMessage xmlMessage = MQEntity.ToXML("create", nodeObservation);
                            SendXMLMessage(identity, path, xmlMessage);
                        }
                        break;
                    case "SECTION":
					{
						PrintSettings printSett = VxPrintSettings.Setup(null, true, Guid.Empty, WCProject.CurrentProject);
						// Section value lists and captions come from the section print settings;
						// the captions use the detail and grid views of sections, inspections and
						// observations.
						SendTemplateValueList("SEC", table: "SECTION", "OBJ_Material", printSett, valuelistPath, identity);
						SendTemplateValueList("SEC", "SECTION", "OBJ_Type", printSett, valuelistPath, identity);
						SendTemplateValueList("SEC", "SECTION", "OBJ_Shape", printSett, valuelistPath, identity);
						SendTemplateValueList("SEC", "SECINSP", "INS_InspectionDir", printSett, valuelistPath, identity);

						SendTemplateCaption("SECTION", "detail_s", printSett, templateCaptionPath, identity);
						SendTemplateCaption("SECINSP", "detail_s_inspection", printSett, templateCaptionPath, identity);
						SendTemplateCaption("SECOBS", "grid_so", printSett, templateCaptionPath, identity);

						foreach (MQEntity mqEntity in MQInitHelper.GetSectionMqEntities(dbContext))
						{
							XMLMessage xmlMessage = MQEntity.ToXML("create", mqEntity);
							SendXMLMessage(identity, path, xmlMessage);				                        
						}
						break;
                    }
                    case "SECINSP":
	                    foreach (MQEntity secinspMq in MQInitHelper.GetSectionInspectionMqEntities(dbContext))
	                    {
		                    // Sets the inspection direction approved flag from the database before
		                    // each inspection is sent.
		                    MQInitHelper.UpdateInspDirApprovedFlag(secinspMq, dbContext);
                            XMLMessage xmlMessage = MQEntity.ToXML("create", secinspMq);
		                    SendXMLMessage(identity, path, xmlMessage);
	                    }
	                    break;
                    case "SECOBS":
	                    // Only observations whose inspection is in the sent inspection set go out,
	                    // as in BuildDataForGis. An entity that is not a WCSectionObservation maps
	                    // to Guid.Empty and is kept only if an inspection has that id.
	                    var inspIds = new HashSet<Guid>(MQInitHelper.GetSectionInspectionMqEntities(dbContext).OfType<WCSectionInspection>().Select(x => x.INS_PK));
						foreach (MQEntity secobsMq in MQInitHelper.GetSectionObservationsMqEntities(dbContext).Where(entity => inspIds.Contains((entity as WCSectionObservation)?.OBS_Inspection_FK ?? Guid.Empty)))
                        {
                            XMLMessage xmlMessage = MQEntity.ToXML("create", secobsMq);
                            SendXMLMessage(identity, path, xmlMessage);
                        }
                        break;
                    case "SECMES":
						foreach (MQEntity secmesMq in MQInitHelper.GetSectionMeasurementsMqEntities(dbContext))
	                    {
		                    XMLMessage xmlMessage = MQEntity.ToXML("create", secmesMq);
		                    SendXMLMessage(identity, path, xmlMessage);
	                    }
	                    break;
                    case "JOBPOS":
						// In visible-only mode, job positions are limited to the sections in the
						// current project model; otherwise an empty id list is passed.
						var visibleSectionIds = UISettings.Current.GeneralSettings_SendToMap3dOnlyVisibleSections
                            ? GetVisibleSectionsIds().ToList()
                            : new List<Guid>();
                        foreach (MQEntity mqEntity in MQInitHelper.GetJobPositionsMqEntities(dbContext, visibleSectionIds))
                        {
                            XMLMessage xmlMessage = MQEntity.ToXML("create", mqEntity);
                            SendXMLMessage(identity, path, xmlMessage);
                        }
                        break;
                    case "PROJECT":
                        {
                            MQProject mqProject = MQInitHelper.GetProjectEntity(dbContext);
                            XMLMessage xmlMessage = MQEntity.ToXML("create", mqProject);
                            SendXMLMessage(identity, path, xmlMessage);
                        }
                        break;
                    case "NODMES":
	                    foreach (MQEntity nodemesMq in MQInitHelper.GetNodeMeasurementsMqEntities(dbContext))
	                    {
		                    XMLMessage xmlMessage = MQEntity.ToXML("create", nodemesMq);
		                    SendXMLMessage(identity, path, xmlMessage);
	                    }
	                    break;
                    case "SECSTAT":
	                    // SECSTAT rows are read straight from the context, leaving out those with
	                    // STA_Deleted set, and each one is detached after it is sent.
	                    InitObjects(identity, path, dbContext.SECSTAT, e => e.STA_Deleted == null,
		                    (action, e) => ConstructXMLMessage(action, e));
	                    break;

	                case "SECOBSMM":
						foreach (MQEntity obsMediaMq in MQInitHelper.GetSectionObservationsMediaMqEntities(dbContext))
						{
							XMLMessage xmlMessage = MQEntity.ToXML("create", obsMediaMq);
							SendXMLMessage(identity, path, xmlMessage);
						}
						break;
					case "DOCU":
						foreach (MQEntity mqEntity in MQInitHelper.GetReportDocumentMediaMqEntities(dbContext))
	                    {
		                    XMLMessage xmlMessage = MQEntity.ToXML("create", mqEntity);
		                    SendXMLMessage(identity, path, xmlMessage);
	                    }
	                    break;
                    // Resends only template metadata (node shape lists, field units, section
                    // material and shape lists, and captions) without any entities.
                    case "GETTEMPLATEDATA":
                        {
                            var node = WCProject.CurrentProject.CurrentTemplateNode;
                            TORLATIX.ValvaRia.TemplateUnit.LoadUnits(WCProject.CurrentProject.CurrentTemplateNode.Id(), WCProject.CurrentProject.CurrentTemplateSection.Id(), WCProject.CurrentProject.ProjectUnit());

                            setupNodeEntryShapeTranslation(WCProject.CurrentProject);
                            SendTemplateValueList(WCNodeEntry.ShapeTranslation.Select(kvp => new ValueListItem { Key = kvp.Key, Val = ((int)kvp.Value).ToString() }), "NODENTRY", "NOE_Shape", valuelistPath, identity);

                            setupNodePartShapeTranslation(WCProject.CurrentProject);
                            SendTemplateValueList(WCNodePart.ShapeTranslation.Select(kvp => new ValueListItem { Key = kvp.Key, Val = ((int)kvp.Value).ToString() }), "NODPART", "NOP_Shape", valuelistPath, identity);

                            SendTemplateValueList(TORLATIX.ValvaRia.TemplateUnit.FieldUnits.Select(kvp => new ValueListItem { Key = kvp.Key, Val = kvp.Value }), "template", "fieldUnit", valuelistPath, identity);

                            PrintSettings printSett = VxPrintSettings.Setup(null, true, Guid.Empty, WCProject.CurrentProject);
                            SendTemplateValueList("SEC", table: "SECTION", "OBJ_Material", printSett, valuelistPath, identity);
                            SendTemplateValueList("SEC", "SECTION", "OBJ_Shape", printSett, valuelistPath, identity);

                            SendTemplateCaption("SECTION", "detail_s", printSett, templateCaptionPath, identity);
                            SendTemplateCaption("SECINSP", "detail_s_inspection", printSett, templateCaptionPath, identity);
                            SendTemplateCaption("SECOBS", "grid_so", printSett, templateCaptionPath, identity);
                        }
                        break;
                    // Cancels any stream still running, gives the new one a fresh token source and
                    // starts it in the background; the reply goes on after InitRequest returns.
                    case "VISIBLESECTIONSANDCONNECTED":
                        _sendVisbleSectionsCancelationTokenSource?.Cancel();
                        _sendVisbleSectionsCancelationTokenSource = new CancellationTokenSource();
                        SendVisibleSections(identity, path);
                        break;
                    
                    // Plugins may fill pmodel with data and a factory; the callback passed to
                    // RunPlugins converts each item with that factory and sends it when data is
                    // present.
                    default:
						PluginModelMqInitRequest pmodel  = new PluginModelMqInitRequest(frame);
                        PluginRunner.RunPlugins(new PluginContext(pmodel, PluginExecutionType.NodeAndSectionPageMqInitRequest), null, () =>
                        {
                            if (pmodel.Data != null && pmodel.Data.Any())
                            {
                                // The plugin's factory is stored untyped, so it is cast to
                                // Func<object> and its result to MQEntity.
                                Func<MQEntity> factory = () => (MQEntity)((Func<object>)pmodel.Factory)();
                                InitObjects(identity, path, pmodel.Data, 
                                    (action, e) => ConstructXMLMessage(action, factory, e, false));
                            }
                        });
                        break;
                }
            }
        }

        /// <summary>
        /// Ids of the sections currently listed in the project model's section model.
        /// </summary>
        private static IEnumerable<Guid> GetVisibleSectionsIds()
        {
            return ((ProjectModel)WCProject.CurrentProject.ProjectModel).SectionModel.Sections.Select(x => x.Id);
        }

        /// <summary>
        /// Takes the OBJ_Unit default from the SECTION scope of the current section template,
        /// falling back to the template's own unit when no scope or item is found.
        /// </summary>
        private void InitSectionUnit()
        {
            var defaultValue =
                WCProject.CurrentProject.CurrentTemplateSection.DefaultValues.Scopes
                    .FirstOrDefault(scope => scope.ObjectName == "SECTION")?.Items
                    .FirstOrDefault(defaultItem => defaultItem.BoundProperty.PropertyName == "OBJ_Unit")?.Value;
            DefaultSectionUnit = defaultValue ?? WCProject.CurrentProject.CurrentTemplateSection.Unit();
        }

        /// <summary>
        /// Same lookup as InitSectionUnit, for the NODE scope of the current section template.
        /// </summary>
        private void InitNodeUnit()
        {
            var defaultValue =
                WCProject.CurrentProject.CurrentTemplateSection.DefaultValues.Scopes
                    .FirstOrDefault(scope => scope.ObjectName == "NODE")?.Items
                    .FirstOrDefault(defaultItem => defaultItem.BoundProperty.PropertyName == "OBJ_Unit")?.Value;
            DefaultNodeUnit = defaultValue ?? WCProject.CurrentProject.CurrentTemplateSection.Unit();
        }

        /// <summary>
        /// Sends each row that passes the predicate; rows that produced a message are detached from
        /// the context after sending, so it stops tracking them. A null message skips both the send
        /// and the detach.
        /// </summary>
        private void InitObjects<T>(MQFrame identity, string path, ObjectSet<T> objectSet, Func<T, bool> wherePred, Func<string, T, XMLMessage> constructXML) where T : class 
	    {
		    foreach (T item in objectSet.Where(wherePred))
		    {
			    XMLMessage xmlMessage = constructXML("create", item);
			    if (null != xmlMessage)
			    {
				    SendXMLMessage(identity, path, xmlMessage);
				    objectSet.Detach(item);
			    }
		    }
	    }

		/// <summary>
		/// Same loop for a plain sequence, with no filtering and no detaching.
		/// </summary>
		private void InitObjects<T>(MQFrame identity, string path, IEnumerable<T> objectSet, Func<string, T, XMLMessage> constructXML) where T : class
        {
            foreach (T item in objectSet)
            {
                XMLMessage xmlMessage = constructXML("create", item);
                if (null != xmlMessage)
                {
                    SendXMLMessage(identity, path, xmlMessage);
                }
            }
        }

        /// <summary>
        /// Fetches the template value list of one field and sends it with each item's key, internal
        /// value and caption.
        /// </summary>
        private void SendTemplateValueList(string templateType, string table, string field, PrintSettings printSettings, string pathValueList, MQFrame identity)
	    {
		    var itemValueList = printSettings.GetTemplateValueList(templateType, table, field, false);

		    SendTemplateValueList(itemValueList.Select(item => new ValueListItem {Key = item.Key, Internal = item.Internal, Val = item.Caption}), table, field, pathValueList, identity);
	    }

		/// <summary>
		/// Builds one message shaped as create, then valuelist with object and field, then one
		/// value element per item with key, internalValue and val. The object attribute is
		/// lower-cased, e.g. SECTION becomes section, and null internal values or captions become
		/// empty strings.
		/// </summary>
		private void SendTemplateValueList(IEnumerable<ValueListItem> valueList, string table, string field, string pathValueList, MQFrame identity)
		{
			XMLMessage xmlMessage = ConstructXMLMessage(
				new XElement("create",
					new XElement("valuelist",
						new XAttribute("object", table.ToLowerInvariant()),
						new XAttribute("field", field),
                        valueList.Select(
                            item => new XElement("value",
									new XAttribute("key", item.Key), 
									new XAttribute("internalValue", item.Internal ?? string.Empty), 
									new XAttribute("val", item.Val ?? string.Empty))))));

			SendXMLMessage(identity, pathValueList, xmlMessage);
		}

		/// <summary>
		/// Sends the caption of each column in a template view, keyed by its bound column; null
		/// captions become empty strings.
		/// </summary>
		private void SendTemplateCaption(string table, string view, PrintSettings printSettings, string pathTemplateCaption, MQFrame identity)
		{
			var itemTemplateCaption = printSettings.GetTemplateColumnByView(view, null);

			XMLMessage xmlMessage = ConstructXMLMessage(
				new XElement("create",
					new XElement("templatecaption",
						new XAttribute("object", table.ToLowerInvariant()),
						itemTemplateCaption.Select(
							item => new XElement("value",
								new XAttribute("key", item.COL_Bound_Column),
								new XAttribute("val", item.COL_Caption ?? string.Empty))))));

			SendXMLMessage(identity, pathTemplateCaption, xmlMessage);
		}

		/// <summary>
		/// Builds a map from item text to internal value for a shape field, skipping entries where
		/// either is blank; a repeated item keeps the last internal value. The map and the project
		/// key go to the given parse callback.
		/// </summary>
		protected static void setupNodeShapeTranslation(string templateType, string table, string field, WCProject wcProject, Action<Dictionary<string, string>, Guid> parseShapeInternal)
		{
			var valueList = VxPrintSettings.Setup(null, false, Guid.Empty, wcProject).GetTemplateValueList(templateType, table, field, true)
				.Where(item => !string.IsNullOrWhiteSpace(item.Item) && !string.IsNullOrWhiteSpace(item.Internal));
            Dictionary<string, string> parseShapeInternalDict = new Dictionary<string, string>();
			foreach (var item in valueList)
			{
				parseShapeInternalDict[item.Item] = item.Internal;				
			}
			parseShapeInternal(parseShapeInternalDict, wcProject.ThisProject.PRJ_PK);
		}

		/// <summary>
		/// Rebuilds the node part shape translation only when it was last built for another
		/// project.
		/// </summary>
		public static void setupNodePartShapeTranslation(WCProject wcProject)
		{
			if (WCNodePart.ShapeProject == wcProject.ThisProject.PRJ_PK)
				return;

			setupNodeShapeTranslation("NOD", "NODPART", "NOP_Shape", wcProject, WCNodePart.parseShapeInternal);
		}

		/// <summary>
		/// Same per-project check for node entry shapes.
		/// </summary>
		public static void setupNodeEntryShapeTranslation(WCProject wcProject)
		{
			if (WCNodeEntry.ShapeProject == wcProject.ThisProject.PRJ_PK)
				return;

			setupNodeShapeTranslation("NOD", "NODENTRY", "NOE_Shape", wcProject, WCNodeEntry.parseShapeInternal);
		}

		/// <summary>
		/// Returns all jobs from JobHelper and a map from node key to one non-deleted node
		/// inspection; when a node has several, the one enumerated last wins. Guid.Empty, the
		/// default, means all nodes.
		/// </summary>
		private void GetNodeInspJobs(WCProject wcproject, out Dictionary<Guid, MQNodInsp> dictNodinsp, out Dictionary<Guid, MQJob> dictJobs, Guid forNodePK = default(Guid))
        {
            dictJobs = JobHelper.Jobs();
            dictNodinsp = new Dictionary<Guid, MQNodInsp>();
            IQueryable<NODINSP> nodinspItems = wcproject.UserDatabase.Entity.NODINSP.Where(itemNodinsp => itemNodinsp.INS_Deleted == null);   // get all NODINSP _not_ deleted
            if (forNodePK != Guid.Empty)
            {
                nodinspItems = nodinspItems.Where(itemNodinsp => itemNodinsp.INS_Node_FK == forNodePK);    // if forNodePK has been supplied, only get the NODINSP for this NODE
            }
            foreach (NODINSP item in nodinspItems)
            {
                dictNodinsp[item.INS_Node_FK] = new MQNodInsp(item);
            }
        }

        /// <summary>
        /// Joins the given elements into an XDocument and writes it unformatted into a new message,
        /// then ends the message so it can be sent.
        /// </summary>
        private XMLMessage ConstructXMLMessage(params XElement[] xElements)
        {
            XMLMessage xmlMessage = new XMLMessage(1000);

            // Wrap anonymous type into XElements array, because
            // XDocument constructor that does not accept IEnumerable parameter
            // https://msdn.microsoft.com/ru-RU/library/bb344934(v=vs.110).aspx
            // http://stackoverflow.com/questions/4893726/initializing-xdocument-with-ienumerabled-of-anonymous-type
            // This is how compiler treat anonymous type implicit array creation
            // https://msdn.microsoft.com/en-us/library/a7f8w0b3.aspx
            // http://stackoverflow.com/questions/16929777/implicit-new-t-usage-from-msdn
            XDocument document = new XDocument(xElements);
            xmlMessage.Write(((XNode) document).ToString(System.Xml.Linq.SaveOptions.DisableFormatting));
            xmlMessage.EndMessage();

            return xmlMessage;
        }

        /// <summary>
        /// Turns each non-null object into a fresh entity from the factory and serializes them all
        /// together. When none is left, an empty message is returned instead of null, so callers
        /// can still send it.
        /// </summary>
        private XMLMessage ConstructXMLMessage(string cmd, Func<MQEntity> factory, params object[] efObjects)
        {
            List<MQEntity> entities = new List<MQEntity>();
            foreach (object efObject in efObjects)
            {
                if (null != efObject)
                {
                    MQEntity mqEntity = factory();
                    mqEntity.CopyPropertiesFrom(efObject);
                    entities.Add(mqEntity);                    
                }
            }
            return (entities.Count == 0) 
                ? new XMLMessage(1000) 
                : MQEntity.ToXML(cmd, entities.ToArray());
        }
        
        /// <summary>
        /// Internal wrappers that pick the MQ entity factory for each database type.
        /// </summary>
        internal MQEntity ConstructMqEntity(string cmd, SECTION section, bool recalculationNeeded)
		{
			return ConstructMqEntity(cmd, MQSection.Factory, section, recalculationNeeded);
		}

		internal MQEntity ConstructMqEntity(string cmd, SECINSP secinsp, bool recalculationNeeded)
		{
			return ConstructMqEntity(cmd, MQSectionInspection.Factory, secinsp, recalculationNeeded);
		}

		internal MQEntity ConstructMqEntity(string cmd, NODINSP nodinsp, bool recalculationNeeded)
		{
			return ConstructMqEntity(cmd, MQNodeInspection.Factory, nodinsp, recalculationNeeded);
		}

		internal MQEntity ConstructMqEntity(string cmd, NODOBS nodobs, bool recalculationNeeded)
		{
			return ConstructMqEntity(cmd, MQNodeObservation.Factory, nodobs, recalculationNeeded);
		}

		internal MQEntity ConstructMqEntity(string cmd, SECOBS secobs, bool recalculationNeeded)
		{
			return ConstructMqEntity(cmd, MQSectionObservation.Factory, secobs, recalculationNeeded);
		}

		/// <summary>
		/// Returns null for a null source; otherwise a new entity with the recalculation flag set
		/// and the source's properties copied in.
		/// </summary>
		private MQEntity ConstructMqEntity(string cmd, Func<MQEntity> factory, object efObject, bool recalculationNeeded = false) 
        {
	        if (null == efObject)
		        return null;

	        MQEntity mqEntity = factory();
	        mqEntity.RecalculationNeeded = recalculationNeeded;
	        mqEntity.CopyPropertiesFrom(efObject);
	        return mqEntity;
        }

        /// <summary>
        /// Serializes an entity to JSON with the current serializer and wraps the result as an XML
        /// message; a null entity gives an empty message.
        /// </summary>
        private XMLMessage ConstructXMLMessage(string cmd, MQEntity mqEntity)
		{
            if (null == mqEntity)
                return new XMLMessage(1000);

			var serializer = GetSerializer();
			string jsonMessage = serializer.SerializeEntity(cmd, mqEntity);

			return MQMessageConverter.AsXmlMessage(jsonMessage);
		}

		/// <summary>
		/// Combines entity construction and the JSON conversion; a null source gives an empty
		/// message, not null.
		/// </summary>
		private XMLMessage ConstructXMLMessage(string cmd, Func<MQEntity> factory, object efObject, bool recalculationNeeded = false)
		{
			if (null == efObject)
				return new XMLMessage(1000);

			var mqEntity = factory();
			mqEntity.RecalculationNeeded = recalculationNeeded;
			mqEntity.CopyPropertiesFrom(efObject);
			var serializer = GetSerializer();
			string jsonMessage = serializer.SerializeEntity(cmd, mqEntity);

			return MQMessageConverter.AsXmlMessage(jsonMessage);
		}

		/// <summary>
		/// Typed overloads let callers pass database entities and get the matching MQ factory.
		/// </summary>
		private XMLMessage ConstructXMLMessage(string cmd, NODPART nodePart, bool recalculationNeeded)
		{
			return ConstructXMLMessage(cmd, MQNodePart.Factory, nodePart, recalculationNeeded);
		}

		private XMLMessage ConstructXMLMessage(string cmd, NODENTRY nodEntry, bool recalculationNeeded)
		{
			return ConstructXMLMessage(cmd, MQNodeEntry.Factory, nodEntry, recalculationNeeded);
		}

		private XMLMessage ConstructXMLMessage(string cmd, SECTION section, bool recalculationNeeded)
		{
			return ConstructXMLMessage(cmd, MQSection.Factory, section, recalculationNeeded);
		}

		private XMLMessage ConstructXMLMessage(string cmd, SECINSP secinsp, bool recalculationNeeded)
		{
			return ConstructXMLMessage(cmd, MQSectionInspection.Factory, secinsp, recalculationNeeded);
		}

		private XMLMessage ConstructXMLMessage(string cmd, SECOBS secobs, bool recalculationNeeded)
		{
			return ConstructXMLMessage(cmd, MQSectionObservation.Factory, secobs, recalculationNeeded);
		}

		private XMLMessage ConstructXMLMessage(string cmd, NODE node, bool recalculationNeeded)
		{
			return ConstructXMLMessage(cmd, MQNode.Factory, node, recalculationNeeded);
		}

		private XMLMessage ConstructXMLMessage(string cmd, NODINSP secinsp, bool recalculationNeeded)
		{
			return ConstructXMLMessage(cmd, MQNodeInspection.Factory, secinsp, recalculationNeeded);
		}

		private XMLMessage ConstructXMLMessage(string cmd, NODOBS secobs, bool recalculationNeeded)
		{
			return ConstructXMLMessage(cmd, MQNodeObservation.Factory, secobs, recalculationNeeded);
		}

		private XMLMessage ConstructXMLMessage(string cmd, SECMES secmes)
		{
			return ConstructXMLMessage(cmd, MQSectionMeasurement.Factory, secmes);
		}

		/// <summary>
		/// A job position takes its rehab variant key from JOBVAR before copying, or null without
		/// one, and is always flagged for recalculation.
		/// </summary>
		private XMLMessage ConstructXMLMessage(string cmd, JOBPOS jobpos)
        {
            return ConstructXMLMessage(cmd, () => new TORLATIX.ValvaRia.MQ.MQData.MQJobPosition { RehabVariants = (jobpos.JOBVAR == null) ? (string) null : jobpos.JOBVAR.JV_Key}, jobpos, true);
        }

		private XMLMessage ConstructXMLMessage(string cmd, PROJECT project)
		{
			return ConstructXMLMessage(cmd, MQProject.Factory, project);
		}

		private XMLMessage ConstructXMLMessage(string cmd, NODMES nodmes)
		{
			return ConstructXMLMessage(cmd, MQNodeMeasurement.Factory, nodmes);
		}

		private XMLMessage ConstructXMLMessage(string cmd, SECOBSMM nodmes)
		{
			return ConstructXMLMessage(cmd, MQSectionObservationMedia.Factory, nodmes);
		}

		private XMLMessage ConstructXMLMessage(string cmd, GEOAREA geoarea)
		{
			return ConstructXMLMessage(cmd, TORLATIX.ValvaRia.MQ.MQData.MQGeoarea.Factory, geoarea);
		}

		/// <summary>
		/// A statistics row sends its copied fields plus a StatValues map filled once per statistic
		/// column of the template. A null row returns null, which InitObjects treats as nothing to
		/// send.
		/// </summary>
		private XMLMessage ConstructXMLMessage(string cmd, SECSTAT secStat)
		{
			if (null == secStat)
				return null;

			MQSecStat mqSecStat = new MQSecStat();
			mqSecStat.CopyPropertiesFrom(secStat);
			Dictionary<string, string> statValues = new Dictionary<string, string>();

			foreach (TemplateColumn tc in GetStatisticColumns())
			{
                MQInitHelper.PrepareStatisticFiedData(secStat, statValues, tc);
			}

			mqSecStat.StatValues = statValues;

			return MQEntity.ToXML(cmd, mqSecStat);
		}

        /// <summary>
        /// Statistic columns come from the grid_s_statistics view of the section template, without
        /// the STA_Type column. The result is cached, even an empty list when the template or view
        /// is missing, and later calls return it without rereading the template.
        /// </summary>
        private List<TemplateColumn> GetStatisticColumns()
		{
            if (m_statisticColumns != null)
                return m_statisticColumns;

			WCTemplate wcTemplate = TemplateCatalogProvider.GetWCTemplate(WCProject.CurrentProject.CurrentTemplateSection.Id());

			m_statisticColumns = wcTemplate?.Views.FirstOrDefault(x => x.Name == "grid_s_statistics")?.Columns;
            
            if (m_statisticColumns == null)
			    m_statisticColumns = new List<TemplateColumn>();
            else
                m_statisticColumns = m_statisticColumns.Where(x => x.BoundProperty.PropertyName != "STA_Type").ToList();
            
			return m_statisticColumns;
        }

        /// <summary>
        /// Routes one incoming request. Frame 0 is the sender identity used for replies and frame 1
        /// a dotted path whose first part is a project id and second part the command; later frames
        /// hold payloads. Requests for another project are dropped, and a missing or unparseable
        /// project id is accepted only for projectid and MetaDB. Example: the current project's id,
        /// then init, then SECTION goes to InitRequest for sections.
        /// </summary>
        private void ProcessRequest(MQMessage mqmessage)
        {
            m_messagesCounter++;
            MQFrame identity = mqmessage.frames[0];
            string header = mqmessage.frames[1].ToString();
            // Assume that path is something like following
            // {project_id}.{LayerID}.layer_action

            string[] cmdSplit = MQMessageUtil.SplitPath(header);

            // Right now request must be at least 2 parts long :
            // 1 - project guid
            // 2 - MQ frame commands destination. I.e. what is the component
            //     that this command is intended for
            if (cmdSplit.Length < 2)
                return;
            // An unparseable id leaves projectGuid empty, which the checks below treat like an
            // explicit empty id.
            Guid.TryParse(cmdSplit[0], out Guid projectGuid);

            string frame = cmdSplit[1];

            XMLMessage xmlMessage = null;
            Guid idCurrentSection = Guid.Empty;

            // With a project id, the request is dropped when no project is open; projectid skips
            // the id match so a client can learn which project is current.
            if (projectGuid != Guid.Empty)
            {
                if (null == WCProject.CurrentProject)
                    return;

                if (frame != "projectid" && WCProject.CurrentProject.ThisProject?.PRJ_PK != projectGuid)
                    return;
            }
            else
            {
                if (frame != "projectid" && frame != "MetaDB")
                    return;
            }

            switch (frame)
            {
				// Replies with the current project id (empty when none is open), the connection
				// mode (1 for visible sections only, 0 otherwise) and the generator options; the
				// options sent are kept for HasGisSettingsChanged.
				case "projectid":
					projectGuid = WCProject.CurrentProject == null ? Guid.Empty : WCProject.CurrentProject.ThisProject.PRJ_PK;

                    _lastGeneratorOptionsSent = new GeneratorOptions
                    {
                        DoNotModifyZWhenRecalculating = UISettings.Current.GeneralSettings_DoNotModifyZWhenRecalculating,
                        DisconnectNodeFromSectionForAbandonedInspection = UISettings.Current.GeneralSettings_DisconnectNodeFromSectionForAbandonedInspection,
                        Smooth3DMeasurementShapes = UISettings.Current.Measurement3DSettings_PipeSmoothingAfterMeasurement
                    };
                    var generateOptionsJson = MQTools.Serialize(_lastGeneratorOptionsSent);

					var dict = new Dictionary<string, object>
					{
						{ "projectid", projectGuid },
						{ "vxconnectionmode", UISettings.Current.GeneralSettings_SendToMap3dOnlyVisibleSections ? 1 : 0 }, // Send only visible sections
                        { "OPTIONS", generateOptionsJson }
                    };
					xmlMessage = XMLMessage.ForTagAttributes("projectid", "project", dict);
					// The reply path is the project id followed by projectid; with no open project
					// the id part is the empty Guid text.
					SendXMLMessage(identity, MQMessageUtil.CreatePath(projectGuid.ToString(), frame), xmlMessage);
					break;
				// Replies with the current section id and key, or an empty id without a key when
				// no section is selected. It then broadcasts the active section form's selection
				// and calls AfterInitCompleted.
				case "currentsection":
					SECTION sec = WCProject.CurrentProject.ProjectModel.GetSection();
                    List<XMLMessage> additionalTags = new List<XMLMessage>();
					if (null != sec)
					{
						idCurrentSection = sec.OBJ_PK;
                        additionalTags.Add(XMLMessage.ForAttribute().WriteAttribute("OBJ_Key", sec.OBJ_Key));
					}
                    xmlMessage = XMLMessage.ForID("currentsection", "section", idCurrentSection, additionalTags.ToArray());
                    // Replies on the unchanged request path.
                    SendXMLMessage(identity, header, xmlMessage);
                    var sectionModel = FormBase.ActiveForm?.Model as SectionModel;
                    if (sectionModel != null)
                    {
                        var xmlMessageSelect = XMLMessage.ForID("select", "section", sectionModel.SectionId);
                        Publish(WCProject.CurrentProject.ThisProject.PRJ_PK.ToString(), "select", "SECTION", xmlMessageSelect.ToString());
                    }
                    AfterInitCompleted();
					break;
                case "init":
                    InitRequest(identity, cmdSplit);
                    break;
				case "vxUserLevel":
					// Replies with the logged-in user's level.
					int userLevel = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser.UserLevel;
					var attributes = new Dictionary<string, object> { { "vxUserLevel", userLevel } };
					xmlMessage = XMLMessage.ForTagAttributes("vxUserLevel", "userLevel", attributes);
					SendXMLMessage(identity, MQMessageUtil.CreatePath(projectGuid.ToString(), frame), xmlMessage);
					break;
                // Selection from the map: the third path part names the table and the payload
                // frame holds the id. The grid selection is changed for NODE, SECTION or SECOBS,
                // and plugins are notified for any table.
                case "select": // handle selections in map
                    string tableName = cmdSplit[2];
                    idCurrentSection = XMLMessage.GetID(mqmessage.frames[2].ToString());
					if (tableName == "NODE")
					{
						GridSelectionHelper.SelectNode(idCurrentSection);
					}
					else if (tableName == "SECTION")
					{
						GridSelectionHelper.SelectSection(idCurrentSection);
					}
					else if (tableName == "SECOBS")
					{
						GridSelectionHelper.SelectObservation(idCurrentSection);
					}

                    PluginRunner.RunPlugins(new PluginContext(
						new PluginModelMqSelectRequest(idCurrentSection), PluginExecutionType.NodeAndSectionPageMqSelect));
                    break;
                // Edits from clients are applied only while the project license is valid;
                // otherwise they are dropped without a reply.
                case "modify":
                case "delete":
                case "deleteByKey":
                case "modifyByKey":
                case "create":
                    // and only if logged in and licence OK
                    if (WCProject.CurrentProject.IsLicenseValid)
                    {
                        CMD_handler(mqmessage.frames[2]);
                    }
                    break;
                // Without a valid license the batch is not applied; its BatchId, if found in the
                // payload, is echoed back on batch/Entities. With a valid license MQBatchHandler
                // processes the batch.
                case "batch":
                case "batchdelete":
                    if (!WCProject.CurrentProject.IsLicenseValid)
                    {
                        Match matchBatchId = Regex.Match(mqmessage.frames[2].ToString(), @"<BatchId>(?<BatchId>.*)</BatchId>");
                        if (matchBatchId.Success)
                        {
                            var messageBatchId = new XMLMessage(1000).WriteAttribute("BatchId", matchBatchId.Groups["BatchId"].Value);
                            Publish(WCProject.CurrentProject.ThisProject.PRJ_PK.ToString(), "batch", "Entities", messageBatchId.ToString());
                        }
                    }
                    else
                    {
                        MQBatchHandler batch = new MQBatchHandler(mqmessage.frames[2].ToString(), Super.TheMainForm, this);
                        batch.Handle();
                    }

                    break;
                case "ScanEx":
                    // Scan and MetaDB messages go to their own handlers along with the raw project
                    // part of the path.
                    ScanExInteraction.MsgFromScanExplorer(cmdSplit[0], mqmessage.frames[2].ToString());
                    break;
				case "Cleverscan":
                    CleverscanInteraction.MsgFromCleverScan(cmdSplit[0], mqmessage.frames[2].ToString());
					break;
                case "MetaDB":
                    // MetaDB is one of the two commands accepted with an empty project id.
                    MetaDBInteraction.MsgFromMetaDB(cmdSplit[0], mqmessage.frames[2].ToString());
                    break;
                // Liveness messages from the 3D and map clients update m_applicationAlive for this
                // project.
                case "alive3D":
                    SetApplicationAlive(projectGuid, ApplicationEnum.VX3D);
                    break;
                case "closed3D":
                    RemoveApplicationAlive(projectGuid, ApplicationEnum.VX3D);
                    break;
                case "aliveMap":
                    SetApplicationAlive(projectGuid, ApplicationEnum.VXMAP);
                    break;
                case "closedMap":
                    RemoveApplicationAlive(projectGuid, ApplicationEnum.VXMAP);
                    break;
                // Map filter: the payload is a comma-separated list of ids for the table named in
                // the third path part. An empty payload does nothing, and an id that is not a Guid
                // throws, which Tick reports.
                case "filter":  //filters through a map selection
                    string entity = cmdSplit[2];
                    string ids = mqmessage.frames[2].ToString();
                    if (ids.Length <= 0)
                        break;

                    List<Guid> guids = ids.Split(',').Select(x => new Guid(x)).ToList();

                    if (entity == MQNode.sTableName)
                    {
                        VxFilterFromMapHelper.FilterByNodes(guids);
                    }
                    else if (entity == MQSection.sTableName)
                    {
                        VxFilterFromMapHelper.FilterBySections(guids);
                    }
                    else if (entity == MQSectionObservation.sTableName)
                    {
                        VxFilterFromMapHelper.FilterBySectionObservations(guids);
                    }

                    break;
                // Pipe edits made in the map go to dedicated handlers along with the payload text.
                case "joinPipes":
					new JoinSectionsMessageHandler().Handle(mqmessage.frames[2].ToString());
		            break;
				case "splitPipes":
					new SplitSectionMessageHandler().Handle(mqmessage.frames[2].ToString());
		            break;
				// Stores a theme sent by the map client as a file.
				case "THEME":
					SaveTheme(mqmessage, cmdSplit);
					break;
                // Answered by broadcast, not by a reply to the sender, with the grid's visible row
                // keys.
                case "getVisibleRowKeys":
                    SendVisibleRowKeys(projectGuid.ToString(), GridSelectionHelper.GetVisibleRowKeys());
					break;
                // Measurement requests are answered with all measurements linked to the id in the
                // payload.
                case "getSectionMeasurement":
					getMeasurement<MQSectionMeasurement>(identity, header, frame, mqmessage, MQEFEntity.querySecMes, MQSectionMeasurement.Factory);
					break;
                case "getNodeMeasurement":
	                getMeasurement<MQNodeMeasurement>(identity, header, frame, mqmessage, MQEFEntity.queryNodMes, MQNodeMeasurement.Factory);
	                break;

				// Saves the image bytes in the payload frame as a project picture, named by the
				// third path part when there is one or by a generated name otherwise. It then
				// registers the document and refreshes the documents panel.
				case "projectPicture":
					string filePath = DocumentHelper.PictureProjectFilePath(cmdSplit.Length == 3 ? cmdSplit[2] : MQMessageUtil.DateTimeFileName("pp-", string.Empty, ".png"));
					MQMessageUtil.ByteArrayToFile(mqmessage.frames[2].data, filePath);
                    DocumentHelper.CreateProjectDoc(filePath);
                    ProjectForm projectForm = WCProject.CurrentProject.ProjectForm as ProjectForm;
                    if (projectForm != null && projectForm.DocumentsPanel != null)
                    {
                        projectForm.DocumentsPanel.UpdateProject(WCProject.CurrentProject.ThisProject);
                    }
					break;

				// Replies with the default job logo bytes; the reply path replaces everything
				// after the command with the logo's file name.
				case "getLogo":
					string logoFile = new LaserScanReport(new ReportObjectAndInspection(), null).getLogoFilePath_DefaultJob();
					byte[] logoArray = MQMessageUtil.ByteArrayFromFile(logoFile);
					header = MQMessageUtil.CreatePath(cmdSplit[0], cmdSplit[1], new FileInfo(logoFile).Name);
					SendMessage(identity, header, null, logoArray);
					break;

				// Writes frame 3's bytes to the path in frame 2 after placeholder expansion; a
				// path that resolves outside the data root and project folder is ignored with no
				// reply.
				case "setFile":
					string setFile = ExpandFilePath(mqmessage.frames[2].ToString());
					if (!IsWithinDataFolders(setFile))
						break;
					MQMessageUtil.ByteArrayToFile(mqmessage.frames[3].data, setFile);
					break;

				// Replies with the expanded file path as a text payload on the same path, after
				// the same folder check.
				case "getFile":
					string getFile = ExpandFilePath(mqmessage.frames[2].ToString());
					if (!IsWithinDataFolders(getFile))
						break;
					SendMessage(identity, header, getFile);
					break;

				// Lets the user pick a file, starting in the folder from frame 2 and using frame 3
				// as the filter. A file outside the project folder is copied to the project's
				// Misc/Docu folder, and the reply is that copy's full path. If copying fails and
				// no copy exists, the original path is sent. Example: an existing copy makes
				// File.Copy throw, but File.Exists is then true, so the project copy is sent.
				case "openFileDialog":
					// Brings the main form forward so the modal dialog opens in front of it.
					Super.TheMainForm.Activate();
					string openFile = ExpandFilePath(mqmessage.frames[2].ToString());
					using (OpenFileDialog dialog = new OpenFileDialog())
					{
						dialog.InitialDirectory = openFile.Replace("/", @"\");
						dialog.Filter = mqmessage.frames[3].ToString();
						dialog.FilterIndex = 1;
						dialog.RestoreDirectory = true;
						dialog.CheckFileExists = true;

						if (dialog.ShowDialog() == DialogResult.OK)
						{
							string fileContainer = ContractFilePath(dialog.FileName);
							if (fileContainer.StartsWith(m_projectPrefix) == false)
							{
								FileInfo fileInfo = new FileInfo(dialog.FileName);
								fileContainer = $"{m_projectPrefix}/Misc/Docu/{fileInfo.Name}";
								try { File.Copy(dialog.FileName, ExpandFilePath(fileContainer)); }
								catch (Exception ex)
								{
									_logger.Exception(ex, "openFileDialog");
									if (!File.Exists(ExpandFilePath(fileContainer)))
										fileContainer = dialog.FileName;
								}
							}
							SendMessage(identity, header, ExpandFilePath(fileContainer));
						}
					}
					break;

				// Reads the CalibrationAngle element from the optional payload, defaulting to 0
				// degrees, and passes the value on as an application message.
				case "CalibrationEnd":
					double? directionAngleDegrees = 0.0;
					if (mqmessage.frames.Count > 2)
					{
						XMLMessageParser.ParseWith(mqmessage.frames[2].data, reader =>
						{
							if (reader.Name == "CalibrationAngle")
							{
								reader.Read();
								directionAngleDegrees = reader.ReadContentAsDouble();
							}
						});
					}
					Messaging.SpreadMessage(this, Messages.MQ_CALIBRATION_END, directionAngleDegrees);
					break;
               
                case "createWorkOrder":
	                EnterpriseMQMessageHandler.EnterpriseCreateWorkOrderHandler(mqmessage);
	                break;
				case "invertPipesDirection":
					new InvertSectionsDirectionMessageHandler().Handle(mqmessage.frames[2].ToString());
					break;
				case "setInspectionDirection":
                  SetInspectionDirectionMessageHandler.Handle(mqmessage.frames[2].ToString());
                  break;

			}


		}

        /// <summary>
        /// Re-sends the stored theme once a client has loaded its data, when ApplyActiveTheme's
        /// conditions allow.
        /// </summary>
        private void AfterInitCompleted()
        {
            ApplyActiveTheme(WCProject.CurrentProject.ThisProject.PRJ_PK.ToString());
        }
        
        /// <summary>
        /// Stores a theme sent from the map as a .maptheme file in the shared ThemedMaps folder,
        /// named from the third path part after sanitizing. An existing file is replaced only after
        /// the user confirms. The file holds the id on two lines, then the text of each theme
        /// element on its own line.
        /// </summary>
        private void SaveTheme(MQMessage mqmessage, string[] pathSplit)
		{
			string id = pathSplit[2];
			string themeXml = mqmessage.frames[2].ToString();
			string dir = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.DataRoot, "Common\\Modules", "ThemedMaps");
			string filename = Path.Combine(dir, V9FileStructure.GetValidFolderAndFilename(id + ".maptheme"));
			
			if (!Directory.Exists(dir))
				Directory.CreateDirectory(dir);
			if (File.Exists(filename))
			{
				string caption = Core.Translation.Txt(CLASS_NAME, "OverwriteExistingThemeCaption", "Overwrite existing Theme");
				if (VXMessageBox.Show(Core.Translation.Txt(CLASS_NAME, "OverwriteExistingThemeMessage", "Theme sended from map will overwrite file {0}. \nDo you want to continue?", filename), caption, MessageBoxButtons.OKCancel) != DialogResult.OK)
					return;
				File.Delete(filename);
			}
			using (StreamWriter sw = new StreamWriter(filename))
			{
				sw.WriteLine(id);
				sw.WriteLine(id);
				using (XmlTextReader reader = new XmlTextReader(new StringReader(themeXml)))
				{
					// Turns off resolution of external resources while the payload is read.
					reader.XmlResolver = null;
					while (reader.ReadToFollowing("theme"))
					{
						sw.WriteLine(reader.ReadString());
					}
				}
				sw.Close();
			}
		}

		/// <summary>
		/// Only paths starting with a placeholder are changed, though Replace then swaps every
		/// occurrence of it. For example, &lt;PROJECT&gt;/Misc/Docu/a.pdf becomes the project path
		/// followed by /Misc/Docu/a.pdf.
		/// </summary>
		private string ExpandFilePath(string filePath)
		{
			if (filePath.StartsWith(m_torlatixPrefix))
				return filePath.Replace(m_torlatixPrefix, TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.DataRoot);
			if (filePath.StartsWith(m_projectPrefix))
				return filePath.Replace(m_projectPrefix, WCProject.CurrentProject.ProjectPath);

			return filePath;
		}

		/// <summary>
		/// True when the full path lies under the data root or, with a project open, under the
		/// project folder.
		/// </summary>
		private bool IsWithinDataFolders(string filePath)
		{
			if (IsInsideFolder(filePath, TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.DataRoot))
				return true;
			return WCProject.CurrentProject != null && IsInsideFolder(filePath, WCProject.CurrentProject.ProjectPath);
		}

		/// <summary>
		/// Compares full paths, case-insensitively, with the base folder plus a trailing separator.
		/// Relative segments are resolved first, and a sibling such as C:\Data2 does not count as
		/// inside C:\Data. An empty base folder means the current directory; a null base folder or
		/// an empty path returns false.
		/// </summary>
		private static bool IsInsideFolder(string filePath, string baseFolder)
		{
			if (string.IsNullOrEmpty(filePath) || baseFolder == null)
				return false;
			string root = Path.GetFullPath(baseFolder.Length == 0 ? "." : baseFolder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
			string fullPath = Path.GetFullPath(filePath);
			return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Inverse of ExpandFilePath: the data root is tried first, then the project folder, which
		/// needs an open project once the first test fails.
		/// </summary>
		private string ContractFilePath(string filePath)
		{
			if (filePath.StartsWith(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.DataRoot))
				return filePath.Replace(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.DataRoot, m_torlatixPrefix);
			if (filePath.StartsWith(WCProject.CurrentProject.ProjectPath))
				return filePath.Replace(WCProject.CurrentProject.ProjectPath, m_projectPrefix);

			return filePath;
		}

		/// <summary>
		/// Replies with every measurement the query returns for the id in the payload frame,
		/// serialized together with the command as the XML action. When the query finds none, no
		/// reply is sent.
		/// </summary>
		private void getMeasurement<T>(MQFrame identity, string path, string pathKey, MQMessage mqmessage,
            Func<WCUSEREntities, Guid, IQueryable<EntityObject>> func, Func<MQEntity> factory) where T : MQEntity
        {
            Guid id = XMLMessage.GetID(mqmessage.frames[2].ToString());
            WCUSEREntities dbContext = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase.Entity;
			EntityObject[] efEntities = func(dbContext, id).ToArray();
            if (efEntities.Length == 0)
                return;

            SendXMLMessage(identity, path, ConstructXMLMessage(pathKey, factory, efEntities));
        }

        /// <summary>
        /// Parses the payload XML tag by tag. The operation starts as unknown and is reset after
        /// parsing, so an operation tag only affects the entity tags that follow it in the same
        /// payload.
        /// </summary>
        private void CMD_handler(MQFrame frame)
        {
            string XMLContent = frame.ToString();
            m_operation = CMD_op.unknown;
            XMLMessageParser parser = new XMLMessageParser();
            parser.StartTagAction = CMD_StartTagAction;
            parser.Parse(XMLContent);
            m_operation = CMD_op.unknown;
        }

        /// <summary>
        /// Operation tags switch m_operation; entity tags build the matching MQEF reader with the
        /// current operation and let it read the element. Order matters: an entity tag before any
        /// operation tag is read as unknown. The Node and Section readers also get the default unit
        /// and this handler.
        /// </summary>
        private void CMD_StartTagAction(XmlReader reader)
        {
            // Carefully with operation switch when using batch operation
            switch (reader.Name)
			{
				//change mode
                case "create":
                    m_operation = CMD_op.create;
                    break;
                case "modify":
                    m_operation = CMD_op.modify;
                    break;
                case "delete":
                    m_operation = CMD_op.delete;
                    break;
                case "modifyByKey":
                    m_operation = CMD_op.modifyByKey;
                    break;
                case "deleteByKey":
                    m_operation = CMD_op.deleteByKey;
                    break;

				// assign to
                case "Project":
                    new MQEFProject(m_operation).ReadFromXML(reader);
                    break;
                case "Node":
                    new MQEFNode(m_operation, DefaultNodeUnit, this).ReadFromXML(reader);
                    break;
                case "NodePart":
                    new MQEFNodePart(m_operation).ReadFromXML(reader);
                    break;
                case "NodeEntry":
                    new MQEFNodeEntry(m_operation).ReadFromXML(reader);
                    break;
                case "Section":
                    new MQEFSection(m_operation, DefaultSectionUnit, this).ReadFromXML(reader);
                    break;
                case "Geoarea":
                    new MQEFGeoarea(m_operation).ReadFromXML(reader);
                    break;
                case "SectionInspection":
                    new MQEFSectionInspection(m_operation).ReadFromXML(reader);
                    break;
                case "SectionObservation":
                    new MQEFSectionObservation(m_operation).ReadFromXML(reader);
                    break;
                case "NodeInspection":
                    new MQEFNodeInspection(m_operation).ReadFromXML(reader);
                    break;
                case "NodeObservation":
                    new MQEFNodeObservation(m_operation).ReadFromXML(reader);
                    break;
                case "SectionMeasurement":
                    new MQEFSectionMeasurement(m_operation).ReadFromXML(reader);
                    break;
                case "NodeMeasurement":
                    new MQEFNodeMeasurement(m_operation).ReadFromXML(reader);
                    break;
                case "JobPosition":
                    new MQEFJobPosition(m_operation).ReadFromXML(reader);
                    break;
            }
        }

		/// <summary>
		/// Turns the optional XML message into a string payload and hands it to SendMessage.
		/// </summary>
		private void SendXMLMessage(MQFrame identity, string path, XMLMessage xmlMessage = null, byte[] byteArray = null)
        {
            string payload = null;
            if (null != xmlMessage)
                payload = xmlMessage.ToString();
            
            SendMessage(identity, path, payload, byteArray);
        }

		/// <summary>
		/// Sends a reply addressed to one client: the identity frame, the path frame, then text and
		/// byte frames only when they are given. A failed send throws a translated general
		/// exception, which aborts the caller's work; Tick or the streaming task reports it.
		/// </summary>
		private void SendMessage(MQFrame identity, string path, string payload = null, byte[] byteArray = null)
        {
            MQMessage message = new MQMessage();
            message.AddFrame(identity);
            message.AddFrame(path);
            
            if (payload != null)
            {
                message.AddFrame(payload);
            }
            
            if (byteArray != null)
            {
                message.AddFrame(byteArray);
            }

            if (!_messagingService.SendMessage(message, 10, 10))
            {
                string errorMsg = Core.Translation.Msg(CLASS_NAME, "MQConnectionError", "Failed to send message to external application. Send operation aborted.");
                throw Core.ExceptionHandling.CreateException(this.ToString(), "SendMessage", 0, errorMsg);
            }
        }

        /// <summary>
        /// Turns application events into broadcasts. Changes raised by MQEF entities, which were
        /// applied from client messages, are sent with RecalculationNeeded false, and all others
        /// with true. Entity events become CMD messages with the table name as subcommand, and
        /// project events become open and close notices. Other events forward distance, page,
        /// calibration and batch information.
        /// </summary>
        private void Messaging_NewMessage(object sender, Messages message, params object[] args)
        {
            bool recalculationNeeded = !(sender is MQEFEntity);

			XMLMessage xmlMessage = null;
			MQEntity mqEntity = null;
			Type typeOfArg = null;

            switch (message)
            {
                case Messages.ENTITY_CREATED:
                case Messages.ENTITY_CHANGED:
                case Messages.ENTITY_DELETED:
	                typeOfArg = args[0].GetType();
	                // Created sections, section inspections and nodes, and every node inspection
	                // event, are not published here; all other entity events go on.
	                if ((message == Messages.ENTITY_CREATED && (typeOfArg.Equals(typeof(SECTION)) || typeOfArg.Equals(typeof(SECINSP)) || typeOfArg.Equals(typeof(NODE)))) || typeOfArg.Equals(typeof(NODINSP)))
		                return;

	                // Example: ENTITY_DELETED for a SECOBS produces a CMD message with subcommand
	                // SECOBS whose payload action is delete.
	                string cmd                 = "create";
	                if (message == Messages.ENTITY_CHANGED)
		                cmd                    = "modify";
	                if (message == Messages.ENTITY_DELETED)
		                cmd                    = "delete";

	                string projectPK = WCProject.CurrentProject.ThisProject.PRJ_PK.ToString();
	                string payloadType = null;

	                if (typeOfArg.Equals(typeof(NODE)))
	                {
		                xmlMessage             = this.ConstructXMLMessage(cmd, args[0] as NODE, recalculationNeeded);
		                payloadType            = "NODE";
	                }
	                else if (typeOfArg.Equals(typeof(NODPART)))
	                {
		                xmlMessage             = this.ConstructXMLMessage(cmd, args[0] as NODPART, recalculationNeeded);
		                payloadType            = "NODPART";
	                }
	                else if (typeOfArg.Equals(typeof(NODENTRY)))
	                {
		                xmlMessage             = this.ConstructXMLMessage(cmd, args[0] as NODENTRY, recalculationNeeded);
		                payloadType            = "NODENTRY";
	                }
	                else if (typeOfArg.Equals(typeof(SECTION)))
	                {
		                var section            = args[0] as SECTION;
		                xmlMessage             = this.ConstructXMLMessage(cmd, section, recalculationNeeded);
		                payloadType            = "SECTION";
					}
	                else if (typeOfArg.Equals(typeof(SECINSP)))
	                {
		                var secinsp            = args[0] as SECINSP;
		                // Inspections of type CLN are never published.
		                if (secinsp.INS_Type != "CLN")
		                {
							mqEntity = ConstructMqEntity(cmd, secinsp, recalculationNeeded);
							xmlMessage         = this.ConstructXMLMessage(cmd, mqEntity);
							payloadType        = "SECINSP";
						}
	                }
	                else if (typeOfArg.Equals(typeof(SECOBS)))
	                {
		                var secobs             = args[0] as SECOBS;
						mqEntity = ConstructMqEntity(cmd, secobs, recalculationNeeded);
						xmlMessage = this.ConstructXMLMessage(cmd, mqEntity);
		                payloadType = "SECOBS";
	                }
	                else if (typeOfArg.Equals(typeof(SecObservation)))
	                {
		                // Wrapper objects are unwrapped to their SECOBS data.
		                xmlMessage             = this.ConstructXMLMessage(cmd, ((SecObservation)args[0]).Data, recalculationNeeded);
		                payloadType            = "SECOBS";
	                }
	                else if (typeOfArg.Equals(typeof(NODINSP)))
	                {
		                var nodinsp            = args[0] as NODINSP;
		                if (nodinsp.INS_Type != "CLN")
		                {
							mqEntity = ConstructMqEntity(cmd, nodinsp, recalculationNeeded);
							xmlMessage         = this.ConstructXMLMessage(cmd, mqEntity);
			                payloadType        = "NODINSP";
						}
	                }
	                else if (typeOfArg.Equals(typeof(NODOBS)))
	                {
		                var nodobs             = args[0] as NODOBS;
		                var nodeinsp           = nodobs.NODINSP;
		                // Node observations are published only when their inspection is loaded and
		                // is not of type CLN.
		                if (null != nodeinsp && nodeinsp.INS_Type != "CLN")
		                {
							mqEntity = ConstructMqEntity(cmd, nodobs, recalculationNeeded);
						    xmlMessage         = this.ConstructXMLMessage(cmd, mqEntity);
			                payloadType        = "NODOBS";
		                }
	                }
	                else if (typeOfArg.Equals(typeof(SECMES)))
	                {
		                xmlMessage             = this.ConstructXMLMessage(cmd, args[0] as SECMES);
		                payloadType            = "SECMES";
	                }
	                else if (typeOfArg.Equals(typeof(JOBPOS)))
	                {
		                xmlMessage             = this.ConstructXMLMessage(cmd, args[0] as JOBPOS);
		                payloadType            = "JOBPOS";
	                }
					else if (typeOfArg.Equals(typeof(PROJECT)))
					{
						// The project is re-read from the database and always sent as modify,
						// whatever the event.
						MQProject mqProject        = null;
						WCProject.CurrentProject.UserDatabase.ExecuteAction(context => {
							mqProject              = MQInitHelper.GetProjectEntity(context);				                        
						});
						xmlMessage                 = MQEntity.ToXML("modify", mqProject);
						payloadType                = "PROJECT";
					}

                    else if (typeOfArg.Equals(typeof(SECSTAT))) 
	                {
		                xmlMessage             = this.ConstructXMLMessage(cmd, args[0] as SECSTAT);
		                payloadType            = "SECSTAT";
	                }

	                else if (typeOfArg.Equals(typeof(GEOAREA)))
	                {
		                xmlMessage             = this.ConstructXMLMessage(cmd, args[0] as GEOAREA);
		                payloadType            = "GEOAREA";
	                }

	                // Types not listed above leave the message null, and nothing is published.
	                if (xmlMessage != null)
		                Publish(projectPK, "CMD", payloadType, xmlMessage.ToString());

	                // Only events that built an MQ entity, meaning inspections and observations,
	                // can start the local shape update, and only when ShouldUpdateWkt allows it.
	                if (mqEntity != null && ShouldUpdateWkt())
	                {
		                this._logger.Trace($"MQHandler: Recalculation for entity with id {mqEntity.m_id} started.");
		                PublishInternally(projectPK, "CMD", payloadType, mqEntity);
		                this._logger.Trace($"MQHandler: Recalculation for entity with id {mqEntity.m_id} completed.");
	                }

                    break;

                case Messages.PROJECT_OPENED:
                {
                    // run for the very first time
                    // to be able to save the first
                    // project unit in the MQEntities
                    // or the first state will always be metric

                    if (args.Length == 0)
                        break;
                    // Publishes the first match among NODE, NODINSP, SECTION, SECINSP, SECOBS and
                    // SECMES as create. CLN inspections are skipped, and so are observations whose
                    // inspection is missing or of type CLN.
                    typeOfArg = args[0].GetType();
                    
                    var node = args[0] as NODE;
	                if (node != null)
	                {
		                xmlMessage = ConstructXMLMessage("create", node, recalculationNeeded);
		                Publish($"{WCProject.CurrentProject.ThisProject.PRJ_PK}", "CMD", "NODE", xmlMessage.ToString());
		                break;
	                }

	                var nodeInsp = args[0] as NODINSP;
	                if (nodeInsp != null && nodeInsp.INS_Type != "CLN")
	                {
		                xmlMessage = ConstructXMLMessage("create", nodeInsp, recalculationNeeded);
		                Publish($"{WCProject.CurrentProject.ThisProject.PRJ_PK}", "CMD", "NODINSP", xmlMessage.ToString());
		                break;
	                }

	                var section = args[0] as SECTION;
	                if (section != null)
	                {
		                xmlMessage = ConstructXMLMessage("create", section, recalculationNeeded);
		                Publish(
			                $"{WCProject.CurrentProject.ThisProject.PRJ_PK}", "CMD", "SECTION", xmlMessage.ToString());
		                break;
	                }

	                var secinsp = args[0] as SECINSP;
	                if (secinsp != null && secinsp.INS_Type != "CLN")
	                {
		                xmlMessage = ConstructXMLMessage("create", secinsp, recalculationNeeded);
		                Publish(
			                $"{WCProject.CurrentProject.ThisProject.PRJ_PK}", "CMD", "SECINSP", xmlMessage.ToString());
		                break;
	                }

	                var secobs = args[0] as SECOBS;
	                if (secobs != null)
	                {
		                var parentIsp = secobs.SECINSP;
		                if (null != parentIsp && parentIsp.INS_Type != "CLN")
		                {
							mqEntity = ConstructMqEntity("create", secobs, recalculationNeeded);
							xmlMessage = this.ConstructXMLMessage("create", mqEntity);
							Publish(
					 $"{WCProject.CurrentProject.ThisProject.PRJ_PK}", "CMD", "SECOBS", xmlMessage.ToString());
		                }
		                break;
	                }

	                var secmes = args[0] as SECMES;
	                if (secmes != null)
	                {
		                xmlMessage = ConstructXMLMessage("create", secmes);
		                Publish(
			                $"{WCProject.CurrentProject.ThisProject.PRJ_PK}", "CMD", "SECMES", xmlMessage.ToString());
		                break;
	                }

                    break;
                }

                case Messages.PROJECT_ABOUT_TO_CLOSE:
					if (WCProject.CurrentProject == null)
						break;
                    // Tells clients the project is going away before it closes.
                    Publish(WCProject.CurrentProject.ThisProject.PRJ_PK.ToString(), "license", "unplugged");
                    break;

                // Refreshes the default units from the current template, then broadcasts project
                // open with the PRJ_PK of the PROJECT passed in the event, followed by
                // PROJECT_OPEN.
                case Messages.PROJECT_CLOSED:
                    var projectObj = args[0] as PROJECT;
                    if (projectObj == null)
                    {
                        break;
                    }
                    InitSectionUnit();
                    InitNodeUnit();
                    xmlMessage = XMLMessage.ForID("project", "open", projectObj.PRJ_PK);
                    Publish(Guid.Empty.ToString(), "project", "open", xmlMessage.ToString());

                    Publish(Guid.Empty.ToString(), "PROJECT_OPEN");
                    break;

                case Messages.PROJECT_ABOUT_TO_OPEN:
                    // args[0] must be a boxed Guid. The close notice goes out with an empty
                    // project id, and PROJECT_CLOSE goes out under that Guid.
                    xmlMessage = XMLMessage.ForID("project", "close", (Guid)args[0]);
                    Publish(Guid.Empty.ToString(), "project", "close", xmlMessage.ToString());
                    Publish(args[0].ToString(), "PROJECT_CLOSE");
                    break;
                case Messages.PROJECT_GEODATA_CHANGED:
                    // When the generator options have changed since they were last sent, clients
                    // are asked to close and then reopen the project; the 500 ms sleep blocks the
                    // calling thread between the two broadcasts.
                    if (HasGisSettingsChanged(_lastGeneratorOptionsSent) && WCProject.CurrentProject?.ThisProject?.PRJ_PK != null)
                    {
                        Publish(WCProject.CurrentProject.ThisProject.PRJ_PK.ToString(), "PROJECT_CLOSE");
                        Thread.Sleep(500);
                        Publish(Guid.Empty.ToString(), "PROJECT_OPEN");
                    }
                    break;

                case Messages.PROJECT_UPDATE_METADB:
                    projectObj = args[0] as PROJECT;
                    if (projectObj == null)
                        break;

                    xmlMessage = XMLMessage.ForID("project", "update_metadb", projectObj.PRJ_PK);
                    Publish(Guid.Empty.ToString(), "project", "update_metadb", xmlMessage.ToString());

                    MetaDBInteraction.CreateMetaDBUpdateRequest(projectObj.PRJ_PK);
                    break;
                case Messages.ALL_ENTITITES_UPDATED_FROM_GIS:
                    // Needs at least two arguments and a non-null first one; the first argument's
                    // type picks the notice.
                    if (args == null || args.Length <= 1 || args[0] == null)
                        break;

                    typeOfArg = args[0].GetType();
                    if (typeOfArg.Equals(typeof(SECTION)))
                    {
                        Publish(Guid.Empty.ToString(), "project", "section_changed");
                    }
                    else if (typeOfArg.Equals(typeof(GEOAREA)))
                    {
                        Publish(Guid.Empty.ToString(), "project", "geoarea_changed");
                        Guid projectid = WCProject.CurrentProject.ThisProject.PRJ_PK;
                        GeoareaChanged(projectid.ToString(), (args[0] as GEOAREA).GEA_PK);
                    }
                    else if (typeOfArg.Equals(typeof(JOB)))
                    {
                        // Job updates are broadcast as a work order change.
                        xmlMessage = XMLMessage.ForID("wordorder", "WORKORDER_CHANGED", Guid.Empty);
                        Publish(WCProject.CurrentProject.ThisProject.PRJ_PK.ToString(), "wordorder", "WORKORDER_CHANGED", xmlMessage.ToString());
                    }
                    break;

				// Told to send new batch WCEntities
				case Messages.REQUEST_ENTITIES_FROM_BATCH:
					
		            // args[0] is the batch id, args[2] the changed entities and args[3] the
		            // payload; a missing list or payload ends handling without a reply.
		            Guid batchId = (Guid)args[0];

		            List<EntityObject> batch = args[2] as List<EntityObject>;
		            if (batch == null)
			            break;
		            string payload = args[3] as string;
		            if (payload == null)
			            break;

		            var mqEntities = ProcessBusinessObjectsBatchReceived(batch);
                    projectPK = WCProject.CurrentProject.ThisProject.PRJ_PK.ToString();

					Publish(projectPK, "batch", "Entities", MQEntity.ToXML(mqEntities, payload, batchId.ToString()).ToString());
		            break;

                case Messages.DISTANCE_CHANGED:
                    // A distance update says whether a 3D measurement is running, and gives its
                    // key, when the measurement control exists; otherwise the flag is false and
                    // the key empty. A null distance becomes 0 and a null inspection id becomes
                    // Guid.Empty.
                    if(Measurement3DControl.Instance != null)
                        xmlMessage = XMLMessage.ForTagAttributes("DistanceChanged", null, null, 
                        XMLMessage.ForAttribute().WriteAttribute("isDistanceFromMeasurment", Measurement3DControl.Instance.IsMeasurementInProgress.ToString().ToLower()),
                        XMLMessage.ForAttribute().WriteAttribute("distance", (Double)(args[0]??(Double)0)),
                        XMLMessage.ForAttribute().WriteAttribute("inspectionId", (Guid)(args[1]??Guid.Empty)),
                        XMLMessage.ForAttribute().WriteAttribute("measurementId", Measurement3DControl.Instance.MeasurementPK));
                    else 
                        xmlMessage = XMLMessage.ForTagAttributes("DistanceChanged", null, null,
                        XMLMessage.ForAttribute().WriteAttribute("isDistanceFromMeasurment", "false"),
                        XMLMessage.ForAttribute().WriteAttribute("distance", (Double)(args[0] ?? (Double)0)),
                        XMLMessage.ForAttribute().WriteAttribute("inspectionId", (Guid)(args[1] ?? Guid.Empty)),
                        XMLMessage.ForAttribute().WriteAttribute("measurementId", Guid.Empty));


                    Publish(WCProject.CurrentProject.ThisProject.PRJ_PK.ToString(), "DistanceChanged", "DistanceChanged", xmlMessage.ToString());
                    break;

                case Messages.SECTION_PAGE_CHANGED:
                    // Skipped when no client has reported alive; otherwise running section streams
                    // are stopped before clients are told the page changed.
                    if (m_applicationAlive.Count == 0)
                        break;

                    CancelSendingDataForPreviousPage();
                    xmlMessage = XMLMessage.ForTagAttributes("SECTIONPAGECHANGED", null, null,
                        XMLMessage.ForAttribute().WriteAttribute("projectId", WCProject.CurrentProject.ThisProject.PRJ_PK));
                    Publish(WCProject.CurrentProject.ThisProject.PRJ_PK.ToString(), "SECTIONPAGECHANGED", "SECTIONPAGECHANGED", xmlMessage.ToString());
                    break;

                case Messages.CALIBRATION_START:
                    Publish(WCProject.CurrentProject.ThisProject.PRJ_PK.ToString(), "CalibrationStart");
                    break;

                case Messages.CALIBRATION_END:
                    Publish(WCProject.CurrentProject.ThisProject.PRJ_PK.ToString(), "CalibrationEnd");
                    break;
            }
        }

		/// <summary>
		/// Returns true if (at least) one of the generatoroptions used on GIS Server for the last generation has changed since the last generation
		/// </summary>
		private static bool HasGisSettingsChanged(GeneratorOptions lastGeneratorOptionsSent)
        {
            // IMPORTANT! - this logic checks for potential runtime changes.    
            // Thus checking for changes of options which only take effect by
            // restarting the GIS Server (i.e. StandardPointViz) is not necessary.
            // If an option is added in VX UI it must be considered if it is
            // a runtime or restart setting and if it is required to re-generate
            // GIS Data and restart GIS Server when changed!
            return
                    !(lastGeneratorOptionsSent.DoNotModifyZWhenRecalculating        == UISettings.Current.GeneralSettings_DoNotModifyZWhenRecalculating                        &&
                    lastGeneratorOptionsSent.DisconnectNodeFromSectionForAbandonedInspection == UISettings.Current.GeneralSettings_DisconnectNodeFromSectionForAbandonedInspection &&
                    lastGeneratorOptionsSent.Smooth3DMeasurementShapes               == UISettings.Current.Measurement3DSettings_PipeSmoothingAfterMeasurement);
        }

        /// <summary>
        /// Local shape recalculation runs only when the configuration setting allows it and the map
        /// client is not alive for the current project; without a configuration it never runs.
        /// </summary>
        public bool ShouldUpdateWkt()
		{
            if (TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration == null)
                return false;

			bool shouldUpdateWkt = ((BaseConfig)TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration).GetFirstSettingBool("UpdateWktWhenWinMapIsNotRunning", false);
			bool isWinMapRunning = IsApplicationAlive(WCProject.CurrentProject.ThisProject.PRJ_PK, ApplicationEnum.VXMAP);
			return shouldUpdateWkt && !isWinMapRunning;
        }

        /// <summary>
        /// Cancels every running section stream and blocks until they finish, ignoring the
        /// AggregateException that cancelled tasks raise. Finished tasks are then removed from the
        /// map. A new token source is installed last, so the next stream starts uncancelled.
        /// </summary>
        private void CancelSendingDataForPreviousPage()
        {
            if (_sendVisibleSectionsTasks.Count > 0)
            {
                _sendVisbleSectionsCancelationTokenSource.Cancel();
                try
                {
                    Task.WaitAll(_sendVisibleSectionsTasks.Values.ToArray());
                }
                catch (AggregateException)
                {
                    // cancelled tasks are expected here
                }

                // A task cancelled before it started never runs its body and cannot remove itself,
                // so such tasks are dropped here.
                foreach (var entry in _sendVisibleSectionsTasks.Where(t => t.Value.IsCompleted).ToList())
                {
                    _sendVisibleSectionsTasks.TryRemove(entry.Key, out _);
                }
            }

            // Also cancels the current source when no task was tracked.
            _sendVisbleSectionsCancelationTokenSource?.Cancel();

            //reset cancelation token
            _sendVisbleSectionsCancelationTokenSource = new CancellationTokenSource();
        }

        /// <summary>
        /// Streams the visible sections and connected entities to one client on a thread-pool task.
        /// The task checks the shared token between entities and stops early on cancellation. When
        /// it completes, it sends the current section, broadcasts the active form's selection and
        /// calls AfterInitCompleted. Every exit path of its body removes its own dictionary entry.
        /// </summary>
        private void SendVisibleSections(MQFrame identity, string path)
        {
            Guid taskId = Guid.NewGuid();
            var task = new Task(() =>
            {
                // Read when the task starts running, from whichever source is current at that
                // moment.
                var token = _sendVisbleSectionsCancelationTokenSource.Token;

                // Selected section if exists
                string projectId = WCProject.CurrentProject.ThisProject.PRJ_PK.ToString();
                var projModel = (ProjectModel) WCProject.CurrentProject.ProjectModel;
                var additionalTags = new List<XMLMessage>();
                // Built before streaming, so the reply names the section that was on the page when
                // the task began.
                var selectSectionMessage = XMLMessage.ForID("currentsection", "section", 
                    projModel.SectionModel?.BaseObjectId ?? Guid.Empty, additionalTags.ToArray());

                WCProject.CurrentProject.UserDatabase.ExecuteAction(dbContext =>
                {
                    try
                    {
                        foreach (var entity in MQInitVisbleSectionsAndConnectedHelper.SendVisibleSections(dbContext, GetStatisticColumns()))
                        {
                            if (token.IsCancellationRequested)
                            {
                                _sendVisibleSectionsTasks.TryRemove(taskId, out _);
                                return;
                            }
                            var xmlMessage = MQEntity.ToXML("create", entity);
                            SendXMLMessage(identity, path, xmlMessage);
                        }

                        // A cancellation after the last entity still skips the selection messages.
                        if (token.IsCancellationRequested)
                        {
                            _sendVisibleSectionsTasks.TryRemove(taskId, out _);
                            return;
                        }

                        // Select page section
                        path = MQMessageUtil.CreatePath(projectId, "currentsection");
                        // Sent after path was reassigned above, so the selection goes to the
                        // currentsection path rather than the path used for the entities.
                        SendXMLMessage(identity, path, selectSectionMessage);

                        // Select section in form
                        var sectionModel = FormBase.ActiveForm?.Model as SectionModel;
                        if (sectionModel != null)
                        {
                            var xmlMessageSelect = XMLMessage.ForID("select", "section", sectionModel.SectionId);
                            Publish(projectId, "select", "SECTION", xmlMessageSelect.ToString());
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are logged and reported instead of leaving the task, so the entry
                        // below is still removed.
                        _logger.Exception(ex, "SendVisibleSections");
                        Core.TORLATIXGeneralException torlatixException = Core.ExceptionHandling.CreateException(CLASS_NAME,
                            "SendingMessageError", -1, "Failed to send data to exteranal system. See inner exception for details", ex);
                        ProgressNotification.ProgressException(this, torlatixException);
                    }

                    _sendVisibleSectionsTasks.TryRemove(taskId, out _);
                });
                // Runs after ExecuteAction returns, including after an early exit on cancellation.
                AfterInitCompleted();
            }, _sendVisbleSectionsCancelationTokenSource.Token);

            // Added before Start, so a fast task cannot try to remove itself before it is
            // registered.
            _sendVisibleSectionsTasks.TryAdd(taskId, task);

            task.Start();
        }

		/// <summary>
		/// Converts a batch to MQ entities in the order received. Each object is matched against
		/// section, node, section inspection, section observation, node inspection, node
		/// observation, job position and section measurement; any other type is left out.
		/// </summary>
		private static List<MQEntity> ProcessBusinessObjectsBatchReceived(List<EntityObject> entitiesBatch)
		{
			var result = new List<MQEntity>();
			foreach (EntityObject dbEntity in entitiesBatch)
			{
				var section = dbEntity as SECTION;
				if (null != section)
				{
					result.Add(new MQSection().CopyPropertiesFrom(section));
					continue;
				}

				var node = dbEntity as NODE;
				if (null != node)
				{
					result.Add(new MQNode().CopyPropertiesFrom(node));
					continue;
				}

				var secinsp = dbEntity as SECINSP;
				if (null != secinsp)
				{
					result.Add(new MQSectionInspection().CopyPropertiesFrom(secinsp));
					continue;
				}

				var secobs = dbEntity as SECOBS;
				if (null != secobs)
				{
					result.Add(new MQSectionObservation().CopyPropertiesFrom(secobs));
					continue;
				}

				var nodeInsp = dbEntity as NODINSP;
				if (null != nodeInsp)
				{
					result.Add(new MQNodeInspection().CopyPropertiesFrom(nodeInsp));
					continue;
				}

				var nodeObs = dbEntity as NODOBS;
				if (null != nodeObs)
				{
					result.Add(new MQNodeObservation().CopyPropertiesFrom(nodeObs));
					continue;
				}
				var jobPos = dbEntity as JOBPOS;
				if (null != jobPos)
				{
					// The rehab variant key is set before copying, and is null when there is no
					// JOBVAR.
					result.Add(new TORLATIX.ValvaRia.MQ.MQData.MQJobPosition { RehabVariants = jobPos.JOBVAR?.JV_Key }.CopyPropertiesFrom(jobPos));
					continue;
				}
				var secmes = dbEntity as SECMES;
				if (null != secmes)
				{
					result.Add(new MQSectionMeasurement().CopyPropertiesFrom(secmes));
					continue;
				}
			}

			return result;
		}

		/// <summary>
		/// Resends the last theme only when the ApplyThematicMapsOnAnalysQueries setting is on and
		/// the theme was last applied to this project. With the setting on and another project
		/// given, the stored theme is forgotten, so a later call for the old project does nothing.
		/// </summary>
		public void ApplyActiveTheme(string projectId)
		{
			if (!((BaseConfig)TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration).GetFirstSettingBool("ApplyThematicMapsOnAnalysQueries", false))
				return;

			if (projectId != _lastUsedThemeProjectId || _lastUsedTheme == null)
            {
				_lastUsedTheme = null;
				return;
            }

			XMLMessage xmlMessage = XMLMessage.ForID("THEME", "THEME", Guid.Empty);
			xmlMessage.Write(_lastUsedTheme);
			Publish(projectId.ToString(), "THEME", "THEME", xmlMessage.ToString());
		}

		public void ClearActiveTheme()
        {
			_lastUsedTheme = null;
			_lastUsedThemeProjectId = null;
		}

		/// <summary>
		/// Publishes the theme XML wrapped in a THEME message and keeps it with its project for
		/// ApplyActiveTheme.
		/// </summary>
		public void ApplyTheme(string projectId, string innerXml)
		{
			XMLMessage xmlMessage = XMLMessage.ForID("THEME", "THEME", Guid.Empty);
			xmlMessage.Write(innerXml);
			Publish(projectId.ToString(), "THEME", "THEME", xmlMessage.ToString());
			_lastUsedTheme = innerXml;
			_lastUsedThemeProjectId = projectId;
		}

        /// <summary>
        /// Sends the filter state, the active tab and the visible row keys joined by ||; e.g. keys
        /// a and b become a||b.
        /// </summary>
        public void SendVisibleRowKeys(string projectId, VisibleRowKeys visibleRows)
        {
            XMLMessage xmlMessage = XMLMessage.ForID("VISIBLE_ROW_KEYS", "VISIBLE_ROW_KEYS", Guid.Empty);
            xmlMessage.WriteStartTag("IsFilterActive");
            xmlMessage.Write(visibleRows.IsFilterActive ? "true" : "false");
            xmlMessage.WriteEndTag("IsFilterActive");
            xmlMessage.WriteStartTag("ActiveTab");
            xmlMessage.Write(visibleRows.ActiveTab);
            xmlMessage.WriteEndTag("ActiveTab");
            xmlMessage.WriteStartTag("Keys");
            xmlMessage.Write(string.Join("||", visibleRows.Keys));
            xmlMessage.WriteEndTag("Keys");
            Publish(projectId.ToString(), "VISIBLE_ROW_KEYS", "VISIBLE_ROW_KEYS", xmlMessage.ToString());
        }

        // the data exchange's handler interface names Core's copy of the visible row keys
        void TORLATIX.ValvaRia.DataExchange.MQMessaging.IMQHandler.SendVisibleRowKeys(string projectId, TORLATIX.Core.Helpers.VisibleRowKeys visibleRows)
        {
            // Copies the three fields into this namespace's type and reuses the main overload.
            SendVisibleRowKeys(projectId, new VisibleRowKeys { Keys = visibleRows.Keys, IsFilterActive = visibleRows.IsFilterActive, ActiveTab = visibleRows.ActiveTab });
        }

        #region Properties

        /// <summary>
        /// The getter builds a new dialog owned by the main form whenever there is none or the last
        /// one was disposed. The setter ignores the value assigned: any assignment closes and
        /// disposes the current dialog.
        /// </summary>
        private MQUsageDialog UsageDialog
        {
            get
            {
                if (m_usageDialog == null ||  m_usageDialog.IsDisposed)
                    m_usageDialog = new MQUsageDialog(Super.TheMainForm);

                return m_usageDialog;
            }
            set
            {
                if (m_usageDialog != null)
                {
                    m_usageDialog.Close();
                    m_usageDialog.Dispose();
                    m_usageDialog = null;
                }
            }
        }

		#endregion


	}
}
