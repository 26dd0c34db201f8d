// Stand-in for the older Eyeshot's labels (devDept.Eyeshot.Labels in devDept.EyeshotProfessional; the
// renderer is not rebuilt), as the classic AlnoLor (002) calls them: a label keeps its anchor point,
// text, font, colours and leader; the viewport stand-in lists the texts of the visible ones. Only the
// members 002 calls.
using System.Drawing;
using devDept.Geometry;

namespace devDept.Eyeshot.Labels
{
    public abstract class Label
    {
        public Point3D AnchorPoint { get; set; }
        public bool Visible { get; set; } = true;
    }

    /// <summary>A text with a leader line of the given length (pixels) to its anchor point.</summary>
    public class LeaderAndText : Label
    {
        public LeaderAndText(Point3D anchorPoint, string text, Font font, Color textColor, int leaderLength)
        {
            AnchorPoint = anchorPoint;
            Text = text;
            Font = font;
            Color = textColor;
            LeaderLength = leaderLength;
        }

        public string Text { get; set; }
        public Font Font { get; set; }
        public Color Color { get; set; }
        public int LeaderLength { get; set; }
        public bool HorizontalLeader { get; set; }
        public bool Fill { get; set; }
        public Color FillColor { get; set; }
    }

    /// <summary>A picture at an anchor point, moved by an offset in pixels.</summary>
    public class ImageOnly : Label
    {
        public ImageOnly(Point3D anchorPoint, Bitmap image, float offsetX, float offsetY)
        {
            AnchorPoint = anchorPoint;
            Image = image;
            OffsetX = offsetX;
            OffsetY = offsetY;
        }

        public Bitmap Image { get; set; }
        public float OffsetX { get; set; }
        public float OffsetY { get; set; }
    }
}
