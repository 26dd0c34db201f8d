/*
 * Carries filtered GIS objects and whether a filter was active.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.SDK.GIS.Model;

public class FilterFromVxResult
{
	public IEnumerable<IGisObject> FilteredItems { get; set; }

	public bool IsFilterActive { get; set; }
}
