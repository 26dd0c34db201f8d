/*
 * Maps one Deckel element onto an object through XmlSerializer and inherits TID and OBJ_ID
 * handling from InterlisAbwasserBase. Every field except Lage and the reference stays a plain
 * string, so values are kept as text and are not parsed.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    [Serializable]
    [XmlRootAttribute("Deckel", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class Deckel : InterlisAbwasserBase
    {
        /// <summary>
        /// REF attribute that points at the object this Deckel belongs to.
        /// </summary>
        [XmlElementAttribute("AbwasserbauwerkRef")]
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
