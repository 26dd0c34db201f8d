using System;
using TORLATIX.Tech.Multimedia;
using ValvaRia.VideoInterfaces;
using Xunit;

namespace Video.Tests
{
    public class RecorderDeviceTests
    {
        // VX's recorder on the software OSD renderer chosen by its device name: the device opens and its live
        // picture runs; a device no grabber of this build answers to is reported as missing.
        [Fact]
        public void Recorder_OpensTheOsdRendererByItsName()
        {
            var vcr = new clsVCR { DeviceName = "OSD_Renderer" };
            try
            {
                Assert.Equal(enmRetCodes.OK, vcr.Init(IntPtr.Zero));
                Assert.Equal(enmRetCodes.OK, vcr.StartDevice());
                Assert.Equal("OSD_Renderer", vcr.DeviceName);
                Assert.True((vcr.State & enmGrabberStates.LiveVideoRunning) != 0);
            }
            finally { vcr.Close(); }

            // no capture card or camera of this machine passes its hardware check, so none is offered
            Assert.DoesNotContain("rauschTab", new clsVCR().DeviceNames);
            Assert.DoesNotContain("Ibak SoftControl", new clsVCR().DeviceNames);

            var none = new clsVCR { DeviceName = "Frame grabber 9000" };
            Assert.Equal(enmRetCodes.ERR_NODEVICES, none.Init(IntPtr.Zero));
        }
    }
}
