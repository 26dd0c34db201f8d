/*
 * Maps the SIA405 Abwasser basket as eight lists, one per object class, each bound to its fully
 * qualified INTERLIS element name. The lists start empty and are appended to by
 * InterlisStandardModel.Merge. HasData reports whether the basket holds any object.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405
{
    public class Abwasser
    {
        [XmlElement("SIA405_ABWASSER_2015_LV95.SIA405_Abwasser.Kanal")]
        public InterlisList<Kanal> Kanal { get; set; } = new InterlisList<Kanal>();

        [XmlElement("SIA405_ABWASSER_2015_LV95.SIA405_Abwasser.Haltung")]
        public InterlisList<Haltung> Haltung { get; set; } = new InterlisList<Haltung>();

        [XmlElement("SIA405_ABWASSER_2015_LV95.SIA405_Abwasser.Haltungspunkt")]
        public InterlisList<Haltungspunkt> Haltungspunkt { get; set; } = new InterlisList<Haltungspunkt>();

        /// <summary>
        /// When this list is filled through InterlisList.AddRange, Spezialbauwerk and
        /// Versickerungsanlage elements also land in it, not only Normschacht elements.
        /// </summary>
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

        public bool HasData()
        {
            // True as soon as one list has an element; null lists count as empty because a null
            // Count compares as false, so all-empty or all-null lists give false.
            return Kanal?.Count > 0 || Haltung?.Count > 0 || Haltungspunkt?.Count > 0 ||
                   Normschacht?.Count > 0 || Abwasserknoten?.Count > 0 || Deckel?.Count > 0 ||
                   Rohrprofil?.Count > 0 || Einleitstelle?.Count > 0;
        }
    }
}
