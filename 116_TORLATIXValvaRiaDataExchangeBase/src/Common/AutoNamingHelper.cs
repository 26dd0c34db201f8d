/*
 * Picks a one-letter suffix for a section that starts at a given node when the caller gave none.
 * It counts how many of the keys node+"X" and node+"Y" already exist, either by querying the
 * SECTION set of an EF context or by looking them up in a dictionary, and maps 0 to "X", 1 to "Y"
 * and anything higher to "Z"; a non-blank suffix or a blank node key is returned unchanged.
 */
using TORLATIX.ValvaRia.Data.EF;

using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common
{
	public static class AutoNamingHelper
	{
		public static string DefaultPlrSuffix(string plrSuffix, string fromNodeKey, WCUSEREntities dbContext)
		{
			if (string.IsNullOrWhiteSpace(plrSuffix) && !string.IsNullOrWhiteSpace(fromNodeKey))
			{
				var possibleKeys = new[] { fromNodeKey + "X", fromNodeKey + "Y" };
				// Counts rows whose OBJ_Key equals either candidate, e.g. node "N1" with only
				// "N1X" stored gives 1 and so "Y"; duplicate rows with the same key also raise the
				// count and fall through to "Z".
				var existingSectionsCount = dbContext.SECTION.Where(x => possibleKeys.Contains(x.OBJ_Key)).Count();
				switch (existingSectionsCount)
				{
					case 0:
						plrSuffix = "X";
						break;

					case 1:
						plrSuffix = "Y";
						break;

					default:
						plrSuffix = "Z";
						break;
				}
			}
			return plrSuffix;
		}

		public static string DefaultPlrSuffix(string plrSuffix, string fromNodeKey, Dictionary<string, SECTION> sections)
		{
			if (string.IsNullOrWhiteSpace(plrSuffix) && !string.IsNullOrWhiteSpace(fromNodeKey))
			{
				// Dictionary keys are unique, so this sum is 0, 1 or 2, e.g. both "N1X" and "N1Y"
				// present gives 2 and the default "Z".
				int existingSectionsCount = (sections.ContainsKey(fromNodeKey + "X") ? 1:0) + (sections.ContainsKey(fromNodeKey + "Y") ? 1:0);
				switch (existingSectionsCount)
				{
					case 0:
						plrSuffix = "X";
						break;

					case 1:
						plrSuffix = "Y";
						break;

					default:
						plrSuffix = "Z";
						break;
				}
			}
			return plrSuffix;
		}
	}
}
