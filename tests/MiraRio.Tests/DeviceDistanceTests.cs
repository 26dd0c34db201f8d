/*
 * Sets a robot driver's application distance unit to feet, writes a main distance of 10, and
 * checks that reading it back gives 10 again.
 */
using System;
using System.IO;
using TORLATIX.Core;
using TORLATIX.MiraRio;
using ValvaRia.VideoInterfaces;
using Xunit;

namespace MiraRio.Tests
{
    /// <summary>A driver's distance set in the application unit.</summary>
    public class DeviceDistanceTests
    {
        /// <summary>
        /// Points the configuration's AppPath and the process's current directory at a fresh
        /// temporary folder. This runs once, before the first test of the class.
        /// </summary>
        static DeviceDistanceTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "MiraRio.Tests.Dev." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            clsConfiguration.AppPath = dir;
            Directory.SetCurrentDirectory(dir);
        }

        [Fact]
        public void Distance_set_in_feet_on_a_metric_robot_reads_back_as_set()
        {
            var robot = new Device_Easysight_robot();
            robot.PreInit(new DeviceTableEntry(ValvaRiaCOMM.Devices.Easysight_robot, "EasysightX5H", "X5H", "Easysight", ValvaRiaCOMM.Interfaces.TcpIp, false), null);
            robot.ExecuteFunction(Functions.SetAppDistanceUnit, (int)ValvaRiaCOMM.DistanceUnits.feet);

            robot.SetValue(Values.m_distanceMain, 10);

            bool valid;
            // The value must survive the unit conversion in both directions to within six decimal
            // places.
            Assert.Equal(10, robot.GetValue(Values.m_distanceMain, out valid), 6);
        }
    }
}
