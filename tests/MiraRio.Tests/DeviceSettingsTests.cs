using System;
using System.IO;
using TORLATIX.Core;
using TORLATIX.MiraRio;
using Xunit;

namespace MiraRio.Tests
{
    /// <summary>The per-device settings of the device layer (Settings), kept in the configuration files of the application folder.</summary>
    public class DeviceSettingsTests
    {
        static DeviceSettingsTests()
        {
            // The settings files go to a folder of the test run, not to the machine's common data folder.
            string dir = Path.Combine(Path.GetTempPath(), "MiraRio.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            clsConfiguration.AppPath = dir;
        }

        [Fact]
        public void DeviceSettingIsKeptPerDeviceAndMissingOnesReadTheirDefault()
        {
            Settings.SetDeviceSetting(Settings.DevSettings.EncodingCodePage, 1250, "IpekDE08", 0);
            Settings.SetDeviceSetting(Settings.DevSettings.TestInt, 7, "IpekDE08", 2);

            Assert.Equal(1250, Settings.GetDeviceSettingInt(Settings.DevSettings.EncodingCodePage, "IpekDE08", 0));
            Assert.Equal(7, Settings.GetDeviceSettingInt(Settings.DevSettings.TestInt, "IpekDE08", 2));
            // another index of an indexed setting, and another device, are not touched
            Assert.Equal(0, Settings.GetDeviceSettingInt(Settings.DevSettings.TestInt, "IpekDE08", 1));
            Assert.Equal(0, Settings.GetDeviceSettingInt(Settings.DevSettings.EncodingCodePage, "AriesMegavog", 0));
            Assert.True(Settings.TestKey("IpekDE08", "TestInt2"));
            Assert.False(Settings.TestKey("AriesMegavog", "EncodingCodePage"));
            // a double default stays a double
            Assert.Equal(0d, (double)Settings.GetDeviceSetting(Settings.DevSettings.InclinationLOffset, "IpekDE08", 0));
        }
    }
}
