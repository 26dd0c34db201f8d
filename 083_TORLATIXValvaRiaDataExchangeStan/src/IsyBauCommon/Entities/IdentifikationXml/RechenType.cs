/*
 * Describes a screen: type, grid, installation, optional width, length and height, cleaner access
 * and material. UebergeordnetesBauwerk ties it to its parent structure. Each dimension is emitted
 * only when its Specified flag is true. NodeBuildingPk is a per-instance key that is never
 * serialized.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System;
using System.Xml.Serialization;
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{

	[Serializable]
	public class RechenType
	{
		public RechenType()
		{
			NodeBuildingPk = Guid.NewGuid();
		}

		[XmlIgnore]
		public Guid NodeBuildingPk { get; set; }

		[XmlElement(DataType = "integer")]
		public string Rechentyp { get; set; }

		[XmlElement(DataType = "integer")]
		public string Rechenrost { get; set; }

		[XmlElement(DataType = "integer")]
		public string Aufstellungsart { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Breite { get; set; }

		[XmlIgnore]
		public bool BreiteSpecified { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Laenge { get; set; }

		[XmlIgnore]
		public bool LaengeSpecified { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Hoehe { get; set; }

		[XmlIgnore]
		public bool HoeheSpecified { get; set; }

		[XmlElement(DataType = "integer")]
		public string Reinigereingriff { get; set; }

		public string Material { get; set; }

		public UeberBauwerkType UebergeordnetesBauwerk { get; set; }
	}
}
