/*
 * Keeps two forward tables that map list-name strings to integer codes: one for names with the
 * ATV-DVWK-M_150 and DWA_RT prefixes, and one for the DWA-M150-2013 prefix. Each table also has an
 * inverse that maps a code back to its name. Each inverse is built the first time it is read, by
 * flipping its forward table, and is then cached in a static field. After that, both directions
 * answer from the same set of entries.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export
{
	internal class RtDictionaries
	{
	    /// <summary>
	    /// Cache for the inverse of UsrlistListNameRt001Dictionary; it stays null until
	    /// Rt001UsrlistListNameDictionary is read for the first time.
	    /// </summary>
	    private static Dictionary<int, string> m_rt001UsrlistListNameDictionary;
	    /// <summary>
	    /// Cache for the inverse of UsrlistListNameRt001Dictionary2013; it stays null until
	    /// Rt001UsrlistListNameDictionary2013 is read for the first time.
	    /// </summary>
	    private static Dictionary<int, string> m_rt001UsrlistListNameDictionary2013;

	    /// <summary>
	    /// Names are the keys and must be unique under Dictionary rules. The codes are also unique
	    /// in this table, and the inverse build depends on that. The codes fall into three ranges:
	    /// 1 to 6, 101 to 128, and 201 to 215, with 212 to 214 absent.
	    /// </summary>
	    public static Dictionary<string, int> UsrlistListNameRt001Dictionary = new Dictionary<string, int>
	    {
			{ "ATV-DVWK-M_150_LC_ID_STREET_KEY", 1 },
			{ "ATV-DVWK-M_150_LC_ID_CITY_KEY", 2 },
			{ "DWA_RT_003-OBJ_CommunityKey", 3 },
			{ "DWA_RT_004-OBJ_DistrictKey", 4 },
			{ "DWA_RT_005-OBJ_Catchment", 5 },
			{ "DWA_RT_006-OBJ_AssetNumber", 6 },
			{ "ATV-DVWK-M_150_POS_ACC", 101 },
			{ "ATV-DVWK-M_150_H_ACC", 102 },
			{ "ATV-DVWK-M_150_LC_ID_DRAIN_TYPE", 103 },
			{ "ATV-DVWK-M_150_LC_ID_SECTION_USE", 104 },
			{ "ATV-DVWK-M_150_LC_ID_MATERIAL", 105 },
			{ "ATV-DVWK-M_150_LC_ID_PIPE_SHAPE", 106 },
			{ "ATV-DVWK-M_150_LC_ID_PROFILE_PROTECTION", 107 },
			{ "ATV-DVWK-M_150_LC_ID_SECTION_TYPE", 108 },
			{ "ATV-DVWK-M_150_LC_ID_STATE", 109 },
			{ "ATV-DVWK-M_150_LC_ID_OWNERSHIP", 110 },
			{ "ATV-DVWK-M_150_LC_ID_PROT_AREA", 111 },
			{ "ATV-DVWK-M_150_LC_ID_LOCATION", 112 },
			{ "ATV-DVWK-M_150_LC_ID_GROUND_WATER", 113 },
			{ "ATV-DVWK-M_150_LC_ID_FLOOD_AREA", 114 },
			{ "ATV-DVWK-M_150_LC_ID_PROFILE_STATE", 115 },
			{ "ATV-DVWK-M_150_LC_ID_NODE_TYPE", 116 },
			{ "ATV-DVWK-M_150_LC_ID_NODE_BLD", 117 },
			{ "ATV-DVWK-M_150_LC_ID_SHAPE", 118 },
			{ "ATV-DVWK-M_150_LC_ID_COVER_CLASS", 119 },
			{ "ATV-DVWK-M_150_LC_ID_NODE_PROTECTION", 120 },
			{ "ATV-DVWK-M_150_LC_ID_ACCESS_TYPE", 121 },
			{ "ATV-DVWK-M_150_LC_ID_ACCESS_MATERIAL", 122 },
			{ "ATV-DVWK-M_150_LC_ID_MEASURING", 123 },
			{ "ATV-DVWK-M_150_LC_ID_NP", 124 },
			{ "ATV-DVWK-M_150_LC_ID_RETAIN_INCIDENCE", 125 },
			{ "ATV-DVWK-M_150_LC_ID_SOIL_GROUP", 126 },
			{ "ATV-DVWK-M_150_LC_ID_STORAGE", 127 },
			{ "ATV-DVWK-M_150_LC_ID_WW_TYPE", 128 },
			{ "ATV-DVWK-M_150_LC_ID_INSP_PURPOSE", 201 },
			{ "ATV-DVWK-M_150_LC_ID_STANDARD", 202 },
			{ "ATV-DVWK-M_150_LC_ID_INSP_TYPE", 203 },
			{ "ATV-DVWK-M_150_LC_ID_WEATHER", 204 },
			{ "ATV-DVWK-M_150_LC_ID_CLEANING", 205 },
			{ "ATV-DVWK-M_150_LC_ID_DRAIN_SYSTEM", 206 },
			{ "ATV-DVWK-M_150_LC_ID_VIDEO_MEDIA", 207 },
			{ "ATV-DVWK-M_150_LC_ID_PHOTO_MEDIA", 208 },
			{ "ATV-DVWK-M_150_BEWERTUNGSKLASSE", 209 },
			{ "ATV-DVWK-M_150_LC_ID_VERTICAL_REF", 210 },
			{ "ATV-DVWK-M_150_LC_ID_RADIAL_REF", 211 },
			{ "ATV-DVWK-M_150_PROC_STAT", 215 }
		};

		/// <summary>
		/// Uses the same codes as the older table but has no codes 1 to 6 or 128, so looking up
		/// those codes in the 2013 inverse finds nothing. Some names differ beyond the prefix; for
		/// example, 117 is BUILDING_TYPE here but NODE_BLD in the older table, and 124 is NODE_PART
		/// here but NP there.
		/// </summary>
		public static Dictionary<string, int> UsrlistListNameRt001Dictionary2013 = new Dictionary<string, int>
		{
			{ "DWA-M150-2013_POS_ACC", 101 },
			{ "DWA-M150-2013_H_ACC", 102 },
			{ "DWA-M150-2013_LC_ID_DRAIN_TYPE", 103 },
			{ "DWA-M150-2013_LC_ID_SECTION_USE", 104 },
			{ "DWA-M150-2013_LC_ID_MATERIAL", 105 },
			{ "DWA-M150-2013_LC_ID_PIPE_SHAPE", 106 },
			{ "DWA-M150-2013_LC_ID_PROFILE_PROTECTION", 107 },
			{ "DWA-M150-2013_LC_ID_SECTION_TYPE", 108 },
			{ "DWA-M150-2013_LC_ID_STATE", 109 },
			{ "DWA-M150-2013_LC_ID_OWNERSHIP", 110 },
			{ "DWA-M150-2013_LC_ID_PROT_AREA", 111 },
			{ "DWA-M150-2013_LC_ID_LOCATION", 112 },
			{ "DWA-M150-2013_LC_ID_GROUND_WATER", 113 },
			{ "DWA-M150-2013_LC_ID_FLOOD_AREA", 114 },
			{ "DWA-M150-2013_LC_ID_PROFILE_STATE", 115 },
			{ "DWA-M150-2013_LC_ID_NODE_TYPE", 116 },
			{ "DWA-M150-2013_LC_ID_BUILDING_TYPE", 117 },
			{ "DWA-M150-2013_LC_ID_SHAPE", 118 },
			{ "DWA-M150-2013_LC_ID_COVER_CLASS", 119 },
			{ "DWA-M150-2013_LC_ID_NODE_PROTECTION", 120 },
			{ "DWA-M150-2013_LC_ID_ACCESS_TYPE", 121 },
			{ "DWA-M150-2013_LC_ID_ACCESS_MATERIAL", 122 },
			{ "DWA-M150-2013_LC_ID_MEASURING", 123 },
			{ "DWA-M150-2013_LC_ID_NODE_PART", 124 },
			{ "DWA-M150-2013_LC_ID_RETAIN_INCIDENCE", 125 },
			{ "DWA-M150-2013_LC_ID_SOIL_GROUP", 126 },
			{ "DWA-M150-2013_LC_ID_STORAGE", 127 },
			{ "DWA-M150-2013_LC_ID_INSP_PURPOSE", 201 },
			{ "DWA-M150-2013_LC_ID_STANDARD", 202 },
			{ "DWA-M150-2013_LC_ID_INSP_TYPE", 203 },
			{ "DWA-M150-2013_LC_ID_WEATHER", 204 },
			{ "DWA-M150-2013_LC_ID_CLEANING", 205 },
			{ "DWA-M150-2013_LC_ID_DRAIN_SYSTEM", 206 },
			{ "DWA-M150-2013_LC_ID_VIDEO_MEDIA", 207 },
			{ "DWA-M150-2013_LC_ID_PHOTO_MEDIA", 208 },
			{ "DWA-M150-2013_BEWERTUNGSKLASSE", 209 },
			{ "DWA-M150-2013_LC_ID_VERTICAL_REF", 210 },
			{ "DWA-M150-2013_LC_ID_RADIAL_REF", 211 },
			{ "DWA-M150-2013_PROC_STAT", 215 }
		};


		public static Dictionary<int, string> Rt001UsrlistListNameDictionary
		{
			get
			{
				// Once the inverse is built, the cached copy is returned as it stands. Entries
				// added to the public forward dictionary after the first read therefore do not
				// appear in it.
				if (m_rt001UsrlistListNameDictionary != null)
				{
					return m_rt001UsrlistListNameDictionary;
				}

				m_rt001UsrlistListNameDictionary = new Dictionary<int, string>();
				// Each pair is flipped; for example, "ATV-DVWK-M_150_POS_ACC" → 101 becomes 101 →
				// "ATV-DVWK-M_150_POS_ACC". Add throws ArgumentException if two names in the
				// forward table share a code.
				foreach (KeyValuePair<string, int> keyValuePair in UsrlistListNameRt001Dictionary)
				{
					m_rt001UsrlistListNameDictionary.Add(keyValuePair.Value, keyValuePair.Key);
				}

				return m_rt001UsrlistListNameDictionary;
			}
		}

		public static Dictionary<int, string> Rt001UsrlistListNameDictionary2013
		{
			get
			{
				// Uses the same build-once-and-cache steps as the older inverse, but over the 2013
				// table; for example, 124 maps back to "DWA-M150-2013_LC_ID_NODE_PART".
				if (m_rt001UsrlistListNameDictionary2013 != null)
				{
					return m_rt001UsrlistListNameDictionary2013;
				}

				m_rt001UsrlistListNameDictionary2013 = new Dictionary<int, string>();
				foreach (KeyValuePair<string, int> keyValuePair in UsrlistListNameRt001Dictionary2013)
				{
					m_rt001UsrlistListNameDictionary2013.Add(keyValuePair.Value, keyValuePair.Key);
				}

				return m_rt001UsrlistListNameDictionary2013;
			}
		}
    }
}
