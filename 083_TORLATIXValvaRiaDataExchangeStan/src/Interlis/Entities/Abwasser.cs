/*
 * Holds the SIA405 wastewater object lists that XmlSerializer writes as repeated child elements,
 * one qualified element name per object class. Every list starts as an empty InterlisList rather
 * than null. HasData tells a caller whether the model carries any object worth exporting.
 */
using System.Xml.Serialization;


namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
	/// <summary>
	/// Model SIA405 Abwasser
	/// </summary>
	public class Abwasser
	{
		[XmlElement("SIA405_ABWASSER_2015_LV95.SIA405_Abwasser.Kanal")]
		public InterlisList<Kanal> Kanal { get; set; } = new InterlisList<Kanal>();

		[XmlElement("SIA405_ABWASSER_2015_LV95.SIA405_Abwasser.Haltung")]
		public InterlisList<Haltung> Haltung { get; set; } = new InterlisList<Haltung>();

		[XmlElement("SIA405_ABWASSER_2015_LV95.SIA405_Abwasser.Haltungspunkt")]
		public InterlisList<Haltungspunkt> Haltungspunkt { get; set; } = new InterlisList<Haltungspunkt>();

		[XmlElement("SIA405_ABWASSER_2015_LV95.SIA405_Abwasser.Normschacht")]
		public InterlisList<Normschacht> Normschacht { get; set; } = new InterlisList<Normschacht>();

		[XmlElement("SIA405_ABWASSER_2015_LV95.SIA405_Abwasser.Abwasserknoten")]
		public InterlisList<Abwasserknoten> Abwasserknoten { get; set; } = new InterlisList<Abwasserknoten>();

		[XmlElement("SIA405_ABWASSER_2015_LV95.SIA405_Abwasser.Deckel")]
		public InterlisList<Deckel> Deckel { get; set; } = new InterlisList<Deckel>();

		[XmlElement("SIA405_ABWASSER_2015_LV95.SIA405_Abwasser.Rohrprofil")]
		public InterlisList<Rohrprofil> Rohrprofil { get; set; } = new InterlisList<Rohrprofil>();

        [XmlElement("SIA405_ABWASSER_2015_LV95.SIA405_Abwasser.Einleitstelle")]
        public InterlisList<Einleitstelle> Einleitstelle { get; set; } = new InterlisList<Einleitstelle>();

		/// <summary>
		/// Wether Abwasser model as data for export
		/// </summary>
		public bool HasData()
		{
			// A null list gives a null Count, and null > 0 is false, so a null list counts as
			// empty. The result is true as soon as any of the eight lists holds one element. For
			// example, one Deckel and nothing else gives true.
			if (Kanal?.Count > 0 ||
				Haltung?.Count > 0 ||
				Haltungspunkt?.Count > 0 ||
				Normschacht?.Count > 0 ||
				Abwasserknoten?.Count > 0 ||
				Deckel?.Count > 0 ||
				Rohrprofil?.Count > 0 ||
				Einleitstelle?.Count > 0)
			{
				return true;
			}

			return false;
		}
	}
}
