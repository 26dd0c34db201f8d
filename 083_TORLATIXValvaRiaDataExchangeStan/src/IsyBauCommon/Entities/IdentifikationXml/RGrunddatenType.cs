/*
 * Holds a pipe's master data: inflow and outflow nodes with their type and branch, profile origin,
 * size and shape, material, lining, single pipe length, channel kind and connection data. Numeric
 * codes are strings typed xs:integer, so their text is kept exactly as read and null leaves them
 * out.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System;
using System.Xml.Serialization;
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable]
	public class RGrunddatenType
	{
		public string KnotenZulauf { get; set; }

		[XmlElement(DataType = "integer")]
		public string KnotenZulaufTyp { get; set; }

		public string KnotenZulaufStrang { get; set; }

		public string KnotenAblauf { get; set; }

		[XmlElement(DataType = "integer")]
		public string KnotenAblaufTyp { get; set; }

		public string KnotenAblaufStrang { get; set; }

		[XmlElement(DataType = "integer")]
		public string HerkunftProfilmasse { get; set; }

		[XmlElement(DataType="integer")]
		public string Profilhoehe { get; set; }

		[XmlElement(DataType="integer")]
		public string Profilbreite { get; set; }

		[XmlElement(DataType = "integer")]
		public string Profilart { get; set; }

		[XmlElement(DataType = "integer")]
		public string HerkunftMaterial { get; set; }

		public string Material { get; set; }

		public string Innenschutz { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Regeleinzelrohrlaenge { get; set; }

		/// <summary>
		/// Regeleinzelrohrlaenge is written only when this is true; otherwise the default 0 would
		/// always be emitted.
		/// </summary>
		[XmlIgnore]
		public bool RegeleinzelrohrlaengeSpecified { get; set; }

		[XmlElement(DataType = "integer")]
		public string ArtAuskleidung { get; set; }

		/// <summary>
		/// Controls whether the ArtAuskleidung string is written at all, independently of whether
		/// it holds text.
		/// </summary>
		[XmlIgnore]
		public bool ArtAuskleidungSpecified { get; set; }

		public string Kanalart { get; set; }

		public AnschlussType Anschlussdaten { get; set; }
	}
}
