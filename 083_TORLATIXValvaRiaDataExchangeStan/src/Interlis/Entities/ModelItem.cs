/*
 * Binds ModelItemBase to this namespace as an anonymous type, so HeaderSection can serialize its
 * MODEL entries.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.InterlisTransfer;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class ModelItem : ModelItemBase
    {
    }
}
