// Stand-in for the clrzmq4 ZeroMQ binding (ZContext, ZSocket, ZFrame, ZMessage): the members the
// product calls, handing the sockets and messages to NetMQ. Frames carry UTF-8 text, as clrzmq4's do.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NetMQ;
using NetMQ.Sockets;

namespace ZeroMQ
{
    public enum ZSocketType { PAIR, PUB, SUB, REQ, REP, DEALER, ROUTER, PULL, PUSH }

    public enum ZSocketOption { SUBSCRIBE, UNSUBSCRIBE }

    [Flags]
    public enum ZSocketFlags { None = 0, DontWait = 1, More = 2 }

    /// <summary>The error of the last socket call; null when it succeeded.</summary>
    public partial class ZError
    {
        public ZError(string text) { Text = text; }
        public string Text { get; }
        public override string ToString() => Text;
    }

    public partial class ZContext : IDisposable
    {
        public void Dispose() { }
    }

    public partial class ZFrame : IDisposable
    {
        private readonly byte[] _data;

        public ZFrame(string text) : this(Encoding.UTF8.GetBytes(text ?? "")) { }
        public ZFrame(byte[] data) { _data = data ?? new byte[0]; }

        public byte[] Read() => _data;
        public string ReadString() => Encoding.UTF8.GetString(_data);
        public void Dispose() { }
    }

    public partial class ZMessage : List<ZFrame>, IDisposable
    {
        public ZMessage() { }
        public ZMessage(IEnumerable<ZFrame> frames) : base(frames) { }
        public void Dispose() { }
    }

    public partial class ZSocket : IDisposable
    {
        private readonly NetMQSocket _socket;
        private readonly List<string> _bound = new List<string>();

        /// <summary>
        /// The context argument is ignored, and each socket is a NetMQ socket of its own, unlike
        /// clrzmq4, where a socket is created inside the given context.
        /// </summary>
        public ZSocket(ZContext context, ZSocketType socketType)
        {
            switch (socketType)
            {
                case ZSocketType.PUB: _socket = new PublisherSocket(); break;
                case ZSocketType.SUB: _socket = new SubscriberSocket(); break;
                case ZSocketType.PUSH: _socket = new PushSocket(); break;
                case ZSocketType.PULL: _socket = new PullSocket(); break;
                case ZSocketType.REQ: _socket = new RequestSocket(); break;
                case ZSocketType.REP: _socket = new ResponseSocket(); break;
                case ZSocketType.DEALER: _socket = new DealerSocket(); break;
                case ZSocketType.ROUTER: _socket = new RouterSocket(); break;
                default: _socket = new PairSocket(); break;
            }
        }

        public void SubscribeAll() => ((SubscriberSocket)_socket).SubscribeToAnyTopic();

        /// <summary>
        /// Only the two subscription options are handled, and only on a SUB socket; any other
        /// socket type throws InvalidCastException here, whereas clrzmq4 sets options on every
        /// socket type.
        /// </summary>
        public bool SetOption(ZSocketOption option, string value)
        {
            var sub = (SubscriberSocket)_socket;
            if (option == ZSocketOption.SUBSCRIBE) sub.Subscribe(value ?? ""); else sub.Unsubscribe(value ?? "");
            return true;
        }

        public bool Connect(string endpoint, out ZError error) => Try(() => _socket.Connect(endpoint), out error);

        public bool Bind(string endpoint, out ZError error)
        {
            var ok = Try(() => _socket.Bind(endpoint), out error);
            if (ok) _bound.Add(endpoint);
            return ok;
        }

        /// <summary>Unbinds an endpoint this socket bound, disconnects one it connected to.</summary>
        public bool Disconnect(string endpoint, out ZError error)
        {
            if (_bound.Remove(endpoint))
                return Try(() => _socket.Unbind(endpoint), out error);
            return Try(() => _socket.Disconnect(endpoint), out error);
        }

        /// <summary>With DontWait, null when no message is waiting (error EAGAIN).</summary>
        public ZMessage ReceiveMessage(ZSocketFlags flags, out ZError error)
        {
            error = null;
            try
            {
                NetMQMessage message = null;
                if ((flags & ZSocketFlags.DontWait) != 0)
                {
                    if (!_socket.TryReceiveMultipartMessage(TimeSpan.Zero, ref message))
                    {
                        error = new ZError("EAGAIN");
                        return null;
                    }
                }
                else
                    message = _socket.ReceiveMultipartMessage();
                return new ZMessage(message.Select(f => new ZFrame(f.ToByteArray())));
            }
            catch (NetMQException ex)
            {
                error = new ZError(ex.ErrorCode.ToString());
                return null;
            }
        }

        public bool SendMessage(ZMessage message, ZSocketFlags flags, out ZError error)
        {
            var netMessage = new NetMQMessage();
            foreach (var frame in message)
                netMessage.Append(frame.Read());
            if ((flags & ZSocketFlags.DontWait) == 0)
                return Try(() => _socket.SendMultipartMessage(netMessage), out error);
            error = null;
            try
            {
                if (_socket.TrySendMultipartMessage(TimeSpan.Zero, netMessage)) return true;
                error = new ZError("EAGAIN");
                return false;
            }
            catch (NetMQException ex)
            {
                error = new ZError(ex.ErrorCode.ToString());
                return false;
            }
        }

        public void Dispose() => _socket.Dispose();

        private static bool Try(Action action, out ZError error)
        {
            error = null;
            try
            {
                action();
                return true;
            }
            catch (NetMQException ex)
            {
                error = new ZError(ex.ErrorCode.ToString());
                return false;
            }
        }
    }
}
