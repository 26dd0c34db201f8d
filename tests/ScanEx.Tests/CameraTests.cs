using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Microsoft.DirectX;
using TORLATIX.ScanEx.Base.CS;
using Xunit;

namespace ScanEx.Tests
{
    public class CameraTests
    {
        // The 3D pipe view's camera: turned a quarter to the right and walked along the pipe, a point three units ahead
        // of it lies straight ahead in view space and in the middle of the picture, inside the depth range.
        [Fact]
        public void Camera_TurnedAndWalked_SeesThePointAheadInTheMiddle()
        {
            var cam = new cCamera(new Vector3(0, 0, 0), new Vector3(0, 0, 1), 60f, 4f / 3f, 0.1f, 10f);
            cam.Yaw(90f);
            cam.Walk(2f);

            Vector3 v = Vector3.TransformCoordinate(new Vector3(3, 0, 2), cam.ViewMatrix);
            Assert.Equal(0f, v.X, 4);
            Assert.Equal(0f, v.Y, 4);
            Assert.Equal(3f, v.Z, 4);

            Vector3 s = Vector3.TransformCoordinate(new Vector3(3, 0, 2), cam.ViewMatrix * cam.ProjectionMatrix);
            Assert.Equal(0f, s.X, 4);
            Assert.Equal(0f, s.Y, 4);
            Assert.InRange(s.Z, 0f, 1f);
        }

        // The Direct3D pipe view of ten 1 m scan images: at 8.5 m the camera stands at 8.5 m inside the pipe, and the
        // textures loaded are the seven-image window around image 8 (8.0-9.0 m), which holds that distance.
        [Fact]
        public void View3DDX_RenderedAtADistance_StandsThereAndLoadsTheImagesAroundIt()
        {
            float[] starts = { 0f, 1f, 2f, 3f, 4f, 5f, 6f, 7f, 8f, 9f };
            var asked = new List<int>();
            using (var form = new Form { Width = 320, Height = 240 })
            {
                var view = new cls3DDX(form, ref starts, 10f, 64, 32, 0.15f, 0f, 1f);
                view.GetBitmap += i => { asked.Add(i); return new Bitmap(64, 32, PixelFormat.Format24bppRgb); };
                Assert.True(view.CreateDevice());

                view.Render(8.5f);

                Assert.Equal(8.5f, view.Camera.Position.Z, 4);
                Assert.Equal(new[] { 5, 6, 7, 8, 9 }, asked.OrderBy(i => i));
                view.Dispose();
            }
        }
    }
}
