/*
 * Deserialization target for a Kanal element, held entirely as strings over the shared base
 * fields. XmlElement maps the two Nutzungsart properties to underscored element names, so renaming
 * them in C# does not change the XML.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    [Serializable]
    [XmlRootAttribute("Kanal", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class Kanal : InterlisAbwasserBase
    {
        public string Baujahr { get; set; }
        public string BaulicherZustand { get; set; }
        public string Baulos { get; set; }
        public string Standortname { get; set; }
        public string Status { get; set; }
        public string FunktionHierarchisch { get; set; }
        public string FunktionHydraulisch { get; set; }
        [XmlElement("Nutzungsart_geplant")] public string NutzungsartGeplant { get; set; }
        [XmlElement("Nutzungsart_Ist")] public string NutzungsartIst { get; set; }
        public string Rohrlaenge { get; set; }
    }
}
