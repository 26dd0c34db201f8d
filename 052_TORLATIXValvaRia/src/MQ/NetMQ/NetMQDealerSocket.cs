/*
 * Wraps a NetMQ DEALER socket behind IDealerSocket, and accepts and returns only
 * NetMQMultipartMessage instances. Each instance creates one socket and owns it until Dispose.
 * Connect is called before sending so the socket has a peer, and each Try method reports success
 * as a bool rather than throwing on a timeout.
 */
using System;
using TORLATIX.ValvaRia.MQ.Abstraction;
using NetMQ;
using NetMQ.Sockets;

namespace TORLATIX.ValvaRia.MQ.NetMQ
{
    /// <summary>
    /// Implements IDealerSocket using NetMQ's DealerSocket.
    /// Provides methods to connect, send, and receive multipart messages using the DEALER pattern.
    /// </summary>
    public class NetMQDealerSocket : IDealerSocket
    {
        private readonly DealerSocket _socket;

        public NetMQDealerSocket()
        {
            _socket = new DealerSocket();
            // In ZeroMQ a receive high-water mark of 0 means no limit, so incoming messages are
            // never capped by queue size.
            _socket.Options.ReceiveHighWatermark = 0;
        }

        public void Connect(string endpoint)
        {
            _socket.Connect(endpoint);
        }

        public bool TrySendMultipartMessage(IMultipartMessage message)
        {
            // A zero timeout makes the send a non-blocking attempt that returns false at once if
            // the message cannot be queued.
            return TrySendMultipartMessage(TimeSpan.Zero, message);
        }

        public bool TrySendMultipartMessage(TimeSpan timeout, IMultipartMessage message)
        {
            // Any other IMultipartMessage implementation is rejected with ArgumentException
            // instead of returning false.
            if (message is not NetMQMultipartMessage netMqMessage)
                throw new ArgumentException("Message must be a NetMQMultipartMessage", nameof(message));
            return _socket.TrySendMultipartMessage(timeout, netMqMessage.ToNetMQMessage());
        }

        public bool TryReceiveMultipartMessage(out IMultipartMessage? message)
        {
            return TryReceiveMultipartMessage(TimeSpan.Zero, out message);
        }

        public bool TryReceiveMultipartMessage(TimeSpan timeout, out IMultipartMessage? message)
        {
            // message stays null whenever false is returned, including when NetMQ reports success
            // but yields no message.
            message = null;
            NetMQMessage? receivedMessage = null;
            if (_socket.TryReceiveMultipartMessage(timeout, ref receivedMessage) && receivedMessage != null)
            {
                message = new NetMQMultipartMessage(receivedMessage);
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
