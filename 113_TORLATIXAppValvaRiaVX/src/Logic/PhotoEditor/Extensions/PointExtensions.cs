/*
 * Extension helpers for points and bitmap images. Rotate turns a point around a given center using
 * a WPF affine matrix.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Extensions
{
    public static class PointExtensions
    {
        public static Point Rotate(this Point point, double angle, Point rotationCenter)
        {
            // Starting from the identity matrix makes the result only the rotation. RotateAt takes
            // degrees, so rotating (10,0) by 90 around (0,0) gives (0,10).
            Matrix m = new Matrix(1, 0, 0, 1, 0, 0);
            m.RotateAt(angle, rotationCenter.X, rotationCenter.Y);
            return point * m;
        }

        public static void ChangeColour(this BitmapImage bmp, byte inColourR, byte inColourG, byte inColourB,
                                                              byte outColourR, byte outColourG, byte outColourB)
        {
            byte[] data = new byte[(int)bmp.Width * (int)bmp.Height * 3];

            for (int i = 0; i < data.Length; i += 3)
            {
                if ((data[i] == inColourR) && (data[i + 1] == inColourG) && (data[i + 2] == inColourB))
                {
                    data[i] = outColourR;
                    data[i + 1] = outColourG;
                    data[i + 2] = outColourB;
                }
            }
        }
    }
}
