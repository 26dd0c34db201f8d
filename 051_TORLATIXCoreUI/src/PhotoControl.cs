/*
 * Shows an image file in a user control that the user can zoom with the mouse wheel around the
 * cursor, pan by dragging with the left button, and load by dropping a file or an absolute URI
 * onto it. The state is the file path, the draw point, the draw size, the native photo size and a
 * zoom percentage. The input handlers only change these fields and invalidate. Control_Paint then
 * reloads the file, applies its EXIF orientation and stretches it into the current rectangle.
 * ShowPhoto reads the dimensions and then usually calls ZoomAndCenterPhoto to fit the photo. A
 * failed load sets IsInvalid and draws a red cross straight onto the control.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    public class PhotoControl : UserControl
    {
        #region PrivateVariables

        /// <summary>
        /// Empty means no photo is shown: Control_Paint draws nothing and ZoomAndCenterPhoto
        /// returns early.
        /// </summary>
        private string m_currentPhotoFile = string.Empty;
        private Point m_currentDrawPoint = new Point(0, 0);
        private Point m_drawPointLeftMouseButtonPressed = new Point(0, 0);
        /// <summary>
        /// Width and height of the rectangle the photo is stretched into, in client pixels;
        /// together with m_currentDrawPoint it defines the visible placement.
        /// </summary>
        private Size m_currentDrawSize = Size.Empty;
        /// <summary>
        /// Native pixel size of the loaded file as read by ShowPhoto, before any EXIF rotation; it
        /// is the reference for fit-to-window scaling.
        /// </summary>
        private Size m_photoSize = Size.Empty;
        private bool m_isInvalid;
        /// <summary>
        /// Zoom in percent of native size; the mouse wheel changes it in steps of 15 and keeps it
        /// above zero.
        /// </summary>
        private int m_zoom = 100;
        private int m_maxZoom = 1000;
        private bool m_isLeftMouseButtonPressed;
        /// <summary>
        /// Cursor position at the moment the left button went down; MouseMove measures the drag
        /// offset from it.
        /// </summary>
        private Point m_pointLeftMouseButtonPressed;
        #endregion
        #region Construction
        public PhotoControl()
        {
            InitializeComponent();

            // With this on, every Resize event re-fits and re-centres the photo, which discards
            // any manual zoom or pan.
            AutoAdjustOnResize = true;

            base.ResizeRedraw = true; // Resizes after automatic zoom does not work without this
            base.Cursor = Cursors.Hand;
        }

        #endregion


        #region public functions
        
        /// <summary>
        /// Loads a fresh Image from the current file and rotates or flips it in memory according to
        /// the EXIF orientation tag's first byte, so that Control_Paint draws it upright. Returns
        /// null when GetImage does. Orientation 1 or an unlisted value keeps RotateNoneFlipNone.
        /// </summary>
        public Image GetImageAndRotateDueToEXIF()
        {
            // based on example from Microsoft: http://msdn.microsoft.com/en-us/library/system.drawing.image.rotateflip.aspx
            Image img = GetImage();
            PropertyItem propOrientation = img?.PropertyItems?.FirstOrDefault(x => x.Id == 0x0112); // 0x0112 = 274 decimal = Property tag orientation
            if (propOrientation != null)
            {
                RotateFlipType orientation = RotateFlipType.RotateNoneFlipNone;

                switch (propOrientation.Value[0])
                {
                    //1 = Normal
                    case 2: orientation = RotateFlipType.RotateNoneFlipX; // horizontal flip
                        break;
                    case 3: orientation = RotateFlipType.Rotate180FlipNone;
                        break;
                    case 4: orientation = RotateFlipType.Rotate180FlipX;  // 180 rotate and horizontal flip
                        break;
                    case 5: orientation = RotateFlipType.Rotate270FlipX; // 90 rotate clockwise and horizontal flip
                        break;
                    case 6: orientation = RotateFlipType.Rotate90FlipNone;  // 90 rotate clockwise
                        break;
                    case 7: orientation = RotateFlipType.Rotate90FlipX;  // 90 rotate clockwise and horizontal flip
                        break;
                    case 8: orientation = RotateFlipType.Rotate270FlipNone; // 270 rotate clockwise
                        break;
                }
                img.RotateFlip(orientation); // rotate before drawing
            }
            return img;
        }

        public Image GetImage()
        {
            // Each call opens the file again and returns a new Image that the caller owns.
            if (m_isInvalid || string.IsNullOrWhiteSpace(m_currentPhotoFile))
            {
                return null;
            }
            return Image.FromFile(m_currentPhotoFile);
        }

        /// <summary>
        /// Returnes an image of the current view of the photo.
        /// </summary>
        public Image GetImageOfCurrentView()
        {
            if (m_isInvalid || string.IsNullOrWhiteSpace(m_currentPhotoFile))
            {
                return null;
            }
            // Renders the unrotated file into a client-sized bitmap at the current draw rectangle,
            // so the result matches the on-screen zoom and pan but not the EXIF rotation that
            // Control_Paint applies.
            Image img = null;
            using (Image original = Image.FromFile(m_currentPhotoFile))
            {
                img = new Bitmap(ClientSize.Width, ClientSize.Height, original.PixelFormat);
                using (Graphics g = Graphics.FromImage(img))
                {
                    Rectangle target = new Rectangle(m_currentDrawPoint, m_currentDrawSize);
                    g.DrawImage(original, target);
                }
            }
            return img;
        }

        public string PhotoFile
        {
            get { return m_currentPhotoFile; }
        }

        public void ShowPhoto(string file, bool zoomAndCenter = true)
        {
            // Throws for null, empty or whitespace paths. Any failure while opening the file is
            // caught below and shown as the red cross instead.
            if (string.IsNullOrWhiteSpace(file)) throw new ArgumentNullException("file");

            // Clears the path and the screen first, so that after a failed load m_currentPhotoFile
            // stays empty and Control_Paint skips drawing.
            ClearPhoto();
            m_isInvalid = false; // Reset

            m_zoom = 100;

            bool imageLoaded = false;
            try
            {
                // The image is opened only to read its dimensions and is disposed at once;
                // painting reloads it from disk each time.
                using (Image original = Image.FromFile(file))
                {
                    m_currentDrawSize = new Size(original.Width, original.Height);
                    m_photoSize = new Size(original.Width, original.Height);
                    m_currentDrawPoint = new Point(0, 0);
                }
                imageLoaded = true;
            }
            catch
            {
                // Any exception from Image.FromFile, for example an unknown format or a missing
                // file, ends here.
                m_isInvalid = true;
            }

            if (imageLoaded)
            {
                m_currentPhotoFile = file;

                if (zoomAndCenter)
                {
                    ZoomAndCenterPhoto();
                }
                else
                {
                    // Without fitting, the photo is drawn at native size with its top-left corner
                    // at the control's origin.
                    this.Invalidate();
                }
            }
            else
            {
                IndicatePhotoError();
            }

        }

        /// <summary>
        /// Scales the photo uniformly to the largest size that fits the client area, centres it,
        /// and stores the resulting zoom percentage. It does nothing without a file or with an
        /// empty size.
        /// </summary>
        public void ZoomAndCenterPhoto()
        {
            if (string.IsNullOrWhiteSpace(m_currentPhotoFile))
            {
                return;
            }
            if (Size.IsEmpty)
            {
                return;
            }
            if (ClientSize.IsEmpty)
            {
                return;
            }


            m_maxZoom = 1000;

            // The smaller of the two ratios wins, so the whole photo fits. Example: client 556x393
            // and photo 2000x1000 give 0.1965 and 0.278, so the scale is 0.278 and the drawn size
            // is 556x278.
            double zHeight = (double)ClientSize.Height / m_photoSize.Height;
            double zWidth = (double)ClientSize.Width / m_photoSize.Width;
            if (zWidth < zHeight)
            {
                zHeight = zWidth;
            }

            m_currentDrawSize.Width = (int)Math.Round(m_photoSize.Width * zHeight, 0);
            m_currentDrawSize.Height = (int)Math.Round(m_photoSize.Height * zHeight, 0);

            // Integer halves centre the rectangle. Continuing the example: X = 278 - 278 = 0 and Y
            // = 196 - 139 = 57.
            m_currentDrawPoint.X = (ClientSize.Width / 2) - (m_currentDrawSize.Width / 2);
            m_currentDrawPoint.Y = (ClientSize.Height / 2) - (m_currentDrawSize.Height / 2);

            // Truncated, so a scale of 0.278 gives m_zoom 27. Later wheel steps rescale relative
            // to this value.
            m_zoom = (int)(zHeight * 100);

            if(m_maxZoom < m_zoom)
            {
                m_maxZoom = (int)(Math.Round((double)m_zoom / 100, 0) + 100);
            }

            if(m_maxZoom < 1000)
            {
                m_maxZoom = 1000;
            }

            this.Invalidate();
        }

        /// <summary>
        /// Forgets the current file and paints the back colour immediately through CreateGraphics.
        /// The next paint event then draws nothing until a new file is set.
        /// </summary>
        public void ClearPhoto()
        {
            m_currentPhotoFile = string.Empty;
            Color c = this.BackColor;
            if (c.IsEmpty)
            {
                c = SystemColors.Control;
            }

            using (Graphics g = this.CreateGraphics())
            {
                g.Clear(c);
            }
        }

        public bool AutoAdjustOnResize { get; set; }

        public bool IsInvalid
        {
            get { return m_isInvalid; }
        }


        #endregion
        #region PrivateFunctions

        /// <summary>
        /// Draws two 4-pixel red diagonals with a 4-pixel inset directly onto the control, outside
        /// the Paint cycle, so any later repaint replaces them.
        /// </summary>
        private void IndicatePhotoError()
        {
            ClearPhoto();
            int offset = 4;

            using (Graphics gr = this.CreateGraphics())
            {
                Pen p = new Pen(Color.Red);
                p.Width = 4;
                gr.DrawLine(p, offset, offset, this.ClientSize.Width - offset, this.ClientSize.Height - offset);
                gr.DrawLine(p, offset, this.ClientSize.Height - offset, this.ClientSize.Width - offset, +offset);
            }
        }


        #endregion

        #region Overrides


        /// <summary>
        /// Zooms by 15 percentage points per wheel notch and keeps the image point under the cursor
        /// fixed. The cursor's relative position within the drawn image, for example 0.25 across
        /// and 0.5 down, is multiplied by the growth in size and subtracted from the draw point.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            int zoomStep = 15;

            int diffX = e.X - m_currentDrawPoint.X;
            int diffY = e.Y - m_currentDrawPoint.Y;

            float zoomScaleFactorX = (float)diffX / (float)m_currentDrawSize.Width;
            float zoomScaleFactorY = (float)diffY / (float)m_currentDrawSize.Height;

            int oldWidth = m_currentDrawSize.Width;
            int oldHeight = m_currentDrawSize.Height;

            int newWidth = oldWidth;
            int newHeight = oldHeight;


            // Zooming in stops once m_zoom reaches m_maxZoom. Zooming out needs m_zoom above 15,
            // so m_zoom stays positive and the division by m_zoom never hits zero.
            if (e.Delta > 0 && m_zoom < m_maxZoom)
            {
                // Size grows in proportion to the zoom change. Example: 400x300 at zoom 100
                // becomes 460x345 at 115.
                newWidth = (int)(((double)oldWidth / (double)m_zoom) * (m_zoom + zoomStep));
                newHeight = (int)(((double)oldHeight / (double)m_zoom) * (m_zoom + zoomStep));
                m_zoom = m_zoom + zoomStep;
            }
            else if (e.Delta < 0 && m_zoom > zoomStep)
            {
                newWidth = (int)(((double)oldWidth / (double)m_zoom) * (m_zoom - zoomStep));
                newHeight = (int)(((double)oldHeight / (double)m_zoom) * (m_zoom - zoomStep));
                m_zoom = m_zoom - zoomStep;
            }

            if (newWidth != oldWidth)
            {
                // Continuing the example with draw point (0,0) and cursor (100,150): X = 0 -
                // 60*0.25 = -15 and Y = 0 - (int)(45*0.5) = -22.
                m_currentDrawPoint.X = m_currentDrawPoint.X - (int)((newWidth - oldWidth) * zoomScaleFactorX);
                m_currentDrawPoint.Y = m_currentDrawPoint.Y - (int)((newHeight - oldHeight) * zoomScaleFactorY);

                m_currentDrawSize.Width = newWidth;
                m_currentDrawSize.Height = newHeight;

            }
            this.Invalidate();

            base.OnMouseWheel(e);
        }

        /// <summary>
        /// Paint this Control
        /// </summary>
        private void Control_Paint(object sender, PaintEventArgs e)
        {

            // Nothing is drawn when no path is set or the file has vanished from disk since it was
            // loaded.
            if (string.IsNullOrEmpty(m_currentPhotoFile) || !File.Exists(m_currentPhotoFile))
            {
                return;
            }
            else if (m_isInvalid)
            {
                IndicatePhotoError();
            }
            else
            {
                // The file is reopened and EXIF-rotated on every paint and disposed afterwards.
                // The target rectangle, however, comes from the unrotated dimensions.
                using (Image original = GetImageAndRotateDueToEXIF())
                {
                    if (m_currentDrawSize.IsEmpty)
                    {
                        m_currentDrawSize = new Size(original.Width, original.Height);
                    }
                    Point p = new Point(m_currentDrawPoint.X, m_currentDrawPoint.Y);
                    Rectangle target = new Rectangle(p, m_currentDrawSize);
                    e.Graphics.DrawImage(original, target);
                }
            }
        }

        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_isLeftMouseButtonPressed)
            {
                // The new draw point is the draw point at press time plus the cursor's
                // displacement since the press. Example: pressed at (50,50) with the image at
                // (10,10), now at (70,40), gives (30,0).
                int x = e.X - m_pointLeftMouseButtonPressed.X + m_drawPointLeftMouseButtonPressed.X;
                int y = e.Y - m_pointLeftMouseButtonPressed.Y + m_drawPointLeftMouseButtonPressed.Y;
                m_currentDrawPoint.X = x;
                m_currentDrawPoint.Y = y;
                this.Invalidate();
            }
        }

        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Left)
            {
                m_pointLeftMouseButtonPressed = new Point(e.X, e.Y);
                // Snapshot of the image position taken so that MouseMove can compute absolute
                // offsets rather than accumulating deltas.
                m_drawPointLeftMouseButtonPressed = new Point(m_currentDrawPoint.X, m_currentDrawPoint.Y);
                m_isLeftMouseButtonPressed = true;
                this.Capture = true; // allow receiving mouse movement outside of this control when button is held pressed
            }
        }

        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Left)
            {
                this.Capture = false;
                m_isLeftMouseButtonPressed = false; 
            }
        }

        /// <summary>
        /// Selection of an image can be done by
        /// 1) drag & drop from any application (i.e. Chrome)
        /// 2) drag & drop of a file in windows file explorer
        /// </summary>
        private void Control_DragEnter(object sender, DragEventArgs e)
        {
            // The drop is accepted as a link only for file lists or for text that parses as an
            // absolute URI. Otherwise Effect keeps its incoming value and no drop follows.
            if (e.AllowedEffect.HasFlag(DragDropEffects.Copy) || e.AllowedEffect.HasFlag(DragDropEffects.Link))
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    e.Effect = DragDropEffects.Link;
                    return;
                }
                if (GetDragDropUri(e.Data) != null)
                {
                    e.Effect = DragDropEffects.Link;
                }
            }
        }

        private void Control_DragDrop(object sender, DragEventArgs e)
        {
            string selectedFile = string.Empty;
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (files.Length > 0)
                {
                    // Only the first path is used even when several files are dropped.
                    selectedFile = files[0]; // take only 1st file into account
                }
            }
            else
            {
                Uri uri = GetDragDropUri(e.Data);

                if (uri != null)
                {
                    // A URI whose LocalPath names an existing file is used directly. Any other URI
                    // is downloaded.
                    if (!string.IsNullOrWhiteSpace(uri.LocalPath) && File.Exists(uri.LocalPath))
                    {
                        selectedFile = uri.LocalPath;
                    }
                    else
                    {
                        // Each download gets a new GUID-named .tmp file in the Internet cache
                        // folder. An exception from DownloadFile is not caught here.
                        string tempFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.InternetCache), Guid.NewGuid().ToString() + ".tmp");
                        // Download the Web resource and save it into the current filesystem folder.
                        using (WebClient myWebClient = new WebClient())
                        {
                            myWebClient.DownloadFile(uri, tempFile);
                        }
                        selectedFile = tempFile;
                    }
                }
            }

            // A drop that yields no file, such as an empty file list or text that is not an
            // absolute URI, shows the red cross.
            if (selectedFile != string.Empty)
            {
                ShowPhoto(selectedFile, true);
                SetFocusOnPhoto();
            }
            else
            {
                IndicatePhotoError();
            }
        }

        /// <summary>
        /// Returns a URI only when the Unicode text of the drag data parses as absolute. Plain
        /// names like the one in the sample below leave the result null.
        /// </summary>
        private Uri GetDragDropUri(IDataObject data)
        {
            Uri uri = null;
            /* Chrome
             * - dataObject.GetDataPresent(DataFormats.UnicodeText) == true
             * - dataObject.GetDataPresent(DataFormats.Text) == true
             * - dataObject.GetData(DataFormats.UnicodeText) = Position4.bmp
             * - dataObject.GetData(DataFormats.Text) = Position4.bmp
             */
            if (data.GetDataPresent(DataFormats.UnicodeText))
            {
                string text = Convert.ToString(data.GetData(DataFormats.UnicodeText));
                if (!string.IsNullOrWhiteSpace(text))
                {
                    Uri.TryCreate(text, UriKind.Absolute, out uri);

                }
            }

            return uri;
        }

        private void SetFocusOnPhoto()
        {
            this.Focus(); // doesnt work alone ...!
            Form f = this.FindForm();
            if (f != null)
            {
                f.Focus();
            }
        }  

        /// <summary>
        /// Wired to Resize in InitializeComponent. Together with ResizeRedraw, it re-fits the photo
        /// whenever the control's size changes.
        /// </summary>
        private void Control_Resize(object sender, EventArgs e)
        {
            if (AutoAdjustOnResize)
            {
                ZoomAndCenterPhoto();
            }
        }


        #endregion

        # region Generated Code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PhotoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "PhotoControl";
            this.Size = new System.Drawing.Size(556, 393);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Control_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Control_DragEnter);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Control_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            this.Resize += new System.EventHandler(this.Control_Resize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
