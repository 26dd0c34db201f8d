namespace TORLATIX.ValvaRia.GraphDrawing;

using System;
using System.Drawing;

/// <summary>
/// Base of all clickable areas; the base PointInside never hits, so plain instances are never found
/// by point.
/// </summary>
public class WCHighLightRegion
{
	// custom object for use by user
	public object Tag;
	public string Tooltip;

	/// <summary>
	/// Handlers are public fields, so any holder of the region can replace or clear them.
	/// </summary>
	public Action OnClick;

	public Action<WCHighLightRegion, Point> OnMouseDown;

	// returns true if the point (pX,pY) is inside the highlight region
	public virtual bool PointInside(int pX, int pY)
	{
		return false;
	}

	#region CONSTRUCTORS

	public WCHighLightRegion(object tag, string tooltip)
	{
		Tag = tag;
		Tooltip = tooltip;
	}
	#endregion CONSTRUCTORS


}
