using System;
using System.Drawing;
using System.IO;
using TORLATIX.Tech.Multimedia;
using ValvaRia.VideoInterfaces;
using ValvaRia.VideoOverlay;
using Xunit;

namespace MiraRio.Tests
{
    public class VcrTests
    {
        /// <summary>A grabber that keeps its state bits as a capture device would set them.</summary>
        class FakeGrabber : IVideoGrabber
        {
            public enmGrabberStates St;
            public string Recorded;
            public string DeviceName { get; set; }
            public enmVideoLicenses EnabledLicenses { set { } }
            public enmGrabberStates State => St;
            public enmRetCodes Init(IntPtr hWnd) { St |= enmGrabberStates.Initialized; return enmRetCodes.OK; }
            public void Close() => St = enmGrabberStates.None;
            public enmRetCodes StartDevice() { St |= enmGrabberStates.DeviceOpened; return enmRetCodes.OK; }
            public enmRetCodes StopDevice() { St &= ~enmGrabberStates.DeviceOpened; return enmRetCodes.OK; }
            public enmRetCodes StartLiveVideo(IntPtr hwnd) { St |= enmGrabberStates.LiveVideo; return enmRetCodes.OK; }
            public enmRetCodes StopLiveVideo() { St &= ~enmGrabberStates.LiveVideo; return enmRetCodes.OK; }
            public void Repaint() { }
            public enmRetCodes StartRecord(ref string f) { Recorded = f; File.WriteAllText(f, ""); St |= enmGrabberStates.Recording; return enmRetCodes.OK; }
            public enmRetCodes StopRecord() { St &= ~(enmGrabberStates.Recording | enmGrabberStates.RecordingPaused); return enmRetCodes.OK; }
            public enmRetCodes PauseRecord() { St = (St & ~enmGrabberStates.Recording) | enmGrabberStates.RecordingPaused; return enmRetCodes.OK; }
            public enmRetCodes ResumeRecord() { St = (St & ~enmGrabberStates.RecordingPaused) | enmGrabberStates.Recording; return enmRetCodes.OK; }
            public string RecordingFileExtension => ".mp4";
            public TimeSpan RecordingTime => TimeSpan.Zero;
            public double RecordingFileSize => 0;
            public bool RecordingFileSizeAvailable => false;
            public enmPictureTypes GetPictureTypes() => enmPictureTypes.pctJPEG;
            public enmRetCodes GrabPicture(ref string f, enmPictureTypes t, int q) => enmRetCodes.OK;
            public Bitmap GetFrame() => null;
            public Size ImageSize => new Size(720, 576);
            public Size LiveDisplaySize => ImageSize;
            public double AspectRatio => 1.25;
            public double DisplayAspectRatio => 4.0 / 3;
            public string Framerate { get; set; }
            public bool AudioSampleGrabberEnabled { get; set; }
            public void AudioGetRecLevels(out int a, out int b, out int c, out int d) { a = b = c = d = 0; }
            public string InputChannel { get; set; }
            public string[] GetInputChannelNames() => new string[0];
            public enmRetCodes ExecuteFunction(enmGrabberFunctions f, object o1, object o2) => enmRetCodes.OK;
            public bool ovlEnable { get; set; }
            public bool ovlAutoUpdate { get; set; }
            public bool ovlGDIAvailable => false;
            public bool ovlTextBackIntensityAvailable => false;
            public int ovlTextBackIntensity { get; set; }
            public int ovlCols => 40;
            public int ovlRows => 16;
            public float ovlColToPixel => 1;
            public float ovlRowToPixel => 1;
            public Color TransparentColor => Color.Transparent;
            public void ovlCls() { }
            public void ovlSetDefaultColor(Color a, Color b) { }
            public void ovlWriteText(int c, int r, string t) { }
            public void ovlWriteTextWithColor(Color a, Color b, int c, int r, string t) { }
            public void GDIObjectDraw(GDIObject go) { }
            public void GDIObjectRemove(GDIObject go) { }
            public void GDIObjectMove(GDIObject go, Size s, Point p) { }
            public void GDIObjectSetValue(GDIObject go, int i, float v) { }
        }

        class VcrOnFake : clsVCR
        {
            public readonly FakeGrabber Grabber = new FakeGrabber();
            protected override IVideoGrabber CreateGrabber(string deviceName) => Grabber;
        }

        [Fact]
        public void Recorder_without_a_device_reports_none_and_refuses_to_record()
        {
            var vcr = new clsVCR { DeviceName = "Camera" };
            Assert.Equal(enmRetCodes.ERR_NODEVICES, vcr.Init(IntPtr.Zero));
            string name = Path.Combine(Path.GetTempPath(), "rec");
            Assert.Equal(enmRetCodes.ret_NotInitialized, vcr.StartRecord(ref name));
            Assert.Equal(enmGrabberStates.None, vcr.State);
        }

        [Fact]
        public void Recording_follows_the_state_rules_names_the_file_and_writes_the_index()
        {
            string dir = Path.Combine(Path.GetTempPath(), "vcrtest" + Guid.NewGuid().ToString("N"));
            var vcr = new VcrOnFake { EnableVideoIndexFile = true };
            Assert.Equal(enmRetCodes.OK, vcr.Init(IntPtr.Zero));
            string name = Path.Combine(dir, "sec1.avi");
            Assert.Equal(enmRetCodes.ret_FunctionNotAllowed, vcr.StartRecord(ref name));   // not live yet
            Assert.Equal(enmRetCodes.OK, vcr.StartDevice());
            Assert.Equal(enmRetCodes.OK, vcr.StartRecord(ref name));
            Assert.Equal(Path.Combine(dir, "sec1.mp4"), name);
            Assert.Equal(name, vcr.Grabber.Recorded);
            Assert.Equal(enmRetCodes.ret_FunctionNotAllowed, vcr.StartRecord(ref name));   // already recording
            Assert.Equal(enmRetCodes.ret_FunctionNotAllowed, vcr.ResumeRecord());          // not paused
            Assert.Equal(enmRetCodes.OK, vcr.PauseRecord());
            Assert.Equal(enmGrabberStates.RecordingPaused, vcr.RecordingLineState(0));
            Assert.Equal(enmRetCodes.ret_FunctionNotAllowed, vcr.PauseRecord());
            Assert.Equal(enmRetCodes.OK, vcr.ResumeRecord());
            vcr.WriteToIndexFile(0.5, 12.25);
            Assert.Equal(enmRetCodes.OK, vcr.StopRecord());
            Assert.Equal(enmRetCodes.ret_FunctionNotAllowed, vcr.StopRecord());
            string[] idx = File.ReadAllLines(Path.Combine(dir, "sec1.idx"));
            Assert.Single(idx);
            Assert.StartsWith("D;", idx[0]);
            Assert.EndsWith(";12.25;0.5", idx[0]);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Played_clip_maps_its_playing_time_to_the_distance_the_recorder_indexed()
        {
            string dir = Path.Combine(Path.GetTempPath(), "vcrtest" + Guid.NewGuid().ToString("N"));
            var vcr = new VcrOnFake { EnableVideoIndexFile = true };
            vcr.Init(IntPtr.Zero);
            vcr.StartDevice();
            string name = Path.Combine(dir, "sec2.avi");
            Assert.Equal(enmRetCodes.OK, vcr.StartRecord(ref name));
            vcr.WriteToIndexFile(0, 10);
            System.Threading.Thread.Sleep(200);
            vcr.WriteToIndexFile(0, 14);
            System.Threading.Thread.Sleep(50);
            vcr.WriteToIndexFile(-999888, -999888);          // no distance at that moment
            vcr.StopRecord();
            string[] lines = File.ReadAllLines(Path.ChangeExtension(name, ".idx"));
            float t0 = long.Parse(lines[0].Split(';')[1]) / 1000f, t1 = long.Parse(lines[1].Split(';')[1]) / 1000f;

            var index = new clsClipIndexData(name);
            Assert.True(index.ReadDataForVideoPlayer(TORLATIX.Core.clsUC.enmMeasureUnit.Meter));
            Assert.Equal(10f, index.VideoTimeToDistance(0));
            Assert.Equal(12f, index.VideoTimeToDistance((t0 + t1) / 2), 3);
            Assert.Equal(14f, index.VideoTimeToDistance(t1 + 5));    // after the last valid point
            Assert.True(index.ReadDataForVideoPlayer(TORLATIX.Core.clsUC.enmMeasureUnit.Feet));
            Assert.Equal(14 / 0.3048f, index.VideoTimeToDistance(t1), 3);
            Assert.False(new clsClipIndexData(Path.Combine(dir, "none.avi")).ReadDataForVideoPlayer(TORLATIX.Core.clsUC.enmMeasureUnit.Meter));
            Directory.Delete(dir, true);
        }
    }
}
