using System.Net;
using System.Net.Sockets;
using System.Threading;
using TORLATIX.MiraRio;
using Xunit;

namespace MiraRio.Tests
{
    /// <summary>The UDP link of the Pearpoint P350 crawler, opened as the driver opens it, with a crawler on 127.0.0.1.</summary>
    public class NetworkLinkTests
    {
        [Fact]
        public void Telegram_reaches_the_crawler_its_reply_arrives_and_a_missing_reply_times_out()
        {
            using (var crawler = new UdpClient(new IPEndPoint(IPAddress.Loopback, 9990)))
            {
                crawler.Client.ReceiveTimeout = 5000;
                var link = new clsNetwork();
                var reply = new ManualResetEventSlim();
                var timeout = new ManualResetEventSlim();
                byte[] arrived = null;
                link.evBytesArrived += bin => { arrived = bin; link.ResponseFound = true; reply.Set(); };
                link.evTimeout += () => timeout.Set();
                Assert.True(link.Init(IPAddress.Loopback, 9990, 9991, "Pearpoint P350", 3, true));
                try
                {
                    Assert.True(link.AddTelegramToQueue(new byte[] { 0x02, 0x10, 0x03 }, 0, 1000, 7, 1));
                    IPEndPoint from = null;
                    Assert.Equal(new byte[] { 0x02, 0x10, 0x03 }, crawler.Receive(ref from));
                    crawler.Send(new byte[] { 0x06, 0x10 }, 2, new IPEndPoint(IPAddress.Loopback, 9991));
                    Assert.True(reply.Wait(3000));
                    Assert.Equal(new byte[] { 0x06, 0x10 }, arrived);

                    Assert.True(link.AddTelegramToQueue(new byte[] { 0x02, 0x11, 0x03 }, 0, 200, 8, 2));
                    crawler.Receive(ref from);
                    Assert.True(timeout.Wait(3000));
                    Assert.False(link.ResponseFound);
                }
                finally
                {
                    link.Close();
                }
            }
        }
    }
}
