/*
 * Stamps a round marker on the canvas with one click. OnMouseDown fills a circle in the canvas
 * object colour and overlays a white arrow or exclamation mark, chosen by the canvas's current
 * tool. It then turns the drawing into a PNG-backed bitmap and hands it to the canvas, centred on
 * the click.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Commands;
using TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Graphics;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Tools {
    internal class ToolMarkSymbol: Tool {
        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
            var brush = new SolidColorBrush(drawingCanvas.ObjectColor);
            var drawingVisual = new DrawingVisual();
            // Marker size follows the canvas height, truncated to whole pixels; a 405-unit canvas
            // gives 405/8 = 50.6, so a diameter of 50.
            int diameter = (int)(drawingCanvas.ActualHeight / 8);
            using (DrawingContext drawingContext = drawingVisual.RenderOpen()) {
                int radius = diameter / 2;
                drawingContext.DrawEllipse(brush, new Pen(brush, 0), new Point(radius, radius), radius, radius);
                // Any other tool value leaves a plain circle.
                switch (drawingCanvas.Tool) {
                    case ToolType.ToolPictureArrow:
                        DrawArrowMark(drawingContext, diameter);
                        break;
                    case ToolType.ToolPictureExclamation:
                        DrawExclamationMark(drawingContext, diameter);
                        break;
                    default:
                        break;
                }
            }
            // Subtracting half the diameter centres the bitmap under the cursor; diameter 50 and a
            // click at (100,80) put the image's top-left at (75,55).
            var position = e.GetPosition(drawingCanvas);
            drawingCanvas.CreateImageFromFile(
                RenderToBitmapImage(drawingVisual, diameter),
                new Point(position.X - diameter / 2, position.Y - diameter / 2));
        }

        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) { }
        public override void OnMouseUp(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) { }
        public override void SetCursor(DrawingCanvas drawingCanvas) { }

        private BitmapImage RenderToBitmapImage(DrawingVisual drawingVisual, int size) {
            // At 96 DPI one device-independent unit is one pixel, so the bitmap matches the
            // drawing's coordinates.
            RenderTargetBitmap bitmap = new RenderTargetBitmap(size, size, 96.0, 96.0, PixelFormats.Default);
            bitmap.Render(drawingVisual);

            PngBitmapEncoder encoder = new PngBitmapEncoder();
            using (MemoryStream memoryStream = new MemoryStream()) {
                encoder.Frames.Add(BitmapFrame.Create(bitmap));
                encoder.Save(memoryStream);

                BitmapImage image = new BitmapImage();
                image.BeginInit();
                // OnLoad makes EndInit read the whole stream, so the returned image no longer
                // needs it once the using block disposes the original.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.UriSource = null;
                image.StreamSource = new MemoryStream(memoryStream.ToArray());
                image.EndInit();
                return image;
            }
        }

        private void DrawExclamationMark(DrawingContext drawingContext, double size) {
            // unit is a tenth of the diameter; with size 50 and unit 5 the bar spans y 5 to 30 and
            // the dot y 35 to 45, both 10 wide around x 25.
            double unit = (size / 2) * 0.2;

            drawingContext.DrawRectangle(Brushes.White, new Pen(Brushes.White, 0),
                new Rect(
                    new Point(size / 2 - unit, unit),
                    new Size(unit * 2, size - unit * 5)));
            drawingContext.DrawRectangle(Brushes.White, new Pen(Brushes.White, 0),
                new Rect(
                    new Point(size / 2 - unit, size - unit * 3),
                    new Size(unit * 2, unit * 2)));
        }

        private void DrawArrowMark(DrawingContext drawingContext, double size) {
            // With size 50 and unit 5 the closed polygon runs from the tip (25,5) to the right
            // wing (40,25), down the shaft between x 20 and 30 to y 45, and out to the left wing
            // (10,25).
            double unit = (size / 2) * 0.2;

            StreamGeometry streamGeometry = new StreamGeometry();
            using (StreamGeometryContext streamGeometryContext = streamGeometry.Open()) {
                streamGeometryContext.BeginFigure(new Point(size / 2, unit), true, true);
                PointCollection points = new PointCollection() {
                    new Point(size - unit * 2, size / 2),
                    new Point(size / 2 + unit, size / 2),
                    new Point(size / 2 + unit, size - unit),
                    new Point(size / 2 - unit, size - unit),
                    new Point(size / 2 - unit, size / 2),
                    new Point(unit * 2, size / 2)
                };
                streamGeometryContext.PolyLineTo(points, true, true);
            }

            drawingContext.DrawGeometry(Brushes.White, new Pen(Brushes.White, 0), streamGeometry);
        }
    }
}
