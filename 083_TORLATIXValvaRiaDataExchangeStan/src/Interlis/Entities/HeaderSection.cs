/*
 * Transfer header made of MODELS and ALIAS elements. Shared base code reaches them through the
 * internal ModelsBase and AliasBase overrides, which map onto the typed properties.
 */
using System.Linq;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.InterlisTransfer;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class HeaderSection : HeaderSectionBase
    {
        internal override ModelItemBase[] ModelsBase
        {
            get => Models;
            // Cast throws InvalidCastException if any item is not a ModelItem, and a null input
            // sets Models to null rather than an empty array.
            set => Models = value?.Cast<ModelItem>().ToArray();
        }

        internal override AliasBase AliasBase
        {
            get => AliasModel;
            set => AliasModel = value as Alias;
        }

        [XmlArrayItem("MODEL", IsNullable = false)]
        [XmlArray(ElementName = "MODELS")]
        public ModelItem[] Models { get; set; } = new ModelItem[] { };

        [XmlElement(ElementName = "ALIAS")]
        public Alias AliasModel { get; set; } = new Alias();
    }
}
