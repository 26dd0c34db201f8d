/*
 * Adds a recursive walk over a DrawingGroup tree to CanvasForOSD, logging through the class's
 * MSG_TYPE, CLASS_TYPE and CLASS_NAME.
 */
using System.Windows.Media;

namespace TORLATIX.Tech.WPF
{
    public partial class CanvasForOSD
    {
        /// <summary>
        /// Walks a visual's drawings (HitTestGeometryInVisual) and logs each geometry drawing that holds pt.
        /// </summary>
        private static void EnumDrawingGroup(DrawingGroup dg, System.Windows.Point pt)
        {
            if (dg == null) return;
            foreach (Drawing d in dg.Children)
            {
                // Nested groups are searched depth first. Only the fill is tested, so a point on a
                // stroke alone logs nothing.
                if (d is DrawingGroup group)
                    EnumDrawingGroup(group, pt);
                else if (d is GeometryDrawing gd && gd.Geometry != null && gd.Geometry.FillContains(pt))
                    TORLATIX.Core.clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "EnumDrawingGroup", "geometry hit: " + gd.Geometry.ToString());
            }
        }
    }
}
