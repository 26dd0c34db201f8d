/*
 * Holds the cover data of one element for the XmlSerializer. The integer-typed strings are written
 * as xs:integer. Each decimal size and Schmutzfaenger has a companion ...Specified flag that
 * decides whether the element is written and is set when it is read.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable()]
	public class AbdeckungType
	{
		public string Deckelform { get; set; }
		[XmlElement(DataType = "integer")]
		public string Deckeltyp { get; set; }
		[DecimalFormatter("0.00")]
		public decimal LaengeDeckel { get; set; }
		/// <summary>
		/// The flag is XmlIgnore'd so that it only steers output. A LaengeDeckel of 0 is still
		/// omitted unless this flag is true.
		/// </summary>
		[XmlIgnoreAttribute()]
		public bool LaengeDeckelSpecified { get; set; }
		[DecimalFormatter("0.00")]
		public decimal BreiteDeckel { get; set; }
		[XmlIgnoreAttribute()]
		public bool BreiteDeckelSpecified { get; set; }
		public string Abdeckungsklasse { get; set; }
		public string MaterialAbdeckung { get; set; }
		[XmlElement(DataType = "integer")]
		public string AnzahlAuflageringe { get; set; }
		[XmlElement(DataType = "integer")]
		public string HoeheAuflageringe { get; set; }
		public string Schmutzfaenger { get; set; }
		[XmlIgnoreAttribute()]
		public bool SchmutzfaengerSpecified { get; set; }        
    }
}
