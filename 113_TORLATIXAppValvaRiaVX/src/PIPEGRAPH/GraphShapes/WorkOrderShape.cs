/*
 * Work-order linear shape whose getLabels places text labels at the right strip. It produces one
 * centered label in point mode, and otherwise a start label, an end label and an optional middle
 * label. Distances are stored per shape, while the suffix texts are static and shared.
 */
using System.Collections.Generic;
using System.Drawing;
using TORLATIX.ValvaRia.GraphDrawing;
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes
{
public class WorkOrderShape: LinearShape
{
public string DistanceStart = "";
public string DistanceEnd = "";
public string DistanceMid = "";
public static string TextStart = "";
public static string TextEnd = "";
public static string TextMid = "";
public override List<LabelShape> getLabels(Graphics g, Font font, LinearGraphObject linGraphObj)
{
var workOrder = linGraphObj as WorkOrder;
var res = new List<LabelShape>();
string toolTip = this.ToolTip;
if (string.IsNullOrWhiteSpace(toolTip))
	toolTip = "";
if (this.PointOrder)
	res.Add(new WorkOrderLabelShape(new Point(this.Right, this.Top + this.Height / 2), DistanceStart + toolTip, this.DrawColor, g, font, workOrder));
else
{
	res.Add(new WorkOrderLabelShape(new Point(Right, Top), DistanceStart + toolTip + " - " + TextStart, DrawColor, g, font, workOrder));
	// The end label is anchored at Bottom-1 and passes an extra true flag. This branch
	// dereferences workOrder, so linGraphObj must be a WorkOrder.
	res.Add(new WorkOrderLabelShape(new Point(Right, Bottom - 1), DistanceEnd + toolTip + " - " + TextEnd, DrawColor, g, font, workOrder, true));

	if (workOrder.ShowMidDistance == true )
	{
		res.Add(new WorkOrderLabelShape(new Point(Right, (Top + Bottom) / 2), DistanceMid + toolTip + " - " + TextMid, DrawColor, g, font, workOrder));
	}
}

return res;
}
}
}
