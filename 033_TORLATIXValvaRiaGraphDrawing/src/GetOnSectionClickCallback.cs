using System;

namespace TORLATIX.ValvaRia.GraphDrawing
{
	/// <summary>
	/// Delegate to get notified when a certain section was clicked
	/// </summary>
    public delegate Action<WCHighLightRegion> GetOnSectionClickCallback(object sender);
}
