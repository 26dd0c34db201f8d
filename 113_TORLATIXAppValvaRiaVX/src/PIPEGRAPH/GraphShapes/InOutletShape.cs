/*
 * Gradient rectangle whose angle 0 runs the white-to-light-gray fill from left to right.
 */
using System.Drawing.Drawing2D;
using TORLATIX.ValvaRia.GraphDrawing;
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes
{
public class InOutletShape: GradientRectangleShape
{
public InOutletShape() : base()
{
	GradientAngle = 0.0F;
}
}
}
