/*
 * Holds two plain string elements, a point identifier and a handover point.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable()]
	public class AnschlusspunktType
	{
		public string Punktkennung { get; set; }
		public string Uebergabepunkt { get; set; }
	}
}
