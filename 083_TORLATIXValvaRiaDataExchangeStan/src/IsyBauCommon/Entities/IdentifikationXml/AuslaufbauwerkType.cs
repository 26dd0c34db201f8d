/*
 * Describes an outlet structure for the XmlSerializer. Its dimensions are decimals with
 * ...Specified flags, and its codes are written as xs:integer strings. It also carries
 * NodeBuildingPk, a key that exists only in memory.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable()]
	public class AuslaufbauwerkType
	{
        /// <summary>
        /// Every new instance gets a fresh Guid, including those the XmlSerializer creates while
        /// reading. The key therefore does not survive a write and read of the same object.
        /// </summary>
        public AuslaufbauwerkType()
        {
            NodeBuildingPk = System.Guid.NewGuid();
        }

        /// <summary>
        /// It is not written to XML, so it can only link objects within one run.
        /// </summary>
        [XmlIgnoreAttribute()]
        public Guid NodeBuildingPk { get; set; }

		[XmlElement(DataType = "integer")]
		public string ArtAuslaufbauwerk { get; set; }

		[XmlElement(DataType = "integer")]
		public string Einleitungsart { get; set; }

		[XmlElement(DataType = "integer")]
		public string Schutzgitter { get; set; }

		[XmlElement(DataType = "integer")]
		public string Sohlsicherung { get; set; }

		[XmlElement(DataType = "integer")]
		public string Boeschungssicherung { get; set; }

		public string Material { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Neigung { get; set; }

		[XmlIgnoreAttribute()]
		public bool NeigungSpecified { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Laenge { get; set; }

		[XmlIgnoreAttribute()]
		public bool LaengeSpecified { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Breite { get; set; }

		[XmlIgnoreAttribute()]
		public bool BreiteSpecified { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Hoehe { get; set; }

		[XmlIgnoreAttribute()]
		public bool HoeheSpecified { get; set; }
	}
}
