using System;
using System.Drawing;
using System.IO;
using TORLATIX.Tech.Multimedia;
using ValvaRia.VideoInterfaces;
using Xunit;

namespace Video.Tests
{
    public class PlaybackPhotoTests
    {
        // VX's "photo from the playback video": the opened clip knows its length, and at the position the user
        // stopped at its frame is written to the photo file and handed out as a picture.
        [Fact]
        public void Player_TakesThePhotoAtThePosition()
        {
            string clip = MediaInfoTests.MakeClip("");
            string photo = Path.Combine(Path.GetTempPath(), "photo_" + Guid.NewGuid().ToString("N") + ".jpg");
            var p = new clsVideoPlayback();
            try
            {
                Assert.Equal(enmRetCodes.ReturnSuccess, p.OpenMediaFile(clip, clsVideoPlayback.enmVPPlayerType.PlayerUNKNOWN));
                Assert.Equal(2.0, (double)p.GetValue(clsVideoPlayback.enmVPFuncID.GetVideoLength), 1);
                p.SetValue(clsVideoPlayback.enmVPFuncID.vpfidCurrentPlayingPosition, 1.0);

                Assert.Equal(enmRetCodes.ReturnSuccess, p.ExecuteFunction(clsVideoPlayback.enmVPFuncID.GrabPitcture, photo));
                using (var image = Image.FromFile(photo))
                    Assert.Equal(new Size(64, 48), image.Size);
                using (var frame = (Bitmap)p.GetValue(clsVideoPlayback.enmVPFuncID.GetFrame))
                    Assert.Equal(new Size(64, 48), frame.Size);

                p.ExecuteFunction(clsVideoPlayback.enmVPFuncID.CloseMedia);
                Assert.Equal(enmRetCodes.RET_ERR_FAILED, p.ExecuteFunction(clsVideoPlayback.enmVPFuncID.GrabPitcture, photo));
            }
            finally
            {
                File.Delete(clip);
                if (File.Exists(photo)) File.Delete(photo);
            }
        }
    }
}
