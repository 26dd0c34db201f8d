/*
 * Groups covers so that each list item becomes a Deckel element directly inside, with no wrapper
 * element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	public class Abdeckungen
	{
		[XmlElement("Deckel")]
		public List<DeckelType> Deckels { get; set; } = new List<DeckelType>();
	}
}
