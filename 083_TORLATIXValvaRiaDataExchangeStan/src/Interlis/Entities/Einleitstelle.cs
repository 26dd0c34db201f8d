/*
 * Deserialization target for an Einleitstelle element, adding only Baujahr and Status to the
 * shared base fields, both kept as text.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    [Serializable]
    [XmlRootAttribute("Einleitstelle", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class Einleitstelle : InterlisAbwasserBase
    {
        public string Baujahr { get; set; }
        public string Status { get; set; }
    }
}
