/*
 * Carries the height reference system name as a single string element.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable()]
	public class AllgGeometrieType
	{
		public string CRSHoehe { get; set; }
	}
}
