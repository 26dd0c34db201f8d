/*
 * Einleitstelle entity that adds only Baujahr and Status, both strings, to the shared identity and
 * description fields.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405
{
    [Serializable]
    [System.Xml.Serialization.XmlRootAttribute("Einleitstelle", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class Einleitstelle : InterlisAbwasserBase
    {
        public string Baujahr { get; set; }

        public string Status { get; set; }
    }
}
