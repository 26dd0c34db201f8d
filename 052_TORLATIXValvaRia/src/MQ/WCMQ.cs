using TORLATIX.ValvaRia.SDK.GIS.Logging;
using NetMQ;
using NetMQ.Sockets;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;

namespace TORLATIX.ValvaRia.MQ
{
    /// <summary>
    /// Connecting to ValvaRia natively and by using the ValvaRia MQ.dll
    /// </summary>
    public class WCMQ : IDisposable
    {
        #region DefaultHandlers
        static ILogger logger = Logger.Get<WCMQ>();
        public static readonly string HeartBeat = "/HeartBeat/";
        /// <summary>
        /// By sending a heartbeat message to all subscribers, visual applications can determines if 
        /// the managing application responds to the received heartbeat and also exists.
        /// </summary>
        /// <param name="subscribe"></param>
        /// <returns></returns>
        public bool SubscribeHeartBeat(bool subscribe)
        { return Un_Subscribe(subscribe, HeartBeat); }
        #endregion DefaultHandlers

        /// <summary>
        /// Invoked from Tick each time a projectid reply arrives, after m_projectPK has been
        /// updated.
        /// </summary>
        protected Action ProjectIDReceiptAction;
        /// <summary>
        /// Initialize client connecting to a server
        /// </summary>
        /// <param name="portNr">port number of client</param>
        /// <param name="host">server ip</param>
        public WCMQ(Action projectIDReceiptAction, int portNr, string host = "localhost")
        {
            // init the handler indication and message delegates
            ProjectIDReceiptAction = projectIDReceiptAction;
            // Placeholder callbacks let Tick invoke the command and subscribe handlers without
            // null checks until real handlers are set.
            m_cmdCallback = Frame_Handler_dummy;
            m_subscribeCallback = Subscribe_Handler_dummy;

            // clients use subscriber and dealer sockets
            m_subscribe = new SubscriberSocket();
            m_request = new DealerSocket();

            // A high watermark of zero removes the receive queue limit, so bursts of notifications
            // are queued rather than dropped.
            m_subscribe.Options.ReceiveHighWatermark = 0;
            m_request.Options.ReceiveHighWatermark = 0;

            // do the connecting
            m_subscribe.Connect(string.Format("tcp://{0}:{1}", host, portNr));
            // Requests go to the port after the subscription port; the server is expected to bind
            // its router on portNr+1.
            m_request.Connect(string.Format("tcp://{0}:{1}", host, portNr+1));

            // Waits for both connections to settle before the first request is queued.
            System.Threading.Thread.Sleep(1000);

            // request the current project id for internal messages
            SendRequest("projectid");
        }

        public void SetCMD_Handler(CMD_Handler callback) { m_cmdCallback = callback; }
        public void SetSubscribe_Handler(Result_Handler callback) { m_subscribeCallback = callback; }
        public void SetResult_Handler(Result_Handler callback) { m_resultCallback = callback; }
        public void SetRequestResult_Handler(RequestResult_Handler callback) { m_requestResultCallback = callback; }
        protected void Frame_Handler_dummy(byte[] data) { }
        protected void Subscribe_Handler_dummy(string[] pathParts, MQMessage mqMessage) { }
        #region ClientAPI
        /// <summary>
        /// Use SubscribeCMD for receiving XML document when changes in the managed project happened to subscribe
        /// to application commands.
        /// </summary>
        /// <param name="objectType"></param>
        public void SubscribeCMD(string objectType)
        {
            // Init is requested only when the subscription was registered, which fails once the
            // socket has been disposed.
            if (!Subscribe("CMD", objectType))
                return;
            SendRequest("init", objectType);
        }
        /// <summary>
        /// Subscribe to command on the managed projects object e.g. s_kanaldaten
        /// </summary>
        /// <param name="command"></param>
        /// <param name="objectType"></param>
        /// <returns></returns>
        public bool Subscribe(string command, string objectType = null)
        {
            // Uses the current project key, which stays the empty Guid string until the first
            // projectid reply has been handled in Tick.
            return Un_Subscribe_Project(true, command, objectType, m_projectPK);
        }
        /// <summary>
        /// Unsubscribe fromc command on the managed projects object e.g. s_kanaldaten
        /// </summary>
        /// <param name="command"></param>
        /// <param name="objectType"></param>
        /// <returns></returns>
        public bool Unsubscribe(string command, string objectType = null)
        {
            return Un_Subscribe_Project(false, command, objectType, m_projectPK);
        }
        /// <summary>
        /// Subscribe to command on the projectPK project's object e.g. s_kanaldaten
        /// </summary>
        /// <param name="projectPK"></param>
        /// <param name="command"></param>
        /// <param name="objectType"></param>
        /// <returns></returns>
        public bool Subscribe_ProjectPK(string projectPK, string command, string objectType = null)
        {
            return Un_Subscribe_Project(true, command, objectType, projectPK);
        }
        /// <summary>
        /// Unsubscribe from command on the projectPK project's object e.g. s_kanaldaten
        /// </summary>
        /// <param name="projectPK"></param>
        /// <param name="command"></param>
        /// <param name="objectType"></param>
        /// <returns></returns>
        public bool Unsubscribe_ProjectPK(string projectPK, string command, string objectType = null)
        {
            return Un_Subscribe_Project(false, command, objectType, projectPK);
        }
        protected bool Un_Subscribe_Project(bool subscribe, string command, string objectType, string projectPK)
        {
            return Un_Subscribe(subscribe, MQMessageUtil.CreatePath(projectPK, command, objectType));
        }
        /// <summary>
        /// Returns false only after Dispose; NetMQ topic matching is by prefix, so a shorter path
        /// also receives messages for longer paths under it.
        /// </summary>
        protected bool Un_Subscribe(bool subscribe, string subscribeTo)
        {
            if (m_subscribe == null)
                return false;
            if (subscribe)
            {
                m_subscribe.Subscribe(subscribeTo);
            }
            else
            {
                m_subscribe.Unsubscribe(subscribeTo);
            }
            return true;
        }
        /// <summary>
        /// Sending a request to the managed project
        /// - You use this enum to request data/send data/set data to the server managing the project
        /// - You can extend the MQCommands to send your own commands and handle it in the server
        /// - Check the example test application for details
        /// </summary>
        /// <param name="command"></param>
        public void SendRequest(string command, string objectType = null, string payload = null, byte[] byteArray = null)
        {
            // Callers made before the projectid reply arrives still carry the empty Guid string as
            // project key.
            SendRequest_ProjectPK(m_projectPK, command, objectType, payload, byteArray);
        }
        /// <summary>
        /// Send a request to the managing server with a specific ProjectPK
        /// </summary>
        /// <param name="projectPK"></param>
        /// <param name="command"></param>
        /// <param name="objectType"></param>
        /// <param name="payload"></param>
        /// <param name="byteArray"></param>
        public void SendRequest_ProjectPK(string projectPK, string command, string objectType = null, string payload = null, byte[] byteArray = null)
        {
            MQMessage mqMessage = MQMessageUtil.CreateMQMessage(projectPK, command, objectType, payload, byteArray);

            // Only enqueues; the message is sent on the thread that calls Tick, because NetMQ
            // sockets must stay on one thread.
            m_requestQueue.Enqueue(mqMessage); // can be called from other threads like worker thread
        }
        /// <summary>
        /// Sending a picture from the client to the managing server, this enables rendering of maps with raster graphics on the server
        /// see: request.handlingFunctions.Add(MQRequest_API.projectPicture.ToString(), requestMemoryStream)
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="bitmap"></param>
        public void SendProjectPicture(string fileName, Bitmap bitmap)
        {
            // The bitmap is encoded as PNG into a memory stream on the calling thread, and only
            // the byte array is queued.
            SendMemoryStream((stream) => { bitmap.Save(stream, ImageFormat.Png); }, "projectPicture", fileName);
        }
        public void SendMemoryStream(Action<MemoryStream> fill, string command, string objectType = null, string payload = null)
        {
            byte[] byteArray = MQMessageUtil.ByteArrayFromMemoryStream(fill);
            SendRequest(command, objectType, payload, byteArray);
        }
        /// <summary>
        /// Sends without waiting; returns false when the message cannot be queued at once, and Tick
        /// then keeps the message queued for its next call.
        /// </summary>
        public static bool SendMessage(MQMessage mqmessage, NetMQSocket zsocket)
        {
            NetMQMessage message = new NetMQMessage(4);
            foreach (MQFrame part in mqmessage.frames)
            {
                message.Append(new NetMQFrame(part.data));
            }
            logger.Trace("SendMessage: {0}", mqmessage);
            return zsocket.TrySendMultipartMessage(TimeSpan.Zero, message);
        }
        public static bool ReceiveMessage(out MQMessage mqmessage, NetMQSocket zsocket)
        {
            mqmessage = null;
            NetMQMessage nqmessage = null;
            // A zero timeout makes this a poll; expectedFrameCount 4 is only a capacity hint for
            // the frame list.
            bool val = zsocket.TryReceiveMultipartMessage(TimeSpan.Zero, ref nqmessage, 4);
            if (val && nqmessage != null)
            {
                mqmessage = new MQMessage();
                foreach (NetMQFrame part in nqmessage)
                {
                    mqmessage.AddFrame(new MQFrame(part.Buffer));
                }
                logger.Trace("ReceiveMessage: {0}", mqmessage);
            }
            return val;
        }
        #endregion ClientAPI
        protected global::NetMQ.Sockets.SubscriberSocket m_subscribe = null;
        protected global::NetMQ.Sockets.DealerSocket m_request = null;

        #region pollingEnqueue
        // CAUTION: you can not send from a different thread, because sockets are NOT THREAD SAFE!
        // push and pull are not sufficient because of the sequential request response sent between the same client and the server
        // so: use this here for sending even if it is from this thread
        protected ConcurrentQueue<MQMessage> m_requestQueue = new();

        #endregion pollingEnqueue

        public delegate void CMD_Handler(byte[] data);
        public delegate void RequestResult_Handler(byte[] data);
        public delegate void Result_Handler(string[] pathParts, MQMessage mqMessage);
        protected CMD_Handler m_cmdCallback;
        protected Result_Handler m_subscribeCallback;
        protected Result_Handler m_resultCallback;
        protected RequestResult_Handler m_requestResultCallback;
        /// <summary>
        /// Guid.Empty string until the server replies to the projectid request sent by the
        /// constructor.
        /// </summary>
        protected string m_projectPK = Guid.Empty.ToString();
        /// <summary>
        /// Call repeatedly from one thread: receives replies, then subscriptions, both limited
        /// together to about one second, then sends queued requests, keeping any that cannot be sent yet.
        /// </summary>
        public void Tick()
        {
            Stopwatch sw = Stopwatch.StartNew();

            // NonBlocking: TryReceiveMultipartMessage
            while (sw.ElapsedMilliseconds <= 1000 && ReceiveMessage(out MQMessage mqMessageResponse, m_request))
            {
                // Frame 0 holds the path; index 1 is read because SplitPath is expected to leave
                // an empty first part for the leading slash, as in "/projectid/".
                string[] pathParts = MQMessageUtil.SplitPath(mqMessageResponse.frames[0].ToString());
                // Unlike the subscription loop, the length is not checked here, so a path with
                // fewer than two parts throws.
                switch (pathParts[1])
                {
                    case "CMD": // string that represents an CAR.XMLMessage
                        m_cmdCallback(mqMessageResponse.frames[1].data);
                        break;
                    case "projectid":
                        // Takes the projectid attribute of the first project element; when there
                        // is none, m_projectPK keeps its previous value.
                        ParseWith(mqMessageResponse.frames[1].data, (reader) =>
                        {
                            if (reader.ReadToFollowing("project"))
                            {
                                m_projectPK = reader.GetAttribute("projectid");
                            }
                        });
                        // The callback runs even when parsing failed or found no project element.
                        ProjectIDReceiptAction?.Invoke();
                        break;
                    default:
                        // The request-result handler takes precedence; when both are set,
                        // m_resultCallback never sees replies.
                        if (m_requestResultCallback != null)
                            m_requestResultCallback(mqMessageResponse.frames[1].data);
                        else if (m_resultCallback != null)
                            m_resultCallback(pathParts, mqMessageResponse);
                        break;
                }
            }
            // the result are updates, requested by Subscribe, in between are subscription messages

            // NonBlocking: TryReceiveMultipartMessage
            while (sw.ElapsedMilliseconds <= 1000 && ReceiveMessage(out MQMessage mqMessageSubscribe, m_subscribe))
            {
                string[] pathParts = MQMessageUtil.SplitPath(mqMessageSubscribe.frames[0].ToString());
                // Commands can also arrive on the subscription channel and go to the same handler
                // as command replies.
                if (pathParts.Length >= 2 && pathParts[1] == "CMD")
                {
                    m_cmdCallback(mqMessageSubscribe.frames[1].data);
                }
                else m_subscribeCallback(pathParts, mqMessageSubscribe);
            }

            // CAUTION :
            // you can only send from the same thread (not thread safe; sockets not thread safe)
            // push and pull are not enough because it is about sequential request response between the same client and the same server
            // no elapsed time limit, all messages need to be sent, otherwise: deadlock
            while (m_requestQueue.TryPeek(out MQMessage mqMessageRequest))
            {
                if (!SendMessage(mqMessageRequest, m_request))
                    break;
                m_requestQueue.TryDequeue(out _);
            }
        }
        private static bool ParseWith(byte[] data, Action<XmlReader> startTagAction)
        {
            string xml = System.Text.Encoding.UTF8.GetString(data);
            var parser = new XMLMessageParser() { StartTagAction = startTagAction };
            return parser.Parse(xml);
        }
        #region Dispose
        /// <summary>
        /// Queued requests that were not yet sent by Tick are left unsent.
        /// </summary>
        public void Dispose()
        {
            if (m_subscribe != null)
            {
                m_subscribe.Dispose();
                m_subscribe = null;
            }
            if (m_request != null)
            {
                m_request.Dispose();
                m_request = null;
            }
        }
        #endregion Dispose
    }
}
