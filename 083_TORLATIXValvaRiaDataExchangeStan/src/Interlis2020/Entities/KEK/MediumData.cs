/*
 * XML-serializable medium record in the INTERLIS 2.3 namespace that extends MediumDataBase with
 * two reference nodes and a LetzteAenderung string, which XmlElement maps to the element name
 * Letzte_Aenderung.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.KEK;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.KEK
{
    [XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class MediumData : MediumDataBase
    {

        [XmlElement(ElementName = "Letzte_Aenderung")]
        public string LetzteAenderung { get; set; }

        public ReferenceNode DatenherrRef { get; set; }

        public ReferenceNode DatenlieferantRef { get; set; }
    }
}
