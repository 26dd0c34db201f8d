/*
 * Holds Datenherr, Datenlieferant and Letzte_Aenderung as raw strings; the last needs an explicit
 * element name because of its underscore.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405
{
    public class MetaattributeBase
    {
        public string Datenherr { get; set; }
        public string Datenlieferant { get; set; }

        [System.Xml.Serialization.XmlElement("Letzte_Aenderung")]
        public string LetzteAenderung { get; set; }
    }
}
