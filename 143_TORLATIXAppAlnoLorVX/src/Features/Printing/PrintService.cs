/*
 * Draws one printed page onto a supplied Graphics: a framed header with logo, timestamp and title,
 * a picture of the 3D viewport below it, and a profile graph at the bottom. Print runs the drawing
 * steps in a fixed order, so later items paint over earlier ones where they overlap. All positions
 * are measured from 0,0, and the area's size comes from the margin bounds given to the
 * constructor. The logo and graph come from the two delegates, the title from the selected entity
 * plus the project set through SetCurrentProject, and the scene from briefly resizing the shared
 * viewport layout.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using devDept.Eyeshot.Entities;
using Point = System.Drawing.Point;

namespace TORLATIX.App.AlnoLor.VX.Features.Printing
{
    public class PrintService
    {
        /// <summary>
        /// Must be assigned before Print, because DrawHeader invokes it without a null check;
        /// returning null just skips the logo.
        /// </summary>
        public Func<Bitmap> GetLogo;
        /// <summary>
        /// Optional: when unset or returning null, no graph is drawn. It receives the target size,
        /// the printable width less 4 by a third of the height.
        /// </summary>
        public Func<Size, Bitmap> Get2dProfileGraph;

        private Graphics _painter;
        private RectangleF printableArea;
        private FontFamily fontFamily;
        Pen borderPen = new Pen(new SolidBrush(Color.Black), 1);
        private Project CurrentProject { get; set; }
        private MyViewportLayout _layout { get; set; }

        public PrintService(Graphics painter, MyViewportLayout layout, Rectangle marginBounds)
        {
            this._painter = painter;
            this._layout = layout;
            fontFamily = new FontFamily("Arial");

            // Only the margin width and height are used; the origin stays at 0,0.
            printableArea = new RectangleF(0, 0, marginBounds.Width, marginBounds.Height);

            _painter.InterpolationMode = InterpolationMode.HighQualityBicubic;
        }

        public void SetFontFamily(FontFamily font)
        {
            fontFamily = font;
        }

        /// <summary>
        /// Borders come first so images and text lie on top of them, and the graph comes last so it
        /// covers the scene wherever the two overlap.
        /// </summary>
        public void Print()
        {
            DrawBorders();
            DrawHeader();

            Draw3dScene();

            Draw2dGraph();
        }

        private void Draw2dGraph()
        {
            // Example: an 800 by 1100 area asks for 796 by 366 (integer division) and places it at
            // y = 1100 - 366 - 2 = 732.
            Size profileGraphSize = new Size((int)printableArea.Width - 4, (int)printableArea.Height / 3);
            Bitmap profileGraphBitmap = Get2dProfileGraph?.Invoke(profileGraphSize);
            if (profileGraphBitmap == null) return;

            RectangleF destRect = new RectangleF(
                2,
                printableArea.Height - profileGraphSize.Height - 2,
                profileGraphSize.Width,
                profileGraphSize.Height);

            _painter.DrawImage(profileGraphBitmap, destRect);
        }

        private void Draw3dScene()
        {
            // Starts just below the body frame at y 110; the 1000 height is replaced by the height
            // that keeps the bitmap's aspect ratio at this width.
            RectangleF printRect = new RectangleF(2, 112, printableArea.Width - 4, 1000);
            
            Bitmap sceneBitmap = Current3DSceneToBitmap();            
            ScaleFitWidth(printRect, sceneBitmap.Size, out float newWidth, out float newHeight);
            
            printRect.Width = newWidth;
            printRect.Height = newHeight;
            
            _painter.DrawImage(sceneBitmap, printRect);
            // This bitmap is created here, so it is disposed here; the logo and graph bitmaps are
            // left to their suppliers.
            sceneBitmap.Dispose();
        }

        private Bitmap Current3DSceneToBitmap()
        {
            Size imageSize = printableArea.Size.ToSize();
            Size prevLayoutSize = _layout.Size;
            // The viewport is a live control, so it is undocked and resized only around the render
            // call; afterwards the dock is set to Fill, not to its earlier value. For an 800 by
            // 1100 area the control becomes 796 by 2 * 1100 / 3 - 120 = 613.
            _layout.SuspendLayout();
            _layout.Dock = DockStyle.None;
            _layout.Size = new Size((int)printableArea.Width - 4, (2 * (int)printableArea.Height / 3) - 120);

            var result = _layout.RenderToBitmap(imageSize);
            
            _layout.Size = prevLayoutSize;
            _layout.Dock = DockStyle.Fill;
            _layout.ResumeLayout();

            return result;
        }

        private void DrawBorders()
        {
            _painter.DrawRectangle(borderPen, new Rectangle(0, 0, (int)printableArea.Width, 100));
            _painter.DrawRectangle(borderPen, new Rectangle(0, 110, (int)printableArea.Width, (int)printableArea.Height - 110));
        }

        private void DrawHeader()
        {
            Bitmap image = GetLogo();
            if (image != null)
            {
                // Width 1 is a placeholder: ScaleFitHeight keeps the 55 height and derives the
                // width, so a 200 by 100 logo gets scale 0.55 and width 110.
                RectangleF imageRect = new RectangleF(4, 3, 1, 55);
                ScaleFitHeight(imageRect, image.Size, out float newWidth, out float newHeight);
                imageRect.Width = newWidth;

                _painter.DrawImage(image, imageRect);
            }

            PrintDateTime();
            DrawTitle();
        }

        private void DrawTitle()
        {
            string label = GetLabel();
            if (string.IsNullOrEmpty(label)) return;

            _painter.DrawLine(borderPen, new Point(0, 61), new Point((int)printableArea.Width, 61));
            Font titleFont = new Font(fontFamily, 16, FontStyle.Bold);
            SizeF titleTextSize = _painter.MeasureString(label, titleFont);
            
            // Centered: x = width / 2 - text width / 2, 6 units below the divider.
            _painter.DrawString(
                label,
                titleFont,
                Brushes.Black,
                printableArea.Width / 2f - titleTextSize.Width / 2f,
                67);
            titleFont.Dispose();
        }

        private void PrintDateTime()
        {
            Font normalF = new Font(fontFamily, 10, FontStyle.Regular);
            string txt = "Data:";
            SizeF txtSize = _painter.MeasureString(txt, normalF);

            // Both lines sit 1 unit from the right edge; the date goes under the caption, offset
            // by the caption's measured height.
            _painter.DrawString(
                txt,
                normalF,
                Brushes.Black,
                new RectangleF(printableArea.Right - txtSize.Width - 1, 3, txtSize.Width, txtSize.Height));

            Font boldF = new Font(fontFamily, 10, FontStyle.Bold);
            // The quoted colon is literal, so the culture's time separator does not change the
            // output.
            txt = DateTime.Now.ToString("yyyy'-'MM'-'dd HH':'mm");
            SizeF txtSize2 = _painter.MeasureString(txt, boldF);

            _painter.DrawString(
                txt,
                boldF,
                Brushes.Black,
                new RectangleF(printableArea.Right - txtSize2.Width - 1, txtSize.Height + 3, txtSize2.Width, txtSize2.Height));
            normalF.Dispose();
            boldF.Dispose();
        }

        private string GetLabel()
        {
            string label = null;
            Entity entity = _layout.Entities.FirstOrDefault(f => f.Selected);
            if (entity != null)
            {
                if (entity.EntityData is Section section)
                {
                    label = section.Key;
                }
                if (entity.EntityData is Node node)
                {
                    label = node.Key;
                }
            }

            // Examples: project P1 with label S5 gives P1: S5; no project gives S5; no selection
            // gives P1; neither gives an empty string, so DrawTitle draws nothing.
            if (!string.IsNullOrEmpty(CurrentProject?.Key) && !string.IsNullOrEmpty(label))
            {
                return CurrentProject.Key + ": " + label;
            }
            else
            {
                return CurrentProject?.Key + label;
            }
        }

        private void ScaleFitHeight(RectangleF printRect, Size imageSize, out float width, out float height)
        {
            float scale = printRect.Height / imageSize.Height;
            width = imageSize.Width * scale;
            height = printRect.Height;
        }

        /// <summary>
        /// Fits the whole image inside the rectangle: 200 by 200 into 100 by 50 first gives 100 by
        /// 100, which is too tall, then scale 0.25 gives 50 by 50.
        /// </summary>
        private void ScaleImageSizeToPrintRect_Width(RectangleF printRect, Size imageSize, out float width, out float height)
        {
            ScaleFitWidth(printRect, imageSize, out width, out height);

            if (height > printRect.Height)
            {
                ScaleFitHeight(printRect, imageSize, out width, out height);
            }
        }

        private void ScaleFitWidth(RectangleF printRect, Size imageSize, out float width, out float height)
        {
            // Width is fixed to the rectangle and height follows the aspect ratio: an 800 by 600
            // bitmap in a 796-wide rectangle gets height 597.
            float scale = printRect.Width / imageSize.Width;
            width = printRect.Width;
            height = imageSize.Height * scale;
        }

        /// <summary>
        /// The project key is read only by GetLabel, as the title prefix.
        /// </summary>
        internal void SetCurrentProject(Project project)
        {
            CurrentProject = project;
        }
    }
}
