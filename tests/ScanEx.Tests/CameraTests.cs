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
    }
}
