// ValvaRia.VideoOverlay: one object of the software overlay drawn over the live video (arrow, crosshair, view
// direction, image), written from its callers (ValvaRiaCOMM's GraGetObject, the software OSD device, the
// grabbers' GDIObjectDraw/Move/SetValue). The object keeps its position, colours and numbered values; the
// grabber draws it on its overlay bitmap.
using System.Collections.Generic;
using System.Drawing;

namespace ValvaRia.VideoOverlay
{
    public class GDIObject
    {
        public float X;
        public float Y;
        public Color ForeColor;
        public Color BackColor;
        public Color TransparentColor;
        public bool Visible = true;
        public bool Outline;

        /// <summary>The position and foreground colour under the names the software OSD uses.</summary>
        public float PosX { get => X; set => X = value; }
        public float PosY { get => Y; set => Y = value; }
        public Color DrawColor { get => ForeColor; set => ForeColor = value; }

        readonly Dictionary<int, float> m_Values = new Dictionary<int, float>();

        public GDIObject(float x, float y, Color foreColor, Color backColor, Color transparentColor)
        {
            X = x;
            Y = y;
            ForeColor = foreColor;
            BackColor = backColor;
            TransparentColor = transparentColor;
        }

        /// <summary>A numbered value of the object (angle, size, ...); 0 when never set.</summary>
        public float GetValue(int valIndex)
        {
            float v;
            return m_Values.TryGetValue(valIndex, out v) ? v : 0f;
        }

        public virtual void SetValue(Graphics g, int valIndex, float value)
        {
            m_Values[valIndex] = value;
            if (g != null && Visible)
                Draw(g);
        }

        public virtual void Move(Graphics g, Size containerSize, Point pos, float scale)
        {
            if (g != null) Remove(g);
            X = pos.X * scale;
            Y = pos.Y * scale;
            if (g != null && Visible) Draw(g);
        }

        /// <summary>Draws the object at its place; the base object is a plain marker.</summary>
        public virtual void Draw(Graphics g)
        {
            using (Pen p = new Pen(ForeColor))
                g.DrawRectangle(p, X, Y, 1, 1);
        }

        /// <summary>Paints the object's area in the transparent colour.</summary>
        public virtual void Remove(Graphics g)
        {
            g.FillRectangle(new SolidBrush(TransparentColor), Bounds);
        }

        public virtual RectangleF Bounds => new RectangleF(X - 1, Y - 1, 3, 3);
    }
}
