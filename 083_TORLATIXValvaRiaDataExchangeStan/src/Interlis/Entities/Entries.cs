/*
 * Binds the EntriesBase shape to this transfer namespace as an anonymous XML type, adding no
 * members of its own.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.InterlisTransfer;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    [XmlTypeAttribute(AnonymousType = true,
        Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class Entries : EntriesBase
    {
    }
}
