/*
 * Builds the brush painted behind a canvas as its snap grid. An inner tiled brush draws one cell
 * per tile: a vertical and a horizontal black line, 0.2 wide, from the tile origin. Its absolute
 * viewport is sized to GridSnapSize, so the lines repeat every snap step. The outer brush fills a
 * rectangle of the canvas render size with that tile brush, aligned top-left and not stretched.
 */
using System.Windows;
using System.Windows.Media;

using ValvaRia.Draw.Core;
using ValvaRia.Draw.Infrastructure.Ribbon;

namespace ValvaRia.Draw.ViewModel
{
    public static class GridBrushData
    {
        public static Brush CreateGridBrush(DrawingCanvas canvas)
        {
            var renderSize = canvas.RenderSize;
            var sizeRec = new Rect(renderSize);
            var color = Brushes.Black;

            // Example: a 10×10 snap size gives 10-unit tiles, so grid lines fall at 0, 10, 20 and
            // so on along each axis.
            var size = canvas.GridSnapSize;
            var visual = new DrawingBrush
            {
                Stretch = Stretch.None,
                TileMode = TileMode.Tile,
                Viewport = new Rect(0, 0, size.Width, size.Height),
                ViewportUnits = BrushMappingMode.Absolute,
                Drawing = new GeometryDrawing
                {
                    Pen = new Pen(color, 0.2),
                    Geometry = new GeometryGroup
                    {
                        Children = new GeometryCollection
                        {
                                new LineGeometry(new Point(), new Point(0, size.Height)),
                                new LineGeometry(new Point(), new Point(size.Width, 0))
                        }
                    }
                }
            };
            // new Rect(renderSize) starts at 0,0, so the translate transform moves by zero and the
            // grid begins at the canvas origin.
            var brush = new DrawingBrush
            {
                Stretch = Stretch.None,
                AlignmentX = AlignmentX.Left,
                AlignmentY = AlignmentY.Top,
                Transform = new TranslateTransform(sizeRec.Left, sizeRec.Top),
                Drawing = new GeometryDrawing
                {
                    Geometry = new RectangleGeometry(new Rect(sizeRec.Size)),
                    Brush = visual
                }
            };
            return brush;
        }
    }
}
