// ValvaRia.VideoOverlay: the overlay objects the software OSD and the camera control panels draw (arrow,
// crosshair, view direction, logo image), written from their callers: created at a position with fore, back
// and transparent colours, set by numbered values, drawn and removed on a Graphics.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace ValvaRia.VideoOverlay
{
    /// <summary>An arrow pointing in the direction of value 1 (degrees, 0 = up).</summary>
    public class GDIArrow : GDIObject
    {
        public int Size = 40;
        public bool SolidArrowHead = true;

        public GDIArrow(float x, float y, Color foreColor, Color backColor, Color transparentColor)
            : base(x, y, foreColor, backColor, transparentColor) { }

        public override void Draw(Graphics g)
        {
            double a = GetValue(1) * Math.PI / 180.0;
            PointF tip = new PointF(X + (float)(Math.Sin(a) * Size / 2), Y - (float)(Math.Cos(a) * Size / 2));
            PointF tail = new PointF(X - (float)(Math.Sin(a) * Size / 2), Y + (float)(Math.Cos(a) * Size / 2));
            using (Pen p = new Pen(ForeColor, Math.Max(1, Size / 10)))
            {
                if (SolidArrowHead)
                    p.CustomEndCap = new AdjustableArrowCap(3, 3, true);
                else
                    p.EndCap = LineCap.ArrowAnchor;
                if (Outline)
                    using (Pen o = new Pen(BackColor, p.Width + 2))
                        g.DrawLine(o, tail, tip);
                g.DrawLine(p, tail, tip);
            }
        }

        public override RectangleF Bounds => new RectangleF(X - Size, Y - Size, 2 * Size, 2 * Size);
    }

    /// <summary>A crosshair of Width x Height centred on the position, for a pipe diameter and camera.</summary>
    public class GDICrosshair : GDIObject
    {
        public int Width = 60;
        public int Height = 60;
        public int PipeDiameter;
        public string Camera = "";
        public string[] Cameras = new string[0];

        public GDICrosshair(float x, float y, Color foreColor, Color backColor, Color transparentColor)
            : base(x, y, foreColor, backColor, transparentColor) { }

        public override void Draw(Graphics g)
        {
            using (Pen p = new Pen(ForeColor, 2))
            {
                if (Outline)
                    using (Pen o = new Pen(BackColor, 4))
                    {
                        g.DrawLine(o, X - Width / 2f, Y, X + Width / 2f, Y);
                        g.DrawLine(o, X, Y - Height / 2f, X, Y + Height / 2f);
                    }
                g.DrawLine(p, X - Width / 2f, Y, X + Width / 2f, Y);
                g.DrawLine(p, X, Y - Height / 2f, X, Y + Height / 2f);
            }
        }

        public override RectangleF Bounds => new RectangleF(X - Width / 2f - 2, Y - Height / 2f - 2, Width + 4, Height + 4);
    }

    /// <summary>
    /// The camera's view direction: a circle with a pointer at the view direction (value 1), the tilt (2) and
    /// pan (3) angles, and in pan mode (4 = 1) the pan angle as pointer.
    /// </summary>
    public class GDIViewDirection : GDIObject
    {
        /// <summary>Value numbers of the view direction, as the camera panels name them.</summary>
        public static class ValueDefinition
        {
            public const int vdViewDirection = 1, vdTilt = 2, vdPan = 3, vdPanMode = 4, vdHorizontalTilt = 5;
        }
        public static class Feature
        {
            public const int ViewDirectionAngle = 1, RotationAngle = 2, PanAngle = 3, PanMode = 4;
        }
        public static class Arguments
        {
            public const int DegreesRotation = 1, DegreesPathMotorView = 2, DegreesTravelMotorView = 3, BorderWidth = 6;
        }
        public static class SymbolTypes
        {
            public const int SYMBOL1 = 0, SYMBOL2 = 1, Arrow = 2;
        }

        public int Size = 60;
        public float FontSize = 8;
        public int SymbolType = SymbolTypes.SYMBOL1;
        public bool ShowPanTiltValues;
        public bool UseBackColor;
        public bool ShowVideoBottom;
        public int TextPosition;
        /// <summary>Angles within this many degrees of 0 are drawn as 0.</summary>
        public int ZeroRange;

        public GDIViewDirection(float x, float y, Color foreColor, Color backColor, Color transparentColor)
            : base(x, y, foreColor, backColor, transparentColor) { }

        float Angle(int valIndex)
        {
            float v = GetValue(valIndex);
            return Math.Abs(v) <= ZeroRange ? 0 : v;
        }

        public override void Draw(Graphics g)
        {
            float r = Size / 2f;
            bool panMode = GetValue(ValueDefinition.vdPanMode) != 0;
            double a = (panMode ? Angle(ValueDefinition.vdPan) : Angle(ValueDefinition.vdViewDirection)) * Math.PI / 180.0;
            float width = Math.Max(1, GetValue(Arguments.BorderWidth));
            if (UseBackColor)
                using (Brush b = new SolidBrush(BackColor))
                    g.FillEllipse(b, X - r, Y - r, Size, Size);
            using (Pen p = new Pen(ForeColor, width))
            {
                g.DrawEllipse(p, X - r, Y - r, Size, Size);
                if (SymbolType == SymbolTypes.Arrow)
                    p.EndCap = LineCap.ArrowAnchor;
                g.DrawLine(p, X, Y, X + (float)(Math.Sin(a) * r), Y - (float)(Math.Cos(a) * r));
                if (ShowVideoBottom)
                    g.DrawLine(p, X, Y + r - 4, X, Y + r);
            }
            if (ShowPanTiltValues)
                using (Font f = new Font(FontFamily.GenericSansSerif, FontSize))
                using (Brush b = new SolidBrush(ForeColor))
                    g.DrawString(string.Format("P {0:0} T {1:0}", Angle(ValueDefinition.vdPan), Angle(ValueDefinition.vdTilt)), f, b,
                        X - r, TextPosition == 0 ? Y + r + 2 : Y - r - 2 - FontSize * 2);
        }

        public override RectangleF Bounds => new RectangleF(X - Size / 2f - 2, Y - Size / 2f - FontSize * 3, Size + 4, Size + FontSize * 6);
    }

    /// <summary>An image (logo) loaded from Filename, drawn with its top left at the position.</summary>
    public class GDIImage : GDIObject
    {
        string m_Filename = "";
        Image m_Image;

        public GDIImage(float x, float y, Color foreColor, Color backColor, Color transparentColor)
            : base(x, y, foreColor, backColor, transparentColor) { }

        public string Filename
        {
            get { return m_Filename; }
            set
            {
                m_Filename = value ?? "";
                m_Image = File.Exists(m_Filename) ? Image.FromFile(m_Filename) : null;
            }
        }

        public override void Draw(Graphics g)
        {
            if (m_Image != null)
                g.DrawImage(m_Image, X, Y);
        }

        public override RectangleF Bounds => m_Image == null ? RectangleF.Empty : new RectangleF(X, Y, m_Image.Width, m_Image.Height);
    }
}
