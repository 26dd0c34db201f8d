/*
 * Hosts PhotoAssistentControl inside WinForms and drives it from a floating
 * PictureDrawingToolWindow. ShowToolbar loads the photo from FilePath and places the tool window
 * beside the host, kept on screen. Tool buttons push the window's current font and colour into the
 * photo control before switching tools. Save overwrites FilePath, then calls the Before, Close and
 * After callbacks in that order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor;
using Color = System.Windows.Media.Color;


namespace TORLATIX.App.ValvaRia.VX.UI
{
    public class PhotoAssistentElementHost : ElementHost
    {
        public string FilePath { get; private set; }
        /// <summary>
        /// Optional public hooks, each checked for null before being called.
        /// </summary>
        public Action BeforeSaveCallback;
        public Action AfterSaveCallback;
        public Action OnCloseCallback;

        /// <summary>
        /// Each host owns its own editor control and tool window, created with the host.
        /// </summary>
        protected PhotoAssistentControl PhotoAssistent = new PhotoAssistentControl();
        protected readonly PictureDrawingToolWindow ToolWindow = new PictureDrawingToolWindow();

        public PhotoAssistentElementHost(string filePath)
        {
            FilePath = filePath;

            // The WPF control must be set as Child before the layout and event wiring below.
            Child = PhotoAssistent;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Dock = DockStyle.Fill;
            ToolWindow.DrawArrowClick += ToolWindow_DrawArrowClick;
            ToolWindow.DrawExclamationMarkClick += ToolWindow_DrawExclamationMarkClick;
            ToolWindow.DrawTextClick += ToolWindow_DrawTextClick;
            ToolWindow.UndoClick += ToolWindow_UndoClick;
            ToolWindow.RedoClick += ToolWindow_RedoClick;
            ToolWindow.SaveClick += ToolWindow_SaveClick;
            ToolWindow.CloseClick += ToolWindow_CloseClick;
            ToolWindow.MouseHover += (sender, args) =>
            {
                ToolWindow.Focus();
            };
        }

        /// <summary>
        /// Only runs OnCloseCallback; the tool window itself is not closed here.
        /// </summary>
        private void ToolWindow_CloseClick(object sender, EventArgs e)
        {
            CloseToolbar();
        }

        /// <summary>
        /// Order: BeforeSaveCallback, export over the original file, close the tool window,
        /// OnCloseCallback, then AfterSaveCallback.
        /// </summary>
        private void ToolWindow_SaveClick(object sender, EventArgs e)
        {
            if (BeforeSaveCallback != null) BeforeSaveCallback();
            PhotoAssistent.Save(FilePath);
            ToolWindow.Close();
            CloseToolbar();
            if (AfterSaveCallback != null) AfterSaveCallback();
        }

        private void ToolWindow_RedoClick(object sender, EventArgs e)
        {
            PhotoAssistent.Redo();
        }

        private void ToolWindow_UndoClick(object sender, EventArgs e)
        {
            PhotoAssistent.Undo();
        }

        private void ToolWindow_DrawTextClick(object sender, EventArgs e)
        {
            UpdateFontAndColor();
            PhotoAssistent.ChanegeTool(ToolType.ToolText);
        }

        private void ToolWindow_DrawArrowClick(object sender, EventArgs e)
        {
            UpdateFontAndColor();
            PhotoAssistent.ChanegeTool(ToolType.ToolPictureArrow);
        }
        
        private void ToolWindow_DrawExclamationMarkClick(object sender, EventArgs e)
        {
            UpdateFontAndColor();
            PhotoAssistent.ChanegeTool(ToolType.ToolPictureExclamation);
        }

        public void ShowToolbar()
        {
            // load current photo
            PhotoAssistent.LoadPhoto(FilePath);

            // Puts the tool window to the left of the host, overlapping it by 5 px. Example: host
            // at X=100 with a 200 px window gives -95, so it moves to the host's right edge
            // instead.
            Point currentPoint = PointToScreen(Point.Empty);
            Point newPoint = new Point(currentPoint.X - ToolWindow.Width + 5, currentPoint.Y);

            if (newPoint.X < 0)
            {
                newPoint.X = currentPoint.X + this.Width;
            }

            // Shifts the window up so its bottom stays within the working-area height. Example:
            // Y=700, height 300, area 900 gives 700−100=600.
            var screenHeight = Screen.GetWorkingArea(this).Size.Height;
            if (newPoint.Y + ToolWindow.Height > screenHeight)
            {
                newPoint.Y -= newPoint.Y + ToolWindow.Height - screenHeight;
            }

            ToolWindow.Location = newPoint;
            ToolWindow.Show(this);
        }

        public void CloseToolbar()
        {
            if (OnCloseCallback != null) OnCloseCallback();
        }

        /// <summary>
        /// Converts the System.Drawing colour to a WPF colour channel by channel, keeping alpha.
        /// </summary>
        private void UpdateFontAndColor()
        {
            System.Drawing.Color color = ToolWindow.GetCurrentColor();
            PhotoAssistent.SetFontAndColor(ToolWindow.CurrentFont, Color.FromArgb(color.A, color.R, color.G, color.B));
        }
    }
}
