/*
 * Gradient rectangle with white for both colors, which gives a flat white box with the shared
 * dim-gray abort outline.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using TORLATIX.ValvaRia.GraphDrawing;
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes
{
public class LateralAbortSymbolShpae: GradientRectangleShape
{
public LateralAbortSymbolShpae() : base()
{
	GradientAngle = 0.0F;
	this.gradientColor2 = Color.White;
	this.backgroundStroke = _abortStroke;
}
}
}
