using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace VX.Tests
{
    /// <summary>
    /// Live video on the RTSP camera (its library the stand-in stubs/gstreamer_RTSP): a photo, a recording and the macro's
    /// recording actions (the driver's LiveCameraGroup, in the start "Tools").
    /// </summary>
    [Collection("Tools")]
    public class LiveCameraTests
    {
        private readonly ToolsRun vx;

        public LiveCameraTests(ToolsRun vx) => this.vx = vx;

        private string All => string.Join(" | ", vx.Seen.Select(s => s.Key + " = " + s.Value));

        [Fact]
        public void A_photo_from_the_cameras_live_video_is_registered_on_the_observation()
        {
            Assert.True(vx.Seen.ContainsKey("camera photo"), All);
            // the camera the recorder settings name is offered and runs on its grabber
            Assert.Equal("gstreamer RTSP", vx.Seen["camera devices"]);
            Assert.Equal("gstreamer RTSP clsGstRTSPGrabber started True", vx.Seen["camera device"]);
            // the frame, as the grabber offers it (a bitmap), in slot 1 of H1's observation BDB, named after the section
            Assert.Matches(@"^BDB@12\.25 PI1 H1_[0-9a-f-]{36}_\d{8}_\d{6}_\d{3}\.bmp 640x480$", vx.Seen["camera photo"]);
        }

        [Fact]
        public void A_recording_paused_resumed_and_stopped_is_the_observations_clip_without_the_pause()
        {
            Assert.True(vx.Seen.ContainsKey("camera clip"), All);
            Assert.Equal("Paused 63", vx.Seen["camera paused"]);
            Assert.Equal("Would you like to stop video recording now ?", vx.Seen["camera stop asks"]);
            // the clip registered on the observation is the file recorded: MPEG-4 of the camera's frames, 10 a second
            Match clip = Regex.Match(vx.Seen["camera clip"], @"^CLI (H1_[0-9a-f-]{36}\.mp4) \1 mpeg4\|640\|480\|(\d+) ([\d.]+) / recorded ([\d.]+) s of ([\d.]+) s$");
            Assert.True(clip.Success, vx.Seen["camera clip"]);
            double Value(int group) => double.Parse(clip.Groups[group].Value, CultureInfo.InvariantCulture);
            Assert.Equal(Value(3), Value(2) / 10, 1);
            // the recorded time is the file's length, and leaves out the 1.5 s pause
            Assert.InRange(Value(4), Value(3) - 0.3, Value(3) + 0.3);
            Assert.InRange(Value(4), 3, Value(5) - 1.2);
        }

        [Fact]
        public void The_macros_stop_action_stops_the_recording_and_its_start_action_meets_the_licence_check()
        {
            Assert.True(vx.Seen.ContainsKey("camera macro"), All);
            // the second recording closed as a file of the camera's frames; the start action asked Record, which the
            // licence (viewer) refuses: no recording runs and the observation keeps its one clip
            Assert.Matches(@"^Playing """" / H1_[0-9a-f-]{36}\.mp4 mpeg4\|640\|480\|\d+ [\d.]+ / clips 1$", vx.Seen["camera macro"]);
        }
    }
}
