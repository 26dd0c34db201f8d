/*
 * Concrete MODELS entry that binds the shared model item base to the INTERLIS 2.3 namespace
 * without adding members.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.InterlisTransfer;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.InterlisTransfer
{
    [XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class ModelItem : ModelItemBase
    {
    }
}
