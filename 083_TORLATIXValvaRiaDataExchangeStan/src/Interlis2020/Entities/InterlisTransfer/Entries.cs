/*
 * Concrete ALIAS entry type that binds the shared entry base to the INTERLIS 2.3 namespace; it
 * adds no members.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.InterlisTransfer
{
    [XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class Entries : InterlisCommon.Entities.InterlisTransfer.EntriesBase
    {
    }
}
