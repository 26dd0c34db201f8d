/*
 * Deserialization target for a Haltungspunkt element with a Kote string, a Lage point and an
 * AbwassernetzelementRef reference; XmlElement maps Lage_Anschluss to LageAnschluss.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    [Serializable]
    [XmlRootAttribute("Haltungspunkt", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class Haltungspunkt : InterlisAbwasserBase
    {
        public string Auslaufform { get; set; }
        public string Kote { get; set; }
        public Lage Lage { get; set; }
        [XmlElementAttribute("Lage_Anschluss")] public string LageAnschluss { get; set; }
        [XmlElementAttribute("AbwassernetzelementRef")] public InterlisRef AbwassernetzelementRef { get; set; }
    }
}
