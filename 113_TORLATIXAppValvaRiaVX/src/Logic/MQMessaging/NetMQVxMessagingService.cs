/*
 * Wraps two NetMQ sockets behind IVxMessagingService: a publisher for broadcasts and heartbeats,
 * and a router for addressed traffic. Initialize must be called first. It takes a starting port
 * and a search range, binds the publisher to one port and the router to the next, and moves to
 * other ports when binding fails. Send, publish and receive calls return false rather than
 * throwing when their socket is missing or disposed, and Dispose releases both sockets.
 */
using System;
using System.Threading;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.Abstraction;
using TORLATIX.ValvaRia.MQ.Serialization;
using NetMQ;
using NetMQ.Sockets;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging
{
    /// <summary>
    /// NetMQ implementation of IVxMessagingService
    /// </summary>
    public class NetMQVxMessagingService : IVxMessagingService, IDisposable
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.NetMQVxMessagingService";

        /// <summary>
        /// Both sockets are created together in BindSockets and nulled together by CleanupSockets;
        /// IsInitialized needs both.
        /// </summary>
        private PublisherSocket _publisherSocket;
        private RouterSocket _routerSocket;
        private int _port;
        private int _maxPortOffset;
        private readonly IMessageFactory _messageFactory;
        private readonly IMessageSerializer _serializer;
        private readonly ILogger _logger = Logger.Get<NetMQVxMessagingService>(VXComponent.Unfolding);

        /// <summary>
        /// A prebuilt single-frame heartbeat shared by every instance and reused on each
        /// SendHeartbeat.
        /// </summary>
        private static readonly NetMQMessage _heartBeatMessage = new NetMQMessage(new[] 
        {
            new NetMQFrame(WCMQ.HeartBeat)
        });

        public NetMQVxMessagingService(IMessageFactory messageFactory, IMessageSerializer serializer)
        {
            _messageFactory = messageFactory ?? throw new ArgumentNullException(nameof(messageFactory));
            _serializer = serializer ?? throw new ArgumentNullException(nameof(serializer));
        }

        public int Port => _port;
        public bool IsInitialized => _publisherSocket != null && _routerSocket != null;
        public bool IsPublisherAvailable => _publisherSocket != null && !_publisherSocket.IsDisposed;
        public bool IsRouterAvailable => _routerSocket != null && !_routerSocket.IsDisposed;

        public bool Initialize(params object[] parameters)
        {
            if (parameters == null || parameters.Length == 0)
            {
                throw new ArgumentException("NetMQ implementation requires at least a port number for initialization.");
            }

            // The first parameter is the starting publisher port and the optional second is the
            // search range, defaulting to 100. Convert.ToInt32 throws if either cannot be
            // converted.
            _port = Convert.ToInt32(parameters[0]);
            _maxPortOffset = parameters.Length > 1 ? Convert.ToInt32(parameters[1]) : 100;

            return BindSockets();
        }

        private bool BindSockets()
        {
            bool valuesAreNotValued = true;
            var portValueEnd = _port + _maxPortOffset;
            // portValueEnd stays fixed while _port rises by 4 per failure. Starting at 5000 with
            // offset 100, the pairs 5000/5001, 5004/5005 up to 5096/5097 are tried, 25 attempts in
            // all.
            while (portValueEnd > _port)
            {
                try
                {
                    _publisherSocket = new PublisherSocket();
                    _routerSocket = new RouterSocket();
                    // RouterMandatory makes an unroutable send fail instead of being dropped
                    // silently, so SendMessage can see the failure and retry.
                    _routerSocket.Options.RouterMandatory = true;
                    _publisherSocket.Bind($"tcp://*:{_port}");
                    // The router always takes the port right after the publisher's, so Port
                    // identifies both endpoints.
                    _routerSocket.Bind($"tcp://*:{_port + 1}");
                    valuesAreNotValued = false;
                    break;
                }
                catch (NetMQException ex)
                {
                    _logger.Exception(ex);
                    // A failed bind can leave one socket open. Both are disposed before the next
                    // pair is created.
                    CleanupSockets();
                    _port += 4;
                }
            }


            // On success _port holds the publisher port that bound; on failure both sockets are
            // null.
            return !valuesAreNotValued;
        }

        public void SendHeartbeat()
        {
            if (IsPublisherAvailable)
            {
                try
                {
                    // Errors are logged and swallowed, so a failed heartbeat does not reach the
                    // caller.
                    _publisherSocket.SendMultipartMessage(_heartBeatMessage);
                }
                catch (Exception ex)
                {
                    _logger.Exception(ex);
                }
            }
        }

        public bool ReceiveMessage(out MQMessage message)
        {
            message = null;

            if (!IsRouterAvailable)
            {
                return false;
            }

            return WCMQ.ReceiveMessage(out message, _routerSocket);
        }

        public bool PublishMessage(MQMessage message)
        {
            if (!IsPublisherAvailable)
            {
                return false;
            }

            return WCMQ.SendMessage(message, _publisherSocket);
        }

        public bool SendMessage(MQMessage message, int maxRetries = 10, int retryDelayMs = 10)
        {
            if (!IsRouterAvailable)
            {
                return false;
            }

            bool success = false;
            int attempts = 0;

            // maxRetries counts retries, not attempts. The defaults allow up to 11 sends with a 10
            // ms pause between them and no pause after the last failure.
            while (attempts <= maxRetries)
            {
                success = WCMQ.SendMessage(message, _routerSocket);
                if (success)
                {
                    break;
                }

                attempts++;
                if (attempts <= maxRetries)
                {
                    Thread.Sleep(retryDelayMs);
                }
            }

            return success;
        }

        public IMessageSerializer GetSerializer()
        {
            return _serializer;
        }

        public IMessageFactory GetMessageFactory()
        {
            return _messageFactory;
        }

        /// <summary>
        /// The first frame is the path built from project key, command and subcommand. The payload
        /// is added as a second frame only when given.
        /// </summary>
        public MQMessage CreateMessage(string projectPK, string command, string subcommand = null, string payload = null)
        {
            var path = _messageFactory.CreatePath(projectPK, command, subcommand);
            var messageMultipart = _messageFactory.CreateMultipartMessage();
            
            messageMultipart.Frames.Add(_messageFactory.CreateMessageFrame(path));
            if (payload != null)
            {
                messageMultipart.Frames.Add(_messageFactory.CreateMessageFrame(payload));
            }

            return MQMessageConverter.ConvertToMQMessage(messageMultipart);
        }

        public void Dispose()
        {
            CleanupSockets();
        }

        /// <summary>
        /// Nulling each field after disposal makes a repeat call do nothing and turns the
        /// availability checks false.
        /// </summary>
        private void CleanupSockets()
        {
            if (_publisherSocket != null)
            {
                _publisherSocket.Dispose();
                _publisherSocket = null;
            }

            if (_routerSocket != null)
            {
                _routerSocket.Dispose();
                _routerSocket = null;
            }
        }
    }
}
