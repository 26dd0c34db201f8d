/*
 * Decides from the runtime type alone whether a graphics object takes line settings or fill
 * settings. Because `is` also matches derived types, subclasses of a listed type pass, and a null
 * argument gives false for both.
 */
using ValvaRia.Draw.Core.Graphics;

namespace ValvaRia.Draw.Extensions
{
    public static class GraphicsBaseExtension
    {
        public static bool CanApplyLineParameter(this GraphicsBase graphics)
        {
            return graphics is GraphicsRectangle
                   || graphics is GraphicsArc
                   || graphics is GraphicsLine
                   || graphics is GraphicsPencil
                   || graphics is GraphicsGroupRectangle
                   || graphics is GraphicsPolyline
                   || graphics is GraphicsEllipse
                   || graphics is GraphicsBaseArc;
        }

        /// <summary>
        /// GraphicsLine, GraphicsPencil and GraphicsPolyline appear only in the line list, and
        /// GraphicsPolygon and GraphicsText only in this fill list.
        /// </summary>
        public static bool CanApplyFillParameter(this GraphicsBase graphics)
        {
            return graphics is GraphicsRectangle
                   || graphics is GraphicsArc
                   || graphics is GraphicsGroupRectangle
                   || graphics is GraphicsPolygon
                   || graphics is GraphicsEllipse
                   || graphics is GraphicsBaseArc
                   || graphics is GraphicsText;
        }
    }
}
