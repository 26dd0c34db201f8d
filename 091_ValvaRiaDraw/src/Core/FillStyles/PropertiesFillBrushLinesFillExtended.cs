/*
 * Builds a tiled hatch brush with two strokes in the fill color, one from StartPoint to EndPoint
 * and one from LastStartPoint to LastEndPoint, both on a canvas used as the visual of a
 * VisualBrush.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace ValvaRia.Draw.Core.FillStyles
{
    public class PropertiesFillBrushLinesFillExtended:PropertiesFillBrush
    {
        public override Brush GetBrush(Color fillColor)
        {
            // Same tiling as the single-line fill: a 20x20 viewbox shown in 16x16 tiles, so both
            // lines scale by 0.8.
            VisualBrush visualBrush = new VisualBrush
            {
                ViewportUnits = BrushMappingMode.Absolute,
                ViewboxUnits = BrushMappingMode.Absolute,
                Viewbox = new Rect(0, 0, 20, 20),
                Viewport = new Rect(0, 0, 16, 16),
                TileMode = TileMode.Tile
            };
            Canvas canvas = new Canvas();
            canvas.Children.Add(new Path
            {
                Stroke = new SolidColorBrush(fillColor),
                Data = new LineGeometry(StartPoint, EndPoint)
            });
            // The second stroke comes from the "last" points, so a style can draw two separate
            // lines per tile.
            canvas.Children.Add(new Path
            {
                Stroke = new SolidColorBrush(fillColor),
                Data = new LineGeometry(LastStartPoint, LastEndPoint)
            });
            visualBrush.Visual = canvas;
            return visualBrush;
        }
    }
}
