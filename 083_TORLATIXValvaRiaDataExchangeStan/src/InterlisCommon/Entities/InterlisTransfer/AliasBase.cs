/*
 * Abstract alias element whose entry array is supplied by subclasses.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.InterlisTransfer
{
    /// <summary>
    /// Alias
    /// </summary>
    [XmlType(AnonymousType = true)]
    public abstract class AliasBase
    {
        /// <summary>
        /// XmlIgnore keeps this abstract accessor out of serialization.
        /// </summary>
        [XmlIgnore]
        internal abstract EntriesBase[] EntriesBaseModel { get; set; }
    }
}
