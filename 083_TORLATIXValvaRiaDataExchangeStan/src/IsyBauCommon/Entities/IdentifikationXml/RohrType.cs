/*
 * Describes one pipe inspection: line type, direction, reference point, inspected length, kind,
 * video reference, master data, the list of observations and an assessment. InspectionPk is a
 * per-instance key that never appears in the XML.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable]
	public class RohrType
	{
		private List<RZustandType> m_inspektionsdatenField;

		public RohrType()
		{
			this.InspectionPk = Guid.NewGuid();
		}

		[XmlIgnore]
		public Guid InspectionPk { get; set; }

		[XmlElement(DataType = "integer")]
		public string Rohrleitungstyp { get; set; }

		public string Inspektionsrichtung { get; set; }

		[XmlElement(DataType = "integer")]
		public string BezugspunktLage { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Inspektionslaenge { get; set; }

		[XmlIgnore]
		public bool InspektionslaengeSpecified { get; set; }

		[XmlElement(DataType = "integer")]
		public string Inspektionsart { get; set; }

		[XmlElement(DataType="integer")]
		public string ArtVideoreferenz { get; set; }

		public RGrunddatenType RGrunddaten { get; set; }

		/// <summary>
		/// Serialized as an Inspektionsdaten wrapper holding one RZustand element per observation,
		/// in list order; a null list writes nothing. Each RZustandType carries its own
		/// ObservationPk.
		/// </summary>
		[XmlArrayItem("RZustand", IsNullable=false)]
		public List<RZustandType> Inspektionsdaten
		{
			get
			{
				return m_inspektionsdatenField;
			}
			set
			{
				m_inspektionsdatenField = value;
			}
		}

		public BewertungType Bewertung { get; set; }
	}
}
