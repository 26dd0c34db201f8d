using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using TORLATIX.Core;
using TORLATIX.MiraRio;
using ValvaRia.VideoInterfaces;
using Xunit;

namespace MiraRio.Tests
{
    /// <summary>The KW WCU100 crawler driver on a TCP link to a crawler on 127.0.0.1.</summary>
    public class KWCrawlerTests
    {
        static KWCrawlerTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "MiraRio.Tests.KW." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            clsConfiguration.AppPath = dir;
        }

        [Fact]
        public void Set_distance_goes_to_the_crawler_as_a_big_endian_float()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var link = new clsNetworkTCP();
            var device = new Device_KWWCU100();
            try
            {
                device.PreInit(new DeviceTableEntry(ValvaRiaCOMM.Devices.KWWCU100, "KWWCU100", "WCU100", "kw", ValvaRiaCOMM.Interfaces.TcpIp), null);
                device.ExecuteFunction(Functions.ftAppDistanceUnit, (int)ValvaRiaCOMM.DistanceUnits.meter);
                // the link Init_Instance opens, here to the crawler on 127.0.0.1
                Assert.True(link.Init(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port, "KW WCU100"));
                typeof(Device_KWWCU100).GetField("m_TCPComm", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(device, link);
                using (TcpClient crawler = listener.AcceptTcpClient())
                {
                    crawler.ReceiveTimeout = 3000;
                    Assert.Equal(ReturnCodes.rcDone, device.SetValue(Values.vlDistanceMain, 12.5));

                    // STX, command 0x34, group 1, length 4, 0, 12.5f most significant byte first, ETX
                    byte[] expected = { 0x02, 0x34, 0x01, 0x04, 0x00, 0x41, 0x48, 0x00, 0x00, 0x03 };
                    byte[] telegram = new byte[expected.Length];
                    int read = 0;
                    while (read < telegram.Length)
                    {
                        int n = crawler.GetStream().Read(telegram, read, telegram.Length - read);
                        Assert.True(n > 0);
                        read += n;
                    }
                    Assert.Equal(expected, telegram);
                }
            }
            finally
            {
                link.Close();
                listener.Stop();
            }
        }
    }
}
