/*
 * Describes a starch separator by nominal size, total storage and fresh water, with a per-instance
 * NodeBuildingPk that is not serialized.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System;
using System.Xml.Serialization;
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable]
	public class StaerkeabscheiderType
	{
		public StaerkeabscheiderType()
		{
			NodeBuildingPk = Guid.NewGuid();
		}

		[XmlIgnore]
		public Guid NodeBuildingPk { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Nenngroesse { get; set; }

		/// <summary>
		/// Nenngroesse is written only when this flag is true.
		/// </summary>
		[XmlIgnore]
		public bool NenngroesseSpecified { get; set; }

		[XmlElement(DataType = "integer")]
		public string GesamtSpeicher { get; set; }

		[XmlElement(DataType = "integer")]
		public string Frischwasser { get; set; }
	}
}
