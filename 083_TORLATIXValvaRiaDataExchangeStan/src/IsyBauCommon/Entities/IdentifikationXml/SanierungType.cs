/*
 * Describes a rehabilitation measure: label, order number, start, end, acceptance and warranty
 * dates, method, scope, building part, clear widths, tightness test, depreciation period, comment,
 * location and material values.
 */
using System;
using System.Xml.Serialization;
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable]
	public class SanierungType
	{
		public string BezeichnungMassnahme { get; set; }

		[XmlElement(DataType = "integer")]
		public string Auftragskennung { get; set; }

        /// <summary>
        /// DataType date writes only the year-month-day part and drops the time. Because of the
        /// Specified flag, an unset default DateTime is not emitted while the flag is false.
        /// </summary>
        [XmlElement(DataType = "date")]
		public DateTime Ausfuehrungsbeginn { get; set; }

        [XmlIgnore]
		public bool AusfuehrungsbeginnSpecified { get; set; }

		[XmlElement(DataType = "date")]
		public DateTime Ausfuehrungsende { get; set; }
        [XmlIgnore]
		public bool AusfuehrungsendeSpecified { get; set; }

		[XmlElement(DataType = "date")]
		public DateTime Abnahmedatum { get; set; }

        [XmlIgnore]
		public bool AbnahmedatumSpecified { get; set; }

		[XmlElement(DataType = "date")]
		public DateTime Gewaehrleistungsende { get; set; }

        [XmlIgnore]
		public bool GewaehrleistungsendeSpecified { get; set; }

		public string Verfahrensbezeichnung { get; set; }

		[XmlElement(DataType = "integer")]
		public string Sanierungsumfang { get; set; }

		public string Bauwerksteil { get; set; }

		[XmlElement(DataType = "integer")]
		public string LichteWeite1 { get; set; }

		[XmlElement(DataType = "integer")]
		public string LichteWeite2 { get; set; }

		public string Profilkennziffer_Bauteilform { get; set; }

		public string Dichtheitspruefung { get; set; }

		/// <summary>
		/// Dichtheitspruefung is a string but still has a Specified flag, so its text is left out
		/// whenever the flag is false.
		/// </summary>
		[XmlIgnore]
        public bool DichtheitspruefungSpecified { get; set; }

		[XmlElement(DataType = "integer")]
        public string Abschreibungszeitraum { get; set; }

        [XmlElement(DataType = "token")]
        public string Kommentar { get; set; }

        public LagedatenType Lagedaten { get; set; }

		public MaterialkennwerteType MaterialKennwerte { get; set; }
    }
}
