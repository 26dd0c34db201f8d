/*
 * Deckel entity linked by AbwasserbauwerkRef, with a Lage position and attributes such as Kote,
 * Durchmesser and Material, all held as unparsed strings.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405
{
    [Serializable]
    [System.Xml.Serialization.XmlRootAttribute("Deckel", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class Deckel : InterlisAbwasserBase
    {
        [System.Xml.Serialization.XmlElement("AbwasserbauwerkRef")]
        public InterlisRef AbwasserbauwerkRef { get; set; }

        public string Deckelform { get; set; }

        public string Durchmesser { get; set; }

        public string Entlueftung { get; set; }

        public string Fabrikat { get; set; }

        public string Kote { get; set; }

        public Lage Lage { get; set; }

        public string Material { get; set; }

        public string Schlammeimer { get; set; }

        public string Verschluss { get; set; }
    }
}
