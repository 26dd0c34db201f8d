/*
 * Maps the ALIAS header block to XML, exposing its ENTRIES both as concrete Entries for the
 * serializer and as base entries for shared code.
 */
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.InterlisTransfer
{
    [XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class Alias : InterlisCommon.Entities.InterlisTransfer.AliasBase
    {
        [XmlElement(ElementName = "ENTRIES")]
        public Entries[] EntriesModel { get; set; } = new Entries[0];

        [XmlIgnore] internal override InterlisCommon.Entities.InterlisTransfer.EntriesBase[] EntriesBaseModel
        {
            get => EntriesModel;
            // A null assignment stays null, and any element that is not an Entries makes Cast
            // throw.
            set => EntriesModel = value?.Cast<Entries>().ToArray();
        }
    }
}
