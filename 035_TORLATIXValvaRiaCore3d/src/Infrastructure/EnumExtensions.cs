/*
 * Collapses any ShapeType to one of three shapes. Square stays Square, Rectangle and Maul become
 * Rectangle, and every other value, Circle included, becomes Ellipse.
 */
namespace TORLATIX.ValvaRia.Core3d.Infrastructure
{
    public static class EnumExtensions
    {
        public static ShapeType ToSupportedShape(this ShapeType shapeType)
        {
            if (shapeType == ShapeType.Square)
                return ShapeType.Square;
            if (shapeType == ShapeType.Rectangle || shapeType == ShapeType.Maul)
                return ShapeType.Rectangle;
            
            return ShapeType.Ellipse;
        }
    }
}
