using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.Tech.Multimedia
{
    /// <summary>Maps a point of a picture box's client area to the pixel of its image shown there, by the box's size mode.</summary>
    internal static class PictureBoxHelper
    {
        public static Point TranslatePointToImageCoordinates(PictureBox box, Point p)
        {
            Image img = box.Image;
            if (img == null) return p;
            Size c = box.ClientSize;
            switch (box.SizeMode)
            {
                case PictureBoxSizeMode.StretchImage:
                    return new Point(c.Width == 0 ? 0 : p.X * img.Width / c.Width, c.Height == 0 ? 0 : p.Y * img.Height / c.Height);
                case PictureBoxSizeMode.CenterImage:
                    return new Point(p.X - (c.Width - img.Width) / 2, p.Y - (c.Height - img.Height) / 2);
                case PictureBoxSizeMode.Zoom:
                    float scale = System.Math.Min((float)c.Width / img.Width, (float)c.Height / img.Height);
                    if (scale <= 0) return Point.Empty;
                    float offX = (c.Width - img.Width * scale) / 2f, offY = (c.Height - img.Height * scale) / 2f;
                    return new Point((int)((p.X - offX) / scale), (int)((p.Y - offY) / scale));
                default:    // Normal, AutoSize: the image starts at the top left corner, unscaled
                    return p;
            }
        }
    }
}
