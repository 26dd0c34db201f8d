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

        // On the OSD renderer's window the arrow keys move the mouse pointer one pixel in their own direction.
        [Fact]
        public void OsdRendererWindow_ArrowKeysMoveThePointerTheirWay()
        {
            Type type = typeof(clsOSDRenderer).Assembly.GetType("TORLATIX.Tech.Multimedia.frmOSDRenderer");
            using (var frm = (System.Windows.Forms.Form)Activator.CreateInstance(type, true))
            {
                var keyDown = type.GetMethod("frmOSDRenderer_KeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                System.Windows.Forms.Cursor.Position = new System.Drawing.Point(200, 200);
                keyDown.Invoke(frm, new object[] { frm, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Left) });
                keyDown.Invoke(frm, new object[] { frm, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Up) });
                Assert.Equal(new System.Drawing.Point(199, 199), System.Windows.Forms.Cursor.Position);
                keyDown.Invoke(frm, new object[] { frm, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Right) });
                keyDown.Invoke(frm, new object[] { frm, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Down) });
                Assert.Equal(new System.Drawing.Point(200, 200), System.Windows.Forms.Cursor.Position);
            }
        }
    }
}
