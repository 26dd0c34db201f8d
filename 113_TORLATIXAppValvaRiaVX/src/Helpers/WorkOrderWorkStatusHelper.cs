using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.Helpers
{
	internal class WorkOrderWorkStatusHelper
	{
		internal static string GetChangedWorkStatusValue(string column, JOBPOS jobPos)
		{
			// Status "4" is set by distance or position edits, or by a nonzero second quantity
			// that differs from the first after rounding to 3 decimals. For example, 1.2344 and
			// 1.2341 both round to 1.234, so they count as equal.
			if (column == nameof(jobPos.POS_Distance) ||
				column == nameof(jobPos.POS_Position) ||
				((column == nameof(jobPos.POS_Quantity2) || column == nameof(jobPos.POS_GAEBStatus)) && (jobPos.POS_Quantity2 != null && jobPos.POS_Quantity2 != 0 && Math.Round((decimal)jobPos.POS_Quantity2, 3) != Math.Round(jobPos.POS_Quantity1.GetValueOrDefault(), 3))))
			{
				return "4";
			}
			// Reached when the quantities match or the second quantity is empty, so a previous "4" is reset to "1";
			// a second quantity edited to zero is left to the check below.
			if ((column == nameof(jobPos.POS_Quantity2) || column == nameof(jobPos.POS_GAEBStatus)) && jobPos.POS_WorkStatus == "4" &&
				!(column == nameof(jobPos.POS_Quantity2) && jobPos.POS_Quantity2 == 0))
			{
				return "1";
			}
			if (column == nameof(jobPos.POS_Quantity2) && jobPos.POS_Quantity2 == 0)
			{
				return "3";
			}
			return jobPos.POS_WorkStatus;
		}
	}
}
