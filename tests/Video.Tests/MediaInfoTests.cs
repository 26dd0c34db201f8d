/*
 * Builds a short test clip with the ffmpeg command line and checks that clsMediaInfo reads its
 * size, pixel aspect ratio, frame rate, length and rotation. MakeClip is also used by the playback
 * test in this namespace.
 */
using System;
using System.Diagnostics;
using System.IO;
using TORLATIX.Tech.Multimedia;
using Xunit;

namespace Video.Tests
{
    public class MediaInfoTests
    {
        internal static string MakeClip(string args)
        {
            string file = Path.Combine(Path.GetTempPath(), "clip_" + Guid.NewGuid().ToString("N") + ".mp4");
            // The lavfi testsrc source generates a 64x48 pattern at 25 fps for 2 seconds. Callers'
            // extra options go in before the quoted output path.
            var start = new ProcessStartInfo("ffmpeg", "-v error -f lavfi -i testsrc=size=64x48:rate=25 -t 2 -pix_fmt yuv420p " + args + " \"" + file + "\"")
            { UseShellExecute = false, CreateNoWindow = true };
            using (var p = Process.Start(start)) p.WaitForExit();
            // ffmpeg's exit code is not checked; the clip's existence is.
            Assert.True(File.Exists(file), "ffmpeg made no clip");
            return file;
        }

        // A recorded clip's size, pixel aspect ratio, frame rate and length, as the players and the drone importer read them.
        [Fact]
        public void MediaInfo_ReadsSizeAspectRateAndLengthOfAClip()
        {
            // setsar=4/3 stores a 4:3 sample aspect ratio, which is the expected PixelAspectRatio.
            string clip = MakeClip("-vf setsar=4/3");
            try
            {
                var info = new clsMediaInfo(clip);
                Assert.Equal((64, 48), (info.ClipWidth, info.ClipHeight));
                Assert.Equal(4.0 / 3.0, info.PixelAspectRatio, 3);
                Assert.Equal(25.0, info.FrameRate, 3);
                // The length is read from the private field m_Duration through reflection.
                var duration = (double)typeof(clsMediaInfo).GetField("m_Duration", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(info);
                Assert.Equal(2.0, duration, 1);
                Assert.Equal(0, info.Rotation);
            }
            finally { File.Delete(clip); }
        }
    }
}
