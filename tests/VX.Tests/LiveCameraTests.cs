using System.Linq;
using Xunit;

namespace VX.Tests
{
    /// <summary>Live video on the RTSP camera: photo and recording (the driver's LiveCameraGroup, in the start "Tools").</summary>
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
        }
    }
}
