/*
 * Haltungspunkt entity with Kote, a Lage position, Auslaufform and Lage_Anschluss text, and an
 * AbwassernetzelementRef reference.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405
{
    [Serializable]
    [System.Xml.Serialization.XmlRootAttribute("Haltungspunkt", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class Haltungspunkt : InterlisAbwasserBase
    {
        public string Auslaufform { get; set; }

        public string Kote { get; set; }

        public Lage Lage { get; set; }

        [System.Xml.Serialization.XmlElement("Lage_Anschluss")]
        public string LageAnschluss { get; set; }

        [System.Xml.Serialization.XmlElement("AbwassernetzelementRef")]
        public InterlisRef AbwassernetzelementRef { get; set; }
    }
}
