using System.Net;
using System.Net.Sockets;
using System.Threading;
using TORLATIX.MiraRio;
using Xunit;

namespace MiraRio.Tests
{
    /// <summary>The TCP links of the camera and crawler drivers (clsNetworkTCP) and of the simulated devices (clsNetworkTCPServer), on 127.0.0.1.</summary>
    public class TcpDeviceLinkTests
    {
        static void Reset(Socket socket)
        {
            socket.LingerState = new LingerOption(true, 0);
            socket.Close();
        }

        [Fact]
        public void Server_accepts_the_next_client_after_a_client_resets_its_connection()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            var server = new clsNetworkTCPServer();
            var arrived = new ManualResetEventSlim();
            server.evByteArrived += bin => { if (bin == 0x42) arrived.Set(); };
            Assert.True(server.Init(IPAddress.Loopback, port));
            try
            {
                var first = new TcpClient();
                first.Connect(IPAddress.Loopback, port);
                Thread.Sleep(300);
                Reset(first.Client);
                Thread.Sleep(300);

                using (var second = new TcpClient())
                {
                    second.Connect(IPAddress.Loopback, port);
                    second.GetStream().Write(new byte[] { 0x42 }, 0, 1);
                    Assert.True(arrived.Wait(3000));
                }
            }
            finally
            {
                server.Close();
            }
        }

        [Fact]
        public void Device_reset_after_a_reconnect_is_reported_as_a_lost_connection()
        {
            var device = new TcpListener(IPAddress.Loopback, 0);
            device.Start();
            int port = ((IPEndPoint)device.LocalEndpoint).Port;
            var link = new clsNetworkTCP();
            var lost = new ManualResetEventSlim();
            link.evConnectionLost += () => lost.Set();
            try
            {
                Assert.True(link.Init(IPAddress.Loopback, port, "Test device"));
                Socket first = device.AcceptSocket();
                link.Close();
                first.Close();

                Assert.True(link.Init(IPAddress.Loopback, port, "Test device"));
                Reset(device.AcceptSocket());
                Assert.True(lost.Wait(3000));
            }
            finally
            {
                link.Close();
                device.Stop();
            }
        }
    }
}
