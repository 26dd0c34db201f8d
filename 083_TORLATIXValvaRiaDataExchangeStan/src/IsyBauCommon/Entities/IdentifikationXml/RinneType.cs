/*
 * Carries only the function code of a channel, a string written as xs:integer and left out when
 * null.
 */
using System;
using System.Xml.Serialization;
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable]
	public class RinneType
	{
		[XmlElement(DataType = "integer")]
		public string RinnenFunktion { get; set; }
	}
}
