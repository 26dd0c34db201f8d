/*
 * XML-serializable record in the INTERLIS 2.3 namespace that adds DatenherrRef and
 * DatenlieferantRef reference nodes to the fields inherited from FileDataBase.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.KEK;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.KEK
{
    [XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class FileData : FileDataBase
    {
        public ReferenceNode DatenherrRef { get; set; }

        public ReferenceNode DatenlieferantRef { get; set; }
    }
}
