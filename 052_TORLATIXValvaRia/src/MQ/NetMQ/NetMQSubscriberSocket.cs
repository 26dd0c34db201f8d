/*
 * Adapts a NetMQ SubscriberSocket to ISubscriberSocket. Callers Connect, then Subscribe to topics
 * matched as prefixes of a message's first frame, then poll TryReceiveMultipartMessage. Each
 * received NetMQMessage is wrapped in a NetMQMultipartMessage, and Dispose closes the socket.
 */
using TORLATIX.ValvaRia.MQ.Abstraction;
using NetMQ;
using NetMQ.Sockets;
using System;

namespace TORLATIX.ValvaRia.MQ.NetMQ
{
    public class NetMQSubscriberSocket : ISubscriberSocket
    {
        private readonly SubscriberSocket _socket;

        public NetMQSubscriberSocket()
        {
            _socket = new SubscriberSocket();
            // With no receive limit, incoming messages are queued rather than dropped, so memory
            // grows while the reader falls behind.
            _socket.Options.ReceiveHighWatermark = 0; // 0 = unbegrenzt
        }

        public void Connect(string endpoint)
        {
            _socket.Connect(endpoint);
        }

        public void Subscribe(string topic)
        {
            _socket.Subscribe(topic);
        }

        public void Unsubscribe(string topic)
        {
            _socket.Unsubscribe(topic);
        }

        /// <summary>
        /// Uses a zero timeout, so it returns false at once when nothing is queued.
        /// </summary>
        public bool TryReceiveMultipartMessage(out IMultipartMessage message)
        {
            return TryReceiveMultipartMessage(TimeSpan.Zero, out message);
        }

        public bool TryReceiveMultipartMessage(TimeSpan timeout, out IMultipartMessage message)
        {
            message = null!;
            global::NetMQ.NetMQMessage? netMqMessage = null;

            bool gotData = _socket.TryReceiveMultipartMessage(timeout, ref netMqMessage);

            // On false, message stays null even though the out parameter is declared non-nullable.
            if (gotData && netMqMessage != null)
            {
                message = new NetMQMultipartMessage(netMqMessage);
                return true;
            }

            return false;
        }

        public void Dispose()
        {
            _socket?.Dispose();
        }
    }
}
