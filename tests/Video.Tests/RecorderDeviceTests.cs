using System;
using System.Threading;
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

        // The software OSD with auto-update switched off keeps a text change pending; switching
        // auto-update off once more must not drop it, so switching it on again publishes the text.
        [Fact]
        public void OsdRenderer_PublishesPendingTextWhenAutoUpdateReturns()
        {
            var osd = new clsOSDRenderer { HandleBitmapOnly = true };
            try
            {
                Assert.Equal(enmRetCodes.cSuccess, osd.Init(IntPtr.Zero));
                osd.ovlAutoUpdate = false;
                osd.ovlWriteText(0, 0, "12.34 m");
                osd.ovlAutoUpdate = false;
                int before = osd.GetOverlayImageTimestamp();
                Thread.Sleep(50);
                osd.ovlAutoUpdate = true;
                Assert.NotEqual(before, osd.GetOverlayImageTimestamp());
            }
            finally { osd.Close(); }
        }
    }
}
