/*
 * Describes a gate valve: function, type, width, zero position, maximum lift and travel speed.
 * UebergeordnetesBauwerk links it to its parent structure. The four decimals reach the XML only
 * when their Specified flags are true. NodeBuildingPk is a per-instance key that is not
 * serialized.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System;
using System.Xml.Serialization;
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable]
	public class SchieberType
	{
		public SchieberType()
		{ 
			NodeBuildingPk = Guid.NewGuid();
		}

		[XmlIgnore]
		public Guid NodeBuildingPk { get; set; }

		[XmlElement(DataType = "integer")]
		public string SchieberFunktion { get; set; }

		[XmlElement(DataType = "integer")]
		public string Schieberart { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Schieberbreite { get; set; }

		[XmlIgnore]
		public bool SchieberbreiteSpecified { get; set; }

		[DecimalFormatter("0.00")]
		public decimal SchieberNulllage { get; set; }

		[XmlIgnore]
		public bool SchieberNulllageSpecified { get; set; }

		[DecimalFormatter("0.00")]
		public decimal HubhoeheMax { get; set; }

		[XmlIgnore]
		public bool HubhoeheMaxSpecified { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Verfahrgeschwindigkeit { get; set; }

		[XmlIgnore]
		public bool VerfahrgeschwindigkeitSpecified { get; set; }

		public UeberBauwerkType UebergeordnetesBauwerk { get; set; }
	}
}
