/*
 * Describes a pumping station: floor area, maximum dimensions, volumes above and below ground, and
 * its covers. Each decimal is written only when its Specified flag is true. NodeBuildingPk is an
 * in-memory key that never reaches the XML.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable]
	public class PumpwerkType
	{
		private List<DeckelType> m_deckelField;

		public PumpwerkType()
		{
			NodeBuildingPk = Guid.NewGuid();
		}

		[XmlIgnore]
		public Guid NodeBuildingPk { get; set; }

		[DecimalFormatter("0.000")]
		public decimal Grundflaeche { get; set; }

		[XmlIgnore]
		public bool GrundflaecheSpecified { get; set; }

		[DecimalFormatter("0.000")]
		public decimal MaxLaenge { get; set; }

		[XmlIgnore]
		public bool MaxLaengeSpecified { get; set; }

		[DecimalFormatter("0.000")]
		public decimal MaxBreite { get; set; }

		[XmlIgnore]
		public bool MaxBreiteSpecified { get; set; }

		[DecimalFormatter("0.000")]
		public decimal MaxHoehe { get; set; }

		[XmlIgnore]
		public bool MaxHoeheSpecified { get; set; }

		[DecimalFormatter("0.000")]
		public decimal RaumHochbau { get; set; }

		[XmlIgnore]
		public bool RaumHochbauSpecified { get; set; }

		[DecimalFormatter("0.000")]
		public decimal RaumTiefbau { get; set; }

		[XmlIgnore]
		public bool RaumTiefbauSpecified { get; set; }

		/// <summary>
		/// Kept as a string so xs:integer text passes through unchanged; null leaves the element
		/// out. Nothing checks it against the number of entries in Deckel.
		/// </summary>
		[XmlElement(DataType="integer")]
		public string AnzahlDeckel { get; set; }

		/// <summary>
		/// XmlElement on a list writes each cover as a sibling Deckel element with no wrapper; a
		/// null list writes nothing.
		/// </summary>
		[XmlElement("Deckel")]
		public List<DeckelType> Deckel
		{
			get
			{
				return m_deckelField;
			}
			set
			{
				m_deckelField = value;
			}
		}
	}
}
