using TORLATIX.ValvaRia.Draw.Common.Draw;
using GMap.NET.WindowsPresentation;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ValvaRia.Draw.Converters;
using POINT = System.Drawing.Point;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
namespace ValvaRia.Draw.Controls
{
    public class CustomGMapControl : GMapControl
    {
        public const int COMPASS_SIZE = 70;
        public const int COMPASS_OFFSET = 20;

        private static ILogger logger = Logger.Get<CustomGMapControl>(VXComponent.Draw);

        public bool DisplayCompass { get; set; }

        public string CopyrightText { get; set; }

        public string CopyrightUrl { get; set; }

        public string LogoPath { get; set; }
        /// <summary>
        /// Setting the colour clears the cached compass, so the next render rebuilds it in the new
        /// colour.
        /// </summary>
        public System.Windows.Media.Color CompassColor
        {
            set
            {
                _compassColor = value;
                _compassImage = null;
            }
        }

        private System.Windows.Media.FormattedText _copyright;

        private System.Windows.Media.Imaging.BitmapImage _compassImage;

        private System.Windows.Media.Imaging.BitmapImage _lastLogo;
        private string _lastLogoPath;
        private System.Windows.Media.Color _compassColor;

        /// <summary>
        /// Renders the control into a frozen bitmap whose DPI equals scaleValue. For example, 192
        /// gives a multiplier of 2, so an 800x600 control becomes 1601x1201 pixels.
        /// </summary>
        public ImageSource ToImageSource(int scaleValue)
        {

            FrameworkElement visual = this;
            var transform = visual.LayoutTransform;
            // The transform and margin are removed only while rendering and restored afterwards,
            // so the bitmap holds the untransformed control.
            visual.LayoutTransform = null;

            var margin = visual.Margin;
            // Left and top become zero while the right and bottom differences are kept. For
            // example, a margin of (10,5,20,15) becomes (0,0,10,10).
            visual.Margin = new Thickness(0, 0, margin.Right - margin.Left, margin.Bottom - margin.Top);

            System.Windows.Size size = new System.Windows.Size(visual.ActualWidth, visual.ActualHeight);
            visual.Measure(size);
            visual.Arrange(new Rect(size));


            double multiplier = scaleValue / 96.0;

            RenderTargetBitmap renderTarget = new RenderTargetBitmap((int)(multiplier * size.Width) + 1, (int)(multiplier * size.Height) + 1,
                multiplier * 96,
                multiplier * 96,
                PixelFormats.Pbgra32);
            renderTarget.Render(visual);
            if (renderTarget.CanFreeze)
            {
                // A frozen bitmap cannot be changed and can be used from other threads.
                renderTarget.Freeze();
            }

            visual.LayoutTransform = transform;
            visual.Margin = margin;

            return renderTarget;

        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            if (DisplayCompass)
            {
                if (_compassImage == null)
                {
                    _compassImage = Converters.BitmapToBitmapImage.ToBitmapImage(
                        GetColoredCompassImage(
                            Converters.BitmapToBitmapImage.ToBitmap(new System.Windows.Media.Imaging.BitmapImage(Images.Compass)),
                        _compassColor));
                }

                // The compass turns against the map bearing, about its own centre: Width - 20 - 35
                // = Width - 55, and the same for height.
                var rotateTransform = new RotateTransform
                {
                    Angle = -1 * Bearing,
                    CenterX = this.Width - COMPASS_OFFSET - COMPASS_SIZE / 2,
                    CenterY = this.Height - COMPASS_OFFSET - COMPASS_SIZE / 2
                };

                drawingContext.PushOpacity(0.7);

                drawingContext.PushTransform(rotateTransform);
                drawingContext.DrawImage(_compassImage,
                    new Rect(this.Width - COMPASS_SIZE - COMPASS_OFFSET, this.Height - COMPASS_SIZE - COMPASS_OFFSET, COMPASS_SIZE, COMPASS_SIZE));
                drawingContext.Pop();
                // These two Pop calls undo the transform and the 0.7 opacity, in reverse order of
                // their pushes.
                drawingContext.Pop();
            }

            DrawLogo(drawingContext);

            // This text is rebuilt on every render, and OnMouseDown reuses it to find the
            // clickable area.
            _copyright = new FormattedText(CopyrightText ?? "",
                System.Globalization.CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight, new Typeface("Arial"), 9, System.Windows.Media.Brushes.Black);

            DrawCopyrightText(drawingContext);
        }

        private void DrawCopyrightText(DrawingContext drawingContext)
        {
            double padding = 3;
            // A white box at alpha 200 is drawn 3 units beyond the text on every side. The text
            // sits 5 units from the left and bottom edges.
            var bgRect = new Rect(new System.Windows.Point(5 - padding, this.ActualHeight - _copyright.Height - 5 - padding), new System.Windows.Size(_copyright.Width + 2 * padding, _copyright.Height + 2 * padding));
            drawingContext.DrawRectangle(new SolidColorBrush(System.Windows.Media.Color.FromArgb(200, 255, 255, 255)), null, bgRect);

            drawingContext.DrawText(_copyright, new System.Windows.Point(5, this.ActualHeight - _copyright.Height - 5));
        }

        private void DrawLogo(DrawingContext drawingContext)
        {
            if (!string.IsNullOrEmpty(LogoPath) && File.Exists(LogoPath))
            {
                try
                {
                    var bmp = _lastLogo;

                    // A new bitmap is loaded only when the path changes. OnLoad reads the file
                    // fully, so it is not held open afterwards.
                    if (LogoPath != _lastLogoPath)
                    {
                        bmp = new System.Windows.Media.Imaging.BitmapImage();
                        bmp.BeginInit();
                        bmp.UriSource = new Uri(LogoPath, UriKind.RelativeOrAbsolute);
                        bmp.CacheOption = BitmapCacheOption.OnLoad;
                        bmp.EndInit();
                        bmp.Freeze();
                    }

                    // The logo is drawn at half its size, 20 units from the left and bottom. For
                    // example, a 200x100 logo becomes 100x50 at y = ActualHeight - 70.
                    double scaleX = bmp.Width / 2;
                    double scaleY = bmp.Height / 2;

                    double padding = 20;
                    double x = padding;
                    double y = this.ActualHeight - scaleY - padding;

                    drawingContext.DrawImage(bmp, new Rect(x, y, scaleX, scaleY));

                    // The cache is updated only after a successful draw, so a path that failed is
                    // tried again on the next render.
                    _lastLogo = bmp;
                    _lastLogoPath = LogoPath;
                }
                catch (Exception ex)
                {
                    logger?.Exception(ex, "Failed to draw logo from LogoPath.");
                }
            }
        }

        protected override void OnMouseDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);

            try
            {
                if (!string.IsNullOrEmpty(CopyrightUrl))
                {
                    var p = e.GetPosition(this);
                    // The hit area is the text's own box, without the padding of the background
                    // box.
                    Rect r = new Rect(new System.Windows.Point(5, this.ActualHeight - _copyright.Height - 5), new System.Windows.Size(_copyright.Width, _copyright.Height));
                    if (r.Contains(p))
                    {
                        // Shell execution opens the URL with the system's default handler.
                        Process.Start(new ProcessStartInfo
                        {
                            FileName = CopyrightUrl,
                            UseShellExecute = true
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                logger?.Exception(ex, "");
            }
        }

        /// <summary>
        /// Each pixel keeps its alpha but takes the RGB of the colour, so the compass shape comes
        /// from the transparency. The colour's own alpha is ignored.
        /// </summary>
        private Bitmap GetColoredCompassImage(System.Drawing.Bitmap srcBitmap, System.Windows.Media.Color color)
        {
            var bitmap = new System.Drawing.Bitmap(srcBitmap.Width, srcBitmap.Height);

            System.Drawing.Color pixel;
            for (int xx = 0; xx < srcBitmap.Width; xx++)
            {
                for (int yy = 0; yy < srcBitmap.Height; yy++)
                {
                    pixel = srcBitmap.GetPixel(xx, yy);
                    bitmap.SetPixel(xx, yy, System.Drawing.Color.FromArgb(pixel.A, color.R, color.G, color.B));
                }
            }

            return bitmap;
        }
    }
}
