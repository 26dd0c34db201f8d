/*
 * XML-serializable inspection record in the INTERLIS 2.3 namespace that extends InspectionDataBase
 * with three reference nodes: DatenherrRef, DatenlieferantRef and Ausfuehrende_FirmaRef, each
 * serialized as a child element.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.KEK;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.KEK
{
    [XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class InspectionData : InspectionDataBase
    {

        public ReferenceNode DatenherrRef { get; set; }

        public ReferenceNode DatenlieferantRef { get; set; }

        public ReferenceNode Ausfuehrende_FirmaRef { get; set; }
    }
}
