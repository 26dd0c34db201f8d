using System;
using System.IO;
using System.Reflection;
using System.Text;
using TORLATIX.Core;
using TORLATIX.MiraRio;
using ValvaRia.VideoInterfaces;
using Xunit;

namespace MiraRio.Tests
{
    /// <summary>The Spering ITV300's reply blocks to the distance query, fed byte by byte to the driver's handler of the serial port's byte event.</summary>
    public class SperingITV300DeviceTests
    {
        static SperingITV300DeviceTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "MiraRio.Tests.ITV300." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            clsConfiguration.AppPath = dir;
        }

        [Fact]
        public void ShortReplyBlocksAreSkippedAndTheNextOneIsRead()
        {
            var device = new Device_SperingITV300();
            device.PreInit(new DeviceTableEntry(ValvaRiaCOMM.Devices.SperingITV300, "SperingITV300", "ITV300", "Spering", ValvaRiaCOMM.Interfaces.SerialFixedParam), null);
            device.cs = new clsSerial();
            device.m_AppDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
            Type type = typeof(Device_SperingITV300);
            // the distance query (telegram 0xD4) went out
            type.GetMethod("cs_evTelegramSent", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(device, new object[] { 0xd4, 0 });
            MethodInfo handler = type.GetMethod("cs_evByteArrived", BindingFlags.Instance | BindingFlags.NonPublic);
            bool valid;

            // STX, a block cut short after the distance marker, EOT; one cut short after the inclination marker;
            // then a whole block: distance 12.5, inclination 1.5
            foreach (string block in new[] { "$ME12", "$NL1", "$ME012.5 $NL001.5 " })
            {
                handler.Invoke(device, new object[] { (byte)2 });
                foreach (byte b in Encoding.ASCII.GetBytes(block))
                    handler.Invoke(device, new object[] { b });
                handler.Invoke(device, new object[] { (byte)4 });
            }

            Assert.Equal(12.5, device.GetValue(Values.DistanceMain, out valid), 6);
            Assert.True(valid);
        }
    }
}
