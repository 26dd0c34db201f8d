/*
 * Normschacht entity with string attributes such as Baujahr, Status, Dimension1, Dimension2 and
 * Material. InterlisList also deserializes Spezialbauwerk and Versickerungsanlage elements into
 * this type, so such objects fill only the fields whose element names match.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405
{
    [Serializable]
    [System.Xml.Serialization.XmlRootAttribute("Normschacht", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class Normschacht : InterlisAbwasserBase
    {
        public string Baujahr { get; set; }

        public string BaulicherZustand { get; set; }

        public string Baulos { get; set; }

        public string Standortname { get; set; }

        public string Status { get; set; }

        public string Zugaenglichkeit { get; set; }

        public string Dimension1 { get; set; }

        public string Dimension2 { get; set; }

        public string Funktion { get; set; }

        public string Material { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Nutzungsart_Ist")]
        public string NutzungsartIst { get; set; }

        public string FunktionHierarchisch { get; set; }
    }
}
