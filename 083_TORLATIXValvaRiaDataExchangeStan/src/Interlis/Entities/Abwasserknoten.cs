/*
 * A wastewater node in the INTERLIS 2.3 namespace: a reference to its structure, an optional
 * position, and a bottom level held as preformatted text.
 */
using System;
using System.Xml.Serialization;


namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    [Serializable()]
    [XmlRoot("Abwasserknoten", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class Abwasserknoten : InterlisAbwasserBase
    {
        [XmlElement("AbwasserbauwerkRef")]
        public InterlisRef AbwasserbauwerkRef { get; set; }

        public Lage Lage { get; set; }

        public string Sohlenkote { get; set; }
    }
}
