// ValvaRia.VideoOverlay: the text overlay engine the OSD renderers use (074 clsOSDRenderer, the OSD simulator),
// written from their calls. The image is divided into a grid of character cells (ovlCols x ovlRows, 1-based as
// the devices address them); text is written into cells on a Graphics the caller hands in, overlay objects are
// drawn, moved and removed through it.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ValvaRia.VideoOverlay
{
    public class clsGDI_Overlay2
    {
        const int DefaultCols = 40;
        const int DefaultRows = 16;

        Size m_ImageSize = new Size(720, 576);
        int m_FontSize;
        Color m_TextColor = Color.White;
        Color m_TextBackColor = Color.Transparent;
        Rectangle m_Borders = Rectangle.Empty;

        public string DeviceNameStripped = "";
        public bool UseOutlineFont;
        public bool ovlMaskBorders;
        /// <summary>Opacity of the text background, 0 (none) to 255.</summary>
        public int ovlTextBackIntensity = 255;

        public Size ImageSize
        {
            get { return m_ImageSize; }
            set { m_ImageSize = value; }
        }

        /// <summary>Font size correction in points (negative makes the text smaller than the cell height).</summary>
        public int ovlFontSize
        {
            get { return m_FontSize; }
            set { m_FontSize = value; }
        }

        public int ovlCols => DefaultCols;
        public int ovlRows => DefaultRows;
        public float ovlColToPixel => (float)(m_ImageSize.Width - m_Borders.Left - m_Borders.Right) / ovlCols;
        public float ovlRowToPixel => (float)(m_ImageSize.Height - m_Borders.Top - m_Borders.Bottom) / ovlRows;

        public void ovlSetBorders(int left, int top, int right, int bottom)
        {
            m_Borders = Rectangle.FromLTRB(left, top, right, bottom);
        }

        public void ovlSetDefaultColor(Color textColor, Color textBackColor)
        {
            m_TextColor = textColor;
            m_TextBackColor = textBackColor;
        }

        /// <summary>The cell rectangle of (col,row), 1-based, and of length cells.</summary>
        public RectangleF CellRect(int col, int row, int length)
        {
            return new RectangleF(m_Borders.Left + (col - 1) * ovlColToPixel, m_Borders.Top + (row - 1) * ovlRowToPixel,
                length * ovlColToPixel, ovlRowToPixel);
        }

        public void ovlCls(Graphics g)
        {
            g.CompositingMode = CompositingMode.SourceCopy;
            g.Clear(Color.Transparent);
        }

        public void ovlWriteText(Graphics g, int col, int row, string text)
        {
            ovlWriteTextWithColor(g, m_TextColor, m_TextBackColor, col, row, text);
        }

        public void ovlWriteTextWithColor(Graphics g, Color textColor, Color textBackColor, int col, int row, string text)
        {
            if (string.IsNullOrEmpty(text) || row < 1 || row > ovlRows || col < 1)
                return;
            if (col - 1 + text.Length > ovlCols)
                text = text.Substring(0, Math.Max(0, ovlCols - col + 1));
            RectangleF r = CellRect(col, row, text.Length);
            g.CompositingMode = CompositingMode.SourceCopy;
            using (Brush back = new SolidBrush(textBackColor.A == 0 ? Color.Transparent : Color.FromArgb(ovlTextBackIntensity, textBackColor)))
                g.FillRectangle(back, r);
            g.CompositingMode = CompositingMode.SourceOver;
            float size = Math.Max(4f, ovlRowToPixel * 0.6f + m_FontSize);
            using (Font f = new Font(FontFamily.GenericMonospace, size, FontStyle.Bold, GraphicsUnit.Pixel))
            {
                if (UseOutlineFont)
                    using (Brush o = new SolidBrush(Color.Black))
                        g.DrawString(text, f, o, r.X + 1, r.Y + 1);
                using (Brush b = new SolidBrush(textColor))
                    g.DrawString(text, f, b, r.X, r.Y);
            }
        }

        public void ovlDeleteText(Graphics g, int col, int row, int length)
        {
            g.CompositingMode = CompositingMode.SourceCopy;
            using (Brush b = new SolidBrush(Color.Transparent))
                g.FillRectangle(b, CellRect(col, row, length));
        }

        public void GDIObjectDraw(Graphics g, GDIObject go)
        {
            go.Draw(g);
        }

        public void GDIObjectRemove(Graphics g, GDIObject go)
        {
            g.CompositingMode = CompositingMode.SourceCopy;
            go.Remove(g);
            g.CompositingMode = CompositingMode.SourceOver;
        }

        public void GDIObjectMove(Graphics g, GDIObject go, Size containerSize, Point pos, float scale)
        {
            go.Move(g, containerSize, pos, scale);
        }

        public void GDIObjectSetValue(Graphics g, GDIObject go, int valIndex, float value)
        {
            go.SetValue(g, valIndex, value);
        }
    }

    /// <summary>
    /// The overlay with its own bitmap (ovlBitmapWidth x ovlBitmapHeight, made by ovlPrepare), as the GDI OSD
    /// device uses it: text calls without a Graphics draw on that bitmap; ovlApplyChanges hands it to the output.
    /// </summary>
    public class clsGDI_Overlay : clsGDI_Overlay2
    {
        public int ovlBitmapWidth = 720;
        public int ovlBitmapHeight = 576;
        public bool ovlEnable = true;
        Bitmap ovlBitmap;

        public void ovlPrepare()
        {
            ovlBitmap = new Bitmap(ovlBitmapWidth, ovlBitmapHeight);
            ImageSize = ovlBitmap.Size;
        }

        public void ovlCls()
        {
            using (Graphics g = Graphics.FromImage(ovlBitmap)) ovlCls(g);
        }

        public void ovlWriteText(int col, int row, string text)
        {
            using (Graphics g = Graphics.FromImage(ovlBitmap)) ovlWriteText(g, col, row, text);
        }

        public void ovlWriteTextWithColor(Color textColor, Color textBackColor, int col, int row, string text)
        {
            using (Graphics g = Graphics.FromImage(ovlBitmap)) ovlWriteTextWithColor(g, textColor, textBackColor, col, row, text);
        }

        /// <summary>The text is already on the bitmap; nothing shows it here (no video output device).</summary>
        public void ovlApplyChanges()
        {
        }
    }
}
