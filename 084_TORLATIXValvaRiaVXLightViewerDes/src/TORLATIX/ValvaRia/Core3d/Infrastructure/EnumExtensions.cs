namespace TORLATIX.ValvaRia.Core3d.Infrastructure
{
    public static class EnumExtensions
    {
        /// <summary>
        /// For only mesh mode only the types: Square, Ellipse, Rectangle are supported.
        /// If Maul, the shape is Rectangle.
        /// Any other shape becomes Ellipse.
        /// </summary>
        public static ShapeType ToSupportedShape(this ShapeType shapeType)
        {
            // Square keeps its own type, Rectangle and Maul become Rectangle, and everything else,
            // including the default, becomes Ellipse.
            if (shapeType == ShapeType.Square)
            {
                return ShapeType.Square;
            }
            else if (shapeType == ShapeType.Rectangle || shapeType == ShapeType.Maul)
            {
                return ShapeType.Rectangle;
            }
            return ShapeType.Ellipse;
        }
    }
}
