using System;
using NetMQ;
using NetMQ.Sockets;
using Valvaria.Merger.App.Settings;
using Valvaria.Merger.Logging;

namespace Valvaria.Merger.App.Services
{
    /// <summary>
    /// The message queue to ValvaRia VX: a dealer socket connected to the router VX listens on at
    /// the port given with --mqport. Without a port nothing is sent.
    /// </summary>
    public class MQInterface : IDisposable
    {
        private readonly DealerSocket _socket;
        private readonly ILogger _logger = Logger.Get<MQInterface>();

        public MQInterface(IMQSettings settings)
        {
            if (settings.Port > 0)
            {
                _socket = new DealerSocket();
                _socket.Connect($"tcp://localhost:{settings.Port}");
            }
        }

        public bool IsConnected => _socket != null;

        public void Send(string message)
        {
            if (_socket == null)
            {
                return;
            }

            lock (_socket)
            {
                if (!_socket.TrySendFrame(TimeSpan.FromSeconds(5), message))
                {
                    _logger.Warn("Message could not be sent to ValvaRia VX: {0}", message);
                }
            }
        }

        public void Dispose()
        {
            _socket?.Dispose();
        }
    }
}
