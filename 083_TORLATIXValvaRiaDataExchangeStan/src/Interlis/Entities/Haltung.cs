/*
 * Deserialization target for a Haltung element; it refers to other objects only through
 * InterlisRef values, and its geometry sits in a Verlauf polyline.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    [Serializable]
    [XmlRootAttribute("Haltung", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class Haltung : InterlisAbwasserBase
    {
        /// <summary>
        /// XmlElement fixes the exact element names, including lowercase vonHaltungspunktRef and
        /// nachHaltungspunktRef and the underscored Lichte_Hoehe, which differ from the C# property
        /// names.
        /// </summary>
        [XmlElementAttribute("AbwasserbauwerkRef")] public InterlisRef AbwasserbauwerkRef { get; set; }
        public string Innenschutz { get; set; }
        public string LaengeEffektiv { get; set; }
        public string Lagebestimmung { get; set; }
        [XmlElementAttribute("Lichte_Hoehe")] public string LichteHoehe { get; set; }
        public string Material { get; set; }
        [XmlElementAttribute("RohrprofilRef")] public InterlisRef RohrprofilRef { get; set; }
        [XmlElementAttribute("vonHaltungspunktRef")] public InterlisRef VonHaltungspunktRef { get; set; }
        [XmlElementAttribute("nachHaltungspunktRef")] public InterlisRef NachHaltungspunktRef { get; set; }
        public Verlauf Verlauf { get; set; }
    }
}
