/*
 * Holds one pump record for XML exchange. XmlSerializer maps each public property to an element
 * and skips those marked XmlIgnore. Each decimal that has a companion ...Specified flag is written
 * only when that flag is true. UebergeordnetesBauwerk links the pump to its parent structure.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System;
using System.Xml.Serialization;
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable]
	public class PumpeType
	{
		public PumpeType()
		{
			// Gives each instance a fresh key, including objects built by deserialization, because
			// the key is XmlIgnore and never read from XML.
			NodeBuildingPk = Guid.NewGuid();
		}

		[XmlIgnore]
		public Guid NodeBuildingPk { get; set; }

		[XmlElement(DataType="integer")]
		public string Pumpenart { get; set; }

		[DecimalFormatter("0.00")]
		public decimal FoerderhoeheGesamt { get; set; }

		[XmlIgnore]
		public bool FoerderhoeheGesamtSpecified { get; set; }

		[DecimalFormatter("0.00")]
		public decimal FoerderhoeheManometrisch { get; set; }

		[XmlIgnore]
		public bool FoerderhoeheManometrischSpecified { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Leistungsaufnahme { get; set; }

		[XmlIgnore]
		public bool LeistungsaufnahmeSpecified { get; set; }

		[DecimalFormatter("0.000")]
		public decimal Leistung { get; set; }

		[XmlIgnore]
		public bool LeistungSpecified { get; set; }

		public UeberBauwerkType UebergeordnetesBauwerk { get; set; }
	}
}
