/*
 * Haltung entity that links an Abwasserbauwerk, a Rohrprofil, and its von and nach Haltungspunkt
 * objects by reference. It also carries a Verlauf polyline and string attributes such as
 * LaengeEffektiv and Material.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405
{
    [Serializable]
    [System.Xml.Serialization.XmlRootAttribute("Haltung", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class Haltung : InterlisAbwasserBase
    {
        [XmlElement("AbwasserbauwerkRef")]
        public InterlisRef AbwasserbauwerkRef { get; set; }

        public string Innenschutz { get; set; }

        public string LaengeEffektiv { get; set; }

        public string Lagebestimmung { get; set; }

        [System.Xml.Serialization.XmlElement("Lichte_Hoehe")]
        public string LichteHoehe { get; set; }

        public string Material { get; set; }

        [System.Xml.Serialization.XmlElement("RohrprofilRef")]
        public InterlisRef RohrprofilRef { get; set; }

        /// <summary>
        /// These XML names start lowercase, so the explicit element names are needed for the
        /// properties to bind.
        /// </summary>
        [System.Xml.Serialization.XmlElement("vonHaltungspunktRef")] public InterlisRef VonHaltungspunktRef { get; set; }

        [System.Xml.Serialization.XmlElement("nachHaltungspunktRef")]
        public InterlisRef NachHaltungspunktRef { get; set; }

        public Verlauf Verlauf { get; set; }
    }
}
