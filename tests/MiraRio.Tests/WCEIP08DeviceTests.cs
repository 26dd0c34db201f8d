/*
 * These tests check that the WCE IP08 device's video input functions queue serial telegrams
 * carrying the expected camera byte. They read the telegrams back from clsSerial's private queue
 * by reflection.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using TORLATIX.Core;
using TORLATIX.MiraRio;
using ValvaRia.VideoInterfaces;
using Xunit;

namespace MiraRio.Tests
{
    /// <summary>The WCE IP08's video input commands, read from the telegrams its serial queue holds.</summary>
    public class WCEIP08DeviceTests
    {
        /// <summary>
        /// The static constructor runs once before the first test and points
        /// clsConfiguration.AppPath at a fresh temporary folder, so the device's configuration
        /// files go there.
        /// </summary>
        static WCEIP08DeviceTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "MiraRio.Tests.IP08." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            clsConfiguration.AppPath = dir;
        }

        /// <summary>The camera byte of the last video input telegram queued (SOS, 0x11, 0x00, camera, 0xFE, EOF).</summary>
        static int LastCamera(clsSerial cs)
        {
            // The private m_TelegramQueue is read as an IEnumerable, and the last entry's "ba"
            // field holds the telegram bytes. Byte 1 must be 0x11 and byte 3 is returned.
            var queue = (IEnumerable)typeof(clsSerial).GetField("m_TelegramQueue", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(cs);
            object last = queue.Cast<object>().Last();
            var ba = (byte[])last.GetType().GetField("ba").GetValue(last);
            Assert.Equal(0x11, ba[1]);
            return ba[3];
        }

        [Fact]
        public void TogglingTheVideoInputSwitchesToTheOtherCamera()
        {
            var device = new Device_WCEIP08();
            device.PreInit(new DeviceTableEntry(ValvaRiaCOMM.Devices.WCEIP08, "WCEIP08", "IP08", "WCE", ValvaRiaCOMM.Interfaces.SerialFixedParam), null);
            // A fresh clsSerial ensures the queue holds only the telegrams this test causes.
            device.cs = new clsSerial();

            device.ExecuteFunction(Functions.DeviceSetVideoInputOnDev, 1);
            Assert.Equal(1, LastCamera(device.cs));
            // Toggling from camera 1 gives camera 0, and toggling again returns to 1.
            device.ExecuteFunction(Functions.DeviceToggleVideoInputsOnDev);
            Assert.Equal(0, LastCamera(device.cs));
            device.ExecuteFunction(Functions.DeviceToggleVideoInputsOnDev);
            Assert.Equal(1, LastCamera(device.cs));
        }
    }
}
