/*
 * A window that shows frames handed to it by a clsOSDRenderer, optionally drawn over a background
 * image loaded from disk, with a nearest-neighbour magnifier beside it that follows the mouse.
 * SetImage replaces the displayed frame under m_locker, and DrawZoomPicture reads that frame under
 * the same lock, so a mouse move never samples an image that is being swapped out. The ImageSize
 * setter must run before mouse input means anything, because it fixes the scale factors that map
 * control coordinates back to image pixels. A user close only hides nothing and is cancelled; the
 * owner has to call CloseMe to really close the form, and closing stores the window bounds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;

using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace TORLATIX.Tech.Multimedia
{
    internal partial class frmOSDRenderer : Form
    {
        private const String CLASS_NAME = "frmOSDRenderer";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.FORM;

        /// <summary>
        /// Settings store named "RecorderSettings"; it is created in Load but not read here.
        /// </summary>
        private TORLATIX.Core.clsConfiguration m_cfg = null;
        private TORLATIX.Core.clsConfiguration m_AppSettings = null;

        /// <summary>
        /// Set only by CloseMe; until then FormClosing cancels any close the user starts.
        /// </summary>
        private bool m_AllowClose = false;
        /// <summary>
        /// Toggled by a right click on the main image; while true, mouse moves stop redrawing the
        /// zoom view so it can be saved.
        /// </summary>
        bool m_ZoomLocked = false;
        private clsOSDRenderer m_Parent = null;
        private Bitmap m_BackgroundImage = null;

        public frmOSDRenderer()
        {
            InitializeComponent();
        }

        private void frmOSDRenderer_Load(object sender, EventArgs e)
        {
            // Both stores are created here rather than in the constructor, so the event handlers
            // below depend on Load having run first.
            m_cfg = new clsConfiguration("RecorderSettings");
            m_AppSettings = new clsConfiguration(clsCore.RunningAppName);

            Rectangle rect = m_AppSettings.GetRectangle(CLASS_NAME, "frmRect", this.Bounds);
            // Only the saved position is reused; width and height are zeroed before the rectangle
            // goes to MoveFormToPosition.
            rect.Width = 0;
            rect.Height = 0;
            clsMaWin.MoveFormToPosition(this, clsMaW.enmPositions.LEFT, clsMaW.enmPositions.TOP, rect, 250, 250);

            chkStayOnTop.Checked = m_AppSettings.GetBool(CLASS_NAME, "TopMost", false);

            picImage.BackColor = Color.FromArgb(m_AppSettings.GetInt(CLASS_NAME, "", Color.LightGray.ToArgb()));
        }

        private void frmOSDRenderer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes for other reasons, such as Windows shutdown, go through so the bounds are
            // still saved.
            if (e.CloseReason == CloseReason.UserClosing && !m_AllowClose)
            {
                e.Cancel = true;
            }
            else
            {
                // RestoreBounds is used when minimized or maximized, so the next Load gets the
                // normal window position rather than the maximized or minimized one.
                m_AppSettings.Set(CLASS_NAME, "frmRect", this.WindowState == FormWindowState.Normal ? this.Bounds : this.RestoreBounds);
            }

        }

        private void frmOSDRenderer_KeyDown(object sender, KeyEventArgs e)
        {
            // Arrow keys move the screen cursor by one pixel; KeyPreview is on, so this works
            // whichever control has focus, and moving the cursor over the image fires MouseMove
            // and so updates the zoom view pixel by pixel.
            if (e.KeyCode == Keys.Left)
            {
                Cursor = new Cursor(Cursor.Current.Handle);
                Cursor.Position = new Point(Cursor.Position.X - 1, Cursor.Position.Y);
                e.Handled = true;
            }

            if (e.KeyCode == Keys.Right)
            {
                Cursor = new Cursor(Cursor.Current.Handle);
                Cursor.Position = new Point(Cursor.Position.X + 1, Cursor.Position.Y);
                e.Handled = true;
            }

            if (e.KeyCode == Keys.Up)
            {
                Cursor = new Cursor(Cursor.Current.Handle);
                Cursor.Position = new Point(Cursor.Position.X, Cursor.Position.Y - 1);
                e.Handled = true;
            }

            if (e.KeyCode == Keys.Down)
            {
                Cursor = new Cursor(Cursor.Current.Handle);
                Cursor.Position = new Point(Cursor.Position.X, Cursor.Position.Y + 1);
                e.Handled = true;
            }
        }

        private void chkStayOnTop_CheckedChanged(object sender, EventArgs e)
        {
            this.TopMost = chkStayOnTop.Checked;
            m_AppSettings.Set(CLASS_NAME, "TopMost", chkStayOnTop.Checked);
        }

        public clsOSDRenderer Renderer
        {
            // The parent is read in picImage_MouseMove for the overlay column and row counts, so
            // it has to be set before the mouse can reach the image.
            set { m_Parent = value; }
        }

        /// <summary>
        /// Guards picImage.Image between SetImage and DrawZoomPicture, which may run on different
        /// threads.
        /// </summary>
        object m_locker = new object();

        public void SetImage(Bitmap bmp)
        {
            try
            {
                System.Drawing.Image img = null;
                lock (m_locker)
                {
                    // The old image is kept and disposed only after the new one is assigned, so
                    // the PictureBox never holds a disposed image.
                    if (picImage.Image != null)
                        img = picImage.Image;
                    if (m_BackgroundImage != null)
                    {
                        // With a background loaded, the frame is drawn over it on a new bitmap the
                        // size of the picture box, so transparent parts of the frame show the
                        // background.
                        Bitmap b = new Bitmap(picImage.ClientSize.Width, picImage.ClientSize.Height);
                        Graphics g = Graphics.FromImage(b);
                        g.DrawImage(m_BackgroundImage, 0, 0);
                        g.DrawImage(bmp, 0, 0);
                        g.Dispose();
                        picImage.Image = b;
                    }
                    else
                    {
                        // A clone is shown, so the caller keeps ownership of bmp and can reuse or
                        // dispose it.
                        picImage.Image = (Bitmap)bmp.Clone();
                    }
                    if (img != null)
                        img.Dispose();
                }
            }
            catch (Exception e1)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "SetImage", "", e1);
            }
        }

        /// <summary>
        /// Scale from picture-box coordinates to image pixels; 1 when the image fits unscaled,
        /// larger when it is shrunk to fit.
        /// </summary>
        double m_MouseFactorX = 1;
        double m_MouseFactorY = 1;

        public Size ImageSize
        {
            set
            {
                lblImageSize.Text = value.Width.ToString() + "x" + value.Height.ToString();
                // Images up to 800x600 are shown at their real size; anything larger is scaled to
                // 800 pixels wide, keeping its aspect ratio, and the size label turns pink as a
                // warning.
                if (value.Width <= 800 && value.Height <= 600)
                {
                    picImage.ClientSize = value;
                    picImage.SizeMode = PictureBoxSizeMode.Normal;
                    m_MouseFactorX = 1;
                    m_MouseFactorY = 1;
                    lblImageSize.BackColor = SystemColors.Control;
                }
                else
                {
                    int width = 800, height;

                    // Example: 1920x1080 gives height (int)(800 * 0.5625) = 450, so both factors
                    // come out as 2.4.
                    height = (int)(width * ((double)value.Height / value.Width));
                    picImage.ClientSize = new Size(width, height);
                    picImage.SizeMode = PictureBoxSizeMode.Zoom;
                    m_MouseFactorX = (double)value.Width / (double)picImage.ClientSize.Width;
                    m_MouseFactorY = (double)value.Height / (double)picImage.ClientSize.Height;
                    lblImageSize.BackColor = Color.LightPink;
                }
            }
        }

        public Size OSDSize
        {
            set
            {
                lblOSDSize.Text = value.ToString();
            }
        }

        public void CloseMe()
        {
            m_AllowClose = true;
            this.Close();
        }

        private void btnSetBackColor_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            cd.AnyColor = true;
            cd.SolidColorOnly = false;
            cd.Color = picImage.BackColor;
            if (cd.ShowDialog(this) == DialogResult.OK)
            {
                picImage.BackColor = cd.Color;
            }
        }

        private void btnLoadImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlgOpen = new OpenFileDialog();
            dlgOpen.RestoreDirectory = true;
            dlgOpen.Filter = "Image Files(*.JPG;*.BMP;*.PNG;*.TGA)|*.JPG;*.BMP;*.PNG;*.TGA|All files (*.*)|*.*";
            if (dlgOpen.ShowDialog() == DialogResult.OK)
            {
                // Cancelling the dialog removes any background, so the next SetImage shows the
                // frame alone.
                m_BackgroundImage = (Bitmap)Bitmap.FromFile(dlgOpen.FileName);
            }
            else
            {
                m_BackgroundImage = null;
            }
        }

        private void picImage_MouseMove(object sender, MouseEventArgs e)
        {
            Point ptPos = e.Location;
            // Maps the mouse position from the possibly shrunk display back into pixels of the
            // full image before zooming.
            ptPos.X = (int)(ptPos.X * m_MouseFactorX);
            ptPos.Y = (int)(ptPos.Y * m_MouseFactorY);

            if (!m_ZoomLocked)
                DrawZoomPicture(ptPos);

            lblOSDSize.Text = m_Parent.ovlCols.ToString() + "x" + m_Parent.ovlRows.ToString();
        }

        private void picImage_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Right click toggles the lock; saving is only enabled while locked, so the saved
                // picture is the one frozen on screen.
                m_ZoomLocked = !m_ZoomLocked;
                lblZoomLocked.Visible = m_ZoomLocked;
                btnSaveZoomImage.Enabled = m_ZoomLocked;
            }
        }

        private void btnSaveZoomImage_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlSave = new SaveFileDialog();
            dlSave.RestoreDirectory = true;
            dlSave.Title = "Save zoom image";
            dlSave.ShowHelp = false;
            dlSave.DefaultExt = "png";
            dlSave.Filter = "Bitmap files (*.png)|*.png";

            if (dlSave.ShowDialog() == DialogResult.OK)
            {
                picZoom.Image.Save(dlSave.FileName, ImageFormat.Png);
            }
        }

        /// <summary>
        /// Copies a window of the current frame around CenterPos into picZoom, enlarged zoom times
        /// with nearest-neighbour sampling, and optionally draws a grid over it.
        /// </summary>
        private void DrawZoomPicture(Point CenterPos)
        {
            lock (m_locker)
            {
                if (picImage.Image == null)
                    return;
                Point orgCooP = PictureBoxHelper.TranslatePointToImageCoordinates(picZoom, CenterPos);
                lblMousePos1.Text = orgCooP.X.ToString() + "-" + orgCooP.Y.ToString();
                int zoom = (int)numZoom.Value;
                // Source window size is the zoom view divided by the zoom; with the 400x560 view
                // at zoom 7 that is 57x80 image pixels.
                int width = (int)((double)picZoom.Width / zoom);
                int height = (int)((double)picZoom.Height / zoom);
                // The window is centred on the point and then pushed back inside the image, so
                // near an edge the point is no longer in the middle.
                int x = orgCooP.X - width / 2;
                int y = orgCooP.Y - height / 2;
                if (x < 0) x = 0;
                if (y < 0) y = 0;
                if (x > picImage.Image.Width - width) x = picImage.Image.Width - width;
                if (y > picImage.Image.Height - height) y = picImage.Image.Height - height;
                // The zoom bitmap is created once at the view's size and redrawn in place on each
                // call.
                if (picZoom.Image == null)
                    picZoom.Image = new Bitmap(picZoom.ClientRectangle.Width, picZoom.ClientRectangle.Height);
                Graphics gr = System.Drawing.Graphics.FromImage(picZoom.Image);
                gr.SmoothingMode = SmoothingMode.None;
                gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
                gr.InterpolationMode = InterpolationMode.NearestNeighbor;

                // Clearing with the main image's back colour fills any part the source window does
                // not cover.
                gr.Clear(picImage.BackColor);
                gr.DrawImage(picImage.Image, new Rectangle(0, 0, picZoom.Width, picZoom.Height), new Rectangle(x, y, width, height), GraphicsUnit.Pixel);
                if (chkDrawZoomGrid.Checked)
                {
                    // Grid lines fall every two enlarged pixels, or every pixel with the 1-pixel
                    // option.
                    int split = chk1pixelgrid.Checked ? 1 : 2;
                    // First line is placed at one and a half enlarged pixels plus one; at zoom 7
                    // that is x = 11, then every 14 pixels, or every 7 with the 1-pixel grid.
                    int xOffset = (int)(zoom * 1.5) + 1;
                    while (xOffset < picZoom.ClientRectangle.Width)
                    {
                        gr.DrawLine(Pens.Black, xOffset, 0, xOffset, picZoom.ClientRectangle.Height);
                        xOffset += (zoom * split);
                    }
                    int yOffset = (int)(zoom * 1.5) + 1;
                    while (yOffset < picZoom.ClientRectangle.Height)
                    {
                        gr.DrawLine(Pens.Black, 0, yOffset, picZoom.ClientRectangle.Width, yOffset);
                        yOffset += (zoom * split);
                    }
                }
                gr.Dispose();
                picZoom.Invalidate();
            }
        }

        /// <summary>
        /// Builds a brush whose tile is 2*zoom pixels square with one horizontal and one vertical
        /// line of half-transparent black, so tiling it draws a grid.
        /// </summary>
        private TextureBrush createZoomTextureBrush(int zoom)
        {
            int right;
            int down;
            int len = zoom * 2;
            // The table gives the line offset inside the tile for each zoom; 13, 14, 15 and any
            // value not listed fall to the default of 11 across and 6 down.
            switch (zoom)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    right = down = 2;
                    break;
                case 6:
                case 7:
                case 8:
                    right = down = 3;
                    break;
                case 10:
                    right = down = 4;
                    break;
                case 9:
                    right = down = 6;
                    break;
                case 11:
                    right = down = 9;
                    break;
                case 12:
                    right = down = 10;
                    break;
                case 15:
                default:
                    right = 11;
                    down = 6;
                    break;
            }
            using (Bitmap texture = new Bitmap(len + 0, len + 0))
            {
                using (Graphics _g = Graphics.FromImage(texture))
                {
                    // Alpha 130 of 255 lets the image show through the grid lines.
                    Pen pen = new Pen(Color.FromArgb(130, Color.Black));
                    _g.DrawLine(pen, 0, down, texture.Width, down);
                    _g.DrawLine(pen, right, 0, right, texture.Height);
                    TextureBrush tBrush = new TextureBrush(texture);

                    pen.Dispose();
                    return tBrush;
                }
            }
        }
    }
}
