/*
 * Kanal entity with string attributes such as Baujahr, Status, Rohrlaenge, FunktionHierarchisch
 * and FunktionHydraulisch; the two Nutzungsart properties need explicit element names because
 * their XML names contain underscores.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405
{
    [Serializable]
    [System.Xml.Serialization.XmlRootAttribute("Kanal", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class Kanal : InterlisAbwasserBase
    {
        public string Baujahr { get; set; }

        public string BaulicherZustand { get; set; }

        public string Baulos { get; set; }

        public string Standortname { get; set; }

        public string Status { get; set; }

        public string FunktionHierarchisch { get; set; }

        public string FunktionHydraulisch { get; set; }

        [System.Xml.Serialization.XmlElement("Nutzungsart_geplant")]
        public string NutzungsartGeplant { get; set; }
        
        [System.Xml.Serialization.XmlElement("Nutzungsart_Ist")]
        public string NutzungsartIst { get; set; }

        public string Rohrlaenge { get; set; }
    }
}
