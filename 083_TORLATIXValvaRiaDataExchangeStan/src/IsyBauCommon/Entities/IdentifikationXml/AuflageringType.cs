/*
 * Pairs the count and height of support rings, both kept as strings and written as xs:integer.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	public class AuflageringType
	{
		[XmlElement(DataType = "integer")]
		public string AnzahlAuflageringe { get; set; }

		[XmlElement(DataType = "integer")]
		public string HoeheAuflageringe { get; set; }
	}
}
