/*
 * Wrapper holding one nested MetaattributeBase, which carries Datenherr, Datenlieferant and the
 * Letzte_Aenderung element as strings; InterlisAbwasserBase uses it for each object's metadata.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    public class Metaattribute
    {
        public MetaattributeBase MetaattributeBase { get; set; }
    }

    /// <summary>
    /// STRUCTURE CLASS: http://www.interlis.ch/INTERLIS2.3.Stuktur.Metaattribute
    /// </summary>
    public class MetaattributeBase
    {
        public string Datenherr { get; set; }
        public string Datenlieferant { get; set; }
        [XmlElementAttribute("Letzte_Aenderung")] public string LetzteAenderung { get; set; }
    }
}
