/*
 * Carries the order data of an inspection for the XmlSerializer. The two DateTime values are
 * written as xs:date, which drops the time part.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable()]
	public class AuftragType
	{
		public string Auftragsbezeichnung { get; set; }
		public string Auftragsnummer { get; set; }
		[XmlElement(DataType = "integer")]
		public string Auftragskennung { get; set; }
		[XmlElement(DataType = "date")]
		public DateTime Auftragsdatum { get; set; }
		/// <summary>
		/// DateTime cannot be null, so this flag is the only way to leave Auftragsdatum out. A
		/// default DateTime is written whenever the flag is true.
		/// </summary>
		[XmlIgnoreAttribute()]
		public bool AuftragsdatumSpecified { get; set; }
		[XmlElement(DataType = "integer")]
		public string Auftragsart { get; set; }
		public string Inspektionsort { get; set; }
		[XmlElement(DataType = "integer")]
		public string Inspektionszweck { get; set; }
		[XmlElement(DataType = "integer")]
		public string Kodiersystem { get; set; }
		public string Auftragnehmer { get; set; }
		public string Systemname { get; set; }
		public string Version { get; set; }
		[XmlElement(DataType = "date")]
		public DateTime InspektionsdatumEnde { get; set; }
		[XmlIgnoreAttribute()]
		public bool InspektionsdatumEndeSpecified { get; set; }
	}
}
