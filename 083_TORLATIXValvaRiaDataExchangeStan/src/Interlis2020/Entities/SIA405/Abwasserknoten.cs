/*
 * Abwasserknoten entity with an AbwasserbauwerkRef reference, a Lage position and a Sohlenkote
 * value kept as an unparsed string.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405
{
    [Serializable]
    [System.Xml.Serialization.XmlRootAttribute("Abwasserknoten", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class Abwasserknoten : InterlisAbwasserBase
    {
        [System.Xml.Serialization.XmlElement("AbwasserbauwerkRef")]
        public InterlisRef AbwasserbauwerkRef { get; set; }

        public Lage Lage { get; set; }

        public string Sohlenkote { get; set; }
    }
}
