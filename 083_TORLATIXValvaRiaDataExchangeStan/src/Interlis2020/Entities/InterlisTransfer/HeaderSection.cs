/*
 * Maps HEADERSECTION with its MODELS list and ALIAS block, and mirrors each as a base-typed
 * property so common code can read and replace them without knowing this model version.
 */
using System.Linq;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.InterlisTransfer;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.InterlisTransfer
{
    [XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class HeaderSection : HeaderSectionBase
    {
        [XmlArray(ElementName = "MODELS")]
        [XmlArrayItem("MODEL", IsNullable = false)]
        public ModelItem[] Models { get; set; } = new ModelItem[0];

        [XmlElement(ElementName = "ALIAS")] public Alias AliasModel { get; set; } = new Alias();

        internal override ModelItemBase[] ModelsBase
        {
            get => Models;
            // Null stays null, and an element that is not a ModelItem makes Cast throw.
            set => Models = value?.Cast<ModelItem>().ToArray();
        }

        internal override AliasBase AliasBase
        {
            get => AliasModel;
            set => AliasModel = value as Alias;
        }
    }
}
