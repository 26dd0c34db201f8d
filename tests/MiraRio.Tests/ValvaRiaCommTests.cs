using System;
using System.IO;
using TORLATIX.Core;
using TORLATIX.MiraRio;
using ValvaRia.VideoInterfaces;
using Xunit;

namespace MiraRio.Tests
{
    /// <summary>The device layer (ValvaRiaCOMM) as VX starts it (Super.StartValvaRiaCOMM: a new instance, then Init).</summary>
    public class ValvaRiaCommTests
    {
        static ValvaRiaCommTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "MiraRio.Tests.Comm." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            clsConfiguration.AppPath = dir;
            // Core's log settings go below a Windows program folder taken as relative under Mono: keep them in the test folder
            Directory.SetCurrentDirectory(dir);
        }

        [Fact]
        public void Started_with_no_device_configured_it_runs_and_reports_no_device_values()
        {
            var wc = new ValvaRiaCOMM();
            try
            {
                Assert.Equal(ReturnCodes.Success, wc.Init());
                Assert.True(wc.IsInitialized);
                bool valid;
                Assert.Equal(ValvaRiaCOMM.ERR_RETVALUE, wc.GetValue(Values.Distance, out valid));
                Assert.False(valid);
                // the one configured device is the "no device" entry, which counts as connected
                Assert.Equal(new[] { "---" }, wc.GetDeviceNames());
                Assert.True(wc.GetDeviceConnectionStatusCombined());
                Assert.NotEqual(ReturnCodes.NoError, wc.CheckFunction(Functions.WriteTextXY));
            }
            finally
            {
                wc.Shutdown();
            }
            Assert.False(wc.IsInitialized);
        }

        [Fact]
        public void Init_pushes_the_application_distance_unit_to_the_devices()
        {
            var wc = new ValvaRiaCOMM();
            var units = new System.Collections.Generic.List<int>();
            wc.SomethingHappened += (evt, value) => { if (evt == ValvaRiaCOMM.EventTypes.AppDistUnitSet) units.Add(value); };
            try
            {
                Assert.Equal(ReturnCodes.Success, wc.Init());
                Assert.Single(units);
            }
            finally
            {
                wc.Shutdown();
            }
        }
    }
}
