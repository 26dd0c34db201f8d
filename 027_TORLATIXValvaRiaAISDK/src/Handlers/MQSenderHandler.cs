/*
 * Serializes commands to JSON with snake_case property names and pushes them over a CURVE-secured
 * ZeroMQ PUSH socket. The socket connects to the context's push address and port. Connect must run
 * before any send, and Disconnect closes the socket and drops it. Sends are serialized by a lock,
 * so callers on different threads, such as the heartbeat loop and frame senders, can share the one
 * socket.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.AI.SDK.Commands;
using TORLATIX.ValvaRia.AI.SDK.Context;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using ZeroMQ;

namespace TORLATIX.ValvaRia.AI.SDK.Handlers
{
    public class MQSenderHandler
    {
        private readonly CommandFactory _commandFactory;
        private ZSocket _pushQueue;
        private ZContext _mqContext;
        private AIContext _context;
        private Authentication _authenticator;
        /// <summary>
        /// One resolver is shared by all sends; it maps property names to snake_case, for example
        /// FrameId to frame_id.
        /// </summary>
        private DefaultContractResolver _defaultResolver = new DefaultContractResolver()
        {
            NamingStrategy = new SnakeCaseNamingStrategy()
        };

        private object _senderLock = new object();

        public MQSenderHandler(AIContext context, Authentication authenticator)
        {
            _commandFactory = new CommandFactory();
            _mqContext = new ZContext();
            _authenticator = authenticator;
            _context = context;
        }

        public void Connect()
        {
            _pushQueue = new ZSocket(_mqContext, ZSocketType.PUSH);
            _pushQueue.CurveServerKey = _authenticator.ServerPublicKey;
            _pushQueue.CurvePublicKey = _authenticator.PublicKey;
            _pushQueue.CurveSecretKey = _authenticator.PrivateKey;
            ZError error;
            _pushQueue.Connect(string.Format("tcp://{0}:{1}", _context.PushIPAddress, _context.PushPort), out error);

            // A connect failure is logged and not thrown.
            if (error != null)
            {
                _context.CreateLog(Models.Log.LogType.INFO, "Sender", string.Format("[{0}] {1}, {2}", error.Number, error.Name, error.Text));
            }
        }

        public void Disconnect()
        {
            if (_pushQueue != null)
            {
                _pushQueue.Close();
                _pushQueue = null;
            }
        }

        public void SendCommands(List<Command> cmds)
        {
            foreach (var cmd in cmds)
            {
                SendCommand(cmd);
            }
        }

        private void LogCommand(Command command)
        {
            // Commands are logged only in debug mode.
            if (!_context.CurrentConfig.DebugMode)
            {
                return;
            }
            _context.CreateLog(Models.Log.LogType.INFO, command.command, command.ToString());
        }

        public void SendFrame(Models.VideoFrame frame)
        {
            // The frame command is disposable and is disposed once it has been sent; a null from
            // the factory is ignored by SendCommand.
            using (var cmd = _commandFactory.CreateCommand(frame))
            {
                SendCommand(cmd);
            }
        }

        public void SendCommand(Command command)
        {
            // Null commands are dropped silently.
            if (command == null)
            {
                return;
            }

            LogCommand(command);

            var cmd = command;

            var json = new JsonSerializerSettings();
            json.ContractResolver = _defaultResolver;

            using (ZFrame request = new ZFrame(JsonConvert.SerializeObject(cmd, json)))
            {
                // Only the socket send is locked; serialization happens outside the lock.
                lock (_senderLock)
                {
                    _pushQueue.SendFrame(request);
                }
            }
        }
    }
}
