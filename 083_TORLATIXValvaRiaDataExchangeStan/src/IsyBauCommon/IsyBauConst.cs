/*
 * Holds per-standard lists of attribute codes for node cover and invert types, plus node points to
 * ignore. Each table is keyed by an upper-case standard name. The getters look a name up, and an
 * unknown name logs a warning and receives the ISYBAU 2017 list instead. The 2017 invert list
 * lacks "HP", which appears only in the 2017 ignore list.
 */
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Business;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon
{
	/// <summary>
	/// Stores constant values used by the ISYBAU import/export modules.
	/// </summary>
	internal static class IsyBauConst
	{
		#region Fields

		private static readonly Dictionary<string, List<string>> _nodeCoverTypedAttributes = new Dictionary<string, List<string>>()
		{
			{ "ISYBAU 2006", new List<string>() { "DMP", "GOK", "SBD" } },
			{ "ISYBAU 2013", new List<string>() { "DMP", "GOK", "SBD" } },
			{ "ISYBAU 2017", new List<string>() { "DMP", "GOK", "SBD" } },
		};

		private static readonly Dictionary<string, List<string>> _nodeInvertTypedAttributes = new Dictionary<string, List<string>>()
		{
			{ "ISYBAU 2006", new List<string>() { "SMP", "HP", "AP", "RV", "EG", "BA", "ZG", "DR", "GP", "AS", "ER", "GA", "RR", "SE", "NN", "AV", "KOP", "ZLK", "SBW" } },
			{ "ISYBAU 2013", new List<string>() { "SMP", "HP", "AP", "RV", "EG", "BA", "ZG", "DR", "GP", "AS", "ER", "GA", "RR", "SE", "NN", "AV", "KOP", "ZLK", "SBW" } },
			{ "ISYBAU 2017", new List<string>() { "SMP", "AP", "RV", "EG", "BA", "ZG", "DR", "GP", "AS", "ER", "GA", "RR", "SE", "NN", "AV", "KOP", "ZLK", "SBW" } },
		};

		private static readonly Dictionary<string, List<string>> _nodePointsToIgnore = new Dictionary<string, List<string>>()
		{
			{ "ISYBAU 2006", new List<string>() },
			{ "ISYBAU 2013", new List<string>() },
			{ "ISYBAU 2017", new List<string>() { "HP" } },
		};
        #endregion

        #region Methods

        /// <summary>
        /// Lookup is case-sensitive, so any differently cased name falls back to the 2017 list; a
        /// null name makes TryGetValue throw ArgumentNullException. The shared list instance is
        /// returned, so changes by a caller affect every later call.
        /// </summary>
        private static List<string> GetList(Dictionary<string, List<string>> dict, string standardName)
        {
			if (!dict.TryGetValue(standardName, out var list))
			{
				Logger.Get(nameof(IsyBauConst), VXComponent.DataExchange).Warning($"No list found for standard {standardName}. Returning list of standard ISYBAU 2017.");
				list = dict["ISYBAU 2017"];
			}

			return list;
		}

		public static List<string> GetNodeCoverTypedAttributes(string standardName) => GetList(_nodeCoverTypedAttributes, standardName);
		public static List<string> GetNodeInvertTypedAttributes(string standardName) => GetList(_nodeInvertTypedAttributes, standardName);
		public static List<string> GetNodePointsToIgnore(string standardName) => GetList(_nodePointsToIgnore, standardName);
        #endregion
    }
}
