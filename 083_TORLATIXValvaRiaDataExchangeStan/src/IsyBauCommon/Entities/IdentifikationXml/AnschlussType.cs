/*
 * Describes one connection point along an edge. Entfernung is written only when
 * EntfernungSpecified is true, and Kommentar is typed as an xs:token string.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable()]
    public class AnschlussType
	{
		public string Objektbezeichnung { get; set; }

		[XmlElement(DataType = "integer")]
		public string Kantentyp { get; set; }

		public string Strang { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Entfernung { get; set; }

		[XmlIgnoreAttribute()]
		public bool EntfernungSpecified { get; set; }

		public string AnschlussArt { get; set; }

		public string Fixierung { get; set; }

		[XmlElement(DataType = "token")]
		public string Kommentar { get; set; }
	}
}
