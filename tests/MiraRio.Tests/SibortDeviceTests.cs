using System;
using System.IO;
using System.Reflection;
using TORLATIX.Core;
using TORLATIX.MiraRio;
using ValvaRia.VideoInterfaces;
using Xunit;

namespace MiraRio.Tests
{
    /// <summary>The Sibort REMIERE PRO 3 profiler's data frames, fed byte by byte to the driver's handler of the serial port's byte event.</summary>
    public class SibortDeviceTests
    {
        static SibortDeviceTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "MiraRio.Tests.Sibort." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            clsConfiguration.AppPath = dir;
        }

        [Fact]
        public void NegativeFieldsAreReadAsSixteenBitTwosComplement()
        {
            var device = new Device_Sibort_REMIERE_PRO_3();
            device.PreInit(new DeviceTableEntry(ValvaRiaCOMM.Devices.Sibort_RemierePro3, "Sibort_RemierePro3", "REMIERE PRO 3", "Sibort", ValvaRiaCOMM.Interfaces.SerialFixedParam), null);
            device.cs = new clsSerial();
            device.m_AppDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
            MethodInfo handler = typeof(Device_Sibort_REMIERE_PRO_3).GetMethod("cs_evByteArrived", BindingFlags.Instance | BindingFlags.NonPublic);
            bool valid;

            // two start bytes, then 18 data bytes, low byte first: distance -100 (-1.00 m), temperature -1
            byte[] frame = { 0xF7, 0xF7, 0x9C, 0xFF, 0xFF, 0xFF, 0, 0, 0, 0, 90, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
            foreach (byte b in frame)
                handler.Invoke(device, new object[] { b });

            Assert.Equal(-1.0, device.GetValue(Values.APP_DISTANCE, out valid), 6);
            Assert.True(valid);
            Assert.Equal(-1.0, device.GetValue(Values.PROCESS_TEMPERATURE_DEVICE, out valid), 6);
        }
    }
}
