/*
 * Gradient rectangle with angle 90, so the white-to-light-gray fill runs from top to bottom.
 */
using System.Drawing.Drawing2D;
using TORLATIX.ValvaRia.GraphDrawing;
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes
{
public class LateralSymbolShape: GradientRectangleShape
{
public LateralSymbolShape() : base()
{
	GradientAngle = 90f;
}
}
}
