/*
 * Deserialization target for a Normschacht element, with every field a plain string. InterlisList
 * also maps Spezialbauwerk and Versickerungsanlage elements onto this type, and XmlSerializer
 * drops their children that have no matching property here.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    [Serializable]
    [XmlRootAttribute("Normschacht", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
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
        [XmlElementAttribute(ElementName = "Nutzungsart_Ist")] public string NutzungsartIst { get; set; }
        public string FunktionHierarchisch { get; set; }
    }
}
