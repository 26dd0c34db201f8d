using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using TORLATIX.Core;
using TORLATIX.MiraRio;
using ValvaRia.VideoInterfaces;
using Xunit;

namespace MiraRio.Tests
{
    /// <summary>The Shenzhen Singa crawler: its 47-byte data frames and the distance it is set to.</summary>
    public class ShenzhenSingaDeviceTests
    {
        static ShenzhenSingaDeviceTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "MiraRio.Tests.Singa." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            clsConfiguration.AppPath = dir;
        }

        static Device_ShenzhenSinga Started()
        {
            var device = new Device_ShenzhenSinga();
            device.PreInit(new DeviceTableEntry(ValvaRiaCOMM.Devices.ShenzhenSinga, "ShenzhenSinga", "Singa", "Shenzhen", ValvaRiaCOMM.Interfaces.SerialFixedParam), null);
            device.cs = new clsSerial();
            device.m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
            device.m_AppDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
            return device;
        }

        /// <summary>A frame of 47 bytes: 'S', then distance, speed, two inclinations, pan and lift, comma-separated.</summary>
        static void Feed(Device_ShenzhenSinga device, string fields)
        {
            byte[] frame = Encoding.ASCII.GetBytes(("S," + fields + ",").PadRight(47));
            MethodInfo handler = typeof(Device_ShenzhenSinga).GetMethod("cs_evByteArrived", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (byte b in frame)
                handler.Invoke(device, new object[] { b });
        }

        [Fact]
        public void AFrameThatCannotBeReadMakesTheValuesInvalid()
        {
            var device = Started();
            bool valid;

            Feed(device, "12.50,0.10,0.0,0.0,3.5,4.5");
            Assert.Equal(12.5, device.GetValue(Values.VAL_MAIN_DISTANCE, out valid), 6);
            Assert.True(valid);

            Feed(device, "13.00,0.10,0.0,0.0,3.5,xx");
            device.GetValue(Values.VAL_MAIN_DISTANCE, out valid);
            Assert.False(valid);
        }

        [Fact]
        public void ADistanceOver255IsRefusedNotWrapped()
        {
            var device = Started();

            Assert.Equal(ReturnCodes.RET_OK, device.SetValue(Values.VAL_MAIN_DISTANCE, 12.34));
            Assert.Equal(1, device.cs.TelegramsInQueue);

            // 300 m does not fit the telegram's byte of whole metres: 300 would go out as 44
            Assert.Equal(ReturnCodes.RET_FAILED, device.SetValue(Values.VAL_MAIN_DISTANCE, 300));
            Assert.Equal(1, device.cs.TelegramsInQueue);
        }
    }
}
